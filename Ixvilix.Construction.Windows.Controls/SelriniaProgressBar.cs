using System.Windows.Forms;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// プログレスバー用コントロールです。
    /// </summary>
    [System.Drawing.ToolboxBitmap(typeof(SelriniaProgressBar), "Resources.SelriniaProgressBar.bmp")]
    public class SelriniaProgressBar : ProgressBar
    {
        /// <summary>
        /// SelriniaProgressBarクラスの既定のインスタンスを初期化します。
        /// </summary>
        public SelriniaProgressBar()
        {
        }
    }
}
