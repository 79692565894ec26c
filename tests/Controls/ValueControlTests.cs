/*
 * Exercises the check box, radio group, label, drawn group box and panel by reaching into the
 * Windows Forms controls each builds inside itself and pressing keys on those. It then reads the
 * wrapper's Value and its change counters. The check box and radio group are expected to count
 * user edits in ValueModified but not values set in code. The group box is checked by rendering it
 * to a bitmap and sampling pixels.
 */
using System.Drawing;
using System.Windows.Forms;
using Ixvilix.Construction.Tests.Shared;
using Ixvilix.Construction.Windows.Controls;
using Xunit;

namespace Ixvilix.Construction.Tests.Controls
{
    /// <summary>C7-C11: the check box, the radio group, the label, the drawn group box and the panel.</summary>
    public class ValueControlTests
    {
        [Fact]
        public void C7_CheckBoxTakesTheUsersClicksAsItsValue()
        {
            SelriniaCheckBox box = new SelriniaCheckBox();
            int modified = 0;
            box.ValueModified += delegate { modified++; };
            using (ControlHost host = new ControlHost(box))
            {
                // The standard CheckBox sits one level down, as the first child of the box's first
                // child; keys go to it, not to the wrapper.
                CheckBox check = (CheckBox)box.Controls[0].Controls[0];
                host.Enter(check);
                UserInput.Press(check, Keys.Space);
                // The value follows each press at once, before the focus leaves: 1 after the first
                // press, 0 after the second.
                Assert.Equal(1, box.Value);
                UserInput.Press(check, Keys.Space);
                host.Leave();

                Assert.Equal(0, box.Value);
                // Two presses still give a single ValueModified.
                Assert.Equal(1, modified);
                Assert.True(host.Form.ControlsModified);
            }
        }

        [Fact]
        public void C7_CheckBoxValueIsNullOrZeroToTwo()
        {
            using (SelriniaCheckBox box = new SelriniaCheckBox { ThreeState = true, Value = 2 })
            {
                CheckBox check = (CheckBox)box.Controls[0].Controls[0];
                // With ThreeState, the value 2 maps to the indeterminate state.
                Assert.Equal(CheckState.Indeterminate, check.CheckState);

                // 5 is outside the 0 to 2 range, so the value stays 2.
                box.Value = 5;
                Assert.Equal(2, box.Value);

                box.Value = null;
                Assert.Null(box.Value);
                // Null leaves the inner box unchecked while Value still reads null.
                Assert.Equal(CheckState.Unchecked, check.CheckState);
            }
        }

        [Fact]
        public void C8_RadioGroupValueIsTheCheckedItemsValue()
        {
            SelriniaRadioGroup group = new SelriniaRadioGroup { Width = 300, Height = 30 };
            foreach (int value in new[] { 10, 20, 30 })
            {
                // Each item carries an int value and matching text, and the group is expected to
                // show one radio button per item.
                group.Items.Add(new SelriniaRadioGroup.RadioItem { Value = value, Text = value.ToString() });
            }
            int modified = 0;
            group.ValueModified += delegate { modified++; };
            using (ControlHost host = new ControlHost(group))
            {
                group.Value = 20;
                Assert.Equal(20, group.Value);

                // The radio buttons sit in the group's first child in item order, so index 2 is
                // the item with value 30.
                RadioButton third = (RadioButton)group.Controls[0].Controls[2];
                host.Enter(third);
                UserInput.Press(third, Keys.Space);
                host.Leave();
                Assert.Equal(30, group.Value);
                Assert.Equal(1, modified);
                Assert.True(host.Form.ControlsModified);

                group.Value = 99;    // no such item: the choice stays
                Assert.Equal(30, group.Value);
                // Null clears the choice, so no radio button stays checked.
                group.Value = null;
                Assert.False(third.Checked);
                Assert.Equal(1, modified);    // changes made by code are not the user's
            }
        }

        [Fact]
        public void C8_RadioGroupShowsTheItemsChangedThroughAnyListPath()
        {
            SelriniaRadioGroup group = new SelriniaRadioGroup();
            group.Items.Add(new SelriniaRadioGroup.RadioItem { Text = "b" });
            // Insert at 0 puts "a" before "b", the IList path appends "c", and RemoveAt(1) then
            // drops "b", leaving a and c in that order.
            group.Items.Insert(0, new SelriniaRadioGroup.RadioItem { Text = "a" });
            ((System.Collections.IList)group.Items).Add(new SelriniaRadioGroup.RadioItem { Text = "c" });
            group.Items.RemoveAt(1);

            Control.ControlCollection shown = group.Controls[0].Controls;
            Assert.Equal(2, shown.Count);
            Assert.Equal("a", shown[0].Text);
            Assert.Equal("c", shown[1].Text);
        }

        [Fact]
        public void C9_LabelValueIsItsTextAndNullWhenBlank()
        {
            using (SelriniaLabel label = new SelriniaLabel { Value = "有効期限" })
            {
                Assert.Equal("有効期限", label.Text);

                label.Text = "";
                // Blank text reads back as a null value.
                Assert.Null(label.Value);
            }
        }

        [Theory]
        [InlineData("", true)]
        [InlineData("ユーザ情報", false)]    // the caption sits in a gap of the top edge
        public void C10_GroupBoxDrawsItsBorderAroundItsCaption(string caption, bool topEdgeAtLeft)
        {
            using (SelriniaGroupBox box = new SelriniaGroupBox { Size = new Size(160, 80), BorderColor = Color.Red, Text = caption })
            using (Bitmap bitmap = new Bitmap(160, 80))
            {
                // Renders the box without a window, so its pixels can be sampled.
                box.DrawToBitmap(bitmap, new Rectangle(0, 0, 160, 80));

                // y 78 lies near the bottom of the 80-pixel-high box, where the bottom edge runs.
                Assert.Equal(Color.Red.ToArgb(), bitmap.GetPixel(80, 78).ToArgb());    // the bottom edge
                bool topEdge = false;
                // Scans the column at x 12 down the upper half; a red pixel there means the top
                // edge runs through that column, which the caption's gap is expected to interrupt.
                for (int y = 0; y < 40; y++)
                {
                    topEdge |= bitmap.GetPixel(12, y).ToArgb() == Color.Red.ToArgb();
                }
                Assert.Equal(topEdgeAtLeft, topEdge);
            }
        }

        [Fact]
        public void C11_PanelShowsItsDisabledColoursWhileDisabled()
        {
            using (SelriniaPanel panel = new SelriniaPanel { BackColor = Color.White, DisabledBackColor = Color.Gray, DisabledForeColor = Color.DarkRed })
            {
                panel.Enabled = false;
                // The cast reads the colours the control really uses, which switch to the disabled
                // ones, while the panel's own BackColor still reports White, the enabled colour.
                Assert.Equal(Color.Gray, ((Control)panel).BackColor);
                Assert.Equal(Color.DarkRed, ((Control)panel).ForeColor);
                Assert.Equal(Color.White, panel.BackColor);

                panel.DisabledBackColor = Color.Empty;    // back to the system's
                Assert.Equal(SystemColors.Control, ((Control)panel).BackColor);

                panel.Enabled = true;
                // Re-enabling brings back the enabled colour.
                Assert.Equal(Color.White, ((Control)panel).BackColor);
            }
        }
    }
}
