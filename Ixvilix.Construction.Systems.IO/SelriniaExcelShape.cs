/*
 * Wraps one Excel interop Shape and exposes its text and fill colours, plus ungrouping and
 * deletion. Every member acts on the stored shape directly, and colours pass through
 * ColorTranslator between Color and OLE RGB integers.
 */
using System;
using System.Drawing;
using Excel = Microsoft.Office.Interop.Excel;

using Ixvilix.Construction.Systems.Utility;

namespace Ixvilix.Construction.Systems.IO
{
    public class SelriniaExcelShape
    {
        #region field

        /// <summary>
        /// 内包するExcelシェイプ
        /// </summary>
        private Excel.Shape _shape;

        #endregion


        #region property

        /// <summary>
        /// 内包するExcelシェイプ
        /// </summary>
        protected Excel.Shape OriginalShape {
            get { return this._shape; }
            set { this._shape = value; }
        }


        /// <summary>
        /// 文字列
        /// </summary>
        public virtual string Text {
            // Characters with both arguments missing covers the whole text of the shape's text
            // frame.
            get { return this._shape.TextFrame.Characters(Type.Missing, Type.Missing).Text; }
            set { this._shape.TextFrame.Characters(Type.Missing, Type.Missing).Text = value; }
        }


        /// <summary>
        /// 背景色 (Colorで取得)
        /// </summary>
        public virtual Color BackColor {
            get { return ColorTranslator.FromOle(this._shape.Fill.BackColor.RGB); }
            set { this._shape.Fill.BackColor.RGB = ColorTranslator.ToOle(value); }
        }


        /// <summary>
        /// 文字色 (Colorで取得)
        /// </summary>
        public virtual Color ForeColor {
            // This reads and writes the fill's foreground colour, not the colour of the text.
            get { return ColorTranslator.FromOle(this._shape.Fill.ForeColor.RGB); }
            set { this._shape.Fill.ForeColor.RGB = ColorTranslator.ToOle(value); }
        }

        #endregion


        #region ctor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SelriniaExcelShape(Excel.Shape shape)
        {
            this._shape = shape;
        }

        #endregion


        #region 動作

        /// <summary>
        /// シェイプをUnGroupする
        /// </summary>
        public virtual void UnGroup()
        {
            // Ungroup returns the resulting shapes as a ShapeRange, which is discarded here; this
            // wrapper still holds the grouped shape.
            this._shape.Ungroup();
        }

        
        /// <summary>
        /// シェイプを削除する
        /// </summary>
        public virtual void Delete()
        {
            this._shape.Delete();
        }

        #endregion
    }
}
