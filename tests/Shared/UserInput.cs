using System;
using System.Windows.Forms;

namespace Ixvilix.Construction.Tests.Shared
{
    /// <summary>
    /// Input as a user gives it to a control on a shown form: each window message goes through the control's
    /// PreProcessMessage (for keys, its own and its parents' ProcessCmdKey and dialog keys) and, unless that took it,
    /// to the control's window procedure, as the message loop hands it on. Modifier keys can't be held this way.
    /// </summary>
    public static class UserInput
    {
        private const int WM_KEYDOWN = 0x100;
        private const int WM_KEYUP = 0x101;
        private const int WM_CHAR = 0x102;

        /// <summary>Presses and releases a key on the control.</summary>
        public static void Press(Control control, Keys key)
        {
            Send(control, WM_KEYDOWN, (int)key);
            Send(control, WM_KEYUP, (int)key);
        }

        /// <summary>Types the text into the control, a character at a time.</summary>
        public static void Type(Control control, string text)
        {
            foreach (char c in text)
            {
                Send(control, WM_CHAR, c);
            }
        }

        /// <summary>Delivers one window message (lParam: for mouse messages, the point y &lt;&lt; 16 | x).</summary>
        public static void Send(Control control, int msg, int wParam, int lParam = 0)
        {
            Message message = Message.Create(control.Handle, msg, (IntPtr)wParam, (IntPtr)lParam);
            if (!control.PreProcessMessage(ref message))
            {
                control.WindowTarget.OnMessage(ref message);
            }
            Application.DoEvents();
        }
    }
}
