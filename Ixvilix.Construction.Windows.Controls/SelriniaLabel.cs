/*
 * Label that draws a single border and centers its text by default, and shows separate colors
 * while disabled. BackColor and ForeColor store the normal colors in fields, and SetBaseBackColor
 * and SetBaseForeColor choose between those and the disabled colors based on Enabled.
 * OnEnabledChanged re-applies the choice. In design mode the normal colors are always used. Value
 * reports empty text as null.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// ラベルです。
    /// </summary>
    [ToolboxBitmap(typeof(SelriniaLabel), "Resources.SelriniaLabel.bmp")]
    [DefaultProperty("Value")]
    public class SelriniaLabel : System.Windows.Forms.Label
    {
        #region === 変数 ===

        /// <summary>背景色</summary>
        private Color _backColor;

        /// <summary>文字色</summary>
        private Color _foreColor;

        /// <summary>使用不可時の背景色</summary>
        private Color _disabledBackColor;

        /// <summary>使用不可時の文字色</summary>
        private Color _disabledForeColor;

        #endregion

        #region === コンストラクタ ===

        /// <summary>
        /// インスタンスを初期化します。
        /// </summary>
        public SelriniaLabel()
        {
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.TextAlign = ContentAlignment.MiddleCenter;
            // Stores the base colors as the normal colors, because while the label is disabled the
            // base properties show the disabled colors instead.
            _backColor = base.BackColor;
            _foreColor = base.ForeColor;
            // The disabled colors start as the system control and gray text colors, matching the
            // DefaultValue attributes on their properties.
            _disabledBackColor = SystemColors.Control;
            _disabledForeColor = SystemColors.GrayText;
        }

        #endregion

        #region === 公開プロパティ ===

        #region === 外観系 (Form_製品名参照.xls) ===

        /// <summary>
        /// 外観 : BackColor
        /// </summary>
        [Category("Appearance")]
        [Description("コンポーネントの背景色です。")]
        public new Color BackColor
        {
            get
            {
                // Returns the stored normal color at run time, since a disabled label's base color
                // holds DisabledBackColor.
                if (!this.DesignMode) return _backColor;
                return base.BackColor;
            }
            set
            {
                _backColor = value;
                // Passing Enabled means a disabled label keeps showing its disabled color, and the
                // new color appears once it is enabled again.
                SetBaseBackColor(this.Enabled);
            }
        }

        /// <summary>
        /// 外観 : ForeColor
        /// </summary>
        [Category("Appearance")]
        [Description("テキストを表示するのに使用される、このコンポーネントの前景色です。")]
        public new Color ForeColor
        {
            get
            {
                if (!this.DesignMode) return _foreColor;
                return base.ForeColor;
            }
            set
            {
                _foreColor = value;
                SetBaseForeColor(this.Enabled);
            }
        }

        /// <summary>
        /// 外観 : BorderStyle (Default = FixedSingle)
        /// </summary>
        [DefaultValue(BorderStyle.FixedSingle)]
        public new BorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            set
            {
                base.BorderStyle = value;
            }
        }

        /// <summary>
        /// 外観 : TextAlign (Default = MiddleCenter)
        /// </summary>
        [DefaultValue(System.Drawing.ContentAlignment.MiddleCenter)]
        public new System.Drawing.ContentAlignment TextAlign
        {
            get
            {
                return base.TextAlign;
            }
            set
            {
                base.TextAlign = value;
            }
        }

        /// <summary>
        /// 使用不可時の背景色です。
        /// </summary>
        [DefaultValue(typeof(Color), "Control")]
        [Category("Appearance")]
        [Description("コントロールが無効の場合の背景色を取得または設定します。")]
        public Color DisabledBackColor
        {
            get
            {
                return _disabledBackColor;
            }
            set
            {
                // Setting Empty resets to SystemColors.Control, so the disabled color is never
                // Empty. For example, clearing the property in the designer restores the default
                // gray.
                if (value == Color.Empty)
                {
                    _disabledBackColor = System.Drawing.SystemColors.Control;
                }
                else
                {
                    _disabledBackColor = value;
                }

                // Applies the new disabled color at once if the label is already disabled.
                SetBaseBackColor(this.Enabled);
            }
        }

        /// <summary>
        /// 使用不可時の文字色です。
        /// </summary>
        [DefaultValue(typeof(Color), "GrayText")]
        [Category("Appearance")]
        [Description("コントロールが無効の場合の文字色を取得または設定します。")]
        public Color DisabledForeColor
        {
            get
            {
                return _disabledForeColor;
            }
            set
            {
                // Empty resets to SystemColors.GrayText, in the same way DisabledBackColor resets.
                if (value == Color.Empty)
                {
                    _disabledForeColor = System.Drawing.SystemColors.GrayText;
                }
                else
                {
                    _disabledForeColor = value;
                }

                SetBaseForeColor(this.Enabled);
            }
        }
        #endregion

        #region === 値 ===

        /// <summary>
        /// データバインドされているコントロールの値
        /// </summary>
        [Category("値")]
        [TypeConverter(typeof(TypeConverterString))]
        [RefreshPropertiesAttribute(RefreshProperties.Repaint)]
        [DefaultValue(null)]
        [Description("コントロールに割り当てられている値を System.String 型で取得または設定します。")]
        public string Value
        {
            get
            {
                // Empty text is reported as null, so a bound value reads null rather than an empty
                // string.
                if (base.Text.Equals(string.Empty))
                {
                    return null;
                }
                else
                {
                    return base.Text;
                }

            }
            set
            {
                base.Text = value;
            }
        }

        /// <summary>
        /// テキスト
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Appearance")]
        [RefreshPropertiesAttribute(RefreshProperties.Repaint)]
        [Description("コントロールに関連付けられたテキストです。")]
        public new string Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
        #endregion

        #endregion

        #region === イベント ===

        #region === [1.自コントロール] ===
        #endregion

        #region === [2.ベースコントロール] ===

        #region == EnabledChanged ==

        /// <summary>
        /// 外観 : EnabledChangedイベントを修正して、使用不可時の色を反映
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Re-applies both colors whenever Enabled changes; the base has already handled the
            // change when these run.
            SetBaseBackColor(this.Enabled);
            SetBaseForeColor(this.Enabled);
        }
        #endregion

        #endregion

        #endregion

        #region === プライベートメソッド ===

        /// <summary>
        /// ベースコントロールの色を背景色プロパティの値に変更します。
        /// </summary>
        /// <param name="enabled"></param>
        private void SetBaseBackColor(Boolean enabled )
        {
            // In design mode the normal color is always applied, so the designer does not show or
            // save the disabled color.
            if (!this.DesignMode)
            {
                if (!enabled)
                {
                    base.BackColor = _disabledBackColor;
                }
                else
                {
                    base.BackColor = _backColor;
                }
            }
            else
            {
                base.BackColor = _backColor;
            }
        }

        /// <summary>
        /// ベースコントロールの色を文字色プロパティの値に変更します。
        /// </summary>
        /// <param name="enabled"></param>
        private void SetBaseForeColor(Boolean enabled)
        {
            // Same rules as SetBaseBackColor, applied to the text color.
            if (!this.DesignMode)
            {
                if (!enabled)
                {
                    base.ForeColor = _disabledForeColor;
                }
                else
                {
                    base.ForeColor = _foreColor;
                }
            }
            else
            {
                base.ForeColor = _foreColor;
            }
        }

        #endregion

    }

}
