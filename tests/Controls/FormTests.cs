/*
 * Drives the form base and the pop-in frame through ControlHost and UserInput, which place
 * controls on a shown form and feed them keys and window messages, then asserts the resulting
 * focus, sizes, visibility and ControlsModified flag. Each test builds its forms inside using
 * blocks, so they are disposed even when an assertion fails. The MDI tests show the parent before
 * the child. Where layout matters, they pump messages with Application.DoEvents before measuring.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Ixvilix.Construction.Tests.Shared;
using Ixvilix.Construction.Windows.Controls;
using Xunit;

namespace Ixvilix.Construction.Tests.Controls
{
    /// <summary>C1-C2: the form base and the pop-in frame.</summary>
    public class FormTests
    {
        [Theory]
        [InlineData(SelriniaForm.ProcessReturnKeyItem.Default, false, true)]
        [InlineData(SelriniaForm.ProcessReturnKeyItem.None, false, false)]
        [InlineData(SelriniaForm.ProcessReturnKeyItem.Default, true, false)]    // Enter is left to the button
        [InlineData(SelriniaForm.ProcessReturnKeyItem.WithButton, true, true)]
        public void C1_EnterMovesTheFocusToTheNextControl(SelriniaForm.ProcessReturnKeyItem mode, bool fromButton, bool moves)
        {
            // The first control is either a button or a text box, so the same steps check whether
            // Enter is taken from a button: per the data rows, Default moves the focus only from a
            // non-button, and WithButton moves it from either.
            Control first = fromButton ? (Control)new SelriniaButton() : new SelriniaTextBox();
            SelriniaTextBox next = new SelriniaTextBox();
            using (ControlHost host = new ControlHost(first, next))
            {
                host.Form.ProcessReturnKey = mode;
                // The focus goes to the first control before the key is sent, so the Return press
                // starts from it.
                host.Enter(first);
                UserInput.Press(first, Keys.Return);

                Assert.Equal(moves, next.Focused);
            }
        }

        [Fact]
        public void C1_ModifiedRunsUpToTheMdiParentAndItsClearingDownToTheChildren()
        {
            using (SelriniaForm parent = new SelriniaForm { IsMdiContainer = true })
            using (SelriniaForm child = new SelriniaForm { MdiParent = parent })
            {
                parent.Show();
                child.Show();

                // Setting the flag on the child is expected to raise it on the parent, and
                // clearing it on the parent is expected to clear the child, so both directions are
                // checked in this order.
                child.ControlsModified = true;
                Assert.True(parent.ControlsModified);

                parent.ControlsModified = false;
                Assert.False(child.ControlsModified);
            }
        }

        [Fact]
        public void C1_FullSizeChildFillsTheParentsFreeArea()
        {
            using (SelriniaForm parent = new SelriniaForm { IsMdiContainer = true, Size = new Size(600, 500) })
            using (SelriniaForm child = new SelriniaForm { MdiParent = parent, MdiChildResize = SelriniaForm.MdiChildResizeItem.FullSize })
            {
                // The docked 30-pixel panel takes the top of the parent's client area, leaving the
                // free area the child should fill.
                parent.Controls.Add(new Panel { Dock = DockStyle.Top, Height = 30 });
                parent.Show();
                child.Show();
                // Pumps pending messages so the child's resize has been applied before its size is
                // read.
                Application.DoEvents();

                // The expected size is the parent's client area less the 30-pixel panel's height,
                // with a further 4 pixels off each dimension.
                Assert.Equal(new Size(parent.ClientSize.Width - 4, parent.ClientSize.Height - 30 - 4), child.Size);
            }
        }

        [Fact]
        public void C1_AdjustFormSizeShrinksOnlyTheSideThatOverflows()
        {
            using (SelriniaForm form = new SelriniaForm { Size = new Size(1200, 500) })
            {
                // Worked example: against a 1000×700 area with a margin of 50, the 1200 width
                // overflows and becomes 1000 − 50 = 950, while the 500 height fits under 700 and
                // is kept.
                form.AdjustFormSize(new Rectangle(0, 0, 1000, 700), 50);

                Assert.Equal(new Size(950, 500), form.Size);
            }
        }

        [Fact]
        public void C1_CloseButtonHidesAFormSetToHide()
        {
            using (SelriniaForm form = new SelriniaForm { UserClosingAction = SelriniaForm.UserClosingActionItem.Hide })
            {
                form.Show();
                // The close button as Windows delivers it: the system command, then the close message.
                UserInput.Send(form, 0x0112, 0xF060);    // WM_SYSCOMMAND, SC_CLOSE
                UserInput.Send(form, 0x0010, 0);         // WM_CLOSE
                // After the close message the form is hidden but not disposed, so it can be shown
                // again below.
                Assert.False(form.Visible);
                Assert.False(form.IsDisposed);

                form.Show();
                UserInput.Send(form, 0x0112, 0xF063);    // SC_CLOSE from a double click on the caption icon
                UserInput.Send(form, 0x0010, 0);
                Assert.False(form.Visible);

                form.Show();
                form.Close();    // a close from code goes through
                Assert.True(form.IsDisposed);
            }
        }

        [Fact]
        public void C2_FrameOpensOnTopAndClosesUnlessClosingCancels()
        {
            SelriniaTextBox box = new SelriniaTextBox();
            using (ControlHost host = new ControlHost(box))
            {
                SelriniaFrame frame = new SelriniaFrame();
                // The counter lets the Closing handler cancel only the first close: cancels-- > 0
                // is 1 > 0 on the first call and false afterwards, so the first Close keeps the
                // frame open and the second goes through.
                int cancels = 1;
                CancelEventArgs closed = null;
                frame.Closing += (sender, e) => e.Cancel = cancels-- > 0;
                // The Closed arguments are captured as CancelEventArgs to check that the close
                // which happened carried Cancel false.
                frame.Closed += (sender, e) => closed = (CancelEventArgs)e;

                frame.Open(host.Form);
                // Opening is expected to add the frame as the form's first control, at index 0,
                // which is the top of the z-order.
                Assert.Same(frame, host.Form.Controls[0]);
                Assert.False(frame.IsClosed);
                // A modification flagged inside the frame is expected to reach the form it opened
                // on.
                frame.ControlsModified = true;
                Assert.True(host.Form.ControlsModified);

                frame.Close();
                Assert.False(frame.IsClosed);
                frame.Close();
                Assert.True(frame.IsClosed);
                // After the completed close, the frame is detached from the form.
                Assert.Null(frame.Parent);
                Assert.False(closed.Cancel);
            }
        }

        [Fact]
        public void C2_EnterMovesTheFocusWithinTheFrame()
        {
            SelriniaFrame frame = new SelriniaFrame();
            SelriniaTextBox first = new SelriniaTextBox();
            SelriniaTextBox next = new SelriniaTextBox { Top = 30 };
            frame.Controls.Add(first);
            frame.Controls.Add(next);
            using (ControlHost host = new ControlHost())
            {
                // The boxes are added to the frame before it opens, and the host is created empty,
                // so the frame is the only container the Enter press can move through.
                frame.Open(host.Form);
                host.Enter(first);
                UserInput.Press(first, Keys.Return);

                Assert.True(next.Focused);
            }
        }
    }
}
