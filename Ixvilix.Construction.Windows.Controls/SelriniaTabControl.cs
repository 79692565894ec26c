using System.Drawing;
using System.Windows.Forms;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <changeHistory>
    /// <summary>
    /// 新規作成
    /// </summary>
    /// </changeHistory>
    [ToolboxBitmap(typeof(SelriniaTabControl), "Resources.SelriniaTabControl.bmp")]
    public class SelriniaTabControl : TabControl
    {
        /// <summary>
        /// デフォルトのコンストラクター
        /// </summary>
        public SelriniaTabControl()
        {
        }
    }
}
