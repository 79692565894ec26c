/*
 * Builds a bordered check box whose state is a nullable integer: the outer control holds a padded
 * Panel, which holds the inner CheckItemBase, and most public properties simply forward to one of
 * those two. A user click updates the inner value, sets the owner's Modified flag and asks the
 * form to validate. OnValidated then turns that flag into one ValueModified event and can mark an
 * SelriniaForm as changed. Setting Value in code does not set the flag, so no event follows. The
 * panel's colours follow the enabled and focus state; the inner box's colours follow its checked
 * state.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// 指定した値をチェックします。
    /// </summary>
    [ToolboxBitmap(typeof(SelriniaCheckBox), "Resources.SelriniaCheckBox.bmp"),
    DefaultProperty("Value"), DefaultEvent("ValueModified")]
    public class SelriniaCheckBox : Control
    {
        #region メンバー変数

        /// <summary>
        /// Shown only while disabled; the setter turns Color.Empty back into the system default, so
        /// this field never holds Empty.
        /// </summary>
        private Color _disabledBackColor;
        private Color _disabledForeColor;
        /// <summary>
        /// Color.Empty here means no focus highlight: OnEnter and OnLeave then skip repainting and
        /// the panel keeps its normal colour.
        /// </summary>
        private Color _enteredBackColor;
        private Color _enteredForeColor;
        /// <summary>
        /// Read by OnValueModified to decide whether to mark the containing SelriniaForm as
        /// changed.
        /// </summary>
        private bool _setFormModified;
        /// <summary>
        /// Set by the inner check box on a user click and cleared by OnValidated after
        /// ValueModified has been raised; it links the click to the event.
        /// </summary>
        private bool _modified;
        /// <summary>
        /// Draws the border and padding around the check box; its back and fore colours carry the
        /// disabled and focused colours.
        /// </summary>
        private Panel _panel;
        private CheckItemBase _checkItemBase;
        
        #endregion

        #region コンストラクタ

        /// <summary>
        /// SelriniaCheckBox クラスの新しいインスタンスを初期化します。
        /// </summary>
        public SelriniaCheckBox()
        {
            // These two assignments go through the new BackColor and ForeColor properties, which
            // only pass the values to the base Control.
            this.BackColor = SystemColors.Window;
            this.ForeColor = SystemColors.WindowText;
            // The outer control takes no tab stop, so Tab moves focus to the inner check box,
            // whose TabStop is what the public TabStop property exposes.
            base.TabStop = false;
            _panel = new Panel();
            _panel.Dock = DockStyle.Fill;
            _panel.BorderStyle = BorderStyle.FixedSingle;
            _panel.Padding = new Padding(2, 2, 2, 2);
            // The panel must be added before the check box, because CheckItemBase.OnClick reaches
            // the owner through Parent.Parent.
            this.Controls.Add(_panel);
            _checkItemBase = new CheckItemBase();
            _checkItemBase.Dock = DockStyle.Fill;
            _checkItemBase.Appearance = Appearance.Normal;
            _checkItemBase.CheckAlign = ContentAlignment.MiddleLeft;
            _checkItemBase.TextAlign = ContentAlignment.MiddleLeft;
            _checkItemBase.Text = string.Empty;
            _checkItemBase.CheckedBackColor = Color.Empty;
            _checkItemBase.CheckedForeColor = Color.Empty;
            // Going through the Value setter also sets CheckState to Unchecked, so the starting
            // value (null) and the display agree.
            _checkItemBase.Value = null;
            _checkItemBase.ThreeState = false;
            _checkItemBase.TabStop = true;
            _panel.Controls.Add(_checkItemBase);
            _disabledBackColor = SystemColors.Control;
            _disabledForeColor = SystemColors.GrayText;
            _enteredBackColor = Color.Empty;
            _enteredForeColor = Color.Empty;
            _setFormModified = true;
            _modified = false;
        }

        #endregion

        #region パブリックプロパティの定義

        /// <summary>
        /// コンポーネントの背景色です。
        /// </summary>
        [DefaultValue(typeof(Color), "Window")]
        [Category("Appearance")]
        [Description("コンポーネントの背景色です。")]
        new public Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        /// <summary>
        /// テキストを表示するのに使用される、このコンポーネントの前景色です。
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "WindowText")]
        [Description("テキストを表示するのに使用される、このコンポーネントの前景色です。")]
        new public Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        /// <summary>
        /// コントロールの内部スペースを指定します。
        /// </summary>
        [Description("コントロールの内部スペースを指定します。")]
        [DefaultValue(typeof(Padding), "2, 2, 2, 2")]
        [Category("配置")]
        new public Padding Padding
        {
            get
            {
                // Padding is kept on the inner panel, not on this control, so it sets the gap
                // between the border and the check box.
                return _panel.Padding;
            }
            set
            {
                _panel.Padding = value;
            }
        }

        /// <summary>
        /// コントロールに関連付けられたテキストです。
        /// </summary>
        [Category("Appearance")]
        [Description("コントロールに関連付けられたテキストです。")]
        [DefaultValue("")]
        new public string Text
        {
            get
            {
                // The caption belongs to the inner check box; the Text of the outer control itself
                // is never used.
                return _checkItemBase.Text;
            }
            set
            {
                _checkItemBase.Text = value;
            }
        }

        /// <summary>
        /// このコントロールで、フォーカスを移動するのに Tab キーを使用できるかどうかを示します。
        /// </summary>
        [DefaultValue(true)]
        [Category("Behavior")]
        [Description("このコントロールで、フォーカスを移動するのに Tab キーを使用できるかどうかを示します。")]
        new public bool TabStop
        {
            get
            {
                return _checkItemBase.TabStop;
            }
            set
            {
                _checkItemBase.TabStop = value;
            }
        }

        /// <summary>
        /// コントロールに境界線を設定するかどうかを示します。
        /// </summary>
        [Description("コントロールに境界線を設定するかどうかを示します。")]
        [Category("Appearance"), DefaultValue(BorderStyle.FixedSingle)]
        new public BorderStyle BorderStyle
        {
            get
            {
                // The border is drawn by the inner panel, so changing this property redraws the
                // frame around the check box.
                return _panel.BorderStyle;
            }
            set
            {
                _panel.BorderStyle = value;
            }
        }

        /// <summary>
        /// チェックボックスを通常どおり表示するか、Windows のプッシュボタンとして表示するかを制御します。
        /// </summary>
        [Description("チェックボックスを通常どおり表示するか、Windows のプッシュボタンとして表示するかを制御します。")]
        [Category("Appearance")]
        [DefaultValue(Appearance.Normal)]
        public Appearance Appearance
        {
            get
            {
                return _checkItemBase.Appearance;
            }
            set
            {
                _checkItemBase.Appearance = value;
            }
        }

        /// <summary>
        /// チェックボックスマークの場所を決定します。
        /// </summary>
        [Description("チェックボックスマークの場所を決定します。")]
        [Category("Appearance")]
        [DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment CheckAlign
        {
            get
            {
                return _checkItemBase.CheckAlign;
            }
            set
            {
                _checkItemBase.CheckAlign = value;
            }
        }

        /// <summary>
        /// チェックボックスに表示される文字列の配置です。
        /// </summary>
        [Description("チェックボックスに表示される文字列の配置です。")]
        [Category("Appearance")]
        [DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment TextAlign
        {
            get
            {
                return _checkItemBase.TextAlign;
            }
            set
            {
                _checkItemBase.TextAlign = value;
            }
        }
        
        /// <summary>
        /// チェックボックスで 2 つではなく 3 つのチェックの状態を許可するかどうかを示します。
        /// </summary>
        [Description("チェックボックスで 2 つではなく 3 つのチェックの状態を許可するかどうかを示します。")]
        [Category("Behavior")]
        [DefaultValue(false)]
        public bool ThreeState
        {
            get
            {
                return _checkItemBase.ThreeState;
            }
            set
            {
                _checkItemBase.ThreeState = value;
            }
        }

        /// <summary>
        /// コントロールに割り当てられている値を System.Int32(Nullable) 型で取得または設定します。
        /// </summary>
        [Description("コントロールに割り当てられている値を System.Int32(Nullable) 型で取得または設定します。")]
        [Category("値")]
        [DefaultValue(null)]
        [TypeConverter(typeof(TypeConverterInt32))]
        public int? Value
        {
            get
            {
                // Reads the inner value as it stands: null, 0, 1 or 2. A click has already
                // refreshed it from CheckState.
                return _checkItemBase.Value;
            }
            set
            {
                // Out-of-range values are ignored by the inner setter, so after Value = 5 the
                // getter still returns the old value.
                _checkItemBase.Value = value;
            }
        }

        /// <summary>
        /// コントロールがチェック状態の場合の背景色を取得または設定します。
        /// </summary>
        [Description("コントロールがチェック状態の場合の背景色を取得または設定します。")]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "")]
        [TypeConverter(typeof(TypeConverterColor))]
        public Color CheckedBackColor
        {
            get
            {
                return _checkItemBase.CheckedBackColor;
            }
            set
            {
                _checkItemBase.CheckedBackColor = value;
            }
        }

        /// <summary>
        /// コントロールがチェック状態の場合の文字色を取得または設定します。
        /// </summary>
        [Description("コントロールがチェック状態の場合の文字色を取得または設定します。")]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "")]
        [TypeConverter(typeof(TypeConverterColor))]
        public Color CheckedForeColor
        {
            get
            {
                return _checkItemBase.CheckedForeColor;
            }
            set
            {
                _checkItemBase.CheckedForeColor = value;
            }
        }

        /// <summary>
        /// コントロールが無効の場合の背景色を取得または設定します。
        /// </summary>
        [Description("コントロールが無効の場合の背景色を取得または設定します。")]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Control")]
        public Color DisabledBackColor
        {
            get
            {
                return _disabledBackColor;
            }
            set
            {
                // Empty is turned into SystemColors.Control, so a disabled control never falls
                // back to the normal background.
                if (value == Color.Empty)
                {
                    _disabledBackColor = SystemColors.Control;
                }
                else
                {
                    _disabledBackColor = value;
                }
                // 表示更新
                SetPanelBackColor(this.Enabled, GetItemFocused());
            }
        }

        /// <summary>
        /// コントロールが無効の場合の文字色を取得または設定します。
        /// </summary>
        [Description("コントロールが無効の場合の文字色を取得または設定します。")]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "GrayText")]
        public Color DisabledForeColor
        {
            get
            {
                return _disabledForeColor;
            }
            set
            {
                // Same rule as DisabledBackColor: Empty resets to SystemColors.GrayText.
                if (value == Color.Empty)
                {
                    _disabledForeColor = SystemColors.GrayText;
                }
                else
                {
                    _disabledForeColor = value;
                }
                // 表示更新
                SetPanelForeColor(this.Enabled, GetItemFocused());
            }
        }

        /// <summary>
        /// コントロールに入力フォーカスが移動した場合の背景色を取得または設定します。
        /// </summary>
        [Description("コントロールに入力フォーカスが移動した場合の背景色を取得または設定します。")]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "")]
        [TypeConverter(typeof(TypeConverterColor))]
        public Color EnteredBackColor
        {
            get
            {
                return _enteredBackColor;
            }
            set
            {
                // Empty is stored as given; SetPanelBackColor then treats it as no focus colour.
                _enteredBackColor = value;
                // 表示更新
                SetPanelBackColor(this.Enabled, GetItemFocused());
            }
        }

        /// <summary>
        /// コントロールに入力フォーカスが移動した場合の文字色を取得または設定します。
        /// </summary>
        [Description("コントロールに入力フォーカスが移動した場合の文字色を取得または設定します。")]
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "")]
        [TypeConverter(typeof(TypeConverterColor))]
        public Color EnteredForeColor
        {
            get
            {
                return _enteredForeColor;
            }
            set
            {
                _enteredForeColor = value;
                // 表示更新
                SetPanelForeColor(this.Enabled, GetItemFocused());
            }
        }

        /// <summary>
        /// ValueModified イベントの発生時に、このコントロールが格納されているフォームの ControlsModified プロパティを True にするか否かを取得または設定します。
        /// </summary>
        [Description("ValueModified イベントの発生時に、このコントロールが格納されているフォームの ControlsModified プロパティを True にするか否かを取得または設定します。")]
        [Category("Behavior")]
        [DefaultValue(true)]
        public bool SetFormModified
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
        /// Runtime-only flag that tells whether a user click has happened since the last
        /// ValueModified. Hidden from the designer and from serialization, so it always starts
        /// false.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Modified
        {
            get
            {
                return _modified;
            }
            set
            {
                _modified = value;
            }
        }

        #endregion
       
        #region パブリックイベント定義

        /// <summary>
        /// ユーザー インターフェイス (UI) を通じて Value プロパティの値が変更された場合に発生します。
        /// </summary>
        [Description("ユーザー インターフェイス (UI) を通じて Value プロパティの値が変更された場合に発生します。")]
        [Category("プロパティ変更")]
        public event EventHandler ValueModified;
        /// <summary>
        /// Marks the containing form as changed before handlers run, so handlers already see
        /// ControlsModified set; this only happens when the form is an SelriniaForm and SetFormModified
        /// is true.
        /// </summary>
        protected virtual void OnValueModified(EventArgs e)
        {
            // 値が変更された場合、フォームに modified フラグを立てる
            if (_setFormModified)
            {
                // FindForm returns null while the control is not on a form; the type test then
                // fails and only the handlers run.
                Form f = this.FindForm();
                if (f is SelriniaForm)
                {
                    ((SelriniaForm)f).ControlsModified = true;
                }
            }

            if (ValueModified != null)
                ValueModified(this, e);
        }

        #endregion

        #region オーバーライド イベントハンドラ

        /// <summary>
        /// コントロールのフォーカスが移った際、Value プロパティの値をチェックし、差異があれば ValueModifiedイベントを発生させます。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);

            // Only a click sets Modified, so validation that is caused by anything else, such as
            // moving focus, raises no event.
            if (this.Modified)
            {
                OnValueModified(e);
                // Cleared only after the handlers return, so a handler that throws leaves the flag
                // set and the next validation raises the event again.
                this.Modified = false;
            }
        }

        /// <summary>
        /// Enabled プロパティ値が変更されたときの処理を行います。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);

            // Both colours are worked out again because enabled is checked first in each setter:
            // disabling overrides any focus colour, and enabling brings back the focus colour or
            // the normal one.
            SetPanelBackColor(this.Enabled, GetItemFocused());
            SetPanelForeColor(this.Enabled, GetItemFocused());
        }

        /// <summary>
        /// 入力フォーカスが移動した際の処理を行います。
        /// </summary>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            // The enabled state is still passed in, so a disabled control keeps its disabled
            // colour even while it has focus.
            if (_enteredBackColor != Color.Empty)
            {
                SetPanelBackColor(this.Enabled, true);
            }

            if (_enteredForeColor != Color.Empty)
            {
                SetPanelForeColor(this.Enabled, true);
            }
        }

        /// <summary>
        /// フォーカスが離れた際の処理を行います。
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            // Passing false makes the panel take the parent's colour again, undoing the highlight
            // from OnEnter.
            if (_enteredBackColor != Color.Empty)
            {
                SetPanelBackColor(this.Enabled, false);
            }

            if (_enteredForeColor != Color.Empty)
            {
                SetPanelForeColor(this.Enabled, false);
            }
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// Panelの背景色を設定します。　（ Enabled、 Entered 状態により設定値を変更する。）
        /// </summary>
        /// <param name="enabled"></param>
        /// <param name="entered"></param>
        private void SetPanelBackColor(bool enabled, bool entered)
        {
            // Priority runs disabled, then not focused, then no focus colour set, then focus
            // colour. For example, enabled and focused with EnteredBackColor Yellow gives Yellow;
            // the same with EnteredBackColor Empty gives Empty.
            if (this.DesignMode == false)
            {
                // RunTime

                if (enabled == false)
                {
                    _panel.BackColor = _disabledBackColor;
                    return;
                }

                if (entered == false)
                {
                    // Assigning Color.Empty resets the panel to its ambient colour, which is this
                    // control's BackColor.
                    _panel.BackColor = Color.Empty;
                    return;
                }

                if (_enteredBackColor == Color.Empty)
                {
                    _panel.BackColor = Color.Empty;
                    return;
                }

                _panel.BackColor = _enteredBackColor;
            }
            else
            {
                // DesignTime

                _panel.BackColor = Color.Empty;
            }
        }

        /// <summary>
        /// Panelの文字色を設定します。　（ Enabled、 Entered 状態により設定値を変更する。）
        /// </summary>
        /// <param name="enabled"></param>
        /// <param name="entered"></param>
        private void SetPanelForeColor(bool enabled, bool entered)
        {
            // Same order of rules as SetPanelBackColor, applied to the text colour.
            if (this.DesignMode == false)
            {
                // RunTime

                if (enabled == false)
                {
                    _panel.ForeColor = _disabledForeColor;
                    return;
                }

                if (entered == false)
                {
                    _panel.ForeColor = Color.Empty;
                    return;
                }

                if (_enteredForeColor == Color.Empty)
                {
                    _panel.ForeColor = Color.Empty;
                    return;
                }

                _panel.ForeColor = _enteredForeColor;
            }
            else
            {
                // DesignTime

                _panel.ForeColor = Color.Empty;
            }
        }

        /// <summary>
        /// Panelにフォーカスがあるかをコントロールが実際に受けてるかで見る。
        /// </summary>
        private bool GetItemFocused()
        {
            // Focus sits on the inner check box, not on this control or the panel, so that is what
            // is asked.
            return (_checkItemBase.Focused);
        }

        #endregion

        #region コントロール SelriniaCheckBox 内部クラス

        /// <summary>
        /// A CheckBox that stores its state as a nullable integer and swaps to its own colours
        /// while checked. It must sit inside _panel inside a SelriniaCheckBox.
        /// </summary>
        internal class CheckItemBase : CheckBox
        {
            #region メンバー変数

            private Color _checkedBackColor;
            private Color _checkedForeColor;
            /// <summary>
            /// Holds null or 0 to 2: 0 Unchecked, 1 Checked, 2 Indeterminate. Null is shown as
            /// Unchecked.
            /// </summary>
            private int? _value;

            #endregion

            #region コンストラクタ

            public CheckItemBase()
            {
                // The 3-pixel left padding matches the padding the Appearance setter gives for
                // Normal.
                this.Padding = new Padding(3, 0, 0, 0);
                this.UseVisualStyleBackColor = true;
                _checkedBackColor = Color.Empty;
                _checkedForeColor = Color.Empty;
                _value = null;
            }

            #endregion

            #region プロパティ定義

            new public Appearance Appearance
            {
                set
                {
                    base.Appearance = value;
                    // The getter is read after base.Appearance is set, so the padding matches the
                    // new value: Normal leaves 3 pixels on the left, Button leaves none.
                    switch (this.Appearance)
                    {
                        case Appearance.Normal:
                            this.Padding = new Padding(3, 0, 0, 0);
                            break;
                        case Appearance.Button:
                            this.Padding = new Padding(0, 0, 0, 0);
                            break;
                    }
                }
                get
                {
                    return base.Appearance;
                }
            }

            /// <summary>
            /// コントロールがチェック状態の場合の背景色を取得または設定します。
            /// </summary>
            public Color CheckedBackColor
            {
                get
                {
                    return _checkedBackColor;
                }
                set
                {
                    _checkedBackColor = value;
                    // Applied at once, so a colour set while the box is already checked shows
                    // without waiting for a state change.
                    SetCheckedColor();
                }
            }

            /// <summary>
            /// コントロールがチェック状態の場合の文字色を取得または設定します。
            /// </summary>
            public Color CheckedForeColor
            {
                get
                {
                    return _checkedForeColor;
                }
                set
                {
                    _checkedForeColor = value;
                    SetCheckedColor();
                }
            }

            /// <summary>
            /// コントロールに割り当てられている値を System.Int32型で取得または設定します。
            /// </summary>
            public int? Value
            {
                get
                {
                    return _value;
                }
                set
                {
                    // Null passes, and so do 0, 1 and 2; -1 or 3 returns without any change, so
                    // _value and CheckState keep their old values.
                    if ((value < 0 && value.HasValue) || (value > 2 && value.HasValue))
                    {
                        return;
                    }

                    _value = value;
                    // Setting CheckState here can raise CheckedChanged and repaint the colours,
                    // but it does not set the owner's Modified flag, so setting the value in code
                    // never raises ValueModified.
                    switch (_value)
                    {
                        case 0: this.CheckState = CheckState.Unchecked; break;
                        case 1: this.CheckState = CheckState.Checked; break;
                        case 2: this.CheckState = CheckState.Indeterminate; break;
                        // Only null reaches this branch, because range checking has already
                        // rejected everything outside 0 to 2.
                        default: this.CheckState = CheckState.Unchecked; break;
                    }
                }
            }

            #endregion

            #region オーバーライド イベントハンドラ

            /// <summary>
            /// コントロールがクリックされた時の処理を行います。
            /// </summary>
            /// <param name="e"></param>
            protected override void OnClick(EventArgs e)
            {
                // The check box always sits inside _panel, which sits inside the SelriniaCheckBox, so
                // Parent.Parent is the owner; hosting it any other way makes this cast fail before
                // the click is handled.
                SelriniaCheckBox selriniaCheckBox = (SelriniaCheckBox)this.Parent.Parent;

                // クリックされると、チェック状態、文字色、背景色を更新する。
                base.OnClick(e);

                // 値を変更する。
                switch (this.CheckState)
                {
                    // _value is written directly to avoid the Value setter, which would set
                    // CheckState again and repeat the colour update.
                    case CheckState.Unchecked: _value = 0; break;
                    case CheckState.Checked: _value = 1; break;
                    case CheckState.Indeterminate: _value = 2; break;
                }

                // 変更フラグを立てる。
                selriniaCheckBox.Modified = true;

                // Validatedイベント発行しValueModifiedイベントを発生させる。
                this.FindForm().Validate();
            }

            /// <summary>
            /// CheckedChanged イベントを発生させます。
            /// </summary>
            /// <param name="e"></param>
            protected override void OnCheckedChanged(EventArgs e)
            {
                // Covers both clicks and changes made through Value, so the colours always follow
                // the current check state.
                base.OnCheckedChanged(e);

                // Checked状態により、BackColor、VisualStyleの設定を変更する。
                SetCheckedColor();
            }

            #endregion

            #region プライベートメソッド

            /// <summary>
            /// Checked is true for Indeterminate as well, so states 1 and 2 both use the checked
            /// colours. Base colours set to Empty reset to the ambient colour, so the panel's
            /// disabled or focus colour shows behind an unchecked box.
            /// </summary>
            private void SetCheckedColor()
            {
                // 入力中の状態により、BackColor、ForeColor、VisualStyleの設定を変更する。
                
                if (this.Checked)
                {
                    base.BackColor = _checkedBackColor;
                    base.ForeColor = _checkedForeColor;
                    if (_checkedBackColor != Color.Empty)    // BackColorが設定されていたら、VisualStyleをOFFにする。
                    {
                        // Visual styles would paint over a custom background, so they are turned
                        // off whenever a checked background colour is set.
                        this.UseVisualStyleBackColor = false;
                    }
                    else    // BackColorが設定されていなかったら、VisualStyleをONにする。
                    {
	                    this.UseVisualStyleBackColor = true;
                    }
                }
                else
                {
                    base.BackColor = Color.Empty;
                    base.ForeColor = Color.Empty;
	                // Unchecked always brings back the visual-style background together with the
	                // ambient colours.
	                this.UseVisualStyleBackColor = true;
                }
            }

            #endregion
        }

        #endregion
    }
}
