/*
 * Static helpers, all under one fixed ja-JP culture, that fit text to a width counted in Shift_JIS
 * bytes, tidy numeric strings, build sets of characters not allowed in file or sheet names, and
 * convert values. GetSjisByteLength is the width measure, and GetSubstring cuts by it. The
 * ToString, ToNumber and ToExponential overloads clean their input and then cut or wrap it to a
 * byte width; the numeric ones first normalise it with GetNumberString. GetInvalidChars sorts the
 * characters that Path.GetInvalidFileNameChars reports into groups and returns the groups an
 * InvalidCharsType asks for. For string results, null input gives an empty string, except in
 * GetNumberString, which gives "0".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;

namespace Ixvilix.Construction.Windows.Controls
{
    /// <summary>
    /// テキストの整形を行います。
    /// </summary>
    internal static class TextAdjuster
    {
        /// <summary>
        /// ReadOnly plus useUserOverride false keep parsing and formatting independent of the
        /// user's regional settings and stop anyone from changing the shared instance.
        /// </summary>
        static TextAdjuster()
        {
            // 日本で使われる日本語を使用
            Culture = CultureInfo.ReadOnly(new CultureInfo("ja-JP", false));
        }

        /// <summary>
        /// Culture を取得します。
        /// </summary>
        public static CultureInfo Culture { get; private set; }

        #region 基本メソッド

        /// <summary>
        /// 文字数チェックを行い、必要に応じて文字列を削るメソッドです。
        /// </summary>
        /// <param name="value">指定する文字列</param>
        /// <param name="length">最大文字数</param>
        /// <param name="trimEndSpace">最後の半角空白をトリムするかどうか</param>
        /// <returns>整形した文字列</returns>
        internal static string ToString(string value, int length, bool trimEndSpace)
        {
            // 初期化
            string result = string.Empty;

            // A null value or a negative length returns an empty string, and so does an empty
            // value.
            if (value != null && length >= 0)
            {
                string target = value;

                // 文字列が空でない場合
                if (target != string.Empty)
                {
                    // 改行とタブを削除
                    string cr = "\r";
                    string lf = "\n";
                    string tab = "\t";
                    // CR, LF and tab are removed outright rather than replaced, so "a\r\nb"
                    // becomes "ab" before the cut.
                    target = target.Replace(cr, string.Empty);
                    target = target.Replace(lf, string.Empty);
                    target = target.Replace(tab, string.Empty);

                    // 桁数調整
                    result = GetSubstring(target, 0, length);

                    // 末尾の半角スペースを除去
                    if (trimEndSpace)
                    {
                        // TrimEnd with an empty array removes every trailing white-space
                        // character, not only half-width spaces, so full-width spaces are trimmed
                        // too.
                        result = result.TrimEnd(new char[] { });
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 文字数チェックを行い、必要に応じて文字列を削るメソッドです。
        /// </summary>
        /// <param name="value">指定する文字列</param>
        /// <param name="length">最大文字数</param>
        /// <returns>整形した文字列</returns>
        internal static string ToString(string value, int length)
        {
            // Trims trailing white space by default.
            return ToString(value, length, true);
        }

        /// <summary>
        /// 文字数チェックを行い、必要に応じて文字列を削るメソッドです。
        /// </summary>
        /// <param name="value">文字列</param>
        /// <param name="length">最大文字数</param>
        /// <param name="lineCount">行数</param>
        /// <returns>整形した文字列</returns>
        internal static string ToString(string value, int length, int lineCount)
        {
            string result = string.Empty;
            // A null value, a negative length or a lineCount below 1 gives an empty string.
            if (value != null && length >= 0 && lineCount > 0)
            {
                string[] lineBreaks = new string[] { "\r\n", "\r", "\n" };
                string newLine = "\r\n";
                string target = value;

                if (target != string.Empty)
                {
                    // タブ文字を取る
                    string tab = "\t";
                    target = target.Replace(tab, string.Empty);

                    int charSum = 0;
                    for (int i = 0; i < target.Length; i++)
                    {
                        string moji = target.Substring(i, 1);
                        int charLength = GetSjisByteLength(moji);

                        // 改行が存在する場合は、無条件で改行
                        if (moji.IndexOfAny(newLine.ToCharArray()) > -1)
                        {
                            // A CR or LF from the input is kept and restarts the byte count for
                            // the new line.
                            result += moji;
                            charSum = 0;
                        }
                        // 改行がない場合
                        else if (charLength <= length)
                        {
                            // 行あたりの文字数をオーバーする場合は、改行を行う
                            if (charSum + charLength > length)
                            {
                                // A character that would overflow the line starts a new one, so
                                // length 4 and "abcdef" give "abcd\r\nef"; a character wider than
                                // length fails the outer check and is dropped.
                                result += newLine;
                                result += moji;
                                charSum = charLength;
                            }
                            // 行あたりの文字数をオーバーしない場合は、引数で渡された文字を登録
                            else
                            {
                                result += moji;
                                charSum += charLength;
                            }
                        }
                    }
                }

                // Splitting on \r\n before \r and \n keeps a CRLF pair as a single break; any
                // lines beyond lineCount are dropped.
                string[] separatedValues = result.Split(lineBreaks, StringSplitOptions.None);
                if (separatedValues.Length > lineCount)
                {
                    Array.Resize(ref separatedValues, lineCount);
                }

                // 各行の末尾の空白を除去
                for (int i = 0; i < separatedValues.Length; i++)
                {
                    separatedValues[i] = separatedValues[i].TrimEnd(new char[] { });
                }

                // The lines are rejoined with CRLF, so a lone CR or LF in the input comes out as
                // CRLF.
                result = string.Join(newLine, separatedValues);
                result = result.TrimEnd(new char[] { });
            }
            return result;
        }

        /// <summary>
        /// 有効な数値の整形を行います。
        /// </summary>
        /// <param name="value">指定する文字列</param>
        /// <param name="length">最大文字数</param>
        /// <returns>整形した文字列</returns>
        internal static string ToNumber(string value, int length)
        {
            string result = string.Empty;

            // A null value or a negative length gives an empty string.
            if (value != null && length >= 0)
            {
                string target = value;

                // 文字列が空でない場合
                if (target != string.Empty)
                {
                    // 有効な文字のみを取る
                    result = GetSubstring(GetNumberString(target), 0, length);

                    // "." が記述されている場合は余分な "0" と "." を取り除く
                    if (result.IndexOf(".") > -1)
                    {
                        // GetNumberString keeps the parsed scale, so trailing zeros after the
                        // point are trimmed here: "1,234.50" with length 10 gives "1234.50" and
                        // then "1234.5", and with length 5 the cut "1234." becomes "1234".
                        result = result.TrimEnd('0').TrimEnd('.');
                    }
                    if (result == "-" || result == "-0")
                    {
                        // A cut that leaves only a sign or negative zero becomes "0": "-0.5" with
                        // length 2 is cut to "-0".
                        result = 0m.ToString(Culture);
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// 有効な数値の整形を行います。
        /// </summary>
        /// <param name="value">指定する数値</param>
        /// <param name="format">フォーマット指定子</param>
        /// <returns>整形した文字列</returns>
        internal static string ToNumber(string value, string format)
        {
            // These two names only label the states of decimalFlag: false while scanning the
            // integer part, true after a '.'.
            bool IS_BEFOR_DECIMAL = false;
            bool IS_AFTER_DECIMAL = true;

            string result = string.Empty;

            if ((value != null)
                    & (format != string.Empty))
            {
                string target = value;

                if (target != string.Empty)
                {

                    // 有効な文字のみを取る
                    decimal number = Convert.ToDecimal(GetNumberString(target), Culture);

                    // フォーマットを1文字ずつ見て小数点の前後に何桁ずつ入っているか調べる
                    bool decimalFlag = false;
                    int numCountBeforeDecimal = 0;
                    int numCountAfterDecimal = 0;
                    // Counts the '0' and '#' placeholders before and after the '.', ignoring other
                    // characters such as ','; "#,##0.00" gives 4 and 2.
                    for (int i = 0; i < format.Length; i++)
                    {
                        string formatMoji = format.Substring(i, 1);
                        switch (formatMoji)
                        {
                            case ".":
                                decimalFlag = IS_AFTER_DECIMAL;
                                break;
                            case "0":
                            case "#":
                                if ((decimalFlag == IS_BEFOR_DECIMAL))
                                {
                                    numCountBeforeDecimal = numCountBeforeDecimal + 1;
                                }
                                else if ((decimalFlag == IS_AFTER_DECIMAL))
                                {
                                    numCountAfterDecimal = numCountAfterDecimal + 1;
                                }
                                break;
                        }
                    }

                    // 値が負の場合次の処理を行う
                    if (Math.Sign(number) == -1 & numCountBeforeDecimal >= 1)
                    {
                        // 見えなくなるマイナス記号分だけ整数部の桁を減らす(温情)
                        numCountBeforeDecimal = numCountBeforeDecimal - 1;
                    }

                    // Taking the number modulo 10^digits drops integer digits the format cannot
                    // show, then truncation (not rounding) drops extra decimals: 12345.678 with
                    // "#,##0.00" becomes 2345.678, then 2345.67, formatted as "2,345.67".
                    decimal divTarget = (decimal)Math.Pow(10, numCountBeforeDecimal);
                    number = number - (Math.Truncate(number / divTarget) * divTarget);
                    divTarget = (decimal)Math.Pow(10, numCountAfterDecimal);
                    number = Math.Truncate(number * divTarget) / divTarget;
                    // The formatted text is cut to as many bytes as the format string has
                    // characters.
                    result = GetSubstring(number.ToString(format, Culture), 0, format.Length);

                    // "." が記述されている場合は余分な "." を取り除く
                    if (result.IndexOf(".") > -1)
                    {
                        result = result.TrimEnd('.');
                    }
                    if (result == "-" || result == "-0")
                    {
                        // A result reduced to a bare sign or negative zero is replaced by zero in
                        // the same format.
                        result = 0m.ToString(format, Culture);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// 有効な数値の整形を行います。(指数表記)
        /// </summary>
        /// <param name="value">指定する数値</param>
        /// <param name="format">フォーマット指定子</param>
        /// <param name="length">最大文字数</param>
        /// <returns>整形した文字列</returns>
        internal static string ToExponential(string value, string format, int length)
        {
            string result = string.Empty;

            if (value != null && format != string.Empty && length >= 0)
            {
                string target = value;
                // The value is normalised, formatted with format and cut to length bytes; an
                // unparsable value formats as zero because GetNumberString returns "0".
                if (target != string.Empty)
                {
                    // 有効な文字のみを取る
                    result = GetSubstring(Convert.ToDecimal(GetNumberString(target), Culture).ToString(format, Culture), 0, length);
                }
            }

            return result;
        }

        /// <summary>
        /// 文字列の Shift_JIS でのバイト長を取得するメソッドです。
        /// </summary>
        /// <param name="value">バイト長を取得する文字列</param>
        /// <returns>文字列のバイト長</returns>
        internal static int GetSjisByteLength(string value)
        {
            int result = 0;

            if (value != null)
            {
                // Shift_JIS エンコードとします
                var targetEncoding = Encoding.GetEncoding("shift_jis");

                for (int i = 0; i < value.Length; i++)
                {
                    var chars = value.Substring(i, 1);
                    // A character counts with its real byte count only if it survives a round trip
                    // through Shift_JIS; a character with no Shift_JIS form comes back changed,
                    // fails the comparison and counts as 2.
                    if (targetEncoding.GetString(targetEncoding.GetBytes(chars)) == chars)
                    {
                        // Shift_JISに存在する文字はバイト数を加算
                        result += targetEncoding.GetByteCount(chars);
                    }
                    else
                    {
                        // Shift_JISに存在しない文字は2バイト加算
                        result += 2;
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// バイト指定でサブストリングを行うメソッドです。
        /// </summary>
        /// <param name="value">文字列</param>
        /// <param name="startIndex">開始位置</param>
        /// <param name="length">文字の長さ</param>
        /// <returns>バイト指定でサブストリングを行った文字列</returns>
        internal static string GetSubstring(string value, int startIndex, int length)
        {
            // 初期化
            string result = string.Empty;

            if (value != null)
            {
                int endIndex;
                // int.MaxValue means no limit and is used directly as the end, because startIndex
                // + length - 1 would overflow.
                if (length == int.MaxValue)
                {
                    endIndex = length;
                }
                else
                {
                    // endIndex is the last byte position inside the range; startIndex 0 and length
                    // 2 cover bytes 0 to 1.
                    endIndex = startIndex + length - 1;
                }
                int byteLength = 0;

                for (int i = 0; i < value.Length; i++)
                {
                    // 1文字ずつチェック
                    var moji = value.Substring(i, 1);

                    // 1文字のバイト数を取得
                    int charLength = TextAdjuster.GetSjisByteLength(moji);

                    // byteLength is the byte offset where the current character starts, so the
                    // loop stops once that offset passes the range.
                    if (byteLength > endIndex)
                    {
                        break;
                    }

                    // A 2-byte character is kept only when both its bytes fit; when only one half
                    // falls in the range, a space stands in for it, so a 2-byte character followed
                    // by "b" cut to length 1 gives " ".
                    if (charLength == 1)
                    {
                        // 1byte文字列の場合

                        // この文字列の取出し範囲にかかったら処理を取る
                        if (byteLength >= startIndex && byteLength <= endIndex)
                        {
                            result += moji;
                        }
                    }
                    else if (charLength == 2)
                    {
                        // 2byte文字列の場合

                        if (byteLength >= startIndex && byteLength <= endIndex - 1)
                        {
                            // 取り出し終了地点にかかっていない場合
                            result += moji;
                        }
                        else if (byteLength >= startIndex && byteLength <= endIndex)
                        {
                            // 開始位置が文字の先頭で、終了位置が文字の後半にかかっている場合
                            result += " ";
                        }
                        else if (byteLength >= startIndex - 1 && byteLength <= endIndex)
                        {
                            // 開始位置が文字の後半で、終了位置が文字の後半にかかっている場合
                            result += " ";
                        }

                    }

                    byteLength += charLength;

                }

            }

            return result;
        }

        /// <summary>
        /// 指定した文字列から数値を表す文字列を取得するメソッドです。
        /// </summary>
        /// <param name="value">対象の文字列</param>
        /// <returns>数値を表す文字列</returns>
        internal static string GetNumberString(string value)
        {
            // Defaults to "0", which is also the result when parsing fails, so "abc" gives "0".
            string returnString = 0m.ToString(Culture);
            if (!string.IsNullOrEmpty(value))
            {
                // '$', '%' and backslash are stripped first; NumberStyles.Number then accepts
                // signs, a decimal point, thousands separators and surrounding white space, so
                // "$1,200" gives "1200".
                string[] ignoreValues = new string[] { "$", "%", "\\" };
                // 除去文字を除く
                foreach (string moji in ignoreValues)
                {
                    value = value.Replace(moji, string.Empty);
                }

                decimal result;
                if (decimal.TryParse(value, NumberStyles.Number, Culture, out result))
                {
                    returnString = result.ToString(Culture);
                }
            }

            return returnString;
        }

        /// <summary>
        /// 指定した文字列から無効文字列を取り除くメソッドです。
        /// </summary>
        /// <param name="value">無効文字列を取り除く文字列</param>
        /// <param name="invalidCharsType">複数の無効文字を保持した定数。</param>
        /// <returns>無効文字を除去した結果</returns>
        internal static string RemoveInvalidChars(string value, InvalidCharsType invalidCharsType)
        {
            // Null input gives an empty string, which InvalidChars.Remove turns into null.
            string result = string.Empty;

            if (value != null)
            {
                // 無効文字列を取得する
                char[] ignoreValues = GetInvalidChars(invalidCharsType, true);

                result = value;

                foreach (char moji in ignoreValues)
                {
                    if (result.IndexOf(moji) > -1)
                    {
                        result = result.Replace(moji.ToString(), string.Empty);
                    }
                }

            }

            return result;
        }

        /// <summary>
        /// 無効な文字を取得するメソッドです。
        /// </summary>
        /// <param name="invalidCharsType">複数の無効文字を保持した定数。</param>
        /// <param name="includeSpecialChars">制御文字を戻り値に含めるかどうか。</param>
        /// <returns>無効な文字の配列を返します。</returns>
        internal static char[] GetInvalidChars(InvalidCharsType invalidCharsType, bool includeSpecialChars)
        {
            // 制御文字
            var specialChars = new List<char>();
            // Excelのシート名とWindowsのファイル名に共通する無効文字
            var excelSheetInvalidChars = new List<char>();
            // Windowsのファイル名に対する無効文字
            var fileNameInvalidChars = new List<char>();
            //全角禁則文字
            var zenkakukinsokuChars = new List<char>(new char[] { '[', ']', '：', '＊', '？', '￥', '／', '［', '］' });

            // Whatever the platform reports as invalid in file names is split three ways: double
            // quote, <, > and | as file-name-only; :, *, ?, backslash and / as shared with sheet
            // names; every other character as a special character.
            char[] charArray = Path.GetInvalidFileNameChars();
            foreach (char moji in charArray)
            {
                if ((moji == '"') || (moji == '<') || (moji == '>') || (moji == '|'))
                {
                    fileNameInvalidChars.Add(moji);
                    continue;
                }
                if ((moji == ':') || (moji == '*') || (moji == '?') || (moji == '\\') || (moji == '/'))
                {
                    excelSheetInvalidChars.Add(moji);
                    continue;
                }
                specialChars.Add(moji);
            }

            // 無効な文字の配列
            var resultArray = new List<char>();

            // A type that matches no case returns an empty array; ExcelSheetName adds the
            // full-width set, which also holds half-width '[' and ']', but leaves out the
            // file-name-only group.
            switch (invalidCharsType)
            {
                case InvalidCharsType.WindowsFileName:
                    if (includeSpecialChars)
                    {
                        // 制御文字を戻り値に含める
                        resultArray.AddRange(specialChars);
                    }
                    resultArray.AddRange(excelSheetInvalidChars);
                    resultArray.AddRange(fileNameInvalidChars);
                    break;

                case InvalidCharsType.ExcelSheetName:
                    if (includeSpecialChars)
                    {
                        // 制御文字を戻り値に含める
                        resultArray.AddRange(specialChars);
                    }
                    resultArray.AddRange(excelSheetInvalidChars);
                    resultArray.AddRange(zenkakukinsokuChars);
                    break;

                case InvalidCharsType.Both:
                    if (includeSpecialChars)
                    {
                        // 制御文字を戻り値に含める
                        resultArray.AddRange(specialChars);
                    }
                    resultArray.AddRange(excelSheetInvalidChars);
                    resultArray.AddRange(fileNameInvalidChars);
                    resultArray.AddRange(zenkakukinsokuChars);
                    break;
            }

            return resultArray.ToArray();
        }

        /// <summary>
        /// 指定した値をキャストするメソッドです。
        /// </summary>
        /// <typeparam name="T">キャストする型です。</typeparam>
        /// <param name="value">キャストする値です。</param>
        /// <returns>キャストしたインスタンスを返します。</returns>
        internal static T ChangeType<T>(object value)
        {
            T result = default(T);

            object format = null;
            CultureInfo culture = Culture;

            // Null, DBNull and an empty string all yield default(T), that is null for int? and 0
            // for int.
            if (value != null && value != DBNull.Value && !string.Empty.Equals(value))
            {
                // Converting to the underlying type lets Nullable targets work: "12" with T as
                // int? converts to the int 12, which then unboxes to int?.
                Type underlyingType = GetUnderlyingType(typeof(T));
                if (underlyingType == typeof(string) && !string.IsNullOrEmpty(format as string))
                {
                    result = (T)(object)string.Format(culture, "{0:" + format + "}", value);
                }
                else
                {
                    result = (T)Convert.ChangeType(value, underlyingType, culture);
                }
            }

            return result;
        }

        /// <summary>
        /// Nullable型の場合は元となる型を返すメソッドです。
        /// </summary>
        /// <param name="type">元となる型を取得したい型を指定します。</param>
        /// <returns>元となる型を返します。</returns>
        internal static Type GetUnderlyingType(Type type)
        {
            // 初期化
            Type result = type;

            // type が null 許容型の場合、元となっている型を取得する
            Type underlyingType = Nullable.GetUnderlyingType(type);
            // Non-nullable types, including reference types, come back unchanged.
            if (underlyingType != null)
            {
                // 元となる型を引数の代わりに設定
                result = underlyingType;
            }
            return result;

        }
        #endregion
    }
}
