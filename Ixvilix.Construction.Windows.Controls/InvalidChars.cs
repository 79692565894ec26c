/*
 * Strips, detects or substitutes the characters that TextAdjuster.GetInvalidChars lists for an
 * InvalidCharsType, always with control characters included. Remove hands the stripping to
 * TextAdjuster.RemoveInvalidChars, while Contains and Replace fetch the character array and scan
 * it themselves. Remove, and Replace whenever it does any work, return null instead of an empty
 * string.
 */
using System;
using System.Linq;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// 無効な文字列を扱う機能を保持するクラスです。
    /// </summary>
    public static class InvalidChars
    {
        /// <summary>
        /// 指定された列挙値により、無効な文字列に設定された文字を取り除いて返すメソッドです。
        /// </summary>
        /// <param name="value">無効な文字を除く入力文字列</param>
        /// <param name="invalidCharsType">複数の無効文字を保持した定数。</param>
        /// <returns>無効な文字を除外した結果（空の場合は null）</returns>
        public static string Remove(string value, InvalidCharsType invalidCharsType)
        {
            // RemoveInvalidChars returns an empty string for null input, so this check also turns
            // a null value into null.
            var result = TextAdjuster.RemoveInvalidChars(value, invalidCharsType);
            if (result == string.Empty)
            {
                // 置換後の文字列が空の場合、Null(Nothing)にする。
                result = null;
            }
            return result;
        }

        /// <summary>
        /// 指定された列挙値により、無効な文字列に設定された文字が含まれているか判定するメソッドです。
        /// </summary>
        /// <param name="value">判定する文字列</param>
        /// <param name="invalidCharsType">複数の無効文字を保持した定数。</param>
        /// <returns>無効な文字が含まれている場合は true</returns>
        public static bool Contains(string value, InvalidCharsType invalidCharsType)
        {
            var result = false;

            // Null input counts as containing none of the characters and gives false; otherwise
            // the loop stops at the first listed character found.
            if (value != null)
            {
                var moji = TextAdjuster.GetInvalidChars(invalidCharsType, true);
                foreach (char testMoji in moji)
                {
                    if (value.Contains(testMoji))
                    {
                        result = true;
                        break;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 指定された列挙値により、無効な文字列に設定された文字を別の文字に置き替えて返すメソッドです。
        /// </summary>
        /// <param name="value">無効な文字を別の文字に置き替え入力文字列</param>
        /// <param name="invalidCharsType">複数の無効文字を保持した定数。</param>
        /// <param name="replaceString">置換える文字</param>
        /// <returns>無効な文字を置き替えた結果（空の場合は null）</returns>
        public static string Replace(string value, InvalidCharsType invalidCharsType, string replaceString)
        {
            string result = value;

            // A null value or a null replaceString skips all work and returns value as given, so
            // an empty value with a null replaceString comes back empty rather than null.
            if (value != null && replaceString != null)
            {
                char[] moji = TextAdjuster.GetInvalidChars(invalidCharsType, true);

                foreach (char testMoji in moji)
                {
                    if (result.IndexOf(testMoji) > -1)
                    {
                        // Each listed character is replaced in turn; an empty replaceString
                        // deletes it, and "a:b" with "_" gives "a_b" when ':' is in the set.
                        result = result.Replace(testMoji.ToString(), replaceString);
                    }
                }

                if (result == string.Empty)
                {
                    // 置換後の文字列が空の場合、Null(Nothing)にする。
                    result = null;
                }
            }

            return result;
        }
    }
}
