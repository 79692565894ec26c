/*
 * Wraps the GrapeCity Number input box as a decimal? editor whose value is committed only when
 * validation follows a user edit. OnValidated checks Modified and calls OnValueModified.
 * OnValueModified re-parses the displayed text through TextAdjuster, applies the AcceptsNull rule
 * using _previousValue, marks a SelriniaForm host as changed and raises ValueModified. Setting
 * Value or Text from code refreshes _previousValue without raising the event. ProcessCmdKey turns
 * Delete, Backspace and Ctrl+X on a fully selected entry into a clear that sets Modified, so a
 * cleared box still goes through that commit path. OnEnter and OnLeave swap in the optional focus
 * colors kept in the private color fields.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using GrapeCity.Win.Input;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// 数値入力コントロールです。
    /// </summary>
    [ToolboxBitmap(typeof(SelriniaNumberBox), "Resources.SelriniaNumberBox.bmp")]
    [LicenseProvider(typeof(LicenseProvider))]
    [DefaultProperty("Value")]
    [DefaultEvent("ValueModified")]
    public class SelriniaNumberBox : GrapeCity.Win.Input.Number
    {
        #region コンストラクタ

        /// <summary>
        /// SelriniaNumberBoxクラスの既定のインスタンスを初期化します。
        /// </summary>
        public SelriniaNumberBox() : base()
        {
            #region プロパティ設定

            // 親プロパティ設定
            BorderStyle = BorderStyle.FixedSingle;
            // Each value set in this block matches the DefaultValue attribute on the re-declared
            // property below, so the designer treats it as the default and does not write it into
            // form code. Changing one side without the other makes every form serialize the
            // property.
            ClearAction = ClearAction.SelectionSelected;
            // OnValueModified reads DisplayFormat.Digit from this format as the digit limit while
            // InputLength is 0.
            DisplayFormat = new NumberDisplayFormat("0", "", "", "-", "", "", "");
            DropDownShadow = true;
            Format = new NumberFormat("##############0.#############", "", "", "-", "", "", "");
            HighlightText = true;
            ImeMode = ImeMode.Off;
            // The full decimal range leaves the base control without a bound of its own until a
            // form narrows it.
            MaxValue = decimal.MaxValue;
            MinValue = decimal.MinValue;
            TextHAlign = AlignHorizontal.Right;
            TextVAlign = AlignVertical.Bottom;
            // This goes through the new Value setter, which already writes _previousValue; the
            // reset at the end of the constructor sets it to null again.
            Value = null;

            // Captured after the base settings, so the base defaults become the unfocused colors.
            // base is read because the new getters would return the still-unset fields outside
            // design mode.
            _backColor = base.BackColor;
            _foreColor = base.ForeColor;
            // Color.Empty means no focus color. OnEnter and OnLeave skip recoloring for it, and
            // SetBaseBackColor and SetBaseForeColor fall back to the normal color.
            _enteredBackColor = Color.Empty;
            _enteredForeColor = Color.Empty;
            // With the default true, a user edit marks an SelriniaForm host as changed.
            _setFormModified = true;
            // When false, an edit that leaves the box blank is undone at validation by restoring
            // _previousValue.
            _acceptsNull = true;
            // 0 means the digit limit comes from DisplayFormat.Digit instead.
            _inputLength = 0;
            _previousValue = null;

            #endregion
        }

        #endregion

        #region パブリックプロパティ
        #region 親プロパティ

        /// <summary>
        /// コントロールの境界線のスタイルを取得または設定します。
        /// </summary>
        [DefaultValue(BorderStyle.FixedSingle)]
        public new BorderStyle BorderStyle
        {
            // This and the other re-declared parent properties only pass through to base; they
            // exist to carry DefaultValue attributes that agree with the constructor.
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
        /// 値をクリアするトリガーとなる操作を取得または設定します。
        /// </summary>
        [DefaultValue(ClearAction.SelectionSelected)]
        public new ClearAction ClearAction
        {
            get
            {
                return base.ClearAction;
            }
            set
            {
                base.ClearAction = value;
            }
        }

        /// <summary>
        /// 書式形式を表示値に適用して取得または設定します。
        /// </summary>
        [DefaultValue(typeof(NumberDisplayFormat), "0,,,-,,,")]
        public new NumberDisplayFormat DisplayFormat
        {
            get
            {
                return base.DisplayFormat;
            }
            set
            {
                base.DisplayFormat = value;
            }
        }

        /// <summary>
        /// コントロールのドロップダウンに影付けをするかどうかを取得または設定します。
        /// </summary>
        [DefaultValue(true)]
        public new bool DropDownShadow
        {
            get
            {
                return base.DropDownShadow;
            }
            set
            {
                base.DropDownShadow = value;
            }
        }

        /// <summary>
        /// 書式形式を値に適用して取得または設定します。
        /// </summary>
        [DefaultValue(typeof(NumberFormat), "##############0.#############,,,-,,,")]
        public new NumberFormat Format
        {
            get
            {
                return base.Format;
            }
            set
            {
                base.Format = value;
            }
        }

        /// <summary>
        /// コントロールにフォーカスが当たったときに、ユーザーが入力したテキスト全体が強調表示されるかどうかを取得または設定します。
        /// </summary>
        [DefaultValue(true)]
        public new bool HighlightText
        {
            get
            {
                return base.HighlightText;
            }
            set
            {
                base.HighlightText = value;
            }
        }

        /// <summary>
        /// コントロールの IME モードを取得または設定します。
        /// </summary>
        [DefaultValue(ImeMode.Off)]
        public new ImeMode ImeMode
        {
            get
            {
                return base.ImeMode;
            }
            set
            {
                base.ImeMode = value;
            }
        }

        /// <summary>
        /// 値の最大値を取得または設定します。
        /// </summary>
        [DefaultValue(typeof(Decimal), "79228162514264337593543950335")]
        public new decimal MaxValue
        {
            // The attribute string is decimal.MaxValue written out, and the one on MinValue is
            // decimal.MinValue, both matching the constructor.
            get
            {
                return base.MaxValue;
            }
            set
            {
                base.MaxValue = value;
            }
        }

        /// <summary>
        /// 値の最小値を取得または設定します。
        /// </summary>
        [DefaultValue(typeof(Decimal), "-79228162514264337593543950335")]
        public new decimal MinValue
        {
            get
            {
                return base.MinValue;
            }
            set
            {
                base.MinValue = value;
            }
        }

        /// <summary>
        /// コントロール表示値の水平方向の基本位置を取得または設定します。
        /// </summary>
        [DefaultValue(AlignHorizontal.Right)]
        public new AlignHorizontal TextHAlign
        {
            get
            {
                return base.TextHAlign;
            }
            set
            {
                base.TextHAlign = value;
            }
        }

        /// <summary>
        /// コントロール表示値の垂直方向の基本位置を取得または設定します。
        /// </summary>
        [DefaultValue(AlignVertical.Bottom)]
        public new AlignVertical TextVAlign
        {
            get
            {
                return base.TextVAlign;
            }
            set
            {
                base.TextVAlign = value;
            }
        }

        #endregion

        #region 独自プロパティ

        /// <summary>
        /// コンポーネントの背景色です。
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Window")]
        [Description("コンポーネントの背景色です。")]
        public new Color BackColor {
            // In design mode the base color is shown, so the designer reads what it displays. At
            // run time the stored normal color is returned even while focus shows
            // EnteredBackColor.
            get {
                if (DesignMode) return base.BackColor;
                return _backColor;
            }
            set {
                // Stored first, then applied through SetBaseBackColor with the current focus
                // state, so changing the color while focused keeps EnteredBackColor on screen if
                // one is set.
                _backColor = value;
                SetBaseBackColor(Focused);
            }
        }

        /// <summary>
        /// テキストを表示するのに使用される、このコンポーネントの前景色です。
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "WindowText")]
        [Description("テキストを表示するのに使用される、このコンポーネントの前景色です。")]
        public new Color ForeColor {
            get {
                // Same split as BackColor: base color in design mode, stored normal color at run
                // time.
                if (DesignMode) return base.ForeColor;
                return _foreColor;
            }
            set {
                _foreColor = value;
                SetBaseForeColor(Focused);
            }
        }

        /// <summary>
        /// コントロールに入力フォーカスが移動した場合の背景色を取得または設定します。
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color),"")]
        [Description("コントロールに入力フォーカスが移動した場合の背景色を取得または設定します。")]
        [TypeConverter(typeof(TypeConverterColor))]
        public Color EnteredBackColor {
            get { return _enteredBackColor; }
            set {
                // Applied at once with the current focus state; setting Color.Empty while focused
                // restores the normal color immediately.
                _enteredBackColor = value;
                SetBaseBackColor(Focused);
            }
        }

        /// <summary>
        /// コントロールに入力フォーカスが移動した場合の文字色を取得または設定します。
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "")]
        [Description("コントロールに入力フォーカスが移動した場合の文字色を取得または設定します。")]
        [TypeConverter(typeof(TypeConverterColor))]
        public Color EnteredForeColor {
            get { return _enteredForeColor; }
            set {
                _enteredForeColor = value;
                SetBaseForeColor(Focused);
            }
        }

        /// <summary>
        /// ValueModifiedイベント発生時にフォームの状態を変更済みにするかどうかを取得または設定します。
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("ValueModified イベントの発生時に、このコントロールが格納されているフォームの ControlsModified プロパティを True にするか否かを取得または設定します。")]
        public bool SetFormModified {
            get { return _setFormModified; }
            // Read only in OnValueModified after the AcceptsNull check, so a restored blank never
            // marks the form.
            set { _setFormModified = value; }
        }

        /// <summary>
        /// コントロールにブランク文字列を削除できるかどうかを取得または設定します。
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("ユーザーが画面テキストをブランクにすることを許可するか否かを取得または設定します。")]
        public bool AcceptsNull {
            get { return _acceptsNull; }
            set {
                // Consulted only when OnValueModified gets an empty number string; the user can
                // still clear the box while editing, and the old value returns at validation.
                _acceptsNull = value;
            }
        }

        /// <summary>
        /// 入力する数値の最大桁数を取得または設定します。
        /// </summary>
        [Category("Format")]
        [DefaultValue(0)]
        [Description("ユーザーが数値コントロールに入力できる最大桁数を取得または設定します。入力する数値が浮動小数点形式の場合に設定します。")]
        public int InputLength {
            get { return _inputLength; }
            set {
                // 負の場合はそのままリターン
                if (value < 0) return;
                // A positive value replaces DisplayFormat.Digit as the limit passed to
                // TextAdjuster.ToNumber.
                _inputLength = value;
            }
        }

        /// <summary>
        /// 値を取得または設定します。
        /// </summary>
        [TypeConverter(typeof(TypeConverterDecimal))]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("値")]
        [DefaultValue(null)]
        [Description("コントロールに割り当てられている値を System.Decimal(Nullable) 型で取得または設定します。")]
        public new decimal? Value {
            // base.Value is cast to decimal?, so a null base value reads as null.
            get { return (decimal?)(base.Value); }
            set {
                base.Value = value;
                // _previousValue is read back through the getter after the base assignment, so it
                // holds what the control keeps; OnValueModified restores it when AcceptsNull
                // rejects a blank edit.
                _previousValue = Value;
            }
        }

        /// <summary>
        /// このコントロールに関連付けられたテキストを取得または設定します。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Description("コントロールがフォーカスを持っているときに表示するすべての文字列を取得または設定します。")]
        public new string Text {
            get { return base.Text; }
            set {
                base.Text = value;
                // Assigning Text from code also refreshes _previousValue, so a later rejected
                // blank edit falls back to this text's value.
                _previousValue = Value;
            }
        }

        #endregion
        #endregion

        #region パブリックイベント

        /// <summary>
        /// ValueModifiedイベント
        /// </summary>
        [Category("プロパティ変更")]
        [Description("ユーザー インターフェイス (UI) を通じて Value プロパティの値が変更された場合に発生します。")]
        public event EventHandler ValueModified;

        #endregion

        #region プロテクテッドメソッド・プロパティ
        /// <summary>
        /// ValueModifiedイベントの発生時のイベントハンドラの動作を定義します。
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnValueModified(EventArgs e)
        {
            String numberValue;
            // The displayed Text is normalized by TextAdjuster.ToNumber with a digit limit:
            // DisplayFormat.Digit while InputLength is 0, otherwise InputLength.
            if (_inputLength == 0)
            {
                numberValue = TextAdjuster.ToNumber(this.Text, DisplayFormat.Digit);
            }
            else
            {
                numberValue = TextAdjuster.ToNumber(this.Text, _inputLength);
            }

            decimal? newValue;
            // An empty result stands for a blank box and becomes null. Any other string is parsed
            // with TextAdjuster.Culture. If the string is not a decimal in that culture,
            // Convert.ToDecimal throws FormatException or OverflowException, which leaves this
            // method before Value changes.
            if (numberValue == string.Empty)
            {
                newValue = null;
            }
            else
            {
                newValue = Convert.ToDecimal(numberValue, TextAdjuster.Culture);
            }
            // Example: AcceptsNull is false, the box held 120 and the user cleared it. The string
            // is empty, so newValue is null, Value is set back to 120 and the method returns. The
            // form is not marked and ValueModified is not raised.
            if (!_acceptsNull && newValue == null)
            {
                this.Value = _previousValue;
                return;
            }
            // Going through the Value setter also moves _previousValue to the new value for the
            // next edit.
            this.Value = newValue;

            // The form is marked before ValueModified is raised, so a handler already sees
            // ControlsModified true on a SelriniaForm host.
            if (_setFormModified)
            {
                Form parentForm = this.FindForm();
                // Only SelriniaForm hosts carry ControlsModified; any other form or no form is left
                // untouched.
                if (parentForm is SelriniaForm)
                {
                    ((SelriniaForm)parentForm).ControlsModified = true;
                }
            }
            if (ValueModified != null)
            {
                ValueModified(this, e);
            }
        }

        /// <summary>
        /// Validatedイベントの発生時のイベントハンドラの動作を定義します。
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnValidated(EventArgs e)
        {
            // base.OnValidated runs first, so Validated subscribers run before the text is
            // re-parsed and committed.
            base.OnValidated(e);
            if (this.Modified)
            {
                OnValueModified(e);
                // Clearing Modified afterwards means a later validation with no new edit does not
                // commit again or raise ValueModified again.
                Modified = false;
            }
        }

        /// <summary>
        /// キーがフォーカスを持つコントロール、
        /// または入力メソッドエディタ(IME)の処理対象であるかを判断します。
        /// </summary>
        /// <param name="message">リソースを検索する必要のある<see cref="Message"/></param>
        /// <param name="keyData">処理するキーを表す<see cref="Keys"/>値のビットごとの結合</param>
        /// <returns>
        /// キー メッセージがコントロールで処理された場合は true、
        /// コントロールでキー メッセージが処理されない場合は false。
        /// </returns>
        protected override bool ProcessCmdKey(ref Message message, Keys keyData)
        {
            bool handled = false;
            // keyData is split into the key code and the modifier bits, so each branch can require
            // that no Shift, Ctrl or Alt is held.
            Keys key = (keyData & Keys.KeyCode);
            Keys mod = (keyData & Keys.Modifiers);

            if (key == Keys.Delete || key == Keys.Back)
            {
                if (mod == Keys.None)
                {
                    // Clears when the whole text is selected, or when the text is one character
                    // and the key would delete it: Delete with the caret at 0, or Backspace with
                    // the caret at 1. Example: text "7" with the caret after it and Backspace
                    // gives SelectionStart 1 and length 1, so the box is cleared. ReadOnly boxes
                    // and other ClearAction values fall through to base.
                    if (ClearAction == ClearAction.SelectionSelected && !ReadOnly && (SelectedText == Text || (
                        (SelectionStart == 0 && Text.Length == 1 && key == Keys.Delete) || (
                        SelectionStart == 1 && Text.Length == 1 && key == Keys.Back))))
                    {
                        Clear();
                        // Modified is set explicitly so that OnValidated commits the clear through
                        // OnValueModified.
                        this.Modified
                            = true;
                        // handled makes the method return true, so base.ProcessCmdKey never sees
                        // this key.
                        handled = true;
                    }
                }
            }
            // Ctrl+X with the whole non-empty text selected copies it to the clipboard and clears
            // the box, like the Delete path. A partial selection goes to base. The minus branch
            // below is the else of this test, so it is checked for every other key.
            if (key == Keys.X && mod == Keys.Control)
            {
                if (ClearAction == ClearAction.SelectionSelected && !ReadOnly &&
                    SelectedText == Text && SelectedText != string.Empty)
                {
                    Clipboard.SetText(SelectedText);
                    Clear();
                    this.Modified
                        = true;
                    handled = true;
                }
            }
            else if (key == Keys.OemMinus || key == Keys.Subtract)
            {
                //ShiftやControlキーを押下しているときは値を取得しない
                if (mod == Keys.None && !ReadOnly)
                {
                    // Only a negative current value takes this path; for a null, zero or positive
                    // value the minus key goes on to base.
                    decimal? val = (decimal?)base.Value;
                    if (val < 0 && val != null)
                    {
                        if (SelectedText.Contains("-"))
                        {
                            // A selection containing the sign shrinks SelectionLength by one and
                            // then advances SelectionStart by one. Example: start 0 and length 3
                            // become start 1 and length 2.
                            SelectionLength -= 1;
                            SelectionStart += 1;
                        }
                        // The key is swallowed whenever the value is negative, whether or not the
                        // selection moved, so a typed minus never reaches base for a negative
                        // value.
                        handled = true;
                    }
                }
            }

            if (handled)
                return true;

            return base.ProcessCmdKey(ref message, keyData);
        }

        /// <summary>
        /// Enterイベントの発生時のイベントハンドラの動作を定義します。
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Recoloring is skipped when no focus color is set, so the base colors are left as
            // they are.
            if (_enteredBackColor != Color.Empty) SetBaseBackColor(true);
            if (_enteredForeColor != Color.Empty) SetBaseForeColor(true);
        }

        /// <summary>
        /// Leaveイベントの発生時のイベントハンドラの動作を定義します。
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            if (_enteredBackColor != Color.Empty) SetBaseBackColor(false);
            if (_enteredForeColor != Color.Empty) SetBaseForeColor(false);
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 入力状態に対する区分ごとの背景色を設定します。
        /// </summary>
        /// <param name="entered">入力状態</param>
        private void SetBaseBackColor(bool entered)
        {
            // In design mode the normal color is always applied, so EnteredBackColor never shows
            // in the designer.
            if (!DesignMode)
            {
                // Not entered, or entered with EnteredBackColor Empty, both give the normal color;
                // only entered with a set color gives EnteredBackColor.
                if (!entered)
                {
                    base.BackColor = _backColor;
                }
                else
                {
                    if (_enteredBackColor == Color.Empty)
                    {
                        base.BackColor = _backColor;
                    }
                    else
                    {
                        base.BackColor = _enteredBackColor;
                    }
                }
            }
            else
            {
                base.BackColor = _backColor;
            }
        }

        /// <summary>
        /// 入力状態に対する区分ごとの文字色を設定します。
        /// </summary>
        /// <param name="entered">入力状態</param>
        private void SetBaseForeColor(bool entered)
        {
            // Same rules as SetBaseBackColor, applied to ForeColor with EnteredForeColor.
            if (!DesignMode)
            {
                if (!entered)
                {
                    base.ForeColor = _foreColor;
                }
                else
                {
                    if (_enteredForeColor == Color.Empty)
                    {
                        base.ForeColor = _foreColor;
                    }
                    else
                    {
                        base.ForeColor = _enteredForeColor;
                    }
                }
            }
            else
            {
                base.ForeColor = _foreColor;
            }
        }

        #endregion

        #region プライベート変数

        /// <summary>
        /// Normal colors returned by BackColor and ForeColor at run time; they differ from the base
        /// colors while a focus color is shown.
        /// </summary>
        private Color _backColor;
        private Color _foreColor;
        /// <summary>
        /// Focus colors; Color.Empty means none.
        /// </summary>
        private Color _enteredBackColor;
        private Color _enteredForeColor;
        private bool _setFormModified;
        private bool _acceptsNull;
        private int _inputLength;
        /// <summary>
        /// Last value set through Value or Text, or the last committed edit; it is the fallback
        /// when AcceptsNull rejects a blank edit.
        /// </summary>
        private decimal? _previousValue;

        #endregion
    }
}
