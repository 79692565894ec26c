/*
 * Date and time helpers for business calculations: month and fiscal-year boundaries, closing and
 * payment dates, draft due dates, and work-time arithmetic under two clock notations. Nearly every
 * method returns null when any nullable input has no value, and results built from GetMonthEndDate
 * carry no time of day. GetCloseDate and GetPayDate rest on GetMonthEndDate, and
 * GetYearMonthEndDate on GetYearMonthStartDate, so changes to those base methods ripple outward.
 * The time methods branch on the TimeFormatType.Notation24 and Notation00 constants and give null
 * results for any other format value.
 */
using System;

namespace Ixvilix.Construction.Systems.Utility
{
    /// <summary>
    /// SelriniaDateTimeクラスは、日付時刻に関する計算を行うメソッドを定義します。
    /// </summary>
    public static class SelriniaDateTime
    {
        /// <summary>
        /// 値が現在の時刻の「yyyyMMdd HH:mm:00.000」表現日時値を取得します。
        /// </summary>
        public static DateTime NowWithoutSecond
        {
            get
            {
                DateTime dt = DateTime.Now;
                // Rebuilding through the component constructor drops seconds and milliseconds, and
                // also the Local kind: the result has DateTimeKind.Unspecified.
                return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, 0, 0);
            }
        }
        /// <summary>
        /// 値が現在の時刻の「yyyyMMdd HH:mm:ss.000」表現日時値を取得します。
        /// </summary>
        public static DateTime NowWithoutMillisecond
        {
            get
            {
                DateTime dt = DateTime.Now;
                return new DateTime(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, 0);
            }
        }

        /// <summary>
        /// 指定した日付の時刻情報を消し、指定した時刻の日付情報を消し、2つをあわせて返します。
        /// </summary>
        /// <param name="joinDate">合成元の日付</param>
        /// <param name="joinTime">合成元の時刻</param>
        /// <returns>合成結果</returns>
        public static DateTime? JoinDateTime(DateTime? joinDate, DateTime? joinTime)
        {
            DateTime? dtResult = null;
            if (joinDate.HasValue == true && joinTime.HasValue == true)
            {
                // Both halves pass through text in the Gregorian culture, so the time keeps only
                // whole seconds (13:45:30.250 joins as 13:45:30), and the date's own time is
                // discarded.
                string date = joinDate.Value.ToString("yyyy/MM/dd", SelriniaCultureInfo.Culture);
                string time = joinTime.Value.ToString("HH:mm:ss", SelriniaCultureInfo.Culture);
                dtResult = Convert.ToDateTime(date + " " + time, SelriniaCultureInfo.Culture);
            }

            return dtResult;
        }

        /// <summary>
        /// 指定した月数分を加減した月の月初日付を返します。
        /// </summary>
        /// <param name="value">処理元日付</param>
        /// <param name="offsetMonth">オフセット月数</param>
        /// <returns>月初日付</returns>
        public static DateTime? GetMonthStartDate(DateTime? value, int? offsetMonth)
        {
            DateTime? dtResult = null;

            if (value.HasValue == true && offsetMonth.HasValue == true)
            {
                // Stripping the time keeps the result at midnight. AddMonths clamps the day into
                // the target month, so Jan 31 with offset 1 becomes Feb 28 or 29, still in the
                // right month, and subtracting Day-1 lands on Feb 1.
                dtResult = new DateTime(value.Value.Year, value.Value.Month, value.Value.Day);
                dtResult = dtResult.Value.AddMonths(offsetMonth.Value);
                dtResult = dtResult.Value.AddDays(1 - dtResult.Value.Day);
            }

            return dtResult;
        }
        /// <summary>
        /// 指定した月の月初日付を返します。
        /// </summary>
        /// <param name="value">処理元日付</param>
        /// <returns>月初日付</returns>
        public static DateTime? GetMonthStartDate(DateTime? value)
        {
            return GetMonthStartDate(value, 0);
        }
        /// <summary>
        /// 指定した月数分を加減した月の月末日付を返します。
        /// </summary>
        /// <param name="value">処理元日付</param>
        /// <param name="offsetMonth">オフセット月数</param>
        /// <returns>月末日付</returns>
        public static DateTime? GetMonthEndDate(DateTime? value, int? offsetMonth)
        {
            DateTime? dtResult = null;

            if (value.HasValue == true && offsetMonth.HasValue == true)
            {
                dtResult = new DateTime(value.Value.Year, value.Value.Month, value.Value.Day);
                // Moving one month past the target and stepping back by that date's day number
                // lands on the target month's last day: Jan 31 with offset 0 goes to Feb 28, and
                // minus 28 days gives Jan 31. An offset of -1 gives the previous month's end.
                dtResult = dtResult.Value.AddMonths(offsetMonth.Value + 1);
                dtResult = dtResult.Value.AddDays(-dtResult.Value.Day);
            }

            return dtResult;
        }
        /// <summary>
        /// 指定した月の月末日付を返します。
        /// </summary>
        /// <param name="value">処理元日付</param>
        /// <returns>月末日付</returns>
        public static DateTime? GetMonthEndDate(DateTime? value)
        {
            return GetMonthEndDate(value, 0);
        }
        /// <summary>
        /// 指定した日付における指定した「期初月」の期初月の開始日付を返します。
        /// </summary>
        /// <param name="value">処理元日付</param>
        /// <param name="yearStartMonth">期初月</param>
        /// <returns>指定した日付の年に属した期初月の開始日付</returns>
        public static DateTime? GetYearStartDate(DateTime? value, int? yearStartMonth)
        {
            DateTime? dtResult = null;

            if (value.HasValue == true && yearStartMonth.HasValue == true)
            {
                // Months outside 1-12, including the 0 passed by the one-argument overload, fall
                // back to January, which makes the period the calendar year.
                if (yearStartMonth < 1 || 12 < yearStartMonth)
                    yearStartMonth = 1;

                dtResult = new DateTime(value.Value.Year, yearStartMonth.Value, 1);
                // If the start month of value's own year is still ahead, the fiscal year began the
                // year before: with start month 4, Feb 10 maps to Apr 1 of the previous year,
                // while Apr 1 at any time of day maps to Apr 1 of the same year.
                if (dtResult > value)
                {
                    dtResult = dtResult.Value.AddYears(-1);
                }
            }

            return dtResult;
        }
        /// <summary>
        /// 指定した日付における期初月の開始日付を返します。
        /// </summary>
        /// <param name="value">処理元日付</param>
        /// <returns>指定した日付の年に属した1月の開始日付</returns>
        public static DateTime? GetYearStartDate(DateTime? value)
        {
            return GetYearStartDate(value, 0);
        }
        /// <summary>
        /// 指定した日付における指定した「期初月」の期末月の終了日付を返します。
        /// </summary>
        /// <param name="value">処理元日付</param>
        /// <param name="yearStartMonth">期初月</param>
        /// <returns>指定した日付の年に属した期初月の終了日付</returns>
        public static DateTime? GetYearEndDate(DateTime? value, int? yearStartMonth)
        {
            DateTime? dtResult = null;

            if (value.HasValue == true && yearStartMonth.HasValue == true)
            {
                if (yearStartMonth < 1 || 12 < yearStartMonth)
                    yearStartMonth = 1;

                dtResult = new DateTime(value.Value.Year, yearStartMonth.Value, 1);
                if (dtResult > value)
                {
                    dtResult = dtResult.Value.AddYears(-1);
                }

                // One year after the fiscal start, minus one day, is the fiscal year's last day: a
                // start of Apr 1 gives Mar 31 of the next year.
                dtResult = dtResult.Value.AddYears(1);
                dtResult = dtResult.Value.AddDays(-1);
            }

            return dtResult;
        }
        /// <summary>
        /// 指定した日付における期末月の終了日付を返します。
        /// </summary>
        /// <param name="value">処理元日付</param>
        /// <returns>指定した日付の年に属した12月の終了日付</returns>
        public static DateTime? GetYearEndDate(DateTime? value)
        {
            return GetYearEndDate(value, 0);
        }
        /// <summary>
        /// 指定した「期初月」「年」「月」に対応する月の開始日付を返します。
        /// </summary>
        /// <param name="targetYear">年</param>
        /// <param name="targetMonth">月</param>
        /// <param name="yearStartMonth">期初月</param>
        /// <returns>目標となる月の開始日付</returns>
        public static DateTime? GetYearMonthStartDate(int? targetYear, int? targetMonth, int? yearStartMonth)
        {
            DateTime? dtResult = null;

            if (targetYear.HasValue == true && targetMonth.HasValue == true && yearStartMonth.HasValue == true)
            {
                if (targetMonth < 1 || 12 < targetMonth)
                    targetMonth = 1;
                if (yearStartMonth < 1 || 12 < yearStartMonth)
                    yearStartMonth = 1;

                // A fiscal year is named by the calendar year it starts in, so months before the
                // start month fall in the next calendar year: with targetYear Y and start month 4,
                // target month 2 gives Feb 1 of Y+1, and target month 5 gives May 1 of Y.
                if (targetMonth >= yearStartMonth)
                {
                    dtResult = new DateTime(targetYear.Value, targetMonth.Value, 1);
                }
                else
                {
                    dtResult = new DateTime(targetYear.Value + 1, targetMonth.Value, 1);
                }
            }

            return dtResult;
        }
        /// <summary>
        /// 指定した「期初月」「年」「月」に対応する月の終了日付を返します。
        /// </summary>
        /// <param name="targetYear">年</param>
        /// <param name="targetMonth">月</param>
        /// <param name="yearStartMonth">期初月</param>
        /// <returns>目標となる月の終了日付</returns>
        public static DateTime? GetYearMonthEndDate(int? targetYear, int? targetMonth, int? yearStartMonth)
        {
            DateTime? dtResult = null;

            // 目標年月の月初を取得
            dtResult = SelriniaDateTime.GetYearMonthStartDate(targetYear, targetMonth, yearStartMonth);

            // 月の月末日付を取得し返す
            dtResult = SelriniaDateTime.GetMonthEndDate(dtResult);

            return dtResult;
        }
        /// <summary>
        /// 指定した日付において締日を計算し返します。
        /// </summary>
        /// <param name="value">処理元日付</param>
        /// <param name="closeDay">締日</param>
        /// <returns>締日</returns>
        public static DateTime? GetCloseDate(DateTime? value, int? closeDay)
        {
            DateTime? dtResult = null;

            if (value.HasValue == true && closeDay.HasValue == true)
            {
                // 締日が月末のとき
                if (closeDay == 31)
                {
                    dtResult = SelriniaDateTime.GetMonthEndDate(value);
                }
                // 1～30日かつ日付を超えたとき翌月のその日
                else if (value.Value.Day > closeDay)
                {
                    // Past this month's closing day, the close moves to next month: end of this
                    // month plus the closing day, capped at next month's length. Jan 25 with close
                    // 20 gives Feb 20, and Jan 31 with close 30 gives Feb 28 in a common year.
                    dtResult = SelriniaDateTime.GetMonthEndDate(value).Value.AddDays(Math.Min(closeDay.Value, SelriniaDateTime.GetMonthEndDate(value, 1).Value.Day));
                }
                // 1～30日のとき当月のその日
                else
                {
                    // Otherwise the close is this month's closing day, counted from the previous
                    // month's end and capped at this month's length. A closeDay of 0 always takes
                    // the branch above and yields the current month's end, and a value above 31
                    // arrives here and is capped to this month's last day.
                    dtResult = SelriniaDateTime.GetMonthEndDate(value, -1).Value.AddDays(Math.Min(closeDay.Value, SelriniaDateTime.GetMonthEndDate(value).Value.Day));
                }
            }

            return dtResult;
        }

        /// <summary>
        /// 指定した日付において締日、締後の月、支払日から支払予定日を計算し返します。
        /// </summary>
        /// <param name="value">処理元日付</param>
        /// <param name="closeDay">締日</param>
        /// <param name="payMonthLater">締後の月</param>
        /// <param name="payDay">支払日</param>
        /// <returns>支払予定日</returns>
        public static DateTime? GetPayDate(DateTime? value, int? closeDay, int? payMonthLater, int? payDay)
        {
            DateTime? dtResult = null;

            if (value.HasValue == true && closeDay.HasValue == true
                 && payMonthLater.HasValue == true && payDay.HasValue == true)
            {
                // 締日計算を行う
                dtResult = SelriniaDateTime.GetCloseDate(value, closeDay);

                // 締後の月だけ足す
                dtResult = dtResult.Value.AddMonths(payMonthLater.Value);

                // 月末日付計算指示のとき
                if (payDay == 31)
                {
                    // AddMonths above has already clamped the day (a Jan 31 close plus one month
                    // is Feb 28 or 29), and a pay day of 31 then snaps to that month's end.
                    dtResult = SelriniaDateTime.GetMonthEndDate(dtResult);
                }
                // 日付指定のとき
                else
                {
                    // Other pay days are placed in the month reached and capped at its length: a
                    // close of Jan 20, one month later, pay day 10 gives Feb 10, and pay day 30 in
                    // February gives its last day.
                    dtResult = SelriniaDateTime.GetMonthEndDate(dtResult, -1).Value.AddDays(Math.Min(payDay.Value, SelriniaDateTime.GetMonthEndDate(dtResult).Value.Day));
                }
            }

            return dtResult;
        }
        /// <summary>
        /// 指定した日付においてサイトから支払予定日などを計算し返します。
        /// </summary>
        /// <param name="value">処理元日付</param>
        /// <param name="draftSight">サイト</param>
        /// <returns>支払予定日</returns>
        public static DateTime? GetDueDate(DateTime? value, int? draftSight)
        {
            DateTime? dtResult = null;

            if (value.HasValue == true && draftSight.HasValue == true)
            {
                // The sight is split into 30-day months and leftover days, so 95 becomes 3 months
                // and 5 days.
                int payMonthLater = draftSight.Value / 30;  // 翌月以降数を算出
                int payDay = draftSight.Value % 30;         // 月日付を算出

                // サイト分だけ足す
                dtResult = value.Value.AddMonths(payMonthLater);

                // The comparison includes the time, and GetMonthEndDate returns midnight, so only
                // a month-end value with no time of day matches. The shifted date is then snapped
                // to its own month end: Feb 28 in a common year with sight 60 gives Apr 30 rather
                // than Apr 28.
                if (value == SelriniaDateTime.GetMonthEndDate(value)) // 月末日付のとき
                {
                    dtResult = SelriniaDateTime.GetMonthEndDate(dtResult);   // 更に月末日付を完成させる
                }

                dtResult = dtResult.Value.AddDays(payDay);          // 計算された日付を足す
            }

            return dtResult;
        }

        /// <summary>
        /// 指定した時間変数の超過時刻時間を計算します（start 00:00～24:00 形態も対応）。
        /// </summary>
        /// <param name="origin">時間計算開始時刻</param>
        /// <param name="hours">時間</param>
        /// <param name="minutes">分</param>
        /// <param name="timeFormatType">時間打刻形態</param>
        /// <param name="dayStartHour">時間打刻形態2の際の、1勤務日の0:00～にあたる数値</param>
        /// <returns>計算済み時間</returns>
        public static DateTime? GetAddSpanDateTime(DateTime? origin, int? hours, int? minutes, int timeFormatType, int dayStartHour)
        {
            // Any timeFormatType other than the two constants, or any missing input, leaves this
            // null.
            DateTime? result = null;

            // 時間計算開始時刻と計算対象時間があるとき
            if (timeFormatType == TimeFormatType.Notation24) // time_format_type=1なら、単純な計算であるので
            {
                if (origin.HasValue == true && hours.HasValue == true && minutes.HasValue == true)
                {
                    result = origin.Value.AddHours(hours.Value).AddMinutes(minutes.Value);
                }
            }
            // time_format_type=2なら、dayStartHourを基準として、それより前の時間は翌日の時刻として扱う
            else if (timeFormatType == TimeFormatType.Notation00)
            {
                if (origin.HasValue == true && hours.HasValue == true && minutes.HasValue == true)
                {
                    // Hours below dayStartHour count as the next calendar day: with dayStartHour
                    // 5, 2 hours 30 minutes from an origin at midnight gives 02:30 on the
                    // following day, while 7 hours stays on the same day.
                    if (hours.Value < dayStartHour) // dayStartHourより小さい大きさの時間がインプットされたなら
                    {
                        result = origin.Value.AddDays(1).AddHours(hours.Value).AddMinutes(minutes.Value); // 1日繰り越した文脈で足す
                    }
                    else
                    {
                        result = origin.Value.AddHours(hours.Value).AddMinutes(minutes.Value); // そのまま足す
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 指定した時刻時間を計算し、nullの場合はnullの、nullでないときは値「2個」の入った配列に詰めて返します（start 00:00～24:00 形態も対応）。
        /// </summary>
        /// <param name="origin">時間計算起点</param>
        /// <param name="targetTime">時刻</param>
        /// <param name="timeFormatType">時間打刻形態</param>
        /// <returns>計算済み時間配列「時, 分」</returns>
        public static int?[] GetTimeSpanInt32(DateTime? origin, DateTime? targetTime, int timeFormatType)
        {
            // Both slots start null, so a failed or unsupported calculation returns a pair of
            // nulls rather than a null array.
            int?[] result = new int?[2] { null, null };

            // 時刻に時分形態自体があるとき
            if (timeFormatType == TimeFormatType.Notation24)
            {
                if (origin.HasValue == true && targetTime.HasValue == true)
                {
                    TimeSpan timeSpan = targetTime.Value.Subtract(origin.Value);
                    // Whole days fold into the hour count and seconds are dropped, so a span of 1
                    // day 2 hours 15 minutes gives 26 and 15.
                    int hour = (timeSpan.Days) * 24 + timeSpan.Hours;
                    int minute = timeSpan.Minutes;
                    // Spans of 100 hours or more fail, and so do negative spans of a minute or
                    // more, since TimeSpan components carry the sign: minus 30 minutes has Minutes
                    // of -30.
                    if (hour >= 0 && hour <= 99 && minute >= 0) // 有効な値であれば保証する
                    {
                        result[0] = hour;
                        result[1] = minute;
                    }
                }
            }
            // 時刻の時分をそのまま使用するとき
            else if (timeFormatType == TimeFormatType.Notation00)
            {
                // Notation00 ignores origin and returns the target's own clock hour and minute.
                if (targetTime.HasValue == true)
                {
                    result[0] = targetTime.Value.Hour;
                    result[1] = targetTime.Value.Minute;
                }
            }

            return result;
        }

        /// <summary>
        /// 指定した時刻時間を計算し、時間文字列を返す（n時n分）（start 00:00～24:00 形態も対応）。
        /// （計算できない場合は nullを返す）
        /// </summary>
        /// <param name="origin">時間計算起点</param>
        /// <param name="targetTime">時刻</param>
        /// <param name="timeFormatType">時間打刻形態</param>
        public static string GetTimeSpanString(DateTime? origin, DateTime? targetTime, int timeFormatType)
        {
            string result = null;

            // 時刻に時分形態自体があるとき
            if (timeFormatType == TimeFormatType.Notation24)
            {
                // Reusing GetTimeSpanInt32 applies the same 0-99 hour limit, so out-of-range spans
                // give null.
                int?[] span = SelriniaDateTime.GetTimeSpanInt32(origin, targetTime, timeFormatType);

                if (span[0].HasValue == true && span[1].HasValue == true)
                {
                    result = SelriniaString.Format("{0:0}:{1:00}", span[0], span[1]);
                }
            }
            // 時刻の時分をそのまま使用するとき
            else if (timeFormatType == TimeFormatType.Notation00)
            {
                if (targetTime.HasValue == true)
                {
                    result = SelriniaString.Format("{0:H:mm}", targetTime.Value);
                }
            }

            return result;
        }
    }
}
