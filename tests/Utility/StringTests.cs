/*
 * Checks the SelriniaString helpers that measure, cut, pad and replace text by Shift_JIS byte
 * width rather than by character count, and those that fit numbers into fixed-width fields. A
 * full-width character counts two bytes and a half-width one counts one; the traced expectations
 * below rely on this.
 */
using Ixvilix.Construction.Systems.Utility;
using Xunit;
using Pad = Ixvilix.Construction.Systems.Utility.SelriniaString.PadMode;

namespace Ixvilix.Construction.Tests.Utility
{
    public class StringTests
    {
        [Fact] // U6
        public void String_FitsTextToShiftJisWidths()
        {
            // A counts 1, あ counts 2 and half-width ｱ counts 1, giving 4.
            Assert.Equal(4, SelriniaString.GetSjisByteLength("Aあｱ"));
            // あい fills 4 of the 5 bytes; adding う would need 6, so it is dropped and one space
            // pads on the right.
            Assert.Equal("あい ", SelriniaString.AdjustString("あいう", 5, Pad.Right));
            // The trailing zeros go, leaving 12.5 in four bytes, and Auto pads a number on the
            // left to 6.
            Assert.Equal("  12.5", SelriniaString.AdjustNumber("12.500", 6, Pad.Auto));
            // The format "##0.00" is six characters wide, so 7.00 gets two spaces on the left.
            Assert.Equal("  7.00", SelriniaString.AdjustNumber(7m, "##0.00", Pad.Auto));
            Assert.Equal("1,234,567", SelriniaString.Format("{0:#,0}", 1234567));
            Assert.Equal("\"a\"", SelriniaString.Quoting("a"));
        }

        [Theory]
        [InlineData("😀", 4)]       // each half of a surrogate pair counts 2
        [InlineData("ä", 2)]        // outside Shift_JIS: 2
        [InlineData(null, 0)]
        public void String_ShiftJisWidth(string value, int width)
        {
            Assert.Equal(width, SelriniaString.GetSjisByteLength(value));
        }

        [Theory]
        [InlineData("aあいb", 1, 4, "あい")]
        [InlineData("aあいb", 2, 2, "  ")]      // a full-width character cut in half becomes a space
        [InlineData("aあいb", 3, int.MaxValue, "いb")]
        public void String_SubstringByBytes(string value, int start, int length, string expected)
        {
            // The start is a zero-based byte offset: in "aあいb", a holds byte 0, あ bytes 1 and 2, い
            // bytes 3 and 4, and b byte 5.
            Assert.Equal(expected, SelriniaString.GetSubstring(value, start, length));
        }

        [Fact]
        public void String_Padding()
        {
            Assert.Equal("  ab", SelriniaString.AdjustString("ab", 4, Pad.Left));
            Assert.Equal("ab  ", SelriniaString.AdjustString("ab", 4, Pad.Auto));        // text: Auto pads right
            Assert.Equal("あい", SelriniaString.AdjustString("あいう", 5));               // cut half trimmed, no pad
            // ä is outside Shift_JIS, so "?" takes its place, then one space fills the third byte.
            Assert.Equal("?b ", SelriniaString.AdjustString("äb", 3, Pad.Right, "?"));  // invalid characters replaced
            Assert.Equal("a*b", SelriniaString.GetSjisReplaceString("aäb", "*"));
            // A negative width gives an empty string.
            Assert.Equal("", SelriniaString.AdjustString("ab", -1, Pad.Left));
            // Lines wrap at the byte width, lines past the count are dropped, each is padded.
            Assert.Equal("あい \r\nうえ ", SelriniaString.AdjustString("あいうえお", 5, 2, Pad.Right));
            // A bare line feed comes out as CRLF, and Pad.None adds no spaces.
            Assert.Equal("ab\r\nc", SelriniaString.AdjustString("ab\nc", 5, 3, Pad.None));
        }

        [Fact]
        public void String_Numbers()
        {
            // The currency sign and group separator are stripped, leaving 1234 padded on the right
            // to six.
            Assert.Equal("1234  ", SelriniaString.AdjustNumber("$1,234", 6, Pad.Right));
            Assert.Equal("  0", SelriniaString.AdjustNumber("abc", 3, Pad.Left));         // unparsable: 0
            Assert.Equal("100", SelriniaString.AdjustNumber(100, 3));                       // integers keep their zeros
            Assert.Equal("345.67", SelriniaString.AdjustNumber(12345.678m, "##0.00", Pad.Auto)); // higher digits dropped, fraction cut
            Assert.Equal(" -5.50", SelriniaString.AdjustNumber(-5.5m, "##0.00", Pad.Auto));     // the sign takes a digit
            Assert.Equal("7.00  ", SelriniaString.AdjustNumber(7m, "##0.00", Pad.Right));
            // 1.23E+3 takes seven bytes, and Auto puts the one spare space on the left.
            Assert.Equal(" 1.23E+3", SelriniaString.AdjustExponential(1234.5m, "0.00E+0", 8, Pad.Auto));
            Assert.Equal("1234.50", SelriniaString.GetNumberString("$1,234.50"));
            Assert.Equal("", SelriniaString.GetNumberString(""));
        }
    }
}
