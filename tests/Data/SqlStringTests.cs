/*
 * Calls SelriniaSqlString's static helpers and its comparer types directly with literal inputs,
 * with no database or UI involved. The one test that changes the thread's culture restores it in a
 * finally block, so a failed assertion cannot leave de-DE on the thread for later tests.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Threading;
using Ixvilix.Construction.Systems.DB;
using Xunit;

namespace Ixvilix.Construction.Tests.Data
{
    /// <summary>D5 SQL literal formatting and D6 Japanese-collation comparers (SelriniaSqlString and its comparers).</summary>
    public class SqlStringTests
    {
        /// <summary>
        /// Row has a public field and a nullable property, so the equality comparer is checked
        /// against both kinds of member.
        /// </summary>
        public class Row
        {
            public string Code;
            public int? Count { get; set; }
        }

        [Fact]
        public void ConvertSQL_WritesEachValueTypeAsItsLiteral()
        {
            CultureInfo current = Thread.CurrentThread.CurrentCulture;
            // de-DE uses a comma as its decimal separator and its own date order, so matching
            // literals below show the output does not follow the thread's culture.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
            try
            {
                Assert.Equal("'O''Neil'", SelriniaSqlString.ConvertSQL("O'Neil"));
                // Dates are written as yyyy/MM/dd HH:mm:ss inside single quotes.
                Assert.Equal("'2024/01/02 13:04:05'", SelriniaSqlString.ConvertSQL(new DateTime(2024, 1, 2, 13, 4, 5)));
                Assert.Equal("42", SelriniaSqlString.ConvertSQL(42));
                // The literal follows SelriniaCultureInfo, not the thread's culture (de-DE writes 12,5).
                Assert.Equal("12.5", SelriniaSqlString.ConvertSQL(12.5m));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = current;
            }
        }

        [Fact]
        public void ConvertSQL_WritesNullDBNullAndEmptyAsNull()
        {
            Assert.Equal("NULL", SelriniaSqlString.ConvertSQL(null));
            Assert.Equal("NULL", SelriniaSqlString.ConvertSQL(DBNull.Value));
            // An empty string also becomes NULL, unlike SanitizeSQL below, which turns null into
            // an empty quoted string.
            Assert.Equal("NULL", SelriniaSqlString.ConvertSQL(""));
        }

        [Fact]
        public void SanitizeSQL_QuotesAndWritesNullAsEmptyText()
        {
            Assert.Equal("'a''b'", SelriniaSqlString.SanitizeSQL("a'b"));
            Assert.Equal("''", SelriniaSqlString.SanitizeSQL(null));
        }

        [Theory]
        [InlineData("abc", "ABC")]       // case
        [InlineData("ABC", "ＡＢＣ")]    // width
        [InlineData("あいう", "アイウ")] // kana
        [InlineData("あいう", "ｱｲｳ")]    // kana and width
        public void Compare_IgnoresCaseKanaAndWidth(string a, string b)
        {
            Assert.Equal(0, SelriniaSqlString.Compare(a, b));
            Assert.True(SelriniaSqlString.Equals(a, b));
        }

        [Fact]
        public void Compare_OrdersDifferentText()
        {
            Assert.True(SelriniaSqlString.Compare("abc", "abd") < 0);
            Assert.False(SelriniaSqlString.Equals("あいう", "あいえ"));
            var list = new List<string> { "ｃ", "B", "ａ" };
            // Ignoring width and case, "ａ", "B" and "ｃ" sort as a, b, c.
            list.Sort(new SelriniaSqlStringComparer());
            Assert.Equal(new[] { "ａ", "B", "ｃ" }, list);
        }

        [Fact]
        public void EqualityComparer_MatchesStringMembersLooselyAndOthersExactly()
        {
            var rows = new[]
            {
                new Row { Code = "abc", Count = 1 },
                new Row { Code = "ＡＢＣ", Count = 1 },
                new Row { Code = "abc", Count = 2 },
                new Row { Code = "abd", Count = 1 },
            };
            // Distinct keeps the first row of each equal group: rows[1] matches rows[0] because
            // Code differs only in width and Count is equal, while rows[2] differs in Count and
            // rows[3] in Code.
            Row[] distinct = rows.Distinct(new SelriniaSqlEqualityComparer<Row>()).ToArray();
            Assert.Equal(new[] { rows[0], rows[2], rows[3] }, distinct);
        }

        [Fact]
        public void EqualityComparer_HandlesNullsStringsValuesAndMemberlessTypes()
        {
            var rows = new SelriniaSqlEqualityComparer<Row>();
            Assert.True(rows.Equals(null, null));
            Assert.False(rows.Equals(null, new Row()));
            // With string as the type, the whole value is compared loosely, so the katakana and
            // hiragana spellings match.
            Assert.True(new SelriniaSqlEqualityComparer<string>().Equals("カナ", "かな"));
            Assert.False(new SelriniaSqlEqualityComparer<decimal>().Equals(1.0m, 1.5m));
            // Two separate objects of a type with no members to compare are expected to be
            // unequal.
            Assert.False(new SelriniaSqlEqualityComparer<object>().Equals(new object(), new object()));
        }
    }
}
