/*
 * Wraps the GrapeCity Edit box as a string editor whose text is committed only when validation
 * follows a user edit. OnValidated checks Modified and calls OnValueModified. OnValueModified
 * strips the characters of InvalidCharsType, trims the text to InputLength and InputLineCount
 * through TextAdjuster and turns blank into null. It then applies the AcceptsNull rule using
 * _previousValue, marks a SelriniaForm host as changed and raises ValueModified. OnKeyPress blocks
 * the same invalid characters as they are typed. Setting Value or Text from code refreshes
 * _previousValue without raising the event, and DefWndProc passes wheel messages to the parent
 * when a multiline box cannot scroll.
 */
using System;
using System.Runtime.InteropServices;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using GrapeCity.Win.Input;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// 文字入力用コントロールです。
    /// </summary>
    [ToolboxBitmap(typeof(SelriniaTextBox), "Resources.SelriniaTextBox.bmp")]
    [LicenseProvider(typeof(LicenseProvider))]
    [DefaultProperty("Value")]
    [DefaultEvent("ValueModified")]
    public class SelriniaTextBox : GrapeCity.Win.Input.Edit
    {
        #region コンストラクタ

        /// <summary>
        /// SelriniaTextBoxクラスの既定のインスタンスを初期化します。
        /// </summary>
        public SelriniaTextBox() : base()
        {
            #region プロパティ設定

            // 親プロパティ設定
            BorderStyle = BorderStyle.FixedSingle;
            // Each value set here matches the DefaultValue attribute on the re-declared property,
            // so the designer does not write it into form code; changing one side alone makes
            // forms serialize it.
            CountWrappedLine = true;
            DropDownShadow = true;
            HighlightText = true;
            ImeMode = ImeMode.Off;
            TextHAlign = AlignHorizontal.Left;
            TextVAlign = AlignVertical.Bottom;
            WrapMode = WrapMode.Word;

            // base is read because the new getters would return the still-empty fields outside
            // design mode; these become the unfocused colors.
            _backColor = base.BackColor;
            _foreColor = base.ForeColor;
            // Color.Empty means no focus color, so OnEnter and OnLeave leave the colors alone.
            _enteredBackColor = Color.Empty;
            _enteredForeColor = Color.Empty;
            _setFormModified = true;
            _acceptsNull = true;
            // 0 means no limit: OnValueModified passes int.MaxValue instead.
            _inputLength = 0;
            _inputLineCount = 0;
            // None turns off both the key filter in OnKeyPress and the removal step in
            // OnValueModified.
            _invalidCharsType = InvalidCharsType.None;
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
            // The re-declared parent properties only pass through to base; they carry DefaultValue
            // attributes that agree with the constructor.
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
        /// 折り返しによって追加された行をカウントするか否かを取得または設定します。
        /// </summary>
        [DefaultValue(true)]
        public new bool CountWrappedLine
        {
            get
            {
                return base.CountWrappedLine;
            }
            set
            {
                base.CountWrappedLine = value;
            }
        }

        /// <summary>
        /// テキストボックスのドロップダウンに影付けをするかどうかを取得または設定します。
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
        /// テキスト ボックスにフォーカスが当たったときに、テキスト ボックス内のすべてのテキストが強調表示されるかどうかを取得または設定します。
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
        /// コントロールのテキストの基本位置を取得または設定します。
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
        /// テキスト ボックス テキストの基本位置を取得または設定します。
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

        /// <summary>
        /// コントロールが行を折り返す方法を取得または設定します。
        /// </summary>
        [DefaultValue(WrapMode.Word)]
        public new WrapMode WrapMode
        {
            get
            {
                return base.WrapMode;
            }
            set
            {
                base.WrapMode = value;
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
            get {
                // Design mode shows the base color. At run time the stored normal color is
                // returned even while EnteredBackColor is on screen.
                if (DesignMode) return base.BackColor;
                return _backColor;
            }
            set {
                _backColor = value;
                // Applied with the current focus state, so a focused box keeps EnteredBackColor if
                // one is set.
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
        [DefaultValue(typeof(Color), "")]
        [Description("コントロールに入力フォーカスが移動した場合の背景色を取得または設定します。")]
        [TypeConverter(typeof(TypeConverterColor))]
        public Color EnteredBackColor {
            get { return _enteredBackColor; }
            set {
                // Setting Color.Empty while focused restores the normal color at once through
                // SetBaseBackColor.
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
            // Read only after the AcceptsNull check in OnValueModified, so a restored blank never
            // marks the form.
            set { _setFormModified = value; }
        }

        /// <summary>
        /// コントロールにブランク文字列を削除できるかどうかを取得または設定します。
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("ユーザーが画面テキストをブランクにすることを許可するか否かを取得または設定します。")]
        public bool AcceptsNull{
            get { return _acceptsNull; }
            // Checked only at validation; the user can still blank the box while editing, and the
            // previous value comes back when the box validates.
            set { _acceptsNull = value; }
        }

        /// <summary>
        /// 入力できる最大バイト数を取得または設定します。
        /// </summary>
        [Category("Format")]
        [DefaultValue(0)]
        [Description("ユーザーがテキストコントロールに入力できる最大バイト数を取得または設定します。複数行に設定したテキストコントロールの場合は１行あたりの最大バイト数を取得または設定します。")]
        public int InputLength {
            get { return _inputLength; }
            set {
                // 負の場合はそのままリターン
                if (value < 0) return;
                // 0 is passed on to TextAdjuster.ToString as int.MaxValue, so it means no limit.
                _inputLength = value;
            }
        }

        /// <summary>
        /// 入力できる最大行数を取得または設定します。
        /// </summary>
        [Category("Format")]
        [DefaultValue(0)]
        [Description("ユーザーが複数行に設定したテキストコントロールに入力できる最大行数を取得または設定します。")]
        public int InputLineCount {
            get { return _inputLineCount; }
            set {
                // 負の場合はそのままリターン
                if (value < 0) return;
                // Used only when Multiline is true; 0 is passed as int.MaxValue.
                _inputLineCount = value;
            }
        }

        /// <summary>
        /// コントロールに入力できない文字の区分を取得または設定します。
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(InvalidCharsType.None)]
        [Description("ユーザーが画面テキストに入力できない文字の種類を取得または設定します。")]
        public InvalidCharsType InvalidCharsType {
            get { return _invalidCharsType; }
            // Changing this does not touch existing text; the new setting applies to later key
            // presses and to the next OnValueModified.
            set { _invalidCharsType = value; }
        }

        #endregion
        #region 隠しプロパティ

        /// <summary>
        /// 値を取得または設定します。
        /// </summary>
        [TypeConverter(typeof(TypeConverterString))]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Category("値")]
        [DefaultValue(null)]
        [Description("コントロールに割り当てられている値を System.String 型で取得または設定します。")]
        public String Value {
            get {
                // An empty Text reads as null, so Value never returns an empty string.
                if (base.Text == string.Empty) return null;
                return base.Text;
            }
            set {
                // _previousValue is read back through the getter, so empty text is stored as null.
                base.Text = value;
                _previousValue = Value;
            }
        }

        /// <summary>
        /// このコントロールに関連付けられたテキストを取得または設定します。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Category("Appearance")]
        [RefreshProperties(RefreshProperties.Repaint)]
        [Description("コントロールの現在のテキストを取得または設定します。")]
        public new string Text {
            get { return base.Text; }
            set {
                base.Text = value;
                // Assigning Text from code also refreshes _previousValue, so a later rejected
                // blank edit falls back to this text.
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
        protected virtual void OnValueModified( EventArgs e )
        {
            String val = this.Text;
            // Invalid characters are removed before the length limit is applied, so removed
            // characters do not count against InputLength.
            if (_invalidCharsType != InvalidCharsType.None) {
                val = TextAdjuster.RemoveInvalidChars( val, _invalidCharsType );
            }
            // A limit of 0 becomes int.MaxValue. Example: a single-line box with InputLength 10
            // calls TextAdjuster.ToString(val, 10); a multiline box with InputLength 0 and
            // InputLineCount 3 calls TextAdjuster.ToString(val, int.MaxValue, 3).
            if ( !Multiline ) {
                val = TextAdjuster.ToString( val, _inputLength == 0 ? int.MaxValue : _inputLength );
            } else {
                val = TextAdjuster.ToString( val, _inputLength == 0 ? int.MaxValue : _inputLength, _inputLineCount == 0 ? int.MaxValue : _inputLineCount );
            }

            string newValue;
            // An empty result counts as blank, including text that the removal or trimming steps
            // made empty.
            if (val == string.Empty) {
                newValue = null;
            } else {
                newValue = val;
            }
            // Example: AcceptsNull is false, the previous value is "abc" and the user deletes all
            // the text. val is empty, so newValue is null, Value goes back to "abc" and the method
            // returns before marking the form or raising ValueModified.
            if (!_acceptsNull && newValue == null)
            {
                this.Value = _previousValue;
                return;
            }
            // Setting Value writes the cleaned text back to the box and moves _previousValue to
            // it.
            this.Value = newValue;

            // The form is marked before ValueModified is raised, so handlers already see
            // ControlsModified true on a SelriniaForm host.
            if (_setFormModified) {
                Form parentForm = this.FindForm();
                if ( parentForm is SelriniaForm ) {
                    ( (SelriniaForm)parentForm ).ControlsModified = true;
                }
            }
            if ( ValueModified != null ) { ValueModified( this, e ); }
        }

        /// <summary>
        /// Validatedイベントの発生時のイベントハンドラの動作を定義します。
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnValidated(EventArgs e)
        {
            // base.OnValidated runs first, so Validated subscribers run before the text is cleaned
            // and committed.
            base.OnValidated(e);
            if (Modified)
            {
                OnValueModified(e);
                // Clearing Modified means a later validation with no new edit does not commit
                // again or raise ValueModified again.
                Modified = false;
            }
        }

        /// <summary>
        /// コントロールがフォーカスを持つときに文字キーが押された場合の処理を行います。
        /// </summary>
        /// <param name="e">KeyPressEventArgs</param>
        protected override void OnKeyPress(KeyPressEventArgs e) {
            // 入力不可文字が指定されている場合
            if (_invalidCharsType != InvalidCharsType.None) {
                // 入力不可文字の取得
                char[] invalidChars = TextAdjuster.GetInvalidChars(_invalidCharsType, false);
                // 入力された文字が入力不可文字の場合はハンドル済みにする
                if (e.KeyChar.ToString().IndexOfAny(invalidChars) > -1) {
                    // Handled is set before base.OnKeyPress. Only typed characters pass through
                    // here; OnValueModified removes the same set from the whole text at
                    // validation.
                    e.Handled = true;
                }
            }

            // 基本イベント
            base.OnKeyPress(e);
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

        /// <summary>
        /// マウスホイールをコンテナで処理するためのメソッド
        /// </summary>
        /// <param name="m">メッセージ情報</param>
        /// <remarks>
        /// 複数行でスクロールバーがなく、ドロップダウンが閉じている場合、
        /// マウスホイールメッセージを親コントロールに渡します。
        /// </remarks>
        protected override void DefWndProc(ref Message m)
        {
            // 0x020A is the Windows WM_MOUSEWHEEL message.
            const int mouseWheelMessage = 0x020A;

            // The message is forwarded only when a multiline box has no scroll bars and its
            // dropdown is closed, so the wheel goes to the container instead.
            if (m.Msg == mouseWheelMessage &&
                this.Multiline &&
                this.ScrollBars == ScrollBars.None &&
                !this.DroppedDown)
            {
                // Without a parent, the message falls through to base.
                if (this.Parent != null)
                {
                    SendMessage(this.Parent.Handle, mouseWheelMessage, m.WParam, m.LParam);
                    // Returning skips base.DefWndProc, so the box does not also process the wheel.
                    return;
                }
            }

            base.DefWndProc(ref m);
        }

        /// <summary>
        /// Used to forward the wheel message synchronously to the parent window; the result is
        /// ignored.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
        private static extern int SendMessage(System.IntPtr hWnd, int wMsg,
            System.IntPtr wParam, System.IntPtr lParam);

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 入力状態に対する区分ごとの背景色を設定します。
        /// </summary>
        /// <param name="entered">入力状態</param>
        private void SetBaseBackColor(bool entered)
        {
            // Design mode always shows the normal color; at run time EnteredBackColor is used only
            // while entered and set.
            if (!DesignMode)
            {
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
        private Color _enteredBackColor;
        private Color _enteredForeColor;
        private bool _setFormModified;
        private bool _acceptsNull;
        private int _inputLength;
        private int _inputLineCount;
        private InvalidCharsType _invalidCharsType;
        /// <summary>
        /// Holds null for empty text, as read through Value; it is restored when AcceptsNull
        /// rejects a blank edit.
        /// </summary>
        private string _previousValue;

        #endregion
    }
}
