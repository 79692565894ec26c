/*
 * Checks the date rules of SelriniaDateTime, parsing every input and expected value through
 * SelriniaCultureInfo.Culture. The closing, paying and due-date cases cover month ends and short
 * Februaries. The span cases cover times past midnight. The theories step across month and
 * fiscal-year boundaries.
 */
using System;
using Ixvilix.Construction.Systems.Utility;
using Xunit;

namespace Ixvilix.Construction.Tests.Utility
{
    public class DateTimeTests
    {
        /// <summary>
        /// Parsing with the library's own culture keeps these strings independent of the machine's
        /// culture.
        /// </summary>
        private static DateTime D(string text) { return DateTime.Parse(text, SelriniaCultureInfo.Culture); }

        [Fact] // U5
        public void DateTime_ClosingPayingAndWorkingTimes()
        {
            Assert.Equal(D("2024/02/20"), SelriniaDateTime.GetCloseDate(D("2024/01/25"), 20));    // past the closing day: next month
            Assert.Equal(D("2024/01/20"), SelriniaDateTime.GetCloseDate(D("2024/01/20"), 20));
            Assert.Equal(D("2024/02/29"), SelriniaDateTime.GetCloseDate(D("2024/02/10"), 31));    // 31: month end
            // The 25th is past closing day 20, so the close falls on February 20; one month later
            // is March, and pay day 31 gives its last day.
            Assert.Equal(D("2024/03/31"), SelriniaDateTime.GetPayDate(D("2024/01/25"), 20, 1, 31));
            // Closing day 31 closes on January 31 itself; one month on, pay day 10 gives February
            // 10.
            Assert.Equal(D("2024/02/10"), SelriniaDateTime.GetPayDate(D("2024/01/10"), 31, 1, 10));
            Assert.Equal(D("2023/02/28"), SelriniaDateTime.GetCloseDate(D("2023/01/31"), 30));    // a day February lacks: its end
            Assert.Equal(D("2024/02/29"), SelriniaDateTime.GetCloseDate(D("2024/02/10"), 30));
            // January 10 closes on January 20; one month on, pay day 30 is clamped to February's
            // last day, the 29th in this leap year.
            Assert.Equal(D("2024/02/29"), SelriniaDateTime.GetPayDate(D("2024/01/10"), 20, 1, 30));
            // The expected value rules out a plain day count: 45 days after January 15 would be
            // February 29, yet the test expects March 1.
            Assert.Equal(D("2024/03/01"), SelriniaDateTime.GetDueDate(D("2024/01/15"), 45));
            Assert.Equal(D("2024/03/31"), SelriniaDateTime.GetDueDate(D("2024/02/29"), 30));      // a month end stays one
            // The date comes from the first argument and the time from the second, whose own date
            // is ignored.
            Assert.Equal(D("2024/01/15 10:20:30"), SelriniaDateTime.JoinDateTime(D("2024/01/15 23:59:59"), D("1999/12/31 10:20:30")));
            Assert.Null(SelriniaDateTime.GetCloseDate(null, 20));

            DateTime origin = D("2024/01/01");
            // Under Notation24, 2:30 stays on the origin's day. Under Notation00 the same 2:30
            // moves to the next day while 6:00 stays, so in these cases the last argument, 5,
            // decides which early hours belong to the following day.
            Assert.Equal(D("2024/01/01 02:30"), SelriniaDateTime.GetAddSpanDateTime(origin, 2, 30, TimeFormatType.Notation24, 5));
            Assert.Equal(D("2024/01/02 02:30"), SelriniaDateTime.GetAddSpanDateTime(origin, 2, 30, TimeFormatType.Notation00, 5));
            Assert.Equal(D("2024/01/01 06:00"), SelriniaDateTime.GetAddSpanDateTime(origin, 6, 0, TimeFormatType.Notation00, 5));
            // One day and 1:30 after the origin shows as 25:30 when hours run past 24, and as 1:30
            // when they wrap at midnight.
            Assert.Equal("25:30", SelriniaDateTime.GetTimeSpanString(origin, D("2024/01/02 01:30"), TimeFormatType.Notation24));
            Assert.Equal("1:30", SelriniaDateTime.GetTimeSpanString(origin, D("2024/01/02 01:30"), TimeFormatType.Notation00));
            Assert.Null(SelriniaDateTime.GetTimeSpanString(origin, D("2023/12/31"), TimeFormatType.Notation24));  // negative span
            Assert.Equal(0, SelriniaDateTime.NowWithoutMillisecond.Millisecond);
        }

        [Theory]
        [InlineData("2024/03/15", -1, "2024/02/01", "2024/02/29")]   // leap February
        [InlineData("2024/01/31", 1, "2024/02/01", "2024/02/29")]    // from a 31st into a shorter month
        [InlineData("2023/03/31", -1, "2023/02/01", "2023/02/28")]
        [InlineData("2024/12/31", 1, "2025/01/01", "2025/01/31")]    // across the year
        public void DateTime_MonthBoundaries(string value, int offset, string start, string end)
        {
            // Both bounds come from the month the offset reaches, so a 31st stepping into February
            // still yields that February's first and last day.
            Assert.Equal(D(start), SelriniaDateTime.GetMonthStartDate(D(value), offset));
            Assert.Equal(D(end), SelriniaDateTime.GetMonthEndDate(D(value), offset));
        }

        [Theory]
        [InlineData("2024/03/31", 4, "2023/04/01", "2024/03/31")]    // before the first month: previous fiscal year
        [InlineData("2024/04/01", 4, "2024/04/01", "2025/03/31")]
        [InlineData("2024/06/30", 13, "2024/01/01", "2024/12/31")]   // a month outside 1..12 means January
        public void DateTime_FiscalYearBoundaries(string value, int startMonth, string start, string end)
        {
            // With start month 4 the fiscal year runs from April 1 to March 31 of the next
            // calendar year.
            Assert.Equal(D(start), SelriniaDateTime.GetYearStartDate(D(value), startMonth));
            Assert.Equal(D(end), SelriniaDateTime.GetYearEndDate(D(value), startMonth));
        }

        [Fact]
        public void DateTime_MonthOfAFiscalYear()
        {
            // Fiscal year 2024 from April: its February lies in 2025, its May in 2024.
            Assert.Equal(D("2025/02/01"), SelriniaDateTime.GetYearMonthStartDate(2024, 2, 4));
            // That calendar year is 2025, not a leap year, so February ends on the 28th.
            Assert.Equal(D("2025/02/28"), SelriniaDateTime.GetYearMonthEndDate(2024, 2, 4));
            Assert.Equal(D("2024/05/31"), SelriniaDateTime.GetYearMonthEndDate(2024, 5, 4));
        }
    }
}
