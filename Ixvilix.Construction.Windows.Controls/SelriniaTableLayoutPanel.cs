using System.Drawing;
using System.Windows.Forms;
using Ixvilix.Construction.Windows.Drawing;


namespace Ixvilix.Construction.Windows.Controls
{
    /// <changeHistory>
    /// <summary>
    /// 新規作成
    /// </summary>
    /// </changeHistory>
    [ToolboxBitmap(typeof(SelriniaTableLayoutPanel), "Resources.SelriniaTableLayoutPanel.bmp")]
    public class SelriniaTableLayoutPanel : TableLayoutPanel
    {
        /// <summary>
        /// デフォルトのコンストラクター
        /// </summary>
        public SelriniaTableLayoutPanel()
        {
        }
    }
}
