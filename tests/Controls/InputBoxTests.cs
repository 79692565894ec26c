/*
 * Fills the text, number, date and combo boxes with typed keys through UserInput, then lets
 * ControlHost move the focus away. It checks the value each box settles on, its shown text and
 * whether the change was reported. Values assigned in code during setup are expected not to count
 * as the user's change, while typed, deleted or spun input does. Several boxes are set up with
 * GrapeCity display formats, input formats and masks, so the expected texts follow those patterns.
 */
using System;
using System.Windows.Forms;
using GrapeCity.Win.Input;
using Ixvilix.Construction.Tests.Shared;
using Ixvilix.Construction.Windows.Controls;
using Xunit;

namespace Ixvilix.Construction.Tests.Controls
{
    /// <summary>
    /// C3-C6: the text, number, date and combo boxes as a user fills them in: typed keys, then leaving the box, which
    /// validates it (ValueModified, the form's ControlsModified).
    /// </summary>
    public class InputBoxTests
    {
        [Fact]
        public void C3_TextBoxKeepsItsByteLimitAndRefusesInvalidCharacters()
        {
            // With an InputLength of 10 and the sheet-name character set, the box drops the barred
            // characters as they are typed but trims to the byte limit only when the focus leaves,
            // as the assertions before and after Leave show.
            SelriniaTextBox box = new SelriniaTextBox { InputLength = 10, InvalidCharsType = InvalidCharsType.ExcelSheetName };
            int modified = 0;
            // Counts ValueModified so the test can check it fires once for the whole edit.
            box.ValueModified += delegate { modified++; };
            using (ControlHost host = new ControlHost(box))
            {
                host.Enter(box);
                UserInput.Type(box, "ab[c]/ＮＮＮＮＮ");
                Assert.Equal("abcＮＮＮＮＮ", box.Text);

                host.Leave();

                Assert.Equal("abcＮＮＮ", box.Value);    // 3 + 3 × 2 bytes; a fourth Ｎ would pass 10
                Assert.Equal(1, modified);
                Assert.True(host.Form.ControlsModified);
            }
        }

        [Theory]
        [InlineData(false, "frame1")]
        [InlineData(true, "frame1\r\n二行目")]
        public void C3_TextBoxWithDefaultLimitsKeepsWhatIsTyped(bool multiline, string typed)
        {
            SelriniaTextBox box = new SelriniaTextBox { Multiline = multiline };
            using (ControlHost host = new ControlHost(box))
            {
                host.Enter(box);
                // The line feed is taken out before typing, so the multiline row types a carriage
                // return only; the value is still expected to hold the full CR LF pair.
                UserInput.Type(box, typed.Replace("\n", ""));
                host.Leave();

                Assert.Equal(typed, box.Value);
            }
        }

        [Theory]
        [InlineData(true, null)]
        [InlineData(false, "前の値")]
        public void C3_TextBoxClearedByTheUserIsNullOrItsLastValue(bool acceptsNull, string expected)
        {
            // The starting value is assigned in code, so only the user's clearing can mark the
            // form modified.
            SelriniaTextBox box = new SelriniaTextBox { AcceptsNull = acceptsNull, Value = "前の値" };
            using (ControlHost host = new ControlHost(box))
            {
                host.Enter(box);
                box.SelectAll();
                UserInput.Press(box, Keys.Delete);
                // Leaving an empty box: with AcceptsNull the value becomes null and the form is
                // marked modified; without it the previous value returns and nothing counts as
                // modified.
                host.Leave();

                Assert.Equal(expected, box.Value);
                Assert.Equal(acceptsNull, host.Form.ControlsModified);
            }
        }

        [Fact]
        public void C4_NumberBoxTakesTypedDigitsThroughItsFormatWithinItsRange()
        {
            // As the settings dialog's port box: five digits, at most 65535.
            SelriniaNumberBox box = new SelriniaNumberBox { MaxValue = 65535, MinValue = 0 };
            // The "####0" pattern allows at most five digits, matching the five-digit range set
            // above.
            box.DisplayFormat = new NumberDisplayFormat("####0", "", "", "-", "", "", "");
            using (ControlHost host = new ControlHost(box))
            {
                host.Enter(box);
                // The letter is refused as it is typed, so the remaining digits give 8080.
                UserInput.Type(box, "8a080");
                host.Leave();
                Assert.Equal(8080m, box.Value);
                Assert.Equal("8080", box.Text);

                host.Enter(box);
                UserInput.Type(box, "123456");    // the format keeps the five low digits: 23456
                host.Leave();
                Assert.Equal(23456m, box.Value);

                host.Enter(box);
                // 70000 is above MaxValue, so leaving clamps it to 65535, and the text shows the
                // clamped value.
                UserInput.Type(box, "70000");
                host.Leave();
                Assert.Equal(65535m, box.Value);
                Assert.Equal("65535", box.Text);
            }
        }

        [Theory]
        [InlineData(true, null)]
        [InlineData(false, 30)]
        public void C4_NumberBoxClearedWithDeleteIsNullOrItsLastValue(bool acceptsNull, int? expected)
        {
            SelriniaNumberBox box = new SelriniaNumberBox { AcceptsNull = acceptsNull, Value = 30 };
            using (ControlHost host = new ControlHost(box))
            {
                host.Enter(box);
                box.SelectAll();
                UserInput.Press(box, Keys.Delete);
                // The text is already empty right after Delete, before leaving decides between
                // null and the previous value of 30.
                Assert.Equal("", box.Text);
                host.Leave();

                Assert.Equal(expected, (int?)box.Value);
            }
        }

        [Fact]
        public void C5_DateBoxShowsItsFormatsAndKeepsTypedDatesWithinItsRange()
        {
            // As the activation dialog's expiry box.
            SelriniaDateBox box = new SelriniaDateBox { Value = new DateTime(2010, 6, 30) };
            // The second pattern is what the box shows when it holds no date, as the null
            // assignment at the end checks.
            box.DisplayFormat = new DateDisplayFormat("yyyy年MM月dd日", "    年  月  日", "");
            box.Format = new DateFormat("yyyy年MM月dd日", "", "");
            // Only the time part of this default matters here: it supplies the 9:30 that the typed
            // date lacks.
            box.DefaultValue = new DateTime(1800, 1, 1, 9, 30, 0);
            using (ControlHost host = new ControlHost(box))
            {
                Assert.Equal("2010年06月30日", box.Text);

                host.Enter(box);
                box.SelectAll();
                UserInput.Type(box, "2021年02月03日");
                host.Leave();
                Assert.Equal(new DateTime(2021, 2, 3, 9, 30, 0), box.Value);    // the time the format lacks is the default's

                host.Enter(box);
                box.SelectAll();
                UserInput.Type(box, "2400年01月01日");
                host.Leave();
                // A year past the box's range is clamped to MaxDate, which the shown text puts at
                // 31 December 2299.
                Assert.Equal(box.MaxDate, box.Value);
                Assert.Equal("2299年12月31日", box.Text);

                box.Value = null;
                Assert.Equal("    年  月  日", box.Text);
            }
        }

        [Theory]
        [InlineData(0, 2011, 6)]     // the caret on the year: the year, once (the box's spin workaround)
        [InlineData(6, 2010, 7)]     // the caret on the month
        public void C5_DateBoxSpinsTheFieldAtTheCaret(int caret, int year, int month)
        {
            SelriniaDateBox box = new SelriniaDateBox { Value = new DateTime(2010, 6, 30) };
            using (ControlHost host = new ControlHost(box))
            {
                host.Enter(box);
                // A zero-length selection at the given index places the caret without selecting
                // text, so the Up key spins only the field under it.
                box.SelectionStart = caret;
                box.SelectionLength = 0;
                UserInput.Press(box, Keys.Up);
                host.Leave();

                // Both rows keep day 30, which exists in both June and July, so the expected date
                // stays valid after a month spin.
                Assert.Equal(new DateTime(year, month, 30), box.Value);
                Assert.True(host.Form.ControlsModified);
            }
        }

        [Fact]
        public void C6_ComboReadsTypedTextAsItsValueType()
        {
            // The box reads typed text as Int32 and shows it through the "#,##0" pattern.
            SelriniaComboBox box = new SelriniaComboBox { ValueType = SelriniaComboBox.ValueTypeItem.Int32, InputFormat = "#,##0" };
            object value = null;
            // The value is captured inside ValueModified, so the check also proves the event fires
            // with the new value already in place.
            box.ValueModified += delegate { value = box.Value; };
            using (ControlHost host = new ControlHost(box))
            {
                host.Enter(box);
                UserInput.Type(box, "1234.9");
                host.Leave();

                // 1234.9 becomes 1234, so the fractional part is dropped rather than rounded, and
                // the text shows the value with a group separator.
                Assert.Equal(1234, value);
                Assert.Equal("1,234", box.Text);
                Assert.True(host.Form.ControlsModified);
            }
        }

        [Fact]
        public void C6_ListComboSelectsItemsByTheirTypedValue()
        {
            SelriniaComboBox box = new SelriniaComboBox { DropDownStyle = ComboBoxStyle.DropDownList };
            box.Items.Add(new ComboItem("1"));
            box.Items.Add(new ComboItem("2"));
            // Turns the items' string values into int values, so Value compares against ints from
            // here on.
            box.InitializeComboItems<int>();
            using (ControlHost host = new ControlHost(box))
            {
                // Assigning 2 selects the second item, at index 1.
                box.Value = 2;
                Assert.Equal(1, box.SelectedIndex);
                box.Value = "1";    // a string is not the int 1: the selection stays
                Assert.Equal(2, box.Value);
                Assert.False(box.Modified);    // a selection made by code is not the user's

                host.Enter(box);
                // In the list style, Up moves the selection from index 1 to index 0, whose value
                // is the int 1.
                UserInput.Press(box, Keys.Up);
                host.Leave();

                Assert.Equal(1, box.Value);
                Assert.True(host.Form.ControlsModified);
            }
        }

        [Fact]
        public void C6_ProductKeyComboFillsItsMaskAndShowsMissingPlacesAsSpaces()
        {
            // As the activation dialog's product key box.
            SelriniaComboBox box = new SelriniaComboBox { InputLength = 19 };
            // Four groups of four characters joined by three hyphens: 16 + 3 = 19, the InputLength
            // set above.
            box.Format = new GrapeCity.Win.Input.MaskFormat("\\W{4}-\\W{4}-\\W{4}-\\W{4}", "", "");
            box.PromptChar = ' ';
            using (ControlHost host = new ControlHost(box))
            {
                host.Enter(box);
                // The mask puts its own hyphen after ABCD, and the typed hyphen lands on the
                // second literal; the empty places of the last two groups show as the prompt
                // space.
                UserInput.Type(box, "ABCD1234-EF");
                Assert.Equal("ABCD-1234-EF  -    ", box.Text);
                host.Leave();
                Assert.Equal("ABCD-1234-EF  -    ", box.Text);

                host.Enter(box);
                // "ABCD-1234-EF" is 12 characters long, so index 12 is the first empty place of
                // the third group.
                box.SelectionStart = 12;
                UserInput.Type(box, "GH5678");
                // Backspace removes the 8 just typed, and the 9 takes its place, giving 5679.
                UserInput.Press(box, Keys.Back);
                UserInput.Type(box, "9");
                host.Leave();

                Assert.Equal("ABCD-1234-EFGH-5679", box.Text);
                // The value is the full masked text, hyphens included.
                Assert.Equal("ABCD-1234-EFGH-5679", box.Value);
            }
        }
    }
}
