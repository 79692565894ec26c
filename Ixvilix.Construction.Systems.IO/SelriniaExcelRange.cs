/*
 * Wraps one Excel interop Range and exposes its cells, values, colours, number format, row height,
 * row visibility, borders and fonts as plain .NET types. Every member reads or writes through the
 * single stored range, so changes reach the live workbook at once. The indexer and the List and
 * Array getters count from 0 and add 1 when they call Excel, whose cell indices start at 1; the
 * indexer takes the column first and the row second. Colours cross to Excel through
 * ColorTranslator as OLE colour integers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

using Excel = Microsoft.Office.Interop.Excel;

using Ixvilix.Construction.Systems.Utility;

namespace Ixvilix.Construction.Systems.IO
{
    /// <summary>
    /// Excel範囲クラス
    /// </summary>
    public class SelriniaExcelRange
    {
        #region enum

        /// <summary>
        /// 罫線の位置
        /// </summary>
        public enum BorderIndexItem : int
        {
            /// <summary>
            /// All has no case in DrawBorder's position switch; it selects the whole Borders
            /// collection instead of one border.
            /// </summary>
            All             = 0,
            EdgeTop         = 1,
            EdgeBottom      = 2,
            EdgeLeft        = 3,
            EdgeRight       = 4,
            InsideVertical  = 5,
            InsideHorizontal= 6,
            DiagonalDown    = 7,
            DiagonalUp      = 8,
        }


        /// <summary>
        /// 罫線の種類
        /// </summary>
        public enum BorderStyleItem : int
        {
            /// <summary>
            /// These integers belong only to this enum; DrawBorder translates each one to an
            /// XlLineStyle through a switch and never passes them to Excel directly.
            /// </summary>
            Continuous      = 0,
            Dash            = 1,
            DashDot         = 2,
            DashDotDot      = 3,
            Dot             = 4,
            Double          = 5,
            SlantDashDot    = 6,
            LineStyleNone   = 7
        }


        /// <summary>
        /// 罫線の太さ
        /// </summary>
        public enum BorderWeightItem : int
        {
            /// <summary>
            /// DrawBorder translates each weight to XlBorderWeight through a switch, in the same
            /// way as the style values.
            /// </summary>
            HairLine    = 0,
            Thin        = 1,
            Medium      = 2,
            Thick       = 3
        }

        #endregion


        #region field

        /// <summary>
        /// Excel範囲
        /// </summary>
        private Excel.Range _range;

        #endregion
        

        #region ctor

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SelriniaExcelRange(Excel.Range range)
        {
            // The wrapper keeps this range for its whole life, and every member acts on it
            // directly.
            this._range = range;
        }

        #endregion


        #region property

        /// <summary>
        /// オリジナルの範囲
        /// </summary>
        protected Excel.Range OriginalRange {
            // Subclasses can replace the wrapped range through this setter, and every later call
            // then targets the new range.
            get { return this._range; }
            set { this._range = value; }
        }


        /// <summary>
        /// 指定したセルを配列状に取得 (Flexなどで扱いやすい様に行列逆転で、0始まり)
        /// </summary>
        public virtual object this[int x, int y] {
            // Column first, then row, both counted from 0 within the range: this[2, 0] reads
            // _range[1, 3], the third cell of the first row.
            get { return this._range[y + 1, x + 1]; }
            set { this._range[y + 1, x + 1] = value; }
        }


        /// <summary>
        /// セルのValueを取得する
        /// </summary>
        public virtual object Value {
            // Value2 returns dates and currency as plain numbers rather than DateTime or decimal.
            // Assigning a single value to a multi-cell range fills every cell with it.
            get { return this._range.Value2; }
            set { this._range.Value2 = value; }
        }


        /// <summary>
        /// セルの背景色 (Colorで取得)
        /// </summary>
        public virtual Color BackColor {
            // Interior.Color comes back as a number, so it is converted to int before
            // ColorTranslator turns the OLE colour, with red in the low byte, into a Color.
            get { return ColorTranslator.FromOle(Convert.ToInt32(this._range.Interior.Color)); }
            set { this._range.Interior.Color = ColorTranslator.ToOle(value); }
        }


        /// <summary>
        /// セルの文字色 (Colorで取得)
        /// </summary>
        public virtual Color ForeColor {
            get { return ColorTranslator.FromOle(Convert.ToInt32(this._range.Font.Color)); }
            set { this._range.Font.Color = ColorTranslator.ToOle(value); }
        }


        /// <summary>
        /// セルの表示形式
        /// </summary>
        public virtual string Format {
            // NumberFormatLocal takes format codes in the language of the running Excel, not the
            // English codes.
            get { return this._range.NumberFormatLocal; }
            set { this._range.NumberFormatLocal = value; }
        }


        /// <summary>
        /// 行の高さ
        /// </summary>
        public virtual double RowHeight {
            get { return this._range.RowHeight; }
            set { this._range.RowHeight = value; }
        }


        /// <summary>
        /// 行の非表示設定(true=非表示させる、false=表示かつリセットさせる)
        /// </summary>
        public virtual bool RowHidden {
            // EntireRow widens the range to whole worksheet rows, so hiding affects every row the
            // range touches, across all columns.
            get { return this._range.EntireRow.Hidden; }
            set { this._range.EntireRow.Hidden = value; }
        }


        /// <summary>
        /// Excel範囲で値をList化 (Excel側は0始まりではない)
        /// </summary>
        public virtual List<List<string>> List {
            get {
                // Builds a rows-by-columns list sized from the range, so a 2 x 3 range yields 2
                // lists of 3 strings. Empty cells become "" and other values use ToString, so a
                // date arrives as the text of Value2's serial number.
                List<List<string>> list = new List<List<string>>();
                List<string> row = null;

                object cell_value;
                for (int y = 0; y < this._range.Rows.Count; y++) {
                    // 行分、リスト追加
                    row = new List<string>();
                    list.Add(row);

                    for (int x = 0; x < this._range.Columns.Count; x++) {
                        // Each cell is fetched with a separate interop call, offset by 1 because
                        // Cells counts from 1.
                        cell_value = this._range.Cells[y + 1, x + 1].Value2;

                        if (cell_value == null) {
                            row.Add("");
                        }
                        else {
                            row.Add(cell_value.ToString());
                        }
                    }
                }

                return list;
            }
            set {
                // Only the overlap of range and list is written. Example: a 3 x 3 range given 2
                // rows of 4 values sets rows 1-2, columns 1-3, and leaves the other cells
                // untouched.
                for (int y = 0; y < this._range.Rows.Count && y < value.Count; y++) {
                    for (int x = 0; x < this._range.Columns.Count && x < value[y].Count; x++) {
                        this._range[y + 1, x + 1] = value[y][x].Clone();
                    }
                }
            }
        }


        /// <summary>
        /// Excel範囲で値を配列化して取得 (Excel側は0始まりではない)
        /// </summary>
        public virtual string[ , ] Array {
            get {
                // The array is indexed [row, column] from 0, the opposite order to this class's
                // indexer.
                string[ , ] array = new string[this._range.Rows.Count, this._range.Columns.Count];

                object cell_value;
                for (int y = 0; y < this._range.Rows.Count; y++) {
                    for (int x = 0; x < this._range.Columns.Count; x++) {
                        cell_value = this._range.Cells[y + 1, x + 1].Value2;

                        if (cell_value == null) {
                            array[y, x] = "";
                        }
                        else {
                            array[y, x] = cell_value.ToString();
                        }
                    }
                }

                return array;
            }
            set {
                // The setter passes the whole two-dimensional array to Range.Value in a single
                // call instead of writing cell by cell.
                this._range.Value = value;
            }
        }


        /// <summary>
        /// Excel範囲で値を配列(objet)化してセットする (Excel側は0始まりではない) 
        /// </summary>
        /// <remarks><![CDATA[
        /// 2007対応。引数にobject[,]に代入するとExcel側でエラーが発生するケース有り。
        /// または、配列で代入すると特定の場所にテーブルが生成されるなどの不具合発生する。
        /// (行列を入れ替える為、列数分の配列を行分の要素で作成する必要がある。)
        /// ]]></remarks>
        public virtual object[,] ArrayObject {
            // Unlike the other getters, this uses Value, so dates come back as DateTime. The array
            // Excel returns for a multi-cell range starts its indices at 1, not 0.
            set { this._range.Value = value; }
            get { return (object[,])this._range.Value; }
        }

        #endregion


        #region メソッド

        /// <summary>
        /// セルの値の消去
        /// </summary>
        public virtual void Clear()
        {
            // Setting Value2 to null empties the values but keeps formats and borders; ClearAll
            // also removes those.
            this._range.Value2 = null;
        }


        /// <summary>
        /// セルの全てをクリア(書式設定、内容、罫線)
        /// </summary>
        public virtual void ClearAll()
        {
            this._range.Clear();
        }


        /// <summary>
        /// セルの書式設定の消去
        /// </summary>
        public virtual void ClearFormats()
        {
            this._range.ClearFormats();
        }


        /// <summary>
        /// セルの内容を消去
        /// </summary>
        public virtual void ClearContents()
        {
            this._range.ClearContents();
        }


        /// <summary>
        /// セルの選択
        /// </summary>
        public virtual void Select()
        {
            this._range.Select();
        }


        /// <summary>
        /// 罫線の作成
        /// </summary>
        public virtual void DrawBorder(BorderIndexItem index, BorderWeightItem weight, BorderStyleItem style)
        {
            // 罫線の位置(種類)
            Excel.XlBordersIndex indexType = 0;
            // Maps the wrapper's position to Excel's. All has no case and leaves indexType at 0,
            // and the All branch below does not read indexType.
            switch (index) {
            case BorderIndexItem.DiagonalDown:      indexType = Excel.XlBordersIndex.xlDiagonalDown; break;
            case BorderIndexItem.DiagonalUp:        indexType = Excel.XlBordersIndex.xlDiagonalUp; break;
            case BorderIndexItem.EdgeBottom:        indexType = Excel.XlBordersIndex.xlEdgeBottom; break;
            case BorderIndexItem.EdgeLeft:          indexType = Excel.XlBordersIndex.xlEdgeLeft; break;
            case BorderIndexItem.EdgeRight:         indexType = Excel.XlBordersIndex.xlEdgeRight; break;
            case BorderIndexItem.EdgeTop:           indexType = Excel.XlBordersIndex.xlEdgeTop; break;
            case BorderIndexItem.InsideHorizontal:  indexType = Excel.XlBordersIndex.xlInsideHorizontal; break;
            case BorderIndexItem.InsideVertical:    indexType = Excel.XlBordersIndex.xlInsideVertical; break;
            }

            // 罫線の太さ
            Excel.XlBorderWeight weightThickness = 0;
            switch (weight) {
            case BorderWeightItem.HairLine:         weightThickness = Excel.XlBorderWeight.xlHairline; break;
            case BorderWeightItem.Medium:           weightThickness = Excel.XlBorderWeight.xlMedium; break;
            case BorderWeightItem.Thick:            weightThickness = Excel.XlBorderWeight.xlThick; break;
            case BorderWeightItem.Thin:             weightThickness = Excel.XlBorderWeight.xlThin; break;
            }

            // 罫線の種類
            Excel.XlLineStyle lineStyle = 0;
            switch (style) {
            case BorderStyleItem.Continuous:        lineStyle = Excel.XlLineStyle.xlContinuous; break;
            case BorderStyleItem.Dash:              lineStyle = Excel.XlLineStyle.xlDash; break;
            case BorderStyleItem.DashDot:           lineStyle = Excel.XlLineStyle.xlDashDot; break;
            case BorderStyleItem.DashDotDot:        lineStyle = Excel.XlLineStyle.xlDashDotDot; break;
            case BorderStyleItem.Dot:               lineStyle = Excel.XlLineStyle.xlDot; break;
            case BorderStyleItem.Double:            lineStyle = Excel.XlLineStyle.xlDouble; break;
            case BorderStyleItem.LineStyleNone:     lineStyle = Excel.XlLineStyle.xlLineStyleNone; break;
            case BorderStyleItem.SlantDashDot:      lineStyle = Excel.XlLineStyle.xlSlantDashDot; break;                
            }

            // 罫線描画サイズ設定
            if (index == BorderIndexItem.All) {
                // For All, the weight and style go to the Borders collection as a whole; otherwise
                // only the chosen border changes. The weight is passed as XlBorderWeight's integer
                // value.
                this._range.Borders.Weight = (int)weightThickness;  // 罫線の太さ

                // 罫線描画線種設定
                this._range.Borders.LineStyle = lineStyle;  // 罫線の種類
            }
            else {
                this._range.Borders[indexType].Weight = (int)weightThickness;   // 罫線の太さ

                // 罫線描画線種設定
                this._range.Borders[indexType].LineStyle = lineStyle;   // 罫線の種類
            }
        }


        /// <summary>
        /// フォントの設定
        /// </summary>
        /// <param name="fontName">フォント名 (指定しない場合はnull)</param>
        /// <param name="size">サイズ (指定しない場合はnull)</param>
        /// <param name="bold">Boldの有無 (指定しない場合はnull)</param>
        /// <param name="underline">下線の有無 (指定しない場合はnull)</param>
        public virtual void SetFont(string fontName, int? size, bool? bold, bool? underline)
        {
            // Each argument left null keeps that font attribute as it is, so SetFont(null, 12,
            // true, null) changes only the size and bold.
            if (fontName != null) {
                this._range.Font.Name = fontName;   // フォント
            }

            if (size != null) {
                this._range.Font.Size = size;       // サイズ
            }

            if (bold != null) {
                this._range.Font.Bold = bold;       // boldの有無
            }

            if (underline != null) {
                this._range.Font.Underline = underline; // 下線
            }
        }


        /// <summary>
        /// フォント設定 (文字位置を指定した場合は文字単位でのフォント設定も可能)
        /// </summary>
        /// <param name="fontName">フォント名 (指定しない場合はnull)</param>
        /// <param name="size">サイズ (指定しない場合はnull)</param>
        /// <param name="bold">Boldの有無 (指定しない場合はnull)</param>
        /// <param name="underline">下線の有無 (指定しない場合はnull)</param>
        /// <param name="charactersStart">開始位置</param>
        /// <param name="charactersCount">文字数</param>
        public virtual void SetFont(string fontName, int? size, bool? bold, bool? underline, int charactersStart, int charactersCount)
        {
            if (fontName != null) {
                // Characters counts from 1: charactersStart 3 with charactersCount 2 formats the
                // third and fourth characters of the cell text. Each attribute fetches a fresh
                // Characters object for the same span.
                this._range.Characters[charactersStart, charactersCount].Font.Name = fontName;  // フォント
            }

            if (size != null) {
                this._range.Characters[charactersStart, charactersCount].Font.Size = size;      // サイズ
            }

            if (bold != null) {
                this._range.Characters[charactersStart, charactersCount].Font.Bold = bold;      // bold
            }

            if (underline != null) {
                this._range.Characters[charactersStart, charactersCount].Font.Underline = underline;    // 下線
            }
        }

        #endregion
    }
}
