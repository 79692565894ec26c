/*
 * Shows a list of radio buttons inside a docked FlowLayoutPanel and reports the checked button
 * through Value (nullable int) and Text. Items are added through the nested RadioItemCollection,
 * which copies the group's current layout settings onto each new button and places it in the panel
 * at the matching index; later changes to those group settings are pushed to every button already
 * in the panel. A click that changes the value sets Modified and asks the form to validate, and
 * OnValidated then raises ValueModified once and clears the flag. Panel colors switch between
 * disabled, focus-entered and empty depending on Enabled, focus and DesignMode. Each button finds
 * its group as Parent.Parent, so it must sit in this group's panel.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// ラジオボタンアイテムのコレクションを保持するラジオボタングループコントロールです。
    /// </summary>
    [DefaultProperty("Value")]
    [DefaultEvent("ValueModified")]
    [ToolboxBitmap(typeof(SelriniaRadioGroup), "Resources.SelriniaRadioGroup.bmp")]
    public class SelriniaRadioGroup : Control
    {
        #region フィールド
        /// <summary>
        /// Disabled colors are painted on the panel while Enabled is false; their setters turn
        /// Color.Empty into a system default, so neither is ever Empty.
        /// </summary>
        private Color _disabledBackColor;
        private Color _disabledForeColor;
        /// <summary>
        /// Entered colors apply while focus is inside the group; Color.Empty means focus coloring
        /// is off, and OnEnter/OnLeave then leave the panel alone.
        /// </summary>
        private Color _enteredBackColor;
        private Color _enteredForeColor;
        /// <summary>
        /// Read by OnValueModified to decide whether a hosting SelriniaForm gets its
        /// ControlsModified flag set.
        /// </summary>
        private bool _setFormModified;
        /// <summary>
        /// Set by a button click that changes the value and cleared by OnValidated right after it
        /// raises ValueModified.
        /// </summary>
        private bool _modified;
        /// <summary>
        /// The item settings below are copied onto each button when it is inserted, and their
        /// setters push new values to every existing button.
        /// </summary>
        private Appearance _appearance;
        private ContentAlignment _checkAlign;
        private ContentAlignment _textAlign;
        private bool _itemAutoSize;
        private Size _itemSize;
        private Padding _itemMargin;
        /// <summary>
        /// Kept apart from base.TabStop, which the constructor forces to false; it is applied only
        /// to the checked button.
        /// </summary>
        private bool _tabStop;
        /// <summary>
        /// Hosts every button; RadioItemBase relies on the panel's parent being this group.
        /// </summary>
        private FlowLayoutPanel _flowLayoutPanel;
        private RadioItemCollection _items;
        #endregion

        #region コンストラクタ

        /// <summary>
        /// SelriniaRadioGroup クラスのインスタンスを初期化します。
        /// </summary>
        public SelriniaRadioGroup()
        {
            // 既定値を設定します。
            this.BackColor = SystemColors.Window;
            this.ForeColor = SystemColors.WindowText;
            // The group itself is not a tab stop, so Tab moves onto a button instead, using the
            // checked button's TabStop from the TabStop property.
            base.TabStop = false;

            // Docked to fill the group; Padding, BorderStyle, FlowDirection and WrapContents of
            // the group all read and write this panel.
            _flowLayoutPanel = new FlowLayoutPanel();
            _flowLayoutPanel.Dock = DockStyle.Fill;
            _flowLayoutPanel.BorderStyle = BorderStyle.FixedSingle;
            _flowLayoutPanel.Padding = new Padding(0, 0, 0, 0);
            _flowLayoutPanel.FlowDirection = FlowDirection.LeftToRight;
            _flowLayoutPanel.WrapContents = true;
            this.Controls.Add(_flowLayoutPanel);

            _appearance = Appearance.Normal;
            _checkAlign = ContentAlignment.MiddleLeft;
            _textAlign = ContentAlignment.MiddleLeft;
            _itemAutoSize = true;
            _itemSize = new System.Drawing.Size(104, 24);
            _itemMargin = new Padding(2, 2, 2, 2);
            _tabStop = true;
            // The collection keeps a reference to this group and adds buttons straight into
            // _flowLayoutPanel, which exists by this point.
            _items = new RadioItemCollection(this);

            // 内部処理用
            _disabledBackColor = SystemColors.Control;
            _disabledForeColor = SystemColors.GrayText;
            // Empty entered colors leave focus coloring off until a color is set.
            _enteredBackColor = Color.Empty;
            _enteredForeColor = Color.Empty;
            _setFormModified = true;
            _modified = false;
        }
        #endregion

        #region SelriniaRadioGroupのプロパティ
        #region Appearance
        /// <summary>
        /// コンポーネントの背景色です。
        /// </summary>
        [Category("Appearance")]
        [Description("コンポーネントの背景色です。")]
        [DefaultValue(typeof(Color), "Window")]
        public new Color BackColor
        {
            get
            {
                // Passes straight through to Control.BackColor; the panel shows this color
                // whenever its own BackColor is Color.Empty.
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
        [Description("テキストを表示するのに使用される、このコンポーネントの前景色です。")]
        [DefaultValue(typeof(Color), "WindowText")]
        public new Color ForeColor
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
        /// 無効時背景色です。
        /// </summary>
        [Category("Appearance")]
        [Description("コントロールが無効の場合の背景色を取得または設定します。")]
        [DefaultValue(typeof(Color), "Control")]
        public Color DisabledBackColor
        {
            get
            {
                return this._disabledBackColor;
            }
            set
            {
                // An Empty value resets to SystemColors.Control, so a disabled group always has an
                // explicit background.
                if (value == Color.Empty)
                {
                    _disabledBackColor = SystemColors.Control;
                }
                else
                {
                    _disabledBackColor = value;
                }
                // Repaints right away with the current state; GetItemFocused supplies whether a
                // button has focus, so a change made while focused keeps the entered color.
                this.SetPanelBackColor(this.Enabled, this.GetItemFocused());
            }
        }

        /// <summary>
        /// 無効時前景色です。
        /// </summary>
        [Category("Appearance")]
        [Description("コントロールが無効の場合の文字色を取得または設定します。")]
        [DefaultValue(typeof(Color), "GrayText")]
        public Color DisabledForeColor
        {
            get
            {
                return this._disabledForeColor;
            }
            set
            {
                if (value == Color.Empty)
                {
                    _disabledForeColor = SystemColors.GrayText;
                }
                else
                {
                    _disabledForeColor = value;
                }
                // Same as DisabledBackColor, falling back to SystemColors.GrayText for
                // Color.Empty.
                this.SetPanelForeColor(this.Enabled, this.GetItemFocused());
            }
        }

        /// <summary>
        /// 入力フォーカス時背景色です。
        /// </summary>
        [Category("Appearance")]
        [Description("コントロールに入力フォーカスが移動した場合の背景色を取得または設定します。")]
        [DefaultValue(typeof(Color), "")]
        [TypeConverter(typeof(TypeConverterColor))]
        public Color EnteredBackColor
        {
            get
            {
                return this._enteredBackColor;
            }
            set
            {
                // Unlike the disabled colors, Empty is kept here and switches focus coloring off;
                // the panel is recomputed at once.
                this._enteredBackColor = value;
                this.SetPanelBackColor(this.Enabled, this.GetItemFocused());
            }
        }

        /// <summary>
        /// 入力フォーカス時前景色です。
        /// </summary>
        [Category("Appearance")]
        [Description("コントロールに入力フォーカスが移動した場合の文字色を取得または設定します。")]
        [DefaultValue(typeof(Color), "")]
        [TypeConverter(typeof(TypeConverterColor))]
        public Color EnteredForeColor
        {
            get
            {
                return this._enteredForeColor;
            }
            set
            {
                this._enteredForeColor = value;
                this.SetPanelForeColor(this.Enabled, this.GetItemFocused());
            }
        }
        #endregion

        #region Behavior
        /// <summary>
        /// SetFormModified です。
        /// </summary>
        [Category("Behavior")]
        [Description("ValueModified イベントの発生時に、このコントロールが格納されているフォームの ControlsModified プロパティを True にするか否かを取得または設定します。")]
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
        #endregion

        #region Layout
        /// <summary>
        /// 内部スペースです。
        /// </summary>
        [Category("配置")]
        [Description("コントロールの内部スペースを指定します。")]
        [DefaultValue(typeof(Padding), "0, 0, 0, 0")]
        public new Padding Padding
        {
            get
            {
                // Maps to the inner panel's padding, not the control's own, so the space appears
                // inside the border between border and buttons.
                return this._flowLayoutPanel.Padding;
            }
            set
            {
                this._flowLayoutPanel.Padding = value;
            }
        }
        #endregion
        #endregion

        #region SelriniaRadioGroup 動作
        /// <summary>
        /// コントロールに関連付けられたテキストです。
        /// </summary>
        [Category("Appearance")]
        [Description("コントロールに関連付けられたテキストです。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [RefreshProperties(RefreshProperties.Repaint)]
        public new string Text
        {
            get
            {
                // Returns the text of the first checked button in panel order, or an empty string
                // when none is checked.
                string text = string.Empty;
                foreach (RadioItemBase radioButton in _flowLayoutPanel.Controls)
                {
                    if (radioButton.Checked)
                    {
                        text = radioButton.Text;
                        break;
                    }
                }
                return text;
            }
            set
            {
                // Null or empty unchecks the first checked button, leaving nothing selected.
                if (string.IsNullOrEmpty(value))
                {
                    foreach (RadioItemBase radioButton in _flowLayoutPanel.Controls)
                    {
                        if (radioButton.Checked)
                        {
                            radioButton.Checked = false;
                            break;
                        }
                    }
                }
                else
                {
                    // Otherwise checks the first button whose text equals the value exactly
                    // (ordinal, case-sensitive); with no match the selection stays as it was.
                    // Changes made here never set Modified, so they raise no ValueModified.
                    foreach (RadioItemBase radioButton in _flowLayoutPanel.Controls)
                    {
                        if (value == radioButton.Text)
                        {
                            radioButton.Checked = true;
                            break;
                        }
                    }
                }
            }
        }
        #endregion

        #region SelriniaRadioGroup 入力
        /// <summary>
        /// TABキーによるフォーカス移動です。
        /// </summary>
        [Category("Behavior")]
        [Description("このコントロールで、フォーカスを移動するのに Tab キーを使用できるかどうかを示します。")]
        [DefaultValue(true)]
        public new bool TabStop
        {
            get
            {
                return _tabStop;
            }
            set
            {
                // The value is applied only to the checked button; with none checked it is just
                // stored, and OnCheckedChanged copies it onto whichever button becomes checked
                // next.
                _tabStop = value;
                foreach (RadioItemBase radioButton in _flowLayoutPanel.Controls)
                {
                    if (radioButton.Checked)
                    {
                        radioButton.TabStop = _tabStop;
                        break;
                    }
                }
            }
        }
        #endregion

        #region SelriniaRadioGroup ラジオボタン
        /// <summary>
        /// 境界線です。
        /// </summary>
        [Category("Appearance")]
        [Description("コントロールに境界線を設定するかどうかを示します。")]
        [DefaultValue(BorderStyle.FixedSingle)]
        public BorderStyle BorderStyle
        {
            get
            {
                return this._flowLayoutPanel.BorderStyle;
            }
            set
            {
                // BorderStyle, FlowDirection and WrapContents have no fields of their own; they
                // live on the panel, whose constructor settings match their DefaultValue
                // attributes.
                this._flowLayoutPanel.BorderStyle = value;
            }
        }

        /// <summary>
        /// ラジオボタンのフロー方向です。
        /// </summary>
        [Category("配置")]
        [Description("ラジオボタンがコントロール内で配置される方向を指定します。")]
        [DefaultValue(FlowDirection.LeftToRight)]
        public FlowDirection FlowDirection
        {
            get
            {
                return this._flowLayoutPanel.FlowDirection;
            }
            set
            {
                this._flowLayoutPanel.FlowDirection = value;
            }
        }

        /// <summary>
        /// ラジオボタンの折り返しです。
        /// </summary>
        [Category("配置")]
        [Description("ラジオボタンをコントロールの境界で折り返すか、またはクリップするかを示します。")]
        [DefaultValue(true)]
        public bool WrapContents
        {
            get
            {
                return this._flowLayoutPanel.WrapContents;
            }
            set
            {
                this._flowLayoutPanel.WrapContents = value;
            }
        }

        /// <summary>
        /// ボタン形状です。
        /// </summary>
        [Category("Appearance")]
        [Description("ラジオボタンを通常どおり表示するか、Windows のプッシュボタンとして表示するかを制御します。")]
        [DefaultValue(Appearance.Normal)]
        public Appearance Appearance
        {
            get
            {
                return _appearance;
            }
            set
            {
                // Stored first so buttons inserted later pick it up in InsertItem, then pushed to
                // every existing button; RadioItemBase also resets its padding for the new
                // appearance.
                _appearance = value;
                // Each panel child is cast to RadioItemBase; InsertItem is the only code here that
                // adds to the panel.
                foreach (RadioItemBase radioButton in _flowLayoutPanel.Controls)
                {
                    radioButton.Appearance = _appearance;
                }
            }
        }

        /// <summary>
        /// チェックマークを表示する場所です。
        /// </summary>
        [Category("Appearance")]
        [Description("ラジオボタンマークの場所を決定します。")]
        [DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment CheckAlign
        {
            get
            {
                return _checkAlign;
            }
            set
            {
                // Same pattern as Appearance: store, then apply to every existing button.
                _checkAlign = value;
                foreach (RadioItemBase radioButton in _flowLayoutPanel.Controls)
                {
                    radioButton.CheckAlign = _checkAlign;
                }
            }
        }

        /// <summary>
        /// タイトルを表示する場所と折り返すかどうかです。
        /// </summary>
        [Category("Appearance")]
        [Description("ラジオボタンに表示される文字列の配置です。")]
        [DefaultValue(ContentAlignment.MiddleLeft)]
        public ContentAlignment TextAlign
        {
            get
            {
                return _textAlign;
            }
            set
            {
                _textAlign = value;
                foreach (RadioItemBase radioButton in _flowLayoutPanel.Controls)
                {
                    radioButton.TextAlign = _textAlign;
                }
            }
        }

        /// <summary>
        /// ラジオボタンのサイズの自動調整です。
        /// </summary>
        [Category("配置")]
        [Description("内容に合わせて自動的にラジオボタンのサイズを変更するかどうかを指定します。")]
        [DefaultValue(true)]
        public bool ItemAutoSize
        {
            get
            {
                return _itemAutoSize;
            }
            set
            {
                // With AutoSize on, each button sizes itself to its content and ItemSize has no
                // visible effect until this is turned off.
                _itemAutoSize = value;
                foreach (RadioItemBase radioButton in _flowLayoutPanel.Controls)
                {
                    radioButton.AutoSize = _itemAutoSize;
                }
            }
        }

        /// <summary>
        /// ラジオボタンのサイズです。
        /// </summary>
        [Category("配置")]
        [Description("ラジオボタンのサイズ（ピクセル単位）です。")]
        [DefaultValue(typeof(Size), "104, 24")]
        public Size ItemSize
        {
            get
            {
                return _itemSize;
            }
            set
            {
                // Written to every button even while ItemAutoSize is true; it shows once AutoSize
                // is off.
                _itemSize = value;
                foreach (RadioItemBase radioButton in _flowLayoutPanel.Controls)
                {
                    radioButton.Size = _itemSize;
                }
            }
        }

        /// <summary>
        /// ラジオボタンのマージンです。
        /// </summary>
        [Category("配置")]
        [Description("ラジオボタン間のスペースを指定します。")]
        [DefaultValue(typeof(Padding), "2, 2, 2, 2")]
        public Padding ItemMargin
        {
            get
            {
                return _itemMargin;
            }
            set
            {
                // Becomes each button's Margin, which the FlowLayoutPanel uses as spacing between
                // buttons.
                _itemMargin = value;
                foreach (RadioItemBase radioButton in _flowLayoutPanel.Controls)
                {
                    radioButton.Margin = _itemMargin;
                }
            }
        }
        #endregion

        #region SelriniaRadioGroup 値
        /// <summary>
        /// ラジオボタンアイテムのコレクションです。
        /// </summary>
        [Category("配置")]
        [Description("コントロールに含まれているラジオボタンアイテムのコレクションを表すオブジェクトを取得します。")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public RadioItemCollection Items
        {
            get
            {
                // Get-only; the designer fills the same collection instance through its content
                // serialization.
                return _items;
            }
        }

        /// <summary>
        /// 選択されているラジオボタンアイテムの値です。
        /// </summary>
        [Category("値")]
        [Description("コントロールに割り当てられている値を System.Int32(Nullable) 型で取得または設定します。")]
        [DefaultValue(null)]
        [TypeConverter(typeof(TypeConverterInt32))]
        [RefreshProperties(RefreshProperties.Repaint)]
        public int? Value
        {
            get
            {
                // Null when nothing is checked, and also when the checked button's own Value is
                // null.
                int? result = new int?();
                foreach (RadioItemBase radioButton in _flowLayoutPanel.Controls)
                {
                    if (radioButton.Checked)
                    {
                        result = radioButton.Value;
                        break;
                    }
                }
                return result;
            }
            set
            {
                // Null unchecks the first checked button.
                if (!value.HasValue)
                {
                    foreach (RadioItemBase radioButton in _flowLayoutPanel.Controls)
                    {
                        if (radioButton.Checked)
                        {
                            radioButton.Checked = false;
                            break;
                        }
                    }
                }
                else
                {
                    // Uses the lifted int? comparison, so buttons with a null Value never match;
                    // with duplicate values the first in panel order is checked, and an unmatched
                    // value changes nothing. As with Text, no Modified flag is set here.
                    foreach (RadioItemBase radioButton in _flowLayoutPanel.Controls)
                    {
                        if (value == radioButton.Value)
                        {
                            radioButton.Checked = true;
                            break;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 値が変更されたかどうかです。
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
                // Publicly settable; OnValidated raises ValueModified only while this is true and
                // then resets it.
                _modified = value;
            }
        }
        #endregion

        #region SelriniaRadioGroup イベント

        /// <summary>
        /// ユーザー インターフェイス (UI) を通じて Value プロパティの値が変更された場合に発生します。
        /// </summary>
        [Category("プロパティ変更")]
        [Description("ユーザー インターフェイス (UI) を通じて Value プロパティの値が変更された場合に発生します。")]
        public event EventHandler ValueModified;

        #endregion

        #region SelriniaRadioGroup メソッド

        protected override void Dispose(bool disposing)
        {
            // Clear runs after base disposal and goes through ClearItems, which empties both the
            // item list and the panel's controls.
            base.Dispose(disposing);
            _items.Clear();
        }


        /// <summary>
        /// ValueModified イベントを発生させます。
        /// </summary>
        /// <param name="e">System.EventArgs  。</param>
        protected virtual void OnValueModified(EventArgs e)
        {
            // Done before raising the event, so ValueModified handlers already see the form marked
            // as modified.
            if (_setFormModified)
            {
                Form form = this.FindForm();
                // Only a SelriniaForm gets its ControlsModified flag set. On any other form, or
                // with no form, the event is still raised.
                if (form is SelriniaForm)
                {
                    ((SelriniaForm)form).ControlsModified = true;
                }
            }
            // With no subscribers the event is skipped, but the form flag above is still set.
            if (ValueModified != null)
                ValueModified(this, e);
        }

        protected override void OnValidated(EventArgs e)
        {
            base.OnValidated(e);

            // A button click sets Modified and calls the form's Validate; the event fires here on
            // validation, not at the click. It fires once per change because the flag is cleared
            // right after, and handlers still read Modified as true.
            if (Modified)
            {
                this.OnValueModified(e);
                Modified = false;
            }
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            // Both panel colors are recomputed so the disabled colors appear or disappear with
            // Enabled.
            this.SetPanelBackColor(this.Enabled, this.GetItemFocused());
            this.SetPanelForeColor(this.Enabled, this.GetItemFocused());
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);

            // Each color is only touched when its entered color is set; entered is passed as true
            // without checking which button has focus.
            if (_enteredBackColor != Color.Empty)
            {
                this.SetPanelBackColor(this.Enabled, true);
            }
            if (_enteredForeColor != Color.Empty)
            {
                this.SetPanelForeColor(this.Enabled, true);
            }
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);

            // Passing false returns the panel to Empty, so it shows the group's colors again.
            if (_enteredBackColor != Color.Empty)
            {
                this.SetPanelBackColor(this.Enabled, false);
            }
            if (_enteredForeColor != Color.Empty)
            {
                this.SetPanelForeColor(this.Enabled, false);
            }
        }

        #endregion

        #region SelriniaRadioGroup 内部関数
        private void SetPanelBackColor(bool enabled, bool entered)
        {
            // Outcome by case: in design mode the panel is always Empty; disabled gives
            // _disabledBackColor; enabled but not entered gives Empty; entered gives
            // _enteredBackColor, or Empty when that is unset. Example: enabled, focused,
            // _enteredBackColor Yellow gives Yellow, and OnLeave returns it to Empty, so the
            // group's BackColor shows through.
            if (!DesignMode)
            {
                if (!enabled)
                {
                    this._flowLayoutPanel.BackColor = _disabledBackColor;
                }
                else
                {
                    if (!entered)
                    {
                        this._flowLayoutPanel.BackColor = Color.Empty;
                    }
                    else
                    {
                        if (_enteredBackColor == Color.Empty)
                        {
                            this._flowLayoutPanel.BackColor = Color.Empty;
                        }
                        else
                        {
                            this._flowLayoutPanel.BackColor = _enteredBackColor;
                        }
                    }
                }
            }
            else
            {
                // Keeps the designer showing the group's own BackColor rather than disabled or
                // focus colors.
                this._flowLayoutPanel.BackColor = Color.Empty;
            }
        }

        private void SetPanelForeColor(bool enabled, bool entered)
        {
            // Same case table as SetPanelBackColor, applied to ForeColor with the fore color
            // fields.
            if (!DesignMode)
            {
                if (!enabled)
                {
                    this._flowLayoutPanel.ForeColor = _disabledForeColor;
                }
                else
                {
                    if (!entered)
                    {
                        this._flowLayoutPanel.ForeColor = Color.Empty;
                    }
                    else
                    {
                        if (_enteredForeColor == Color.Empty)
                        {
                            this._flowLayoutPanel.ForeColor = Color.Empty;
                        }
                        else
                        {
                            this._flowLayoutPanel.ForeColor = _enteredForeColor;
                        }
                    }
                }
            }
            else
            {
                this._flowLayoutPanel.ForeColor = Color.Empty;
            }
        }

        private bool GetItemFocused()
        {
            // True if any item's button has focus; an empty collection gives false.
            bool ret = false;
            foreach (RadioItem radioItem in _items)
            {
                if (radioItem.Base.Focused)
                {
                    ret = true;
                    break;
                }
            }
            return ret;
        }
        #endregion

        #region ラジオボタンアイテムコレクション
        /// <summary>
        /// ラジオボタンアイテムコレクションです。
        /// </summary>
        public class RadioItemCollection : System.Collections.ObjectModel.Collection<RadioItem>
        {
            #region フィールド
            /// <summary>
            /// The owning group; every insert, removal and clear also changes that group's panel.
            /// </summary>
            private SelriniaRadioGroup _selriniaRadioGroup;
            #endregion

            #region コンストラクタ
            public RadioItemCollection(SelriniaRadioGroup owner)
            {
                this._selriniaRadioGroup = owner;
            }
            #endregion

            #region RadioItemCollectionのプロパティ
            /// <summary>
            /// RadioItemを取得します。
            /// </summary>
            /// <param name="index">配列のインデックスを表す Integer 値を取得または設定します。</param>
            /// <returns>RadioItem</returns>
            public new RadioItem this[int index]
            {
                get
                {
                    // Hides the base indexer with a get-only one, so index assignment through this
                    // type does not compile; SetItem stays reachable through the base Collection
                    // type.
                    return base[index];
                }
            }
            #endregion

            #region
            /// <summary>
            /// RadioItemの追加時にデザインしているコントロールの設定にのっとった値をセットします
            /// </summary>
            /// <param name="radioItem"></param>
            protected override void InsertItem(int index, RadioItem radioItem)
            {
                // ラジオボタンのレイアウトプロパティをセット
                base.InsertItem(index, radioItem);
                // The item is put in the list first, then given the group's current layout
                // settings. It is added to the panel last, at the same index, so panel order
                // matches list order.
                radioItem.Base.Appearance = _selriniaRadioGroup._appearance;
                // Applied after the item is in the list and before the button joins the panel.
                radioItem.Base.CheckAlign = _selriniaRadioGroup._checkAlign;
                radioItem.Base.TextAlign = _selriniaRadioGroup._textAlign;
                radioItem.Base.AutoSize = _selriniaRadioGroup._itemAutoSize;
                radioItem.Base.Size = _selriniaRadioGroup._itemSize;
                radioItem.Base.Margin = _selriniaRadioGroup._itemMargin;
                // Add appends at the end, and SetChildIndex then moves the button to the list
                // index. Example: list A,B, inserting C at 1 gives list A,C,B; the panel becomes
                // A,B,C and then A,C,B.
                _selriniaRadioGroup._flowLayoutPanel.Controls.Add(radioItem.Base);
                _selriniaRadioGroup._flowLayoutPanel.Controls.SetChildIndex(radioItem.Base, index);
            }

            protected override void RemoveItem(int index)
            {
                // The item is fetched before base removal, while the index still points at it.
                RadioItem radioItem = this[index];
                base.RemoveItem(index);
                // Controls.Remove detaches the button without disposing it, so the same RadioItem
                // can be inserted again.
                _selriniaRadioGroup._flowLayoutPanel.Controls.Remove(radioItem.Base);
            }

            protected override void ClearItems()
            {
                base.ClearItems();
                // Empties the whole panel, which holds only the buttons added by InsertItem.
                _selriniaRadioGroup._flowLayoutPanel.Controls.Clear();
            }

            protected override void SetItem(int index, RadioItem radioItem)
            {
                // Replacement is remove plus insert at the same index, so the new item gets the
                // group's current layout settings and the same panel position.
                this.RemoveItem(index);
                this.InsertItem(index, radioItem);
            }
            #endregion
        }
        #endregion

        #region ラジオボタンアイテムクラス
        /// <summary>
        /// ラジオボタンアイテムです。
        /// </summary>
        [DefaultProperty("Value")]
        public class RadioItem
        {
            #region RadioItemのフィールド
            /// <summary>
            /// Each RadioItem owns exactly one button, created in its constructor; its public
            /// properties pass through to that button.
            /// </summary>
            private RadioItemBase _radioItemBase;
            #endregion

            #region RadioItemのコントラクタ

            /// <summary>
            /// RadioItem クラスのインスタンスを初期化します。
            /// </summary>
            public RadioItem()
            {
                // These values match the DefaultValue attributes on RadioItem's properties;
                // setting the checked colors while unchecked leaves the button's colors Empty.
                _radioItemBase = new RadioItemBase();
                _radioItemBase.Enabled = true;
                _radioItemBase.Visible = true;
                _radioItemBase.CheckedBackColor = Color.Empty;
                _radioItemBase.CheckedForeColor = Color.Empty;
                _radioItemBase.Text = "RadioItem";
                _radioItemBase.Value = new int?();
            }

            #endregion

            #region RadioItemの内部変数
            internal RadioItemBase Base
            {
                get
                {
                    // Internal so the group and collection can place, lay out and query focus on
                    // the button while the public surface stays limited to RadioItem's properties.
                    return _radioItemBase;
                }
            }
            #endregion

            #region Behavior
            /// <summary>
            /// 有効使用です。
            /// </summary>
            [Category("Behavior")]
            [Description("ラジオボタンアイテムが有効かどうかを示します。")]
            [DefaultValue(true)]
            public bool Enabled
            {
                get
                {
                    return _radioItemBase.Enabled;
                }
                set
                {
                    _radioItemBase.Enabled = value;
                }
            }

            /// <summary>
            /// 表示状態です。
            /// </summary>
            [Category("Behavior")]
            [Description("ラジオボタンアイテムの表示、非表示を示します。")]
            [DefaultValue(true)]
            public bool Visible
            {
                get
                {
                    return _radioItemBase.Visible;
                }
                set
                {
                    _radioItemBase.Visible = value;
                }
            }
            #endregion

            #region Appearance
            /// <summary>
            /// チェック時の背景色です。
            /// </summary>
            [Category("Appearance")]
            [Description("ラジオボタンアイテムがチェック状態の場合の背景色を取得または設定します。")]
            [DefaultValue(typeof(Color), "")]
            [TypeConverter(typeof(TypeConverterColor))]
            public Color CheckedBackColor
            {
                get
                {
                    return _radioItemBase.CheckedBackColor;
                }
                set
                {
                    // Takes effect right away if the button is checked; otherwise it waits until
                    // the button becomes checked.
                    _radioItemBase.CheckedBackColor = value;
                }
            }

            /// <summary>
            /// チェック時の前景色です。
            /// </summary>
            [Category("Appearance")]
            [Description("ラジオボタンアイテムがチェック状態の場合の文字色を取得または設定します。")]
            [DefaultValue(typeof(Color), "")]
            [TypeConverter(typeof(TypeConverterColor))]
            public Color CheckedForeColor
            {
                get
                {
                    return _radioItemBase.CheckedForeColor;
                }
                set
                {
                    _radioItemBase.CheckedForeColor = value;
                }
            }

            /// <summary>
            /// テキストです。
            /// </summary>
            [Category("Appearance")]
            [Description("ラジオボタンアイテムに表示されるテキストです。")]
            [DefaultValue("RadioItem")]
            public string Text
            {
                get
                {
                    return _radioItemBase.Text;
                }
                set
                {
                    _radioItemBase.Text = value;
                }
            }
            #endregion

            #region Layout
            /// <summary>
            /// 値です。
            /// </summary>
            [Category("値")]
            [Description("ラジオボタンアイテムに割り当てる System.Int32(Nullable) です。")]
            [DefaultValue(null)]
            [TypeConverter(typeof(TypeConverterInt32))]
            public int? Value
            {
                get
                {
                    return _radioItemBase.Value;
                }
                set
                {
                    // Compared with the group's current value in OnClick and matched against by
                    // the group's Value setter.
                    _radioItemBase.Value = value;
                }
            }
            #endregion
        }
        #endregion

        #region ラジオボタンアイテム
        /// <summary>
        /// いづれかのラジオボタングループであり、かつ、他のラジオボタンが SelriniaRadioGroup にデータバインドされているラジオボタンです。
        /// </summary>
        internal class RadioItemBase : RadioButton
        {
            #region RadioGroupのフィールド
            /// <summary>
            /// Colors used only while the button is checked; Empty means no custom color.
            /// </summary>
            private Color _checkedBackColor;
            private Color _checkedForeColor;
            private int? _value;
            #endregion

            #region RadioGroupのコンストラクタ
            /// <summary>
            /// RadioItemBase クラスのインスタンスを初期化します。
            /// </summary>
            public RadioItemBase()
            {
                // Three pixels of left padding, the same value the Appearance setter uses for the
                // Normal look.
                this.Padding = new Padding(3, 0, 0, 0);
                this.UseVisualStyleBackColor = true;
                _checkedBackColor = Color.Empty;
                _checkedForeColor = Color.Empty;
                _value = new int?();
            }
            #endregion

            #region RadioItemBaseのプロパティ
            /// <summary>
            /// ボタンの出現方法です。
            /// </summary>
            public new Appearance Appearance
            {
                get
                {
                    return base.Appearance;
                }
                set
                {
                    // Base is set first, then padding follows the appearance: none as a push
                    // button, three pixels left in the Normal look. The enum has only these two
                    // values.
                    base.Appearance = value;
                    switch (base.Appearance)
                    {
                        case Appearance.Button:
                            this.Padding = new Padding(0, 0, 0, 0);
                            break;
                        case Appearance.Normal:
                            this.Padding = new Padding(3, 0, 0, 0);
                            break;
                    }
                }
            }

            /// <summary>
            /// チェックされた時の背景色です。
            /// </summary>
            public Color CheckedBackColor
            {
                get
                {
                    return _checkedBackColor;
                }
                set
                {
                    // Reapplied at once so a checked button recolors without waiting for a check
                    // change.
                    _checkedBackColor = value;
                    SetCheckedColor();
                }
            }

            /// <summary>
            /// チェックされた時の前景色です。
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
            /// RadioItemに割り当てる値です。
            /// </summary>
            public int? Value
            {
                get
                {
                    return _value;
                }
                set
                {
                    _value = value;
                }
            }
            #endregion

            #region RadioItemBaseのイベント

            /// <summary>
            /// Clickをオーバーライドします。
            /// </summary>
            /// <param name="e">System.EventArgs  。</param>
            protected override void OnClick(EventArgs e)
            {
                // The item's parent is the flow panel and that panel's parent is the group, so
                // this cast only holds while the button sits inside a SelriniaRadioGroup's panel.
                // Anywhere else it throws.
                SelriniaRadioGroup selriniaRadioGroup = (SelriniaRadioGroup)this.Parent.Parent;

                // Read before base.OnClick, which checks this button and would make the group
                // already report this button's value.
                int? oldValue = selriniaRadioGroup.Value;

                base.OnClick(e);

                //現在値と別の値のラジオボタンが選択された場合
                if (_value != oldValue)
                {
                    selriniaRadioGroup.Modified = true;
                    // The form's Validate leads to the group's OnValidated, which raises
                    // ValueModified.
                    this.FindForm().Validate();
                }
            }

            /// <summary>
            /// RadioButtonのチェックが変わった時の処理です。
            /// </summary>
            /// <param name="e">System.EventArgs  。</param>
            protected override void OnCheckedChanged(EventArgs e)
            {
                // Runs both when the button is checked and when it is unchecked, so colors are
                // updated both ways.
                base.OnCheckedChanged(e);

                SetCheckedColor();

                if (Checked)
                {
                    // The newly checked button takes the group's TabStop, so the Tab setting
                    // follows the selection.
                    SelriniaRadioGroup selriniaRadioGroup = (SelriniaRadioGroup)this.Parent.Parent;
                    this.TabStop = selriniaRadioGroup.TabStop;
                }
            }
            #endregion

            #region RadioItemBase 内部メソッド
            private void SetCheckedColor()
            {
                // A checked button takes its own colors; visual-style background stays on unless a
                // custom back color is set, since the custom color would otherwise not be painted.
                if (Checked)
                {
                    this.BackColor = _checkedBackColor;
                    this.ForeColor = _checkedForeColor;
                    if (_checkedBackColor != Color.Empty)
                    {
                        this.UseVisualStyleBackColor = false;
                    }
                    else
                    {
                        this.UseVisualStyleBackColor = true;
                    }
                }
                else
                {
                    // Unchecked buttons go back to Empty and show the panel's color, which in turn
                    // is Empty or a disabled or entered color from SetPanelBackColor.
                    this.BackColor = Color.Empty;
                    this.ForeColor = Color.Empty;
                    this.UseVisualStyleBackColor = true;
                }
            }
            #endregion
        }
        #endregion
    }
}
