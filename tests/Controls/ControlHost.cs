using System;
using System.Windows.Forms;
using Ixvilix.Construction.Windows.Controls;

namespace Ixvilix.Construction.Tests.Controls
{
    /// <summary>
    /// A shown SelriniaForm holding the controls under test and, last in the tab order, a plain button that takes the
    /// focus when a test leaves a control (leaving validates it, as a user's Tab or click does).
    /// </summary>
    internal sealed class ControlHost : IDisposable
    {
        public ControlHost(params Control[] controls)
        {
            Form = new SelriniaForm { Width = 400, Height = 400 };
            int top = 0;
            foreach (Control control in controls)
            {
                control.Top = top;
                top += control.Height + 4;
                Form.Controls.Add(control);
            }
            Other = new Button { Top = top };
            Form.Controls.Add(Other);
            Form.Show();
            Application.DoEvents();
        }

        public SelriniaForm Form { get; private set; }

        public Button Other { get; private set; }

        /// <summary>Gives the control the focus.</summary>
        public void Enter(Control control)
        {
            control.Focus();
            Application.DoEvents();
        }

        /// <summary>Moves the focus away, so the control that had it is validated.</summary>
        public void Leave()
        {
            Other.Focus();
            Application.DoEvents();
        }

        public void Dispose()
        {
            Form.Dispose();
        }
    }
}
