/*
 * Converts loosely typed values, such as those read from data sources, to and from typed values
 * and strings. ChangeType and the Nullable helpers work together: a target such as int? is first
 * reduced to its underlying type by GetUnderlyingType, and only then is it handed to
 * Convert.ChangeType or checked by the parse methods. Null, DBNull and the empty string are
 * treated alike as "no value". Overloads that take no culture pass SelriniaCultureInfo.Culture, so
 * that shared culture decides how number and date text is read and written unless a caller
 * supplies one. No state is kept between calls.
 */
using System;

namespace Ixvilix.Construction.Systems.Utility
{
    /// <summary>
    /// 値変換を提供するクラス
    /// </summary>
    public static class SelriniaConvert
    {
        #region ChangeType メソッド

        /// <summary>
        /// 値を IConvertible インターフェイスを実装している指定データ型の等価な値に変換する
        /// </summary>
        /// <typeparam name="T">等価な値のデータ型</typeparam>
        /// <param name="value">値</param>
        /// <param name="format">値の書式</param>
        /// <param name="culture">文化通貨処理に関する情報を提供する</param>
        /// <returns>変換した値</returns>
        public static T ChangeType<T>(object value, string format, System.Globalization.CultureInfo culture)
        {
            // Null, DBNull.Value and the empty string all leave this default, so an int target
            // yields 0 while int? and string targets yield null.
            T ret = default(T);

            if (value != null && value != DBNull.Value && !string.Empty.Equals(value))
            {
                // Convert.ChangeType cannot target Nullable<T> itself, so int? is converted as
                // int; the boxed int then unboxes into int? at the cast.
                Type type = SelriniaConvert.GetUnderlyingType(typeof(T));

                // A format applies only when the target is string, and is ignored for other
                // targets. It is wrapped into a composite item, so format "N1" with a culture that
                // groups by commas turns 1234.5 into "1,234.5". The double cast through object is
                // needed because a string cannot be cast straight to a type parameter.
                if (type == typeof(string) && !string.IsNullOrEmpty(format))
                {
                    // 書式を指定したい場合
                    ret = (T)(object)string.Format(culture, "{0:" + format + "}", value);
                }
                else
                {
                    // Failures are not caught here: text that does not parse, or a value with no
                    // conversion to the target, surfaces as the exception Convert.ChangeType
                    // raises.
                    ret = (T)Convert.ChangeType(value, type, culture);
                }
            }

            return ret;
        }

        /// <summary>
        /// 値を IConvertible インターフェイスを実装している指定データ型の等価な値に変換する
        /// </summary>
        /// <typeparam name="T">等価な値のデータ型</typeparam>
        /// <param name="value">値</param>
        /// <param name="format">値の書式</param>
        /// <returns>変換した値</returns>
        public static T ChangeType<T>(object value, string format)
        {
            return SelriniaConvert.ChangeType<T>(value, format, SelriniaCultureInfo.Culture);
        }

        /// <summary>
        /// 値を IConvertible インターフェイスを実装している指定データ型の等価な値に変換する
        /// </summary>
        /// <typeparam name="T">等価な値のデータ型</typeparam>
        /// <param name="value">値</param>
        /// <param name="culture">文化通貨処理に関する情報を提供する</param>
        /// <returns>変換した値</returns>
        public static T ChangeType<T>(object value, System.Globalization.CultureInfo culture)
        {
            // An empty format sends string targets through Convert.ChangeType instead of
            // string.Format.
            return SelriniaConvert.ChangeType<T>(value, string.Empty, culture);
        }

        /// <summary>
        /// 値を IConvertible インターフェイスを実装している指定データ型の等価な値に変換する
        /// </summary>
        /// <typeparam name="T">等価な値のデータ型</typeparam>
        /// <param name="value">値</param>
        /// <returns>変換した値</returns>
        public static T ChangeType<T>(object value)
        {
            return SelriniaConvert.ChangeType<T>(value, string.Empty, SelriniaCultureInfo.Culture);
        }

        #endregion

        #region ChangeNull メソッド

        /// <summary>
        /// 値を NULL 値に存する可能性のある DBNull 値に変換する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>変換した値</returns>
        public static object ChangeDBNull(object value)
        {
            // Null, DBNull.Value and the empty string become DBNull.Value. Any other value,
            // including text that is only white space, passes through unchanged.
            object ret = DBNull.Value;

            if (value != null && value != DBNull.Value && !string.Empty.Equals(value))
            {
                ret = value;
            }

            return ret;
        }

        /// <summary>
        /// 値を DBNull 値に存する可能性のある NULL 値に変換する
        /// </summary>
        /// <param name="value">値</param>
        /// <returns>変換した値</returns>
        public static object ChangeNull(object value)
        {
            // The same three empty forms become null here, the reverse mapping of ChangeDBNull.
            object ret = null;

            if (value != null && value != DBNull.Value && !string.Empty.Equals(value))
            {
                ret = value;
            }

            return ret;
        }

        #endregion

        /// <summary>
        /// Reports only whether the text would parse as T and discards the parsed value. Types
        /// other than string, bool, int, long, float, double, decimal and DateTime, and their
        /// nullable forms, fall through every branch and give false.
        /// </summary>
        public static bool TryParse<T>(string value, System.Globalization.CultureInfo culture)
        {
            bool blnRet = false;

            Type type = SelriniaConvert.GetUnderlyingType(typeof(T));

            // For a nullable T, null or empty text counts as valid because it maps to no value;
            // for plain int the same text reaches int.TryParse and fails.
            if (SelriniaConvert.IsNullable(typeof(T)) && string.IsNullOrEmpty(value))
            {
                blnRet = true;
            }
            else if (type == typeof(string))
            {
                // Any text, even null, is accepted for string.
                blnRet = true;
            }
            else if (type == typeof(bool))
            {
                bool val;
                // bool.TryParse does not use the culture; it accepts "True" or "False" in any
                // letter case.
                blnRet = bool.TryParse(value, out val);
            }
            else if (type == typeof(int))
            {
                int val;
                // NumberStyles.Number allows white space, a leading or trailing sign, a decimal
                // point and group separators as the culture defines them, but no exponent, so
                // "1e3" fails here and also for float and double.
                blnRet = int.TryParse(value, System.Globalization.NumberStyles.Number, culture, out val);
            }
            else if (type == typeof(long))
            {
                long val;
                blnRet = long.TryParse(value, System.Globalization.NumberStyles.Number, culture, out val);
            }
            else if (type == typeof(float))
            {
                float val;
                blnRet = float.TryParse(value, System.Globalization.NumberStyles.Number, culture, out val);
            }
            else if (type == typeof(double))
            {
                double val;
                blnRet = double.TryParse(value, System.Globalization.NumberStyles.Number, culture, out val);
            }
            else if (type == typeof(decimal))
            {
                decimal val;
                blnRet = decimal.TryParse(value, System.Globalization.NumberStyles.Number, culture, out val);
            }
            else if (type == typeof(DateTime))
            {
                DateTime val;
                // DateTimeStyles.None reads the text by the culture's date patterns with no extra
                // leniency flags.
                blnRet = DateTime.TryParse(value, culture, System.Globalization.DateTimeStyles.None, out val);
            }

            return blnRet;
        }

        public static bool TryParse<T>(string value)
        {
            return SelriniaConvert.TryParse<T>(value, SelriniaCultureInfo.Culture);
        }

        #region Nullable 補助メソッド

        /// <summary>
        /// 指定型が Nullable 型かどうかを判断する
        /// </summary>
        /// <param name="type">対象の型</param>
        /// <returns>Nullable 型を満足した場合は真を返す</returns>
        public static bool IsNullable(Type type)
        {
            bool blnRet = false;

            // The result is true only for a closed Nullable<T> such as int?; reference types such
            // as string give false even though they accept null.
            Type nullableType = Nullable.GetUnderlyingType(type);
            if (nullableType != null)
            {
                blnRet = true;
            }

            return blnRet;
        }

        /// <summary>
        /// 指定型が Nullable 型の場合は内包する型を返し、非 Null 許容型の場合は自身を返す
        /// </summary>
        /// <param name="type">対象の型</param>
        /// <returns>指定型が Nullable の場合は内包する型を返し、非 Null 許容型の場合は自身を返す</returns>
        public static Type GetUnderlyingType(Type type)
        {
            Type retType = type;

            // int? gives int, while any type that is not Nullable<T>, string included, comes back
            // as itself.
            Type nullableType = Nullable.GetUnderlyingType(type);
            if (nullableType != null)
            {
                retType = nullableType;
            }

            return retType;
        }

        #endregion
        
        #region Convert member

        public static bool ToBoolean(string value)
        {
            // Convert.ToBoolean accepts only "True" or "False" text, ignoring case and the
            // culture, and returns false for null.
            return Convert.ToBoolean(value, SelriniaCultureInfo.Culture);
        }

        public static bool ToBoolean(int value)
        {
            // Any nonzero value gives true.
            return Convert.ToBoolean(value);
        }


        public static int ToInt32(string value)
        {
            // Null text gives 0, while empty text throws FormatException.
            return Convert.ToInt32(value, SelriniaCultureInfo.Culture);
        }

        public static int? ToInt32Nullable(string value)
        {
            int? ret = null;
            // Only null maps to null; empty text still reaches Convert.ToInt32 and throws
            // FormatException.
            if (value != null)
            {
                ret = Convert.ToInt32(value, SelriniaCultureInfo.Culture);
            }

            return ret;
        }

        public static long ToInt64(string value)
        {
            return Convert.ToInt64(value, SelriniaCultureInfo.Culture);
        }

        public static long? ToInt64Nullable(string value)
        {
            long? ret = null;
            // As in ToInt32Nullable, only null text gives null.
            if (value != null)
            {
                ret = Convert.ToInt64(value, SelriniaCultureInfo.Culture);
            }

            return ret;
        }

        public static float ToSingle(string value)
        {
            return Convert.ToSingle(value, SelriniaCultureInfo.Culture);
        }

        public static float ToSingle(string value, System.Globalization.NumberStyles numberStyle)
        {
            // Unlike ToSingle(string), the caller's style decides which signs, separators and
            // exponents are allowed.
            return float.Parse(value, numberStyle, SelriniaCultureInfo.Culture);
        }
        
        public static double ToDouble(string value)
        {
            return Convert.ToDouble(value, SelriniaCultureInfo.Culture);
        }

        public static double ToDouble(string value, System.Globalization.NumberStyles numberStyle)
        {
            return double.Parse(value, numberStyle, SelriniaCultureInfo.Culture);
        }
        
        public static decimal ToDecimal(string value)
        {
            return Convert.ToDecimal(value, SelriniaCultureInfo.Culture);
        }

        public static decimal ToDecimal(string value, System.Globalization.NumberStyles numberStyle)
        {
            return decimal.Parse(value, numberStyle, SelriniaCultureInfo.Culture);
        }

        public static DateTime ToDateTime(string value)
        {
            return Convert.ToDateTime(value, SelriniaCultureInfo.Culture);
        }

        public static DateTime ToDateTime(string value, System.Globalization.CultureInfo culture)
        {
            return Convert.ToDateTime(value, culture);
        }

        #endregion

        #region ToString member

        public static string ToString(bool value)
        {
            // bool ignores the provider and always gives "True" or "False".
            return value.ToString(SelriniaCultureInfo.Culture);
        }

        public static string ToString(int value)
        {
            return value.ToString(SelriniaCultureInfo.Culture);
        }

        public static string ToString(long value)
        {
            return value.ToString(SelriniaCultureInfo.Culture);
        }

        public static string ToString(float value)
        {
            return value.ToString(SelriniaCultureInfo.Culture);
        }
        
        public static string ToString(double value)
        {
            return value.ToString(SelriniaCultureInfo.Culture);
        }
        
        public static string ToString(decimal value)
        {
            return value.ToString(SelriniaCultureInfo.Culture);
        }

        public static string ToString(DateTime value)
        {
            return value.ToString(SelriniaCultureInfo.Culture);
        }

        public static string ToString(DateTime value, System.Globalization.CultureInfo culture)
        {
            return value.ToString(culture);
        }

        public static string ToString(int value, string format)
        {
            return value.ToString(format, SelriniaCultureInfo.Culture);
        }

        public static string ToString(int? value, string format)
        {
            // A missing value gives null rather than an empty string.
            string ret = null;
            if (value.HasValue)
            {
                ret = value.Value.ToString(format, SelriniaCultureInfo.Culture);
            }

            return ret;
        }

        public static string ToString(long value, string format)
        {
            return value.ToString(format, SelriniaCultureInfo.Culture);
        }

        public static string ToString(long? value, string format)
        {
            // As with the int? overload, a missing value gives null.
            string ret = null;
            if (value.HasValue)
            {
                ret = value.Value.ToString(format, SelriniaCultureInfo.Culture);
            }

            return ret;
        }

        public static string ToString(float value, string format)
        {
            return value.ToString(format, SelriniaCultureInfo.Culture);
        }
        
        public static string ToString(double value, string format)
        {
            return value.ToString(format, SelriniaCultureInfo.Culture);
        }
        
        public static string ToString(decimal value, string format)
        {
            return value.ToString(format, SelriniaCultureInfo.Culture);
        }

        public static string ToString(DateTime value, string format)
        {
            return value.ToString(format, SelriniaCultureInfo.Culture);
        }

        public static string ToString(DateTime value, string format, System.Globalization.CultureInfo culture)
        {
            return value.ToString(format, culture);
        }

        #endregion
    }
}
