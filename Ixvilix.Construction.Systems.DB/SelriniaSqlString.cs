/*
 * Compares strings under one culture while ignoring case, kana type and width, turns values into
 * SQL literal text, and compares objects member by member with that same string rule. Compare is
 * the base rule: Equals and the equality comparer both build on it. SanitizeSQL and ConvertSQL
 * both quote strings by doubling single quotes, but they treat missing values differently:
 * SanitizeSQL returns an empty literal for null, while ConvertSQL returns NULL for null, DBNull
 * and the empty string.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Globalization;

using Ixvilix.Construction.Systems.Utility;

/************************************************************
 * 
 * SQLに関連するクラス
 * 
************************************************************/
namespace Ixvilix.Construction.Systems.DB {
    /// <summary>
    /// SQLに関連する文字列処理
    /// </summary>
    public static class SelriniaSqlString {

        /// <summary>
        /// 文字列の比較
        /// </summary>
        /// <param name="strA">比較文字列A</param>
        /// <param name="strB">比較文字列B</param>
        /// <returns>比較結果</returns>
        public static Int32 Compare(String strA, String strB) {

            // IgnoreKanaType makes hiragana and katakana forms equal, and IgnoreWidth does the
            // same for full-width and half-width forms, so "ABC" and "ａｂｃ" compare as 0.
            // String.Compare puts null before every string and treats two nulls as equal.
            CompareOptions CompareOptions = CompareOptions.None;
            CompareOptions |= CompareOptions.IgnoreCase;
            CompareOptions |= CompareOptions.IgnoreKanaType;
            CompareOptions |= CompareOptions.IgnoreWidth;

            // The culture comes from SelriniaCultureInfo, so ordering follows that culture and not
            // the thread's current culture.
            return String.Compare(strA, strB, SelriniaCultureInfo.Culture, CompareOptions);

        }

        /// <summary>
        /// 文字列の比較
        /// </summary>
        /// <param name="strA">比較文字列A</param>
        /// <param name="strB">比較文字列B</param>
        /// <returns>比較結果</returns>
        public static Boolean Equals(String strA, String strB) {
            // Convert.ToBoolean turns any nonzero result into true, so the negation is true only
            // when Compare returns 0. For example, null and null give true, while null and "" give
            // false.
            return !Convert.ToBoolean(SelriniaSqlString.Compare(strA, strB));
        }

        /// <summary>
        /// SQL文用の文字列に変換
        /// </summary>
        /// <param name="value">対象文字列</param>
        /// <returns>結果</returns>
        public static String SanitizeSQL(String value) {

            // nullの場合は空文字
            String result = "''";

            // For "it's" the result is "'it''s'"; null yields the empty literal, not NULL.
            if (value != null) {
                // エスケープ処理して単一引用符を囲う
                result = "'" + value.Replace("'", "''") + "'";
            }

            return result;

        }

        /// <summary>
        /// SQL文用の文字列に変換
        /// </summary>
        /// <param name="value">対象文字列</param>
        /// <returns>結果</returns>
        public static String ConvertSQL(Object value) {

            String result = "NULL";

            // String.Empty.Equals(value) is true only for the String "", so "" becomes NULL while
            // a whitespace-only string is still quoted.
            if (value != null && value != DBNull.Value && !String.Empty.Equals(value)) {

                if (value is String) {
                    result = "'" + ((String)value).Replace("'", "''") + "'";
                }
                else if (value is DateTime) {
                    // DateTime values are formatted with this pattern and quoted; other values are
                    // converted by SelriniaConvert and emitted without quotes.
                    result = "'" + SelriniaConvert.ChangeType<String>(value, "yyyy/MM/dd HH:mm:ss") + "'";
                }
                else {
                    result = SelriniaConvert.ChangeType<String>(value);
                }

            }

            return result;

        }

    }

    /// <summary>
    /// SQLに関連するオブジェクトの比較
    /// </summary>
    /// <typeparam name="T">クラス</typeparam>
    public class SelriniaSqlEqualityComparer<T> : IEqualityComparer<T> {

        /// <summary>
        /// オブジェクトの比較
        /// </summary>
        /// <param name="x">対象オブジェクトX</param>
        /// <param name="y">対象オブジェクトY</param>
        /// <returns>True：一致　False：不一致</returns>
        public bool Equals(T x, T y) {

            Boolean result = true;

            // This covers the same instance and the case where both are null.
            if (Object.ReferenceEquals(x, y)) {
                result = true;
            }
            else if (x == null || y == null) {
                result = false;
            }
            else {

                // Members come from x's runtime type and are then read from y, so y must be an
                // instance of that type or reflection throws. Properties are read with no index
                // arguments, so a public indexer makes its read throw.
                Type type = x.GetType();
                FieldInfo[] FieldInfoArray = type.GetFields(BindingFlags.Public | BindingFlags.Instance);
                PropertyInfo[] PropertyInfoArray = type.GetProperties(BindingFlags.Public | BindingFlags.Instance);

                // Strings are matched with the same case, kana and width rules as
                // SelriniaSqlString.Compare.
                if (type == typeof(String)) {
                    result = SelriniaSqlString.Equals(x as String, y as String);
                }
                else if (type == typeof(Boolean) ||
                         type == typeof(Byte) ||
                         type == typeof(Char) ||
                         type == typeof(Int32) ||
                         type == typeof(Int64) ||
                         type == typeof(Single) ||
                         type == typeof(Double) ||
                         type == typeof(Decimal) ||
                         type == typeof(DateTime)) {
                    result = Object.Equals(x, y);
                }
                else if (FieldInfoArray.Length == 0 && PropertyInfoArray.Length == 0) {
                    // A type with no public instance fields or properties falls back to
                    // Object.Equals.
                    result = Object.Equals(x, y);
                }
                else {

                    #region フィールドの比較

                    if (result) {

                        // Fields are compared before properties, and the comparison stops at the
                        // first mismatch. String members use the insensitive rule and all others
                        // use Object.Equals, so nested objects are not compared member by member.
                        foreach (FieldInfo item in FieldInfoArray) {

                            if (item.FieldType == typeof(String)) {
                                result = SelriniaSqlString.Equals((String)item.GetValue(x), (String)item.GetValue(y));
                            }
                            else {
                                result = Object.Equals(item.GetValue(x), item.GetValue(y));
                            }

                            if (!result) {
                                break;
                            }

                        }
                    }

                    #endregion

                    #region プロパティの比較

                    if (result) {

                        foreach (PropertyInfo item in PropertyInfoArray) {

                            if (item.PropertyType == typeof(String)) {
                                result = SelriniaSqlString.Equals((String)item.GetValue(x, null), (String)item.GetValue(y, null));
                            }
                            else {
                                result = Object.Equals(item.GetValue(x, null), item.GetValue(y, null));
                            }

                            if (!result) {
                                break;
                            }

                        }

                    }

                    #endregion

                }

            }

            return result;

        }

        /// <summary>
        /// ハッシュコード取得
        /// </summary>
        /// <param name="obj">対象オブジェクト</param>
        /// <returns>ハッシュコード</returns>
        public int GetHashCode(T obj) {
            // ハッシュ検索が効かないので常に同じ値を返し、Equalsで比較させる
            return 0;
        }

    }

}
