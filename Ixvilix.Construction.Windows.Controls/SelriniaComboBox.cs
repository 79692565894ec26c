/*
 * Provides a Windows Forms combo box built on GrapeCity.Win.Input.Combo that exposes its content
 * as a typed Value, either a string or an Int32, and raises ValueModified only for edits made
 * through the UI. Text typed or picked by the user is normalized in OnValueModified, read back
 * through the Value getter and written again through the Value setter, which also records
 * _previousValue. The SelectedIndex, SelectedItem and SelectedValue wrappers raise
 * _isSelectedChanging so that OnModifiedChanged can cancel the Modified flag for changes made in
 * code. OnValidated then raises ValueModified only while the flag is still set. Focus colors are
 * swapped in on enter and restored on leave, and a mouse wheel message can be forwarded to the
 * parent.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using GrapeCity.Win.Input;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// Construction が独自に定義するプロパティが追加された、GrapeCity.Win.Input.Combo 派生のコンボボックスです。
    /// </summary>
    [DefaultProperty("Value")]
    [DefaultEvent("ValueModified")]
    [LicenseProvider(typeof(LicenseProvider))]
    [ToolboxBitmap(typeof(SelriniaComboBox), "Resources.SelriniaComboBox.bmp")]
    public class SelriniaComboBox : GrapeCity.Win.Input.Combo
    {
        #region プライベート フィールド

        /// <summary>
        /// Win32 message id for a mouse wheel turn, checked in DefWndProc to decide whether to
        /// forward the message to the parent window.
        /// </summary>
        private const int WM_MOUSEWHEEL = 0x020A;

        /// <summary>
        /// Colors the caller configured, kept apart from base.BackColor and base.ForeColor because
        /// the base colors are temporarily replaced while the control has focus.
        /// </summary>
        private Color _backColor;
        private Color _foreColor;
        /// <summary>
        /// Focus colors; Color.Empty means no focus color, so OnEnter and OnLeave leave the base
        /// colors untouched.
        /// </summary>
        private Color _enteredBackColor;
        private Color _enteredForeColor;
        /// <summary>
        /// Behavior switches read in OnValueModified: whether to mark a SelriniaForm modified,
        /// whether a blank value is accepted, and whether trailing spaces are trimmed.
        /// </summary>
        private bool _setFormModified;
        private bool _acceptsNull;
        private bool _trimEndSpace;
        /// <summary>
        /// Numeric format passed to Int32.ToString in the Value setter and to
        /// TextAdjuster.ToNumber; kept non-null by the InputFormat setter.
        /// </summary>
        private string _inputFormat;
        private int _inputLength;
        private InvalidCharsType _invalidCharsType;
        /// <summary>
        /// Selects which branch the Value getter, the Value setter and OnValueModified take in the
        /// non-list styles.
        /// </summary>
        private ValueTypeItem _valueType;
        /// <summary>
        /// Last value accepted through the Value setter, stored in the typed form returned by the
        /// getter; restored by OnValueModified when a blank entry is rejected.
        /// </summary>
        private object _previousValue;
        /// <summary>
        /// True only while one of the selection wrappers is assigning the base property, so
        /// OnModifiedChanged can tell code-driven changes from user ones.
        /// </summary>
        private bool _isSelectedChanging;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// Ixvilix.Construction.Windows.Controls.SelriniaComboBox の新しいインスタンスを初期化します。
        /// </summary>
        public SelriniaComboBox()
            : base()
        {
            // These base settings match the DefaultValue attributes on the redeclared properties
            // below, so the designer serializes only values that differ from them.
            base.BorderStyle = BorderStyle.FixedSingle;
            base.DropDownShadow = true;
            base.HighlightText = HighlightText.All;
            base.ImeMode = ImeMode.Off;
            base.MaxDropDownItems = 20;
            base.TextHAlign = AlignHorizontal.Left;
            base.TextVAlign = AlignVertical.Middle;

            // The configured colors are captured from the base after base construction, so they
            // start as whatever colors the base control reports.
            _backColor = base.BackColor;
            _foreColor = base.ForeColor;
            _enteredBackColor = Color.Empty;
            _enteredForeColor = Color.Empty;
            _setFormModified = true;
            _acceptsNull = true;
            _trimEndSpace = true;
            _inputFormat = String.Empty;
            _inputLength = 0;
            _invalidCharsType = InvalidCharsType.None;
            _valueType = ValueTypeItem.String;
            _previousValue = null;
            _isSelectedChanging = false;
            // Closing the drop-down triggers form validation through base_DropDownClose, so a
            // selection made with the list can reach OnValidated.
            base.DropDownClose += new EventHandler(base_DropDownClose);
        }

        #endregion

        #region Appearanceカテゴリー

        /// <summary>
        /// 枠線のスタイルを取得または設定します。
        /// </summary>
        [DefaultValue(BorderStyle.FixedSingle)]
        public new BorderStyle BorderStyle
        {
            // Passes straight through to the base; it is redeclared only so its DefaultValue
            // matches the constructor.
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
        /// ドロップダウン リストに影を表示するかどうかを取得または設定します。
        /// </summary>
        [DefaultValue(true)]
        public new bool DropDownShadow
        {
            // Pass-through to the base, redeclared so the designer default of true matches the
            // constructor.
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
        /// ハイライトの方法を示す値を取得または設定します。
        /// </summary>
        [DefaultValue(HighlightText.All)]
        public new HighlightText HighlightText
        {
            // Pass-through redeclared for the HighlightText.All default set in the constructor.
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
        /// 入力メソッド エディター (IME) のモードを取得または設定します。
        /// </summary>
        [DefaultValue(ImeMode.Off)]
        public new ImeMode ImeMode
        {
            // Pass-through redeclared for the ImeMode.Off default set in the constructor.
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
        /// ドロップダウン リスト内の最大表示アイテム数を取得または設定します。
        /// </summary>
        [DefaultValue(20)]
        public new int MaxDropDownItems
        {
            // Pass-through redeclared for the default of 20 set in the constructor.
            get
            {
                return base.MaxDropDownItems;
            }
            set
            {
                base.MaxDropDownItems = value;
            }
        }

        /// <summary>
        /// 文字列と水平コンテンツの位置合わせを取得または設定します。
        /// </summary>
        [DefaultValue(AlignHorizontal.Left)]
        public new AlignHorizontal TextHAlign
        {
            // Pass-through redeclared for the AlignHorizontal.Left default.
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
        /// 文字列の垂直方向の位置を取得または設定します。
        /// </summary>
        [DefaultValue(AlignVertical.Middle)]
        public new AlignVertical TextVAlign
        {
            // Pass-through redeclared for the AlignVertical.Middle default.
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

        #region Constructionカテゴリー

        /// <summary>
        /// コンポーネントの背景色です。
        /// </summary>
        [Category("Appearance")]
        [Description("コンポーネントの背景色です。")]
        [DefaultValue(typeof(Color), "Window")]
        public new Color BackColor
        {
            // At run time this returns the configured color, not the focus color currently
            // painted; in the designer it reports the base color, which SetBaseBackColor keeps
            // equal to the configured one there.
            get
            {
                if (base.DesignMode)
                {
                    return base.BackColor;
                }
                else
                {
                    return _backColor;
                }
            }
            // Stores the configured color, then repaints with the focus color if the control is
            // focused and a focus color is set.
            set
            {
                _backColor = value;
                SetBaseBackColor(Focused);
            }
        }

        /// <summary>
        /// テキストを表示するのに使用される、このコンポーネントの前景色です。
        /// </summary>
        [Category("Appearance")]
        [Description("テキストを表示するのに使用される、このコンポーネントの前景色です。")]
        [DefaultValue(typeof(Color), "WindowText")]
        public new Color ForeColor
        {
            // Like BackColor: returns the configured text color at run time, not the focus color
            // that may be displayed.
            get
            {
                if (base.DesignMode)
                {
                    return base.ForeColor;
                }
                else
                {
                    return _foreColor;
                }
            }
            // Repaints immediately so a change made while focused still shows the focus color when
            // one is set.
            set
            {
                _foreColor = value;
                SetBaseForeColor(Focused);
            }
        }

        /// <summary>
        /// コントロールに入力フォーカスが移動した場合の背景色を取得または設定します。
        /// </summary>
        [Category("Appearance")]
        [Description("コントロールに入力フォーカスが移動した場合の背景色を取得または設定します。")]
        [DefaultValue(typeof(Color), "")]
        [TypeConverter(typeof(TypeConverterColor))]
        public Color EnteredBackColor
        {
            // Color.Empty disables the focus background; any other color is applied by
            // SetBaseBackColor(true).
            get
            {
                return _enteredBackColor;
            }
            // Applying through SetBaseBackColor with the current focus state means setting
            // Color.Empty while focused reverts the display to the configured color at once.
            set
            {
                _enteredBackColor = value;
                SetBaseBackColor(Focused);
            }
        }

        /// <summary>
        /// コントロールに入力フォーカスが移動した場合の文字色を取得または設定します。
        /// </summary>
        [Category("Appearance")]
        [Description("コントロールに入力フォーカスが移動した場合の文字色を取得または設定します。")]
        [DefaultValue(typeof(Color), "")]
        [TypeConverter(typeof(TypeConverterColor))]
        public Color EnteredForeColor
        {
            // Color.Empty disables the focus text color; any other color is applied on enter.
            get
            {
                return _enteredForeColor;
            }
            // Reapplied immediately with the current focus state, so a change made while focused
            // shows at once.
            set
            {
                _enteredForeColor = value;
                SetBaseForeColor(Focused);
            }
        }

        /// <summary>
        /// ValueModified イベントの発生時に、このコントロールが格納されているフォームの ControlsModified プロパティを True にするか否かを取得または設定します。
        /// </summary>
        [Category("Behavior")]
        [Description("ValueModified イベントの発生時に、このコントロールが格納されているフォームの ControlsModified プロパティを True にするか否かを取得または設定します。")]
        [DefaultValue(true)]
        public bool SetFormModified
        {
            // Read only in OnValueModified, after a value has been accepted.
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
        /// ユーザーが画面テキストをブランクにすることを許可するか否かを取得または設定します。
        /// </summary>
        [Category("Behavior")]
        [Description("ユーザーが画面テキストをブランクにすることを許可するか否かを取得または設定します。")]
        [DefaultValue(true)]
        public bool AcceptsNull
        {
            // When false, OnValueModified replaces a value that reads back as null with
            // _previousValue and raises no event.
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
        /// ユーザーが画面テキストに入力した末尾の空白文字を削除するか否かを取得または設定します。
        /// </summary>
        [Category("Behavior")]
        [Description("ユーザーが画面テキストに入力した末尾の空白文字を削除するか否かを取得または設定します。")]
        [DefaultValue(true)]
        public bool TrimEndSpace
        {
            // Passed to TextAdjuster.ToString in the String branch of OnValueModified.
            get
            {
                return _trimEndSpace;
            }
            set
            {
                _trimEndSpace = value;
            }
        }

        /// <summary>
        /// ユーザーがコンボコントロールに入力できる数値の編集フォーマットを取得または設定します。
        /// </summary>
        [Category("Format")]
        [Description("ユーザーがコンボコントロールに入力できる数値の編集フォーマットを取得または設定します。")]
        [DefaultValue("")]
        public string InputFormat
        {
            get
            {
                return _inputFormat;
            }
            // A null assignment is ignored and the previous format kept, so the Value setter and
            // TextAdjuster.ToNumber are never given null by this property.
            set
            {
                if (value == null)
                {
                    return;
                }

                _inputFormat = value;
            }
        }

        /// <summary>
        /// ユーザーがコンボコントロールに入力できる最大バイト数を取得または設定します。
        /// </summary>
        [Category("Format")]
        [Description("ユーザーがコンボコントロールに入力できる最大バイト数を取得または設定します。")]
        [DefaultValue(0)]
        public int InputLength
        {
            // Passed with TrimEndSpace to TextAdjuster.ToString when the value type is String.
            get
            {
                return _inputLength;
            }
            // Negative assignments are ignored; the stored length is always zero or more.
            set
            {
                if (value < 0)
                {
                    return;
                }

                _inputLength = value;
            }
        }

        /// <summary>
        /// ユーザーが画面テキストに入力できない文字の種類を取得または設定します。
        /// </summary>
        [Category("Behavior")]
        [Description("ユーザーが画面テキストに入力できない文字の種類を取得または設定します。")]
        [DefaultValue(InvalidCharsType.None)]
        public InvalidCharsType InvalidCharsType
        {
            get
            {
                return _invalidCharsType;
            }
            // Used both to block keys in OnKeyPress and to strip characters in OnValueModified.
            set
            {
                _invalidCharsType = value;
            }
        }

        #region Valueプロパティ

        /// <summary>
        /// コントロールに割り当てられている値を System.Object（内部形式 = String または Int32(Nullable) ）型で取得または設定します。
        /// </summary>
        [Category("値")]
        [Description("コントロールに割り当てられている値を System.Object（内部形式 = String または Int32(Nullable) ）型で取得または設定します。")]
        [DefaultValue(null)]
        [TypeConverter(typeof(TypeConverterString))]
        [RefreshProperties(RefreshProperties.All)]
        public object Value
        {
            // Returns null for empty text or for no selection; otherwise the text as a string, an
            // Int32 parsed from the text, or the selected item's Value.
            get
            {
                object value = null;
                switch (base.DropDownStyle)
                {
                    // Covers every style except DropDownList, so the typed text is the source of
                    // the value.
                    default:
                        {
                        // Empty text always reads as null, whatever the value type.
                        if (base.Value == String.Empty)
                        {
                            break;
                        }
                        switch (_valueType)
                        {
                            case ValueTypeItem.String:
                                {
                                    value = base.Value;
                                    break;
                                }
                            case ValueTypeItem.Int32:
                                {
                                    // The text goes through TextAdjuster.GetNumberString, is
                                    // parsed as decimal under TextAdjuster.Culture and then
                                    // converted with Convert.ToInt32, which rounds halves to even
                                    // and throws OverflowException when the number is outside the
                                    // Int32 range.
                                    decimal number = Convert.ToDecimal(TextAdjuster.GetNumberString(base.Value), TextAdjuster.Culture);
                                    value = Convert.ToInt32(number);
                                    break;
                                }
                        }
                        break;
                        }
                    case ComboBoxStyle.DropDownList:
                        {
                        // In list mode the value is the selected item's own Value object, so its
                        // type is whatever the item holds, not necessarily the type named by
                        // ValueType.
                        if (SelectedIndex != -1)
                        {
                            value = this.SelectedItem.Value;
                        }
                        break;
                        }
                }

                return value;
            }
            // Writes the text or selection, then records _previousValue from a fresh read.
            set
            {
                switch (base.DropDownStyle)
                {
                    default:
                        {
                        // Null and the empty string both clear the text, which the getter then
                        // reads back as null.
                        if (value == null || value.Equals(String.Empty))
                        {
                            base.Value = String.Empty;
                        }
                        else
                        {
                            switch (_valueType)
                            {
                                case ValueTypeItem.String:
                                    {
                                        if (value is string)
                                        {
                                            base.Value = (string)value;
                                        }
                                        else if (value is int)
                                        {
                                            // In the String branch an Int32 is written with the
                                            // culture only, without InputFormat.
                                            base.Value = ((int)value).ToString(TextAdjuster.Culture);
                                        }
                                        else
                                        {
                                            throw new InvalidCastException("値を型 'System.String' に変換できません。");
                                        }
                                        break;
                                    }
                                case ValueTypeItem.Int32:
                                    {
                                        // In the Int32 branch both an int and a numeric string are
                                        // written with InputFormat; for example 1234 with an empty
                                        // format is written as the text 1234. Any other type
                                        // throws InvalidCastException.
                                        if (value is int)
                                        {
                                            base.Value = ((int)value).ToString(_inputFormat, TextAdjuster.Culture);
                                        }
                                        else if (value is string)
                                        {
                                            // A string is parsed the same way as in the getter, so
                                            // its decimal part is rounded to an Int32 before it is
                                            // formatted.
                                            decimal number = Convert.ToDecimal(TextAdjuster.GetNumberString((string)value), TextAdjuster.Culture);
                                            base.Value = Convert.ToInt32(number).ToString(_inputFormat, TextAdjuster.Culture);
                                        }
                                        else
                                        {
                                            throw new InvalidCastException("値を型 'System.Int32?' に変換できません。");
                                        }
                                        break;
                                    }
                            }
                        }
                        break;
                        }
                    case ComboBoxStyle.DropDownList:
                        {
                        // In list mode null or the empty string clears the selection. The wrapper
                        // is used, so the Modified change is cancelled as a code-driven one.
                        if (value == null || value.Equals(String.Empty))
                        {
                            this.SelectedIndex = -1;
                        }
                        else
                        {
                            // The first item whose Value satisfies value.Equals is selected.
                            // Object equality is used, so an int 5 does not match an item holding
                            // the string 5, and the selection is left unchanged when nothing
                            // matches.
                            foreach (ComboItem item in base.Items)
                            {
                                if (value.Equals(item.Value))
                                {
                                    this.SelectedItem = item;
                                    break;
                                }
                            }
                        }
                        break;
                        }
                }

                // The value is read back rather than copying the argument, so _previousValue holds
                // the normalized, typed form the getter produces.
                _previousValue = this.Value;
            }
        }

        /// <summary>
        /// Value プロパティが表すデータ型の種類を取得または設定します。
        /// </summary>
        [Category("値")]
        [Description("Value プロパティが表すデータ型の種類を取得または設定します。")]
        [DefaultValue(ValueTypeItem.String)]
        public ValueTypeItem ValueType
        {
            get
            {
                return _valueType;
            }
            // Stores the new type, then reads the value and writes it back so the text is
            // reformatted for that type. The getter's conversion runs on text that was written
            // under the old type.
            set
            {
                _valueType = value;
                this.Value = this.Value;
            }
        }

        #endregion // Value プロパティ

        #region Text プロパティ

        /// <summary>
        /// フォーカスを持っているときにコントロールに表示するすべての文字列を取得または設定します。
        /// </summary>
        [Category("Appearance")]
        [Description("フォーカスを持っているときにコントロールに表示するすべての文字列を取得または設定します。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.All)]
        public new string Text
        {
            get
            {
                return base.Text;
            }
            // Null is stored as empty text. The Value round trip that follows makes the text take
            // the formatting of the current ValueType and refreshes _previousValue.
            set
            {
                if (value == null)
                {
                    base.Text = String.Empty;
                }
                else
                {
                    base.Text = value;
                }
                this.Value = this.Value;
            }
        }

        #endregion // Text プロパティ

        #endregion // Constructionカテゴリー

        #region 選択されている項目を取得/設定

        /// <summary>
        /// 現在選択されているリスト アイテムの 0 から始まるインデックスを取得または設定します。
        /// </summary>
        public new int SelectedIndex
        {
            get
            {
                return base.SelectedIndex;
            }
            // The flag is set only around the base assignment, so OnModifiedChanged, raised during
            // it, cancels the Modified state for this code-driven change.
            set
            {
                _isSelectedChanging = true;
                base.SelectedIndex = value;
                _isSelectedChanging = false;
            }
        }

        /// <summary>
        /// 現在選択されている項目を取得または設定します。
        /// </summary>
        public new ComboItem SelectedItem
        {
            get
            {
                return base.SelectedItem;
            }
            // Same guard as SelectedIndex; the Value setter uses this path in list mode.
            set
            {
                _isSelectedChanging = true;
                base.SelectedItem = value;
                _isSelectedChanging = false;
            }
        }

        /// <summary>
        /// リスト内の SelectedItem.Value を取得または設定します。
        /// リストのいずれかのアイテムが設定されていない限り、null が返されます。
        /// </summary>
        public new object SelectedValue
        {
            get
            {
                return base.SelectedValue;
            }
            // Same guard as SelectedIndex, used for changes made through SelectedValue.
            set
            {
                _isSelectedChanging = true;
                base.SelectedValue = value;
                _isSelectedChanging = false;
            }
        }

        #endregion

        #region リスト アイテムの初期化

        /// <summary>
        /// 指定した型のデータでリスト アイテムを初期化します。
        /// </summary>
        /// <typeparam name="T">リスト アイテムの値の型</typeparam>
        public void InitializeComboItems<T>()
        {
            // Converts each item's Value in place with TextAdjuster.ChangeType<T>, so that Value
            // assignments compared with Equals in list mode can match items of that type.
            foreach (ComboItem item in base.Items)
            {
                item.Value = TextAdjuster.ChangeType<T>(item.Value);
            }
        }

        #endregion

        #region ValueModified イベント

        /// <summary>
        /// ユーザー インターフェイス (UI) を通じて Value プロパティの値が変更された場合に発生します。
        /// </summary>
        [Category("プロパティ変更")]
        [Description("ユーザー インターフェイス (UI) を通じて Value プロパティの値が変更された場合に発生します。")]
        public event EventHandler ValueModified;

        /// <summary>
        /// OnValueModified イベント ハンドラ
        /// </summary>
        /// <param name="e">イベントデータを含む EventArgs</param>
        protected virtual void OnValueModified(EventArgs e)
        {
            // Normalizes the edited text, reads the typed value, then either rejects a blank or
            // accepts the value, marks the form and raises the event.
            object value;
            switch (base.DropDownStyle)
            {
                default:
                    {
                    switch (_valueType)
                    {
                        case ValueTypeItem.String:
                            {
                                // Invalid characters are stripped before length limiting and
                                // trimming, because text that arrives without a KeyPress, such as
                                // pasted text, is not filtered by OnKeyPress.
                                if (_invalidCharsType != InvalidCharsType.None)
                                {
                                    base.Value = TextAdjuster.RemoveInvalidChars(base.Value, _invalidCharsType);
                                }
                                base.Value = TextAdjuster.ToString(base.Value, _inputLength, _trimEndSpace);
                                break;
                            }
                        case ValueTypeItem.Int32:
                            {
                                // Numeric text is rewritten through TextAdjuster.ToNumber using
                                // InputFormat before the getter parses it as an Int32.
                                base.Value = TextAdjuster.ToNumber(base.Value, _inputFormat);
                                break;
                            }
                    }
                    value = this.Value;
                    break;
                    }
                case ComboBoxStyle.DropDownList:
                    {
                    value = this.Value;
                    break;
                    }
            }

            // A rejected blank restores _previousValue through the setter. The form is not marked
            // and ValueModified is not raised.
            if (!_acceptsNull && value == null)
            {
                this.Value = _previousValue;
            }
            else
            {
                // Writing the value back applies the setter's formatting and records this value as
                // _previousValue for a later rejection.
                this.Value = value;
                if (_setFormModified)
                {
                    Form form = this.FindForm();
                    // Only a SelriniaForm has ControlsModified; on any other form nothing is
                    // marked.
                    if (form is SelriniaForm)
                    {
                        ((SelriniaForm)form).ControlsModified = true;
                    }
                }

                // Subscribers run last, after the text, _previousValue and the form's modified
                // flag have been updated.
                if (ValueModified != null)
                {
                    ValueModified(this, e);
                }
            }
        }

        #endregion

        #region WindowsFormsコントロールのオーバーライドメソッド

        /// <summary>
        /// コントロールの検証が終了した後に発生します。
        /// </summary>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        protected override void OnValidated(EventArgs e)
        {
            // Runs only when base.Modified is still set, which OnModifiedChanged clears for
            // code-driven selection changes.
            base.OnValidated(e);

            if (base.Modified)
            {
                OnValueModified(e);
                // Cleared after the event so a later validation without new edits does not raise
                // ValueModified again.
                base.Modified = false;
            }
        }

        /// <summary>
        /// KeyPress イベントが発生するとき発生します。
        /// </summary>
        /// <param name="e">イベント データを格納している KeyPressEventArgs。</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // A typed character found in the set returned by TextAdjuster.GetInvalidChars is
            // marked handled before the base runs, so it is not entered.
            if (_invalidCharsType != InvalidCharsType.None)
            {
                // 入力不可能な文字が入力された
                char[] chars = TextAdjuster.GetInvalidChars(_invalidCharsType, false);
                if (e.KeyChar.ToString().IndexOfAny(chars) > -1)
                {
                    e.Handled = true;
                }
            }
            base.OnKeyPress(e);
        }

        /// <summary>
        /// コントロールの現在値に対する論理値が変更されたとき発生します。
        /// </summary>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        protected override void OnModifiedChanged(EventArgs e)
        {
            // Cancels the modified state in two cases: a drop-down list with no items, and a
            // change made through the selection wrappers.
            base.OnModifiedChanged(e);

            if (base.Modified)
            {
                // With an empty list there is nothing the user can pick, so the Modified state is
                // cleared and no ValueModified can follow.
                if (base.DropDownStyle == ComboBoxStyle.DropDownList && base.Items.Count == 0)
                {
                    base.Modified = false;
                    return;
                }

                if (_isSelectedChanging)
                {
                    base.Modified = false;     // プログラムで設定された場合は変更ありの状態をキャンセル
                }
            }
        }

        /// <summary>
        /// コントロールに入力フォーカスが移動したときに発生します。
        /// </summary>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        protected override void OnEnter(EventArgs e)
        {
            // The focus colors are applied after the base handles entry; with a focus color left
            // as Color.Empty the base color is not touched.
            base.OnEnter(e);

            // コントロールに入力フォーカスが移動した場合の背景色
            if (_enteredBackColor != Color.Empty)
            {
                SetBaseBackColor(true);
            }

            // コントロールに入力フォーカスが移動した場合の文字色
            if (_enteredForeColor != Color.Empty)
            {
                SetBaseForeColor(true);
            }
        }

        /// <summary>
        /// コントロールの入力フォーカスが移動したときに発生します。
        /// </summary>
        /// <param name="e">イベント データを格納している EventArgs。</param>
        protected override void OnLeave(EventArgs e)
        {
            // On leave the configured colors from BackColor and ForeColor are restored, but only
            // for the parts that have a focus color set.
            base.OnLeave(e);

            // コントロールに入力フォーカスが移動した場合の背景色
            if (_enteredBackColor != Color.Empty)
            {
                SetBaseBackColor(false);
            }

            // コントロールに入力フォーカスが移動した場合の文字色
            if (_enteredForeColor != Color.Empty)
            {
                SetBaseForeColor(false);
            }
        }

        /// <summary>
        /// コントロールのウィンドウプロシージャ
        /// </summary>
        /// <param name="m"></param>
        protected override void DefWndProc(ref System.Windows.Forms.Message m)
        {
            // The wheel is forwarded only when the spin feature is disabled, the list is closed
            // and a parent exists; in every other case the base handles the message as usual.
            if (m.Msg == WM_MOUSEWHEEL)
            {
                if (!base.Spin.Enabled)
                {
                    // 親コントロールにマウスホイールイベントを送信する
                    if (!(base.DroppedDown || this.Parent == null))
                    {
                        // Forwarded with the original wParam and lParam so the parent receives the
                        // same wheel delta. The early return keeps the base from handling the
                        // message as well.
                        SendMessage(this.Parent.Handle, WM_MOUSEWHEEL, m.WParam, m.LParam);
                        return;
                    }
                }
            }

            base.DefWndProc(ref m);
        }

        /// <summary>
        /// Win32 SendMessage from user32, which delivers the message to the parent window's
        /// procedure and waits for it to return.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int SendMessage(IntPtr hWnd, int wMsg, IntPtr wParam, IntPtr lParam);

        #endregion

        #region 独自メソッド

        /// <summary>
        /// Constructionが独自定義した背景色を一時的な背景色に置き換えて表示します。
        /// </summary>
        /// <param name="entered">入力フォーカスがある場合の背景色を表示するか否か</param>
        private void SetBaseBackColor(bool entered)
        {
            // In the designer the configured color is always shown, so focus colors never reach
            // the design surface.
            if (!base.DesignMode)
            {
                // コントロールに入力フォーカスが移動した場合の背景色
                if (entered)
                {
                    // Focus requested but no focus color set: fall back to the configured color.
                    if (_enteredBackColor == Color.Empty)
                    {
                        base.BackColor = _backColor;
                    }
                    else
                    {
                        base.BackColor = _enteredBackColor;
                    }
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
        /// Constructionが独自定義した文字色を一時的な文字色に置き換えて表示します。
        /// </summary>
        /// <param name="entered">入力フォーカスがある場合の文字色を表示するか否か</param>
        private void SetBaseForeColor(bool entered)
        {
            // Mirrors SetBaseBackColor for the text color: design mode and unfocused states show
            // _foreColor, focused with a non-empty focus color shows _enteredForeColor.
            if (!base.DesignMode)
            {
                // コントロールに入力フォーカスが移動した場合の文字色
                if (entered)
                {
                    // Focus requested but no focus color set: fall back to the configured text
                    // color.
                    if (_enteredForeColor == Color.Empty)
                    {
                        base.ForeColor = _foreColor;
                    }
                    else
                    {
                        base.ForeColor = _enteredForeColor;
                    }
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

        /// <summary>
        /// Runs form validation when the list closes, so a pick from the list can pass through
        /// OnValidated and raise ValueModified without focus leaving the control.
        /// </summary>
        private void base_DropDownClose(object sender, EventArgs e)
        {
            this.FindForm().Validate();
        }

        #region 列挙型 ValueTypeItem

        /// <summary>
        /// Value プロパティ値の型を表す列挙型です。
        /// </summary>
        public enum ValueTypeItem
        {
            /// <summary>
            /// The switches in this class compare these members by identity only; the numeric
            /// values are not read here.
            /// </summary>
            Int32 = 9,
            String = 18,
        }

        #endregion
    }
}
