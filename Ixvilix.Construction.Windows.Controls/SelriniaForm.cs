/*
 * Extends Form with four behaviours: sizing as an MDI child, moving focus with Enter, handling
 * closes made through the caption close command, and a modified flag shared along the MDI chain. A
 * close command is caught in WndProc, which sets _isUIClosing before the base handler runs.
 * OnFormClosing reads that flag and clears it, then cancels, hides or lets the close go on. In
 * FullSize mode, OnLoad sizes the form and hooks the parent's Resize event. OnShown and
 * MdiParent_Resize then keep the form matched to the parent, and OnFormClosing unhooks the event
 * once the close is not cancelled. All sizing goes through GetMdiParentWorkingAreaSize.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

namespace Ixvilix.Construction.Windows.Controls
{
    public class SelriniaForm : Form
    {
        #region フィールド
        /// <summary>
        /// Read by CreateParams when the window handle is built, and by OnFormClosing, where false
        /// cancels every close that comes through the close command.
        /// </summary>
        private bool _closeBox = true;
        private bool _controlsModified = false;
        /// <summary>
        /// Checked in OnLoad, OnShown, OnFormClosing and MdiParent_Resize; only FullSize hooks the
        /// parent's Resize event.
        /// </summary>
        private MdiChildResizeItem _mdiChildResize = MdiChildResizeItem.AutoSize;
        private ProcessReturnKeyItem _processReturnKey = ProcessReturnKeyItem.Default;
        private UserClosingActionItem _userClosingAction = UserClosingActionItem.Close;
        /// <summary>
        /// When false, OnMouseWheel skips the base call, so the form neither scrolls nor raises
        /// MouseWheel.
        /// </summary>
        internal bool EnabledMouseWheel { get; set; }
        /// <summary>
        /// True only between a close system command reaching WndProc and the next OnFormClosing,
        /// which clears it.
        /// </summary>
        private bool _isUIClosing = false;
        #endregion

        #region 名前空間

        /// <summary>
        /// フォームの配置方法を指定します。
        /// </summary>
        public enum MdiChildResizeItem
        {
            /// <summary>
            /// リサイズを行いません
            /// </summary>
            None,
            /// <summary>
            /// フォームのデザイン時の大きさを利用し画面に収めます。
            /// </summary>
            AutoSize,
            /// <summary>
            /// 作業領域の大きさにフォームをリサイズします。
            /// </summary>
            FullSize
        }

        /// <summary>
        /// [Enter]キーによるコントロールの移動方法を示します。
        /// </summary>
        public enum ProcessReturnKeyItem
        {
            /// <summary>
            /// [Enter]キーによるコントロールの移動を行いません。
            /// </summary>
            None,
            /// <summary>
            /// 既定（既定設定、ボタン以外）
            /// </summary>
            Default,
            /// <summary>
            /// ボタンも対象
            /// </summary>
            WithButton
        }

        /// <summary>
        /// ユーザー インターフェイス (UI) を通じてフォームが閉じられる場合の動作を示します。
        /// </summary>
        public enum UserClosingActionItem
        {
            /// <summary>
            ///　閉じられます。
            /// </summary>
            Close,
            /// <summary>
            /// 閉じられず、非表示になります。
            /// </summary>
            Hide
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SelriniaForm()
            : base()
        {
            EnabledMouseWheel = true;
            _isUIClosing = false;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// フォームがキャプション バーの右上に閉じるボタンを指定するかどうかを決定します。
        /// </summary>
        [DefaultValue(true)]
        [Description("フォームがキャプション バーの右上に閉じるボタンを指定するかどうかを決定します。")]
        [Category("WindowStyle")]
        public bool CloseBox
        {
            get
            {
                return this._closeBox;
            }
            set
            {
                // Only stores the value; the class style in CreateParams applies when the handle
                // is next created, not to a window that already exists.
                this._closeBox = value;
            }
        }

        /// <summary>
        /// 画面に配置したコントロールに修正があったか取得、設定する
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool ControlsModified
        {
            get { return this._controlsModified; }
            set
            {
                // Setting true spreads upward through the MDI parents. Setting false spreads
                // downward to every SelriniaForm child, and from each child to its own children.
                this._controlsModified = value;
                // Clearing a child never clears its parent, so a parent stays modified until it is
                // itself set to false.
                if (this._controlsModified)
                {
                    if (this.MdiParent != null)
                    {
                        // A parent that is not a SelriniaForm stops the upward spread there.
                        if (this.MdiParent is SelriniaForm)
                        {
                            ((SelriniaForm)this.MdiParent).ControlsModified = true;
                        }
                    }
                }
                else
                {
                    //親フォームに未保存の内容が無いとき、子フォームもすべて値の無しと判断する
                    foreach (Form f in this.MdiChildren)
                    {
                        // Children that are not SelriniaForm are skipped, and their own children
                        // are not reached from here.
                        if (f is SelriniaForm)
                        {
                            ((SelriniaForm)f).ControlsModified = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// MDI 子フォームのリサイズの処理方法を指定します。
        /// </summary>
        [Description("MDI 親フォームのクライアント領域に合わせてフォームをリサイズする方法を指定します。")]
        [Category("配置")]
        [DefaultValue(MdiChildResizeItem.AutoSize)]
        public MdiChildResizeItem MdiChildResize
        {
            get { return this._mdiChildResize; }
            // The Resize hook is added only if this is FullSize when OnLoad runs; MdiParent_Resize
            // and OnFormClosing check the current value again each time.
            set { this._mdiChildResize = value; }
        }

        /// <summary>
        /// [Enter]キーよるコントロールの移動方法を示します。
        /// </summary>
        /// <returns>[Enter]キーによるコントロールの移動方法</returns>
        [DefaultValue(ProcessReturnKeyItem.Default)]
        [Category("Behavior")]
        [Description("[Enter]キーよるコントロールの移動方法を示します。")]
        public ProcessReturnKeyItem ProcessReturnKey
        {
            get { return this._processReturnKey; }
            // Read on every key press in ProcessCmdKey, so a change takes effect at once.
            set { this._processReturnKey = value; }
        }

        /// <summary>
        /// ユーザー インターフェイス (UI) を通じてフォームが閉じられる場合の動作を示します。
        /// </summary>
        /// <returns>ユーザー インターフェイス (UI) を通じてフォームが閉じられる場合の動作</returns>
        [Description("ユーザー インターフェイス (UI) を通じてフォームが閉じられる場合の動作を示します。")]
        [Category("Behavior")]
        [DefaultValue(UserClosingActionItem.Close)]
        public UserClosingActionItem UserClosingAction
        {
            get { return this._userClosingAction; }
            // Consulted only when CloseBox is true and the close came through the close command.
            set { this._userClosingAction = value; }
        }
        #endregion

        #region メソッド
        /// <summary>
        /// フォームサイズを作業領域内に収める
        /// </summary>
        /// <param name="workingArea">作業領域内にする</param>
        public void AdjustFormSize(Rectangle workingArea, int margin)
        {
            // Each side is checked on its own and shrunk only when it exceeds the area, to the
            // area size minus the margin. For example, with a working width of 1920 and margin 50,
            // a width of 2000 becomes 1870 while 1900 stays. Only the area's size is used; the
            // form is not moved.
            if (this.Size.Width > workingArea.Size.Width)
            {
                this.Size = new Size(workingArea.Size.Width - margin, this.Size.Height);
            }
            if (this.Size.Height > workingArea.Size.Height)
            {
                this.Size = new Size(this.Size.Width, workingArea.Size.Height - margin);
            }
        }

        /// <summary>
        /// フォームサイズを作業領域内に収める
        /// </summary>
        /// <param name="workingArea">作業領域内にする</param>
        public void AdjustFormSize(Rectangle workingArea)
        {
            // Uses a margin of 50.
            this.AdjustFormSize(workingArea, 50);
        }

        /// <summary>
        /// フォームサイズを作業領域内に収める
        /// </summary>
        /// <param name="margin">余白</param>
        public void AdjustFormSize(int margin)
        {
            // SystemInformation.WorkingArea is the primary display's working area.
            this.AdjustFormSize(SystemInformation.WorkingArea, margin);
        }

        /// <summary>
        /// フォームサイズを作業領域内に収める
        /// </summary>
        public void AdjustFormSize()
        {
            this.AdjustFormSize(SystemInformation.WorkingArea, 50);
        }
        #endregion

        /// <summary>
        /// 作成するコントロールのクラス スタイル情報、初期サイズ、および親コントロールを定義します。
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                // The class style bit is added only when CloseBox is false; otherwise the base
                // parameters are returned unchanged.
                if (!this._closeBox)
                {
                    CreateParams param = base.CreateParams;
                    param.ClassStyle |= 0x00000200;
                    return param;
                }
                return base.CreateParams;
            }
        }

        /// <summary>
        /// ロードイベント発生時、親ウインドウがあり、親と同じサイズにするにチェックされていたらサイズを変更する
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            if (this.MdiParent != null)
            {
                switch (this._mdiChildResize)
                {
                    case MdiChildResizeItem.None:
                        break;
                    //可変サイズ
                    case MdiChildResizeItem.AutoSize:
                        // Fixed-border forms keep their design size in AutoSize mode.
                        if (this.FormBorderStyle == FormBorderStyle.Sizable)
                        {
                            Size size = this.GetMdiParentWorkingAreaSize();
                            //ウィンドウの領域を計算
                            int parentDrawWidth = size.Width - this.Left;
                            int parentDrawHeight = size.Height - this.Top;

                            //親の描ける領域と比較する
                            if (this.Width > parentDrawWidth)
                            {
                                this.Width = parentDrawWidth;
                                if ((this.Height + SystemInformation.HorizontalScrollBarHeight) <= parentDrawHeight)
                                {
                                    this.Height += SystemInformation.HorizontalScrollBarHeight;	// + スクロールバー分
                                }
                                else
                                {
                                    this.Height = parentDrawHeight;
                                }
                            }
                            else if (this.Height > parentDrawHeight)
                            {
                                this.Height = parentDrawHeight;
                                if ((this.Width + SystemInformation.VerticalScrollBarWidth) <= parentDrawWidth)
                                {
                                    this.Width += SystemInformation.VerticalScrollBarWidth;	// + スクロールバー分
                                }
                                else
                                {
                                    this.Width = parentDrawWidth;
                                }
                            }
                        }
                        break;
                    //全画面
                    case MdiChildResizeItem.FullSize:
                        // FullSize puts the form at the top-left of the parent's client area and
                        // fills the usable area.
                        this.Location = Point.Empty;
                        this.Size = this.GetMdiParentWorkingAreaSize();
                        break;
                }
            }
            // Paired with the removal at the end of OnFormClosing; MdiParent_Resize keeps the form
            // filling the parent after each parent resize.
            if (this.MdiParent != null && this._mdiChildResize == MdiChildResizeItem.FullSize)
            {
                this.MdiParent.Resize += new EventHandler(MdiParent_Resize);
            }
            base.OnLoad(e);
        }

        /// <summary>
        /// 表示イベント発生時、全画面にするにチェックされていたらサイズを変更する
        /// </summary>
        protected override void OnShown(EventArgs e)
        {
            // Sizes the form again when it is shown, using the parent's layout at that moment.
            if (this.MdiParent != null && this._mdiChildResize == MdiChildResizeItem.FullSize)
            {
                this.Location = Point.Empty;
                this.Size = this.GetMdiParentWorkingAreaSize();
            }

            base.OnShown(e);
        }

        /// <summary>
        /// フォーム閉じるイベント発生時
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            bool isCancelClosing = false;
            // Runs before any decision, so validation happens even when the close is then
            // cancelled or turned into a hide.
            this.Validate();

            // Closes with another reason, or ones not started by the close command, skip this
            // check and proceed. With CloseBox false the close is always cancelled; with Hide the
            // form is hidden and cancelled; with Close it goes on.
            if (e.CloseReason == CloseReason.UserClosing && this._isUIClosing)
            {
                if (!this._closeBox)
                {
                    isCancelClosing = true;
                }
                else
                {
                    if (this._userClosingAction == UserClosingActionItem.Hide)
                    {
                        this.Hide();
                        isCancelClosing = true;
                    }
                }
            }
            // Cleared on every path, so a later Close() call is not mistaken for a close through
            // the close command.
            this._isUIClosing = false;

            if (isCancelClosing)
            {
                e.Cancel = true;
                // Returning here skips base.OnFormClosing, so FormClosing handlers are not raised
                // for a cancel or a hide.
                return;
            }

            base.OnFormClosing(e);
            // This unhooks the Resize handler added in OnLoad. Without it, the closed form would
            // stay referenced by the parent and keep resizing. A FormClosing handler that cancels
            // keeps the form open, so it keeps the handler.
            if (!e.Cancel && this.MdiParent != null && this._mdiChildResize == MdiChildResizeItem.FullSize)
            {
                this.MdiParent.Resize -= new EventHandler(MdiParent_Resize);
            }
        }

        /// <summary>
        /// Sets the flag before base.WndProc because the base handling of the close command raises
        /// OnFormClosing during this same call.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0112 && (m.WParam.ToInt32() & 0xFFF0) == 0xF060)      // WM_SYSCOMMAND && SC_CLOSE (the low four bits are the system's own)
            {
                this._isUIClosing = true;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// [Enter]キー押下時の処理
        /// </summary>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // processed becomes true only when a focus move succeeds; isNext says whether Enter
            // may move focus at all.
            bool processed = false;
            bool isNext = true;

            // A focused SelriniaFrame, or Enter handling set to None, turns off Enter navigation.
            // Default mode also skips SelriniaButton so that Enter still presses it.
            if (this._processReturnKey == ProcessReturnKeyItem.None || this.ActiveControl is SelriniaFrame)
            {
                isNext = false;
            }
            else if (this._processReturnKey == ProcessReturnKeyItem.Default && this.ActiveControl is SelriniaButton)
            {
                isNext = false;
            }

            //パックだと右のコントロールへ移動しちゃう
            if ((keyData & Keys.KeyCode) == Keys.Return)
            {
                // Plain Enter moves forward and Shift+Enter moves back; Enter with other modifiers
                // is passed to the base.
                if (isNext)
                {
                    //分割時の処理
                    if (this.ActiveControl is SelriniaSplitContainer)
                    {
                        // Focus first moves within the split container without wrapping. If its
                        // active control does not change, meaning focus was at its first or last
                        // control, the move goes on at form level with wrapping.
                        SelriniaSplitContainer sp = (SelriniaSplitContainer)this.ActiveControl;
                        Control prevControl = sp.ActiveControl;
                        if ((keyData & Keys.Modifiers) == 0)
                        {
                            // Arguments are forward, tab stops only, nested, and no wrap.
                            processed = sp.SelectNextControl(sp.ActiveControl, true, true, true, false);
                            if (sp.ActiveControl == prevControl)
                            {
                                processed = this.SelectNextControl(this.ActiveControl, true, true, true, true);
                            }
                        }
                        else if ((keyData & Keys.Modifiers) == Keys.Shift)
                        {
                            processed = sp.SelectNextControl(sp.ActiveControl, false, true, true, false);
                            if (sp.ActiveControl == prevControl)
                            {
                                processed = this.SelectNextControl(this.ActiveControl, false, true, true, true);
                            }
                        }
                    }
                    else if ((keyData & Keys.Modifiers) == 0)
                    {
                        processed = this.SelectNextControl(this.ActiveControl, true, true, true, true);
                    }
                    else if ((keyData & Keys.Modifiers) == Keys.Shift)
                    {
                        processed = this.SelectNextControl(this.ActiveControl, false, true, true, true);
                    }
                }
            }
            // Returning true consumes Enter, so the focused control and the base never see it.
            // When no move happened, Enter gets the normal base handling.
            if (processed)
            {
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// SelriniaSheetとSelriniaTabControl含め多段構造の場合に、スクロールした位置をリセットする
        /// </summary>
        protected override Point ScrollToControl(Control activeControl)
        {
            // For SelriniaTabControl, the current scroll position is returned, so focusing it does not
            // make the form jump.
            if (activeControl is SelriniaTabControl)
            {
                return this.AutoScrollPosition;
            }
            else 
            {
                return base.ScrollToControl(activeControl);
            }
        }

        /// <summary>
        /// マウスホイールの設定した時の対応
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            //Spreadで動作しないのは見つけられなかった。
            //どこかの親でマウスホイールの動作を止めていると、
            //全体でマウスホイールによるスクロールが止まってしまう。
            if (this.EnabledMouseWheel)
            {
                base.OnMouseWheel(e);
            }
        }

        #region プライベート メソッド
        /// <summary>
        /// The caller must ensure MdiParent is not null.
        /// </summary>
        private Size GetMdiParentWorkingAreaSize()
        {
            // Starts from the parent's client size and subtracts each visible control docked
            // Left/Right by width and Top/Bottom by height. Fill and undocked controls are not
            // subtracted. For example, 1200x800 with a 200-wide left panel and a 30-tall top bar
            // gives 996x766 after the final 4.
            Size size = this.MdiParent.ClientSize;
            //固定しているドッキングツールサイズは考慮から外す
            foreach (Control ctrl in this.MdiParent.Controls)
            {
                if (ctrl.Visible)
                {
                    switch (ctrl.Dock)
                    {
                        case DockStyle.Left:
                        case DockStyle.Right:
                            size.Width -= ctrl.Width;
                            break;
                        case DockStyle.Top:
                        case DockStyle.Bottom:
                            size.Height -= ctrl.Height;
                            break;
                    }
                }
            }
            //微妙に大きいのでこうしておく
            size.Width -= 4;
            size.Height -= 4;
            return size;
        }

        /// <summary>
        /// Does nothing once the parent is gone or the mode is no longer FullSize, even while still
        /// hooked.
        /// </summary>
        private void MdiParent_Resize(object sender, EventArgs e)
        {
            if (this.MdiParent != null && this._mdiChildResize == MdiChildResizeItem.FullSize)
            {
                this.Location = Point.Empty;
                this.Size = this.GetMdiParentWorkingAreaSize();
            }
        }
        #endregion
    }
}
