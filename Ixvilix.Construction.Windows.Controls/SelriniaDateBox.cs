/*
 * Wraps the base date input control as a date box for dates from 1800 to 2299 in yyyy/MM/dd
 * format, with a nullable DateTime value. It raises ValueModified only for edits made through the
 * UI, and can mark the containing SelriniaForm as modified when it does. User edits set the base
 * Modified flag, and OnValidated turns that flag into a call to OnValueModified. Closing the
 * drop-down with a new date, or clicking a spin button, asks the form to validate at once, so the
 * event fires without waiting for focus to leave. _previousValue holds the last accepted value,
 * which is restored when blanks are not allowed, and the focus handlers swap in the entered colors
 * while the control has focus.
 */
using GrapeCity.Win.Input;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// 日付型テキストボックスです。
    /// </summary>
    [ToolboxBitmap(typeof(SelriniaDateBox), "Resources.SelriniaDateBox.bmp")]
    [LicenseProvider(typeof(LicenseProvider))]
    [DefaultEvent("ValueModified")]
    [DefaultProperty("Value")]
    public class SelriniaDateBox : GrapeCity.Win.Input.Date
    {
        #region === 変数 ===

        /// <summary>背景色</summary>
        private Color _backColor;

        /// <summary>文字色</summary>
        private Color _foreColor;

        /// <summary>入力中の背景色</summary>
        private Color _enteredBackColor;

        /// <summary>入力中の文字色</summary>
        private Color _enteredForeColor;

        /// <summary>ValueModified イベントが発生した場合、親フォームの ControlsModified プロパティ にTrue をセットするか否か</summary>
        private Boolean _setFormModified;

        /// <summary>空白を許可するか否か</summary>
        private Boolean _acceptsNull;

        /// <summary>コントロールに割り当てられている値の前回値</summary>
        private DateTime? _previousValue;

        /// <summary>
        /// ドロップダウンで日付が変更されたか否か
        /// </summary>
        private Boolean _isDropDownValueChanged;

        /// <summary>
        /// OnSpinUp, OnSpinDown で DoSpinUp,DoSpinDown を呼び出しているか否か
        /// </summary>
        private Boolean _isDoSpinMethod;

        #endregion

        #region === コンストラクタ ===
        /// <summary>
        /// クラスのインスタンスを初期化します。
        /// </summary>
        public SelriniaDateBox()
        {
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            // The default date matches MinDate, so a field left blank under UseDefaultValue falls
            // back to the lowest allowed date.
            this.DefaultValue = new DateTime(1800,1,1,0,0,0);
            // The second pattern has the same layout as yyyy/MM/dd, with spaces where the digits
            // would be.
            this.DisplayFormat = new GrapeCity.Win.Input.DateDisplayFormat("yyyy/MM/dd", "    /  /  ", "");
            this.DropDownShadow = true;
            this.Format = new GrapeCity.Win.Input.DateFormat("yyyy/MM/dd", "", "");
            this.HighlightText = GrapeCity.Win.Input.HighlightText.All;
            this.ImeMode = System.Windows.Forms.ImeMode.Off;
            // Together with MinDate, this limits input to 1800-01-01 00:00:00 through 2299-12-31
            // 23:59:59.
            this.MaxDate = new DateTime(2299,12,31,23,59,59);
            this.MinDate = new DateTime(1800,1,1,0,0,0);
            this.TextHAlign = GrapeCity.Win.Input.AlignHorizontal.Left;
            this.TextVAlign = GrapeCity.Win.Input.AlignVertical.Middle;
            this.UseDefaultValue = true;
            // Going through the overriding Value setter also sets _previousValue to null; the
            // assignment below repeats that.
            this.Value = null;
            // Stores the base colors as the normal colors; the base properties themselves are
            // later swapped between these and the entered colors.
            _backColor = base.BackColor;
            _foreColor = base.ForeColor;
            // Color.Empty means no entered color, so OnEnter and OnLeave leave the base colors
            // alone.
            _enteredBackColor = Color.Empty;
            _enteredForeColor = Color.Empty;
            // Both flags start true, matching the DefaultValue(true) attributes on SetFormModified
            // and AcceptsNull.
            _setFormModified = true;
            _acceptsNull = true;
            _previousValue = null;
            _isDropDownValueChanged = false;
            _isDoSpinMethod = false;
        }
        #endregion

        #region === 公開プロパティ ===

        #region === 外観系 (Form_製品名参照.xls) ===
        /// <summary>
        /// 外観 : BackColor
        /// </summary>
        [DefaultValue(typeof(Color), "Window")]
        [Category("Appearance")]
        [Description("コンポーネントの背景色です。")]
        public new Color BackColor
        {
            get
            {
                // At run time the base color may be showing EnteredBackColor while focused, so the
                // stored normal color is returned instead; in design mode the base value is
                // returned as-is.
                if (!this.DesignMode) return _backColor;
                return base.BackColor;
            }
            set
            {
                _backColor = value;
                // Passing the current focus state keeps the entered color on screen if the control
                // is focused; the new normal color shows after Leave.
                SetBaseBackColor(this.Focused);
            }
        }

        /// <summary>
        /// 外観 : ForeColor
        /// </summary>
        [DefaultValue(typeof(Color), "WindowText")]
        [Category("Appearance")]
        [Description("テキストを表示するのに使用される、このコンポーネントの前景色です。")]
        public new Color ForeColor
        {
            get
            {
                // As with BackColor, the stored normal color is returned because the base may hold
                // EnteredForeColor during focus.
                if (!this.DesignMode) return _foreColor;
                return base.ForeColor;
            }
            set
            {
                _foreColor = value;
                SetBaseForeColor(this.Focused);
            }
        }

        /// <summary>
        /// 境界線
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
        /// Enter時の背景色です。
        /// </summary>
        [TypeConverter(typeof(TypeConverterColor))]
        [DefaultValue(typeof(Color), "")]
        [Category("Appearance")]
        [Description("コントロールに入力フォーカスが移動した場合の背景色を取得または設定します。")]
        public Color EnteredBackColor
        {
            get
            {
                return _enteredBackColor;
            }
            set
            {
                _enteredBackColor = value;
                // Applies the new entered color at once if the control already has focus, so the
                // change shows without leaving and re-entering.
                SetBaseBackColor(this.Focused);
            }
        }

        /// <summary>
        /// Enter時の文字色です。
        /// </summary>
        [TypeConverter(typeof(TypeConverterColor))]
        [DefaultValue(typeof(Color), "")]
        [Category("Appearance")]
        [Description("コントロールに入力フォーカスが移動した場合の文字色を取得または設定します。")]
        public Color EnteredForeColor
        {
            get
            {
                return _enteredForeColor;
            }
            set
            {
                _enteredForeColor = value;
                SetBaseForeColor(this.Focused);
            }
        }

        /// <summary>
        /// 書式
        /// </summary>
        [DefaultValue(typeof(DateDisplayFormat), "yyyy/MM/dd,    /  /  ,")]
        public new DateDisplayFormat DisplayFormat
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
        /// ドロップダウンの影
        /// </summary>
        [DefaultValue(true)]
        public new Boolean DropDownShadow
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
        /// 入力書式
        /// </summary>
        [DefaultValue(typeof(DateFormat), "yyyy/MM/dd,,")]
        public new DateFormat Format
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
        /// フォーカス取得時のテキストの選択方法
        /// </summary>
        [DefaultValue(HighlightText.All)]
        public new HighlightText HighlightText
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
        /// IMEモード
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
        #endregion

        #region === 動作系 ===

        /// <summary>
        /// 空白を許可するか否か
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("ユーザーが画面テキストをブランクにすることを許可するか否かを取得または設定します。")]
        public Boolean AcceptsNull
        {
            get
            {
                return _acceptsNull;
            }
            set
            {
                _acceptsNull = value;
            }
        }

        /// <summary>
        /// フォームの変更フラグをセットする場合は:true
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("ValueModified イベントの発生時に、このコントロールが格納されているフォームの ControlsModified プロパティを True にするか否かを取得または設定します。")]
        public Boolean SetFormModified
        {
            get
            {
                return _setFormModified;
            }
            set
            {
                _setFormModified = value;
            }
        }

        /// <summary>
        /// 値が空白の場合にデフォルト値を使用するか否か
        /// </summary>
        [DefaultValue(true)]
        public new Boolean UseDefaultValue
        {
            get
            {
                return base.UseDefaultValue;
            }
            set
            {
                base.UseDefaultValue = value;
            }
        }
        #endregion

        #region === 値 ===
        /// <summary>
        /// コントロールに指定できる日付の最大値
        /// </summary> 
        [TypeConverter(typeof(TypeConverterDateTime))]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        [DefaultValue(typeof(DateTime), "2299/12/31 23:59:59")]
        [Category("値")]
        [Description("コントロールに入力可能な日付の最大値を取得または設定します。")]
        public new DateTime MaxDate
        {
            get
            {
                // The base stores the limit as a DateTimeEx; this property converts it to and from
                // DateTime so callers use plain DateTime values.
                return (DateTime)base.MaxDate;
            }
            set
            {
                base.MaxDate = (DateTimeEx)value;
            }
        }

        /// <summary>
        /// コントロールに指定できる日付の最小値
        /// </summary>
        [TypeConverter(typeof(TypeConverterDateTime))]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        [DefaultValue(typeof(DateTime), "1800/01/01 00:00:00")]
        [Category("値")]
        [Description("コントロールに入力可能な日付の最小値を取得または設定します。")]
        public new DateTime MinDate
        {
            get
            {
                return (DateTime)base.MinDate;
            }
            set
            {
                base.MinDate = (DateTimeEx)value;
            }
        }

        /// <summary>
        /// 初期表示:任意の初期表示日
        /// </summary>
        [Category("値")]
        [TypeConverter(typeof(TypeConverterDateTime))]
        [DefaultValue(typeof(DateTime), "1800/01/01 00:00:00")]
        [Description("コントロールの非表示フィールドのデフォルト値を取得または設定します。")]
        public new DateTime DefaultValue
        {
            get
            {
                return (DateTime)base.DefaultValue;
            }
            set
            {
                base.DefaultValue = (DateTimeEx)value;
            }
        }

        /// <summary>
        /// データバインドされているコントロールの値
        /// </summary>
        [Category("値")]
        [TypeConverter(typeof(TypeConverterDateTime))]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        [DefaultValue(null)]
        [Description("コントロールに割り当てられている値を System.DateTime(Nullable) 型で取得または設定します。")]
        public new DateTime? Value
        {
            get
            {
                // A null base value, meaning a blank field, comes back as null rather than a
                // default date.
                if (base.Value != null)
                {
                    return (DateTime)base.Value;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // Any assignment through this setter, including one from code, becomes the restore
                // point that OnValueModified falls back to when blanks are not allowed.
                base.Value = value.HasValue ? (DateTimeEx)value.Value : null;

                // 前回値を更新
                _previousValue = this.Value;
            }
        }
        #endregion

        #region === その他 ===

        /// <summary>
        /// コントロールに割り当てられている値 (Int64)
        /// </summary>
        [Category("値")]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("コントロールに割り当てられている値を System.Int64 型で取得または設定します。")]
        public new Int64 Number
        {
            get
            {
                return base.Number;
            }
            set
            {
                // Setting the value by number also refreshes the restore point, so only edits made
                // through the UI can be undone by the AcceptsNull check.
                base.Number = value;

                // 前回値を更新
                _previousValue = this.Value;
            }
        }

        /// <summary>
        /// テキスト
        /// </summary>
        [Category("Appearance")]
        [RefreshPropertiesAttribute(RefreshProperties.All)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Description("コントロールがフォーカスを持っているときに表示するすべての文字列を取得または設定します。")]
        public new String Text
        {
            get
            {
                return base.Text;
            }
            set
            {
                // Text assigned from code is parsed by the base, and the resulting value becomes
                // the new restore point.
                base.Text = value;

                // 前回値を更新
                _previousValue = this.Value;
            }
        }

        /// <summary>
        /// TextHAlign
        /// </summary>
        [DefaultValue(AlignHorizontal.Left)]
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
        /// TextVAlign
        /// </summary>
        [DefaultValue(AlignVertical.Middle)]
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

        #endregion

        #region === イベント ===

        #region === [1.自コントロール] ===

        #region == ValueModified ==

        /// <summary>
        /// UI を通じて Value が変更された場合に発生します。
        /// </summary>
        [Category("プロパティ変更")]
        [Description("ユーザー インターフェイス (UI) を通じて Value プロパティの値が変更された場合に発生します。")]
        public event EventHandler ValueModified;

        #endregion

        #region == OnValueModifed ==

        /// <summary>
        /// ValueModified イベントを発生させます。
        /// </summary>
        /// <param name="e"></param>
        protected virtual void OnValueModified(EventArgs e)
        {
            // Checks the base value directly; a blank field gives null here.
            Boolean isNullSelected = (base.Value == null);

            if (!_acceptsNull && isNullSelected)
            {
                // When blanks are not allowed, a cleared field reverts to the last accepted value,
                // and in that case neither the form flag nor ValueModified is raised.
                this.Value = _previousValue;
            }
            else
            {
                // Assigning the value to itself runs the setter, which stores the current value as
                // the new restore point for a later blank.
                this.Value = this.Value;

                if (_setFormModified)
                {
                    Form form = this.FindForm();
                    // Only a containing SelriniaForm has ControlsModified; any other form, or no
                    // form at all, is skipped.
                    if (form is SelriniaForm)
                    {
                        ((SelriniaForm)form).ControlsModified = true;
                    }
                }

                // Subscribers get the control as sender and the EventArgs passed in, which from
                // OnValidated are the validation event's args.
                if (ValueModified != null) ValueModified(this, e);
            }
        }

        #endregion

        #endregion

        #region === [2.ベースコントロール] ===

        #region == Validated ==

        /// <summary>
        /// コントロールがフォーカスを失った後に発生します。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);

            // Modified is set by user edits. Clearing it after the call means the next validation
            // does not raise ValueModified again unless there is a new edit.
            if (this.Modified)
            {
                OnValueModified(e);
                this.Modified = false;
            }
        }

        #endregion

        #region == DropDownClose ==

        /// <summary>
        /// ドロップダウンを閉じた際に日付が変更されていた際はバリデートを行います。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnDropDownClose(DropDownCloseEventArgs e)
        {
            base.OnDropDownClose(e);

            // The date carried by the close event is converted from DateTimeEx to a nullable
            // DateTime; a null event value stays null.
            DateTime? OldValue = null;
            if (e.Value != null) OldValue = (DateTime)(DateTimeEx)e.Value;

            if (!e.Cancel)
            {
                // Lifted nullable comparison: null against null counts as equal, while null
                // against a date counts as a change. For example, a blank field that closes
                // showing 2020/04/01 sets the flag.
                if (OldValue != this.Value)
                {
                    // The flag is read and cleared in OnModifiedChanged, which then forces
                    // validation.
                    _isDropDownValueChanged = true;
                }
            }
        }

        #endregion

        #region == ModifiedChanged ==

        /// <summary>
        /// Modifiedの値が変更されたタイミングで強制バリデートします。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnModifiedChanged(EventArgs e)
        {
            base.OnModifiedChanged(e);

            // Runs only after a drop-down close that changed the date, so ordinary typing waits
            // for focus to leave before validating.
            if (_isDropDownValueChanged)
            {
                // Cleared before Validate so that any nested ModifiedChanged raised during
                // validation does not validate again.
                _isDropDownValueChanged = false;
                // Asks the form to validate straight away, so OnValidated, and with it
                // ValueModified, can run while focus stays in the box.
                this.FindForm().Validate();
            }
        }

        #endregion

        #region == SpinUp ==

        /// <summary>
        /// スピンボタンクリック時に強制バリデートを行います。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSpinUp(EventArgs e)
        {
            base.OnSpinUp(e);

            // If the DoSpinDown/DoSpinUp calls below raise this handler again, the nested call
            // returns here and skips both the extra spins and the extra Validate.
            if (_isDoSpinMethod) return;

            // Applies only with the default increment mode and the caret at the start of the text.
            if (this.SpinIncrementMode == SpinIncrementMode.Default && this.SelectionStart == 0)
            {
                // スピンボタンの動作不具合回避コード

                _isDoSpinMethod = true;
                // 行の先頭でスピンボタンダウンすると、他のスピンアップ/ダウンができなくなる不具合を回避
                this.DoSpinDown(DateCursorPosition.Year);

                // The caret is moved to the end between the two spins. The down and up on the year
                // field normally leave the year unchanged, for example 2020 to 2019 and back to
                // 2020.
                this.SelectionStart = this.TextLength;
                // スピンボタンダウンをしていることで、発生する不具合を回避
                this.DoSpinUp(DateCursorPosition.Year);

                // Reset so the next real spin-button click runs the full handler again.
                _isDoSpinMethod = false;
            }

            // Each spin click validates the form at once, so a spin change raises ValueModified
            // without the user leaving the control.
            this.FindForm().Validate();
        }

        #endregion

        #region == SpinDown ==

        /// <summary>
        /// スピンボタンクリック時に強制バリデートを行います。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSpinDown(EventArgs e)
        {
            base.OnSpinDown(e);

            // Mirror of OnSpinUp: blocks re-entry from the programmatic spins below.
            if (_isDoSpinMethod) return;

            // Same condition as in OnSpinUp, but the year is spun up first and then down, so the
            // pair ends on the direction the user clicked.
            if (this.SpinIncrementMode == SpinIncrementMode.Default && this.SelectionStart == 0)
            {
                // スピンボタンの動作不具合回避コード

                _isDoSpinMethod = true;
                // 行の先頭でスピンボタンアップすると、他のスピンアップ/ダウンができなくなる不具合を回避
                this.DoSpinUp(DateCursorPosition.Year);

                this.SelectionStart = this.TextLength;
                // スピンボタンアップをしていることで、発生する不具合を回避
                this.DoSpinDown(DateCursorPosition.Year);

                _isDoSpinMethod = false;
            }

            // As in OnSpinUp, forces validation after each click.
            this.FindForm().Validate();
        }

        #endregion

        #region == Enter ==

        /// <summary>
        /// Enter時に、入力中の背景色系プロパティが初期値以外の場合に背景色を変更するよう処理します。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            // Each color is swapped only if an entered color was set, so with the defaults
            // (Color.Empty) the base colors stay untouched on focus.
            if (_enteredBackColor != Color.Empty)
            {
                SetBaseBackColor(true);
            }

            if (_enteredForeColor != Color.Empty)
            {
                SetBaseForeColor(true);
            }

        }

        #endregion

        #region == Leave ==

        /// <summary>
        /// Leave時に、入力中の背景色系プロパティが初期値以外の場合に背景色を変更するよう処理します。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            // Restores the normal colors only for the kinds that were swapped on Enter.
            if (_enteredBackColor != Color.Empty)
            {
                SetBaseBackColor(false);
            }

            if (_enteredForeColor != Color.Empty)
            {
                SetBaseForeColor(false);
            }
        }
        #endregion

        #endregion

        #endregion

        #region === プライベートメソッド ===

        /// <summary>
        /// ベースコントロールの色を背景色プロパティの値に変更します。
        /// </summary>
        /// <param name="entered"></param>
        private void SetBaseBackColor(Boolean entered)
        {
            // In design mode the normal color is always applied, so the designer never shows or
            // saves the entered color.
            if (!this.DesignMode)
            {
                if (!entered)
                {
                    base.BackColor = _backColor;
                }
                else
                {
                    // An Empty entered color means no override, so a focused control still shows
                    // the normal color.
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
        /// ベースコントロールの色を文字色プロパティの値に変更します。
        /// </summary>
        /// <param name="entered"></param>
        private void SetBaseForeColor(Boolean entered)
        {
            // Same rules as SetBaseBackColor, applied to the text color.
            if (!this.DesignMode)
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
    }
}
