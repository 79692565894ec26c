/*
 * A FlowLayoutPanel that adds only an embedded toolbox bitmap.
 */
using System.Windows.Forms;
using System.Drawing;

namespace Ixvilix.Construction.Windows.Controls
{
    [ToolboxBitmap(typeof(SelriniaFlowLayoutPanel), "Resources.SelriniaFlowLayoutPanel.bmp")]
    public class SelriniaFlowLayoutPanel : FlowLayoutPanel
    {
    }
}
