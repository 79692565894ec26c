using System.Drawing;
using System.Windows.Forms;


namespace Ixvilix.Construction.Windows.Controls
{
    /// <changeHistory>
    /// <summary>
    /// 新規作成
    /// </summary>
    /// </changeHistory>
    [ToolboxBitmap(typeof(SelriniaSplitContainer), "Resources.SelriniaSplitContainer.bmp")]
    public class SelriniaSplitContainer : SplitContainer
    {
        /// <summary>
        /// デフォルトのコンストラクター
        /// </summary>
        public SelriniaSplitContainer()
        {
        }
    }
}
