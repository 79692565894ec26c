using System.Windows.Forms;
using System.Drawing;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// 画像表示用コントロールです。
    /// </summary>
    [ToolboxBitmap(typeof(SelriniaPictureBox), "Resources.SelriniaPictureBox.bmp")]
    public class SelriniaPictureBox : PictureBox
    {
        /// <summary>
        /// SelriniaPictureBoxクラスの既定のインスタンスを初期化します。
        /// </summary>
        public SelriniaPictureBox()
            : base()
        {
        }

    }
}
