/*
 * Checks that SelriniaMessageBox.Show turns each style into the buttons and icon handed to the
 * message box. ModalAnswer supplies four results in order and records each message shown, and the
 * four calls mix single named styles with styles joined by |.
 */
using System.Windows.Forms;
using Ixvilix.Construction.Systems.Utility;
using Xunit;

namespace Ixvilix.Construction.Tests.Utility
{
    public class MessageBoxTests
    {
        [Fact] // U9: the buttons come from value % 10 and the icon from value / 10, so styles combined with | keep both
        public void Show_ReadsTheButtonsAndTheIconFromTheStyle()
        {
            using (ModalAnswer answers = new ModalAnswer(DialogResult.Cancel, DialogResult.Yes, DialogResult.Retry, DialogResult.OK))
            {
                Assert.Equal(DialogResult.Cancel, SelriniaMessageBox.Show("a", SelriniaMessageBoxStyle.OK_Cancel_Question));
                Assert.Equal(DialogResult.Yes, SelriniaMessageBox.Show("b", SelriniaMessageBoxStyle.YesNo | SelriniaMessageBoxStyle.Question));
                Assert.Equal(DialogResult.Retry, SelriniaMessageBox.Show("c", SelriniaMessageBoxStyle.WarningRetryCancel));
                Assert.Equal(DialogResult.OK, SelriniaMessageBox.Show("d", SelriniaMessageBoxStyle.OKOnly | SelriniaMessageBoxStyle.Error));
                // The recorded buttons, in call order, show that both joined styles kept their
                // button part.
                Assert.Equal(new[] { MessageBoxButtons.OKCancel, MessageBoxButtons.YesNo, MessageBoxButtons.RetryCancel, MessageBoxButtons.OK },
                    answers.Messages.ConvertAll(m => m.Buttons).ToArray());
                // Icons are compared by the names ModalAnswer records for them.
                Assert.Equal(new[] { "Question", "Question", "Warning", "Error" }, answers.Messages.ConvertAll(m => m.Icon).ToArray());
            }
        }
    }
}
