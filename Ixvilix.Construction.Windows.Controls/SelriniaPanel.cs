/*
 * Extends Panel so that its background and text colors switch between a normal pair and a disabled
 * pair whenever Enabled changes. The disabled pair defaults to the system Control and GrayText
 * colors. The color setters and OnEnabledChanged all route through SetBaseBackColor and
 * SetBaseForeColor, which apply the stored colors to base according to Enabled and use the normal
 * pair in design mode. The panel also keeps a focused SelriniaTabControl from scrolling it, and
 * can drop mouse wheel input through the internal EnabledMouseWheel flag.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// パネル用コントロールです。
    /// </summary>
    [ToolboxBitmap(typeof(SelriniaPanel), "Resources.SelriniaPanel.bmp")]
    public class SelriniaPanel : Panel
    {
        #region コンストラクタ

        /// <summary>
        /// SelriniaPanelクラスの既定のインスタンスを初期化します。
        /// </summary>
        public SelriniaPanel()
            : base()
        {
            // Base colors are read before any field is set, because the new getters would return
            // the still-empty fields outside design mode.
            _backColor = base.BackColor;
            _foreColor = base.ForeColor;
            _disabledBackColor = SystemColors.Control;
            _disabledForeColor = SystemColors.GrayText;
            // Wheel handling is on by default; only code in this assembly can switch it off.
            EnabledMouseWheel = true;
        }

        #endregion
        #region パブリックプロパティ
        #region 独自プロパティ

        /// <summary>
        /// コンポーネントの背景色です。
        /// </summary>
        [Category("Appearance")]
        [Description("コンポーネントの背景色です。")]
        public new Color BackColor {
            get { 
                // Design mode shows the base color. At run time the normal color is returned even
                // while the panel is disabled and displays DisabledBackColor.
                if (DesignMode) return base.BackColor; 
                return _backColor; }
            set {
                _backColor = value;
                // Applied with the current Enabled state, so a disabled panel keeps showing
                // DisabledBackColor after this change.
                SetBaseBackColor(Enabled);
            }
        }

        /// <summary>
        /// テキストを表示するのに使用される、このコンポーネントの前景色です。
        /// </summary>
        [Category("Appearance")]
        [Description("テキストを表示するのに使用される、このコンポーネントの前景色です。")]
        public new Color ForeColor {
            get { 
                if (DesignMode) return base.ForeColor; 
                return _foreColor; }
            set
            {
                _foreColor = value;
                SetBaseForeColor(Enabled);
            }
        }

        /// <summary>
        /// コントロールが無効の場合の背景色を取得または設定します。
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "Control")]
        [Description("コントロールが無効の場合の背景色を取得または設定します。")]
        public Color DisabledBackColor {
            get { return _disabledBackColor; }
            set {
                // Color.Empty restores the SystemColors.Control default instead of being stored,
                // so the disabled back color is never Empty.
                if (value == Color.Empty)
                {
                    _disabledBackColor = SystemColors.Control;
                }
                else
                {
                    _disabledBackColor = value;
                }
                SetBaseBackColor(Enabled);
            }
        }

        /// <summary>
        /// コントロールが無効の場合の文字色を取得または設定します。
        /// </summary>
        [Category("Appearance")]
        [DefaultValue(typeof(Color), "GrayText")]
        [Description("コントロールが無効の場合の文字色を取得または設定します。")]
        public Color DisabledForeColor {
            get { return _disabledForeColor; }
            set {
                if (value == Color.Empty)
                {
                    // As with DisabledBackColor, Empty falls back to SystemColors.GrayText.
                    _disabledForeColor = SystemColors.GrayText;
                }
                else
                {
                    _disabledForeColor = value;
                }
                SetBaseForeColor(Enabled);
            }
        }

        #endregion
        #endregion

        #region プロテクテッドメソッド・プロパティ

        /// <summary>
        /// EnabledChangedイベントの発生時のイベントハンドラの動作を定義します。
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnEnabledChanged(EventArgs e)
        {
            // Runs after base.OnEnabledChanged, so both colors follow the new Enabled value.
            base.OnEnabledChanged(e);
            SetBaseBackColor(Enabled);
            SetBaseForeColor(Enabled);
        }

        /// <summary>
        /// 指定したコントロールが表示されるようコンテナのビューポートをスクロールします。
        /// </summary>
        /// <param name="activeControl">ビューポート内のフォーカスを持つ<see cref="Control"/></param>
        /// <returns>スクロール位置を表す<see cref="Point"/></returns>
        protected override Point ScrollToControl(Control activeControl)
        {
            //表示中のタブを戻すのを防ぐ
            if (activeControl is SelriniaTabControl)
            {
                // Returning the current AutoScrollPosition leaves the view where it is when focus
                // moves to a SelriniaTabControl; every other control scrolls as in base.
                return AutoScrollPosition;
            }

            return base.ScrollToControl(activeControl);
        }

        /// <summary>
        /// マウスボタンがコントロール上の押された状態でマウスホイールが動くとき発生するイベントのイベントハンドラの動作を定義します。
        /// </summary>
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            // When false, base.OnMouseWheel is skipped, so the panel neither scrolls nor raises
            // MouseWheel.
            if (EnabledMouseWheel)
            {
                base.OnMouseWheel(e);
            }
        }

        /// <summary>
        /// マウスホイールを処理するかどうかを取得または設定します。
        /// Falseの場合、マウスホイールメッセージを処理しません。
        /// </summary>
        internal bool EnabledMouseWheel { get;set;}

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 有効状態に対する区分ごとの背景色を設定します。
        /// </summary>
        /// <param name="enabled">有効状態</param>
        private void SetBaseBackColor(bool enabled)
        {
            if (!DesignMode)
            {
                // Disabled uses the disabled color; enabled, or any state in design mode, uses the
                // normal color.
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
        /// 有効状態に対する区分ごとの文字色を設定します。
        /// </summary>
        /// <param name="enabled">有効状態</param>
        private void SetBaseForeColor(bool enabled)
        {
            // Same rules as SetBaseBackColor, applied to ForeColor with DisabledForeColor.
            if (!DesignMode)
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

        #region プライベート変数

        private Color _backColor;
        private Color _foreColor;
        private Color _disabledBackColor;
        private Color _disabledForeColor;

        #endregion
    }
}
