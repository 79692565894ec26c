/*
 * A UserControl, hidden from the toolbox and the designer, that is shown by being attached to a
 * parent and hidden by being detached. Open sets Parent, brings the frame to the front and clears
 * the closed flag. Close raises the cancellable Closing event and, only if it is not cancelled,
 * detaches the frame, sets the flag and raises Closed. For keys pressed inside the frame,
 * ProcessCmdKey turns Enter and Shift+Enter into forward and backward focus moves as
 * ProcessReturnKey allows, working through a SelriniaSplitContainer's children before leaving it.
 * ControlsModified relays to a SelriniaForm parent, and an internal flag can switch off
 * mouse-wheel handling.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace Ixvilix.Construction.Windows.Controls
{
    [DesignTimeVisible(false)]
    [ToolboxItem(false)]
    public class SelriniaFrame : UserControl
    {
        public SelriniaFrame()
        {
            _processReturnKey = ProcessReturnKeyItem.Default;
            // A new frame counts as closed until Open attaches it, so IsClosed is true before the
            // first display.
            _isClosed = true;
            // Wheel handling starts on; the setter is internal, so only this assembly can switch
            // it off through OnMouseWheel.
            EnabledMouseWheel = true;
        }

        #region Property

        #region 押下キーの処理

        /// <summary>
        /// [Enter]キーよるコントロールの移動方法を示します。
        /// </summary>
        [Description("[Enter]キーよるコントロールの移動方法を示します。")]
        [DefaultValue(ProcessReturnKeyItem.Default)]
        [Category("Behavior")]
        public ProcessReturnKeyItem ProcessReturnKey
        {
            get
            {
                return _processReturnKey;
            }
            set
            {
                _processReturnKey = value;
            }
        }

        private ProcessReturnKeyItem _processReturnKey;

        #endregion

        #region Text

        /// <summary>
        /// コントロールに関連付けられたテキストを取得または設定します。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public new string Text
        {
            // Redeclared only to carry the Browsable and serialization attributes, so the designer
            // lists and saves Text; both accessors pass straight to the base.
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

        #region IsClosed

        /// <summary>
        /// コントロールが閉じているか否かを取得します。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public bool IsClosed
        {
            get
            {
                // After construction, this changes only in Open (to false) and in a Close that is
                // not cancelled (to true).
                return _isClosed;
            }
        }

        private bool _isClosed;

        #endregion

        #region ControlsModified

        /// <summary>
        /// 親コントロールが SelriniaForm コントロールの場合、
        /// 親コントロールの ControlsModified プロパティを取得または設定します。
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Boolean? ControlsModified
        {
            get
            {
                Boolean? result = null;

                // This is null when the parent form is not an SelriniaForm, so callers can tell "no
                // modification tracking" apart from false.
                if (ParentForm is SelriniaForm)
                {
                    result = ((SelriniaForm)ParentForm).ControlsModified;
                }

                return result;
            }
            set
            {
                // A null value is ignored and leaves the form's flag unchanged. Without an SelriniaForm
                // parent, setting this does nothing.
                if ((ParentForm is SelriniaForm) && value != null)
                {
                    ((SelriniaForm)ParentForm).ControlsModified = value.Value;
                }
            }
        }

        #endregion

        #region Closing

        /// <summary>
        /// Close メソッドを実行した際に発生します。
        /// </summary>
        [Description("Close メソッドを実行した際に発生します。")]
        [Category("Behavior")]
        public event CancelEventHandler Closing;

        #endregion

        #region Closed

        /// <summary>
        /// Close メソッドを実行した際に発生します。Closing イベントの後に発生します。
        /// </summary>
        [Description("Close メソッドを実行した際に発生します。Closing イベントの後に発生します。")]
        [Category("Behavior")]
        public event EventHandler Closed;

        #endregion

        #endregion

        #region Method

        /// <summary>
        /// 指定したコントロール上にコントロールを表示します。
        /// </summary>
        /// <param name="parent">オープンしたコントロールの親コントロールです。</param>
        public void Open(Control parent)
        {
            // コントロールを親コントロール上に移動する。
            // コントロールの Parentプロパティを変更した際に、再描画が再度実行されているため、
            // 処理を一時停止せずに処理を実行する。
            Parent = parent;

            // 他のコントロールの上に表示する
            BringToFront();

            // コントロールを開いていることにする
            _isClosed = false;
        }

        /// <summary>
        /// コントロールを閉じます。
        /// </summary>
        /// <param name="defaultCancel">Closingイベントでキャンセルの規定値を設定する値</param>
        public void Close(bool defaultCancel)
        {
            // 初期化
            CancelEventArgs e = new CancelEventArgs(defaultCancel);

            // Closingイベントメソッドを呼び出す
            OnClosing(e);

            // Closingイベントがキャンセルされているか判定
            if (!e.Cancel)
            {
                // パネルを非表示にする。
                Parent = null;

                // コントロールを閉じていることにする
                _isClosed = true;

                // Closedイベントメソッドを呼び出す
                OnClosed(e);
            }
        }

        /// <summary>
        /// コントロールを閉じます。
        /// </summary>
        public void Close()
        {
            // Passes false, so the close goes ahead unless a Closing handler sets Cancel;
            // Close(true) instead closes only when a handler clears Cancel.
            Close(false);
        }

        /// <summary>
        /// Closingイベントメソッドの呼出し機能を持つメソッドです。
        /// </summary>
        /// <param name="e">CancelEventArgs</param>
        protected virtual void OnClosing(CancelEventArgs e)
        {
            // 呼出し先が存在するか判定
            if (Closing != null)
            {
                // All handlers share one CancelEventArgs whose Cancel starts at the defaultCancel
                // given to Close; the value left after the last handler decides whether the frame
                // is detached.
                Closing(this, e);
            }
        }

        /// <summary>
        /// Closedイベントメソッドの呼出し機能を持つメソッドです。
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected virtual void OnClosed(EventArgs e)
        {
            // 呼出し先が存在するか判定
            if (Closed != null)
            {
                // Raised after Parent is cleared and IsClosed is true, so handlers see the frame
                // already detached; e is the same CancelEventArgs object that was used for
                // Closing.
                Closed(this, e);
            }
        }

        #endregion

        #region ProcessCmdKey

        /// <summary>
        /// Enterキー押下イベントにより、コントロールを次のコントロールに移動します。
        /// </summary>
        /// <param name="msg">執行する Message</param>
        /// <param name="keyData">Keys 値の 1 つで、どのキーが押されたかを表します。 このパラメーターは、プロパティと、Keys 列挙型から、"Or" 演算子を使用して組み込めます。</param>
        /// <returns>キーが処理された場合は true</returns>
        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // 初期化
            Boolean processed = false;
            // When true, Enter moves focus. None turns this off entirely. Default turns it off
            // while a SelriniaButton is active, so Enter still reaches the button. WithButton moves
            // focus even from a button.
            Boolean isNext = true;

            // Whether Enter may move focus is decided here, before the key itself is tested; keys
            // other than Enter always go to base handling.
            if (_processReturnKey == ProcessReturnKeyItem.None)
            {
                isNext = false;
            }
            else if (_processReturnKey == ProcessReturnKeyItem.Default && ActiveControl is SelriniaButton)
            {
                isNext = false;
            }

            // Returnキーを押した場合
            if ((keyData & Keys.KeyCode) == Keys.Return)
            {
                // With isNext false, processed stays false and Enter falls through to
                // base.ProcessCmdKey.
                if (isNext)
                {
                    // A SelriniaSplitContainer keeps its own ActiveControl, so focus first moves
                    // among its children and leaves the container only when that move does not
                    // change its selection.
                    if (ActiveControl is SelriniaSplitContainer)
                    {
                        SelriniaSplitContainer selriniaSplitContainer = (SelriniaSplitContainer)ActiveControl;

                        // Captured before the move so that a step which finds no further control
                        // inside the container can be detected by comparing afterwards.
                        Control oldActiveControl = selriniaSplitContainer.ActiveControl;

                        if ((keyData & Keys.Modifiers) == 0)
                        {
                            // The arguments mean forward, tab-stop controls only, nested children
                            // included and no wrapping, so at the container's last control nothing
                            // changes.
                            processed = selriniaSplitContainer.SelectNextControl(selriniaSplitContainer.ActiveControl,
                                                                            true, true, true, false);

                            // An unchanged ActiveControl means the container has no further
                            // control in this direction, so the search continues in the frame,
                            // starting from the container itself.
                            if (selriniaSplitContainer.ActiveControl == oldActiveControl)
                            {
                                processed = SelectNextControl(this.ActiveControl, true, true, true, false);
                            }
                        }
                        // Returnキーを押し、シフトキーを押している場合
                        else if ((keyData & Keys.Modifiers) == Keys.Shift)
                        {
                            // This is the backward move for Shift+Enter; other modifier
                            // combinations, such as Ctrl+Enter, are not handled here and reach
                            // base handling.
                            processed = selriniaSplitContainer.SelectNextControl(selriniaSplitContainer.ActiveControl,
                                                                            false, true, true, false);

                            if (selriniaSplitContainer.ActiveControl == oldActiveControl)
                            {
                                processed = SelectNextControl(this.ActiveControl, false, true, true, false);
                            }
                        }
                    }
                    // Returnキーを押し、シフトキーを押していない場合
                    else if ((keyData & Keys.Modifiers) == 0)
                    {
                        // With wrapping off, Enter on the last control selects nothing,
                        // SelectNextControl returns false and the key goes to base handling.
                        processed = SelectNextControl(this.ActiveControl, true, true, true, false);
                    }
                    // Returnキーを押し、シフトキーを押している場合
                    else if ((keyData & Keys.Modifiers) == Keys.Shift)
                    {
                        processed = SelectNextControl(this.ActiveControl, false, true, true, false);
                    }
                }
            }

            // Enterキーによる移動が出来た場合
            if (processed)
            {
                // Returning true marks the key as processed, so it is not passed on to the focused
                // control.
                return true;
            }

            // Enterキーによる移動が出来ない場合
            return base.ProcessCmdKey(ref msg, keyData);
        }

        #endregion

        #region ProcessReturnKeyItem

        /// <summary>
        /// [Enter]キーよるコントロールの移動方法を示します。
        /// </summary>
        public enum ProcessReturnKeyItem
        {
            /// <summary>
            /// None means Enter never moves focus. Default moves focus except from a SelriniaButton.
            /// WithButton also moves focus from a button.
            /// </summary>
            None = 0,
            Default = 1,
            WithButton = 2,
        }

        #endregion

        protected override Point ScrollToControl(Control activeControl)
        {
            // Activating a SelriniaTabControl would normally scroll the frame to bring it into
            // view; returning the current AutoScrollPosition leaves the scroll position where it
            // is.
            if (activeControl is SelriniaTabControl)
            {
                return this.AutoScrollPosition;
            }

            return base.ScrollToControl(activeControl);
        }

        #region OnMouseWheel

        /// <summary>
        /// MouseWheelイベントメソッドの呼出し機能を持つメソッドです。
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // When the flag is off, neither the base scrolling nor the MouseWheel event runs,
            // because both happen inside base.OnMouseWheel.
            if (EnabledMouseWheel)
            {
                base.OnMouseWheel(e);
            }
        }

        internal bool EnabledMouseWheel { get; set; }

        #endregion
    }
}
