/*
 * Subclasses LinkLabel to give it a toolbox bitmap; the constructor adds nothing to the base
 * behaviour.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Ixvilix.Construction.Windows.Controls
{
    [ToolboxBitmap(typeof(SelriniaLinkLabel), @"Resources.SelriniaLinkLabel.bmp")]
    public class SelriniaLinkLabel : LinkLabel
    {
        public SelriniaLinkLabel()
            : base()
        {

        }

    }

}
