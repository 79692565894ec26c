/*
 * Builds two shared read-only Japanese cultures once, in the static constructor: Culture formats
 * dates with the Gregorian calendar, and CultureJP with the Japanese era calendar. The helper
 * culture is created with user overrides off, so local regional settings do not alter either
 * format.
 */
using System.Globalization;

namespace Ixvilix.Construction.Systems.Utility
{
    public static class SelriniaCultureInfo
    {
        #region プロパティ

        /// <summary>
        /// 日本語読取専用西暦カルチャ情報
        /// </summary>
        public static CultureInfo Culture { get; private set; }
        /// <summary>
        /// 日本語読取専用和暦カルチャ情報
        /// </summary>
        public static CultureInfo CultureJP { get; private set; }

        #endregion

        /// <summary>
        /// 対象カルチャ情報静的初期化
        /// </summary>
        static SelriniaCultureInfo()
        {
            // ヘルパー
            CultureInfo culture = new CultureInfo("ja-JP", false);

            // 西暦の読み取り専用カルチャ情報を作る
            culture.DateTimeFormat.Calendar = new GregorianCalendar(GregorianCalendarTypes.Localized); // 西暦
            Culture = CultureInfo.ReadOnly(culture);

            // 和暦の読み取り専用カルチャ情報を作る
            culture.DateTimeFormat.Calendar = new JapaneseCalendar(); // 和暦
            CultureJP = CultureInfo.ReadOnly(culture);
        }
    }
}
