using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Windows.Forms.VisualStyles;
namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// The toolbox icon is read from the embedded resource "Resources.SelriniaButton.bmp" in this type's
    /// assembly.
    /// </summary>
    [ToolboxBitmap(typeof(SelriniaButton), "Resources.SelriniaButton.bmp")]
    public class SelriniaButton : System.Windows.Forms.Button
    {
        /// <summary>
        /// Adds no behaviour; it only calls the base Button constructor.
        /// </summary>
        public SelriniaButton()
            : base()
        {
        }
    }
}
