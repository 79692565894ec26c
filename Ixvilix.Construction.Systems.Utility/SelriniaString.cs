namespace Ixvilix.Construction.Systems.Utility {
	using System;
	using System.Globalization;
	using System.Linq;
	using System.Text;

	/// <summary>
	/// 『文字列』ユーティリティクラス
	/// </summary>
	/// <remarks>
	/// 文字列を操作するメソッドを格納したクラスです。
	/// </remarks>
	public static class SelriniaString {

		#region "[定数]"
		/// <summary>
		/// 改行コード
		/// </summary>
		public const string CrLf = "\r\n";
		/// <summary>
		/// キャリッジリターン文字列
		/// </summary>
		public const string Cr = "\r";
		/// <summary>
		/// ラインフィード文字列
		/// </summary>
		public const string Lf = "\n";
		/// <summary>
		/// Null文字
		/// </summary>
		public const string NullChar = "\0";
		/// <summary>
		/// タブ文字
		/// </summary>
		public const string Tab = "\t";
		/// <summary>
		/// バックスペース
		/// </summary>
		public const string Back = "\x08";
		/// <summary>
		/// 引用符
		/// </summary>
		public const string Quote = "\"";
		/// <summary>
		/// 改行文字配列
		/// </summary>
		public readonly static string[] CrLfs =
			new string[] { "\r\n", "\r", "\n" };
		#endregion

		#region "サーバサイド"
		#region "[計算メソッド]"
		/// <summary>
		/// バイト文字を考慮した文字列のバイト幅を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <returns>文字列がData.Columnの型定義に合うようにバイト数を考慮した文字列の長さ</returns>
		public static int GetSjisByteLength(string value) {
			// Width is summed one UTF-16 unit at a time, so a surrogate pair counts as two units
			// that each fail the round trip, giving 4 bytes in all.
			int result = 0;
			if (value != null) {
				Encoding sjisEncoding = Encoding.GetEncoding("shift_jis");
				for (int i = 0; i < value.Length; i++) {
					string chars = value.Substring(i, 1);
					// A character that survives a Shift_JIS round trip counts its encoded byte
					// count (1 for ASCII and half-width kana, 2 for full-width); any other
					// character is counted as 2 bytes. Example: "Aあ" gives 1 + 2 = 3.
					if (sjisEncoding.GetString(sjisEncoding.GetBytes(chars)) == chars) {
						result += sjisEncoding.GetByteCount(chars);
					} else {
						result += 2;
					}
				}
			}
			// A null value gives 0, the same as an empty string.
			return result;
		}
		#endregion
		#region "[加工メソッド]"
		/// <summary>
		/// 不正な文字を置換した文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="replaceInvalidString">置換文字</param>
		/// <returns>指定文字列データの不正な文字を置換指定文字列に置換された文字列</returns>
		/// <remarks>
		/// 入力された文字列を元にシフトJIS文字列を生成し、入力された文字列と比較し、
		/// シフトJIS文字列で表現できない文字を置換指定文字列に置換して返します。
		/// </remarks>
		public static string GetSjisReplaceString(string value, string replaceInvalidString) {
			// When value or replaceInvalidString is null, the input is returned unchanged, so no
			// replacement takes place.
			string result = value;
			if (value != null && replaceInvalidString != null) {
				Encoding sjisEncoding = Encoding.GetEncoding("shift_jis");
				result = string.Empty;
				for (int i = 0; i < value.Length; i++) {
					string chars = value.Substring(i, 1);
					// The test is the same round-trip test used in GetSjisByteLength, so the
					// replaced output always measures the same as it will encode.
					if (sjisEncoding.GetString(sjisEncoding.GetBytes(chars)) == chars) {
						result += chars;
					} else {
						result += replaceInvalidString;
					}
				}
			}
			return result;
		}
		/// <summary>
		/// バイト文字を考慮した指定語からの文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="startIndex">指定語</param>
		/// <param name="length">取り出す文字列の長さ</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string GetSubstring(string value, int startIndex, int length) {
			string result = string.Empty;
			if (value != null) {
				int lastIndex;
				// int.MaxValue means "to the end"; computing startIndex + length - 1 with it would
				// overflow, so it is used directly as the last byte index.
				if (length == int.MaxValue) {
					lastIndex = length;
				} else {
					// startIndex and lastIndex are byte offsets, not character indexes. Example:
					// startIndex 2 and length 3 cover bytes 2 to 4.
					lastIndex = startIndex + length - 1;
				}
				int byteLength = 0;
				for (int i = 0; i < value.Length; i++) {
					string chars = value.Substring(i, 1);
					int size = GetSjisByteLength(chars);
					// The check runs before byteLength is advanced, so the loop stops at the first
					// character that starts beyond the range.
					if (byteLength > lastIndex) {
						break;
					}
					if (size == 1) {
						if (byteLength >= startIndex && byteLength <= lastIndex) {
							result += chars;
						}
					} else if (size == 2) {
						// A 2-byte character is kept only when both of its bytes fit in the range.
						if (byteLength >= startIndex && byteLength <= lastIndex - 1) {
							result += chars;
						} else if (byteLength >= startIndex && byteLength <= lastIndex) {
							result += " ";
						} else if (byteLength >= startIndex - 1 && byteLength <= lastIndex) {
							result += " ";
						}
					}
					// A character of any other measured size (for example 4 for a surrogate pair)
					// adds nothing to the result but still advances the offset.
					byteLength += size;
				}
			}
			return result;
		}
		/// <summary>
		/// バイト文字を考慮した指定語以降の文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="startIndex">指定語</param>
		/// <returns>指定語以降の文字列</returns>
		public static string GetSubstring(string value, int startIndex) {
			// This overload takes everything from byte offset startIndex to the end of the string.
			return GetSubstring(value, startIndex, int.MaxValue);
		}
		/// <summary>
		/// 指定された文字列から数字で成る文字列を取り出します。
		/// </summary>
		/// <param name="value">対象文字列</param>
		/// <param name="fromErrorValue">取り出せなかった時の数値</param>
		/// <returns>数字の文字列</returns>
		public static string GetNumberString(string value, string fromErrorValue) {
			// A null or empty value gives an empty string, not fromErrorValue.
			string result = string.Empty;
			if (!string.IsNullOrEmpty(value)) {
				string[] modeStrings =
					new string[] { "$", "%", "\\" };
				// Currency, percent and backslash signs are removed before parsing.
				// NumberStyles.Number then accepts group separators, a leading or trailing sign
				// and a decimal point in SelriniaCultureInfo.Culture.
				foreach (string modeString in modeStrings) {
					value = value.Replace(modeString, string.Empty);
				}
				decimal number;
				if (decimal.TryParse(value, NumberStyles.Number, SelriniaCultureInfo.Culture, out number)) {
					// The result is the decimal re-serialised, so group separators are dropped.
					// Example: "$1,234.50" gives "1234.50", with the trailing zero kept by decimal
					// scale.
					result = number.ToString(SelriniaCultureInfo.Culture);
				} else {
					result = fromErrorValue;
				}
			}
			return result;
		}
		/// <summary>
		/// 指定された文字列から数字で成る文字列を取り出します。
		/// </summary>
		/// <param name="value">対象文字列</param>
		/// <returns>数字の文字列</returns>
		public static string GetNumberString(string value) {
			return GetNumberString(value, ((decimal)0).ToString(SelriniaCultureInfo.Culture));
		}
		#endregion

		#region "[調整メソッド]"
		/// <summary>
		/// バイト文字を考慮した指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="length">指定された文字列長</param>
		/// <param name="padMode">パディングモード</param>
		/// <param name="replaceInvalidString">置換文字</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustString(string value, int length, SelriniaString.PadMode padMode, string replaceInvalidString) {
			string result = string.Empty;
			// A negative length returns an empty string without any padding.
			if (length >= 0) {
				string SubstringValue;
				if (value == null) {
					SubstringValue = string.Empty;
				} else {
					SubstringValue = GetSjisReplaceString(value, replaceInvalidString);
				}
				if (SubstringValue != string.Empty) {
					// The value is cut to the byte width and trailing spaces are trimmed; a 2-byte
					// character cut in half becomes a space and is trimmed away here.
					result = GetSubstring(SubstringValue, 0, length);
					result = result.TrimEnd();
				}
				// The padding count is length minus the byte width, so the padded result fills
				// exactly length bytes. Example: "あい" with length 6 gets two spaces.
				string paddingChars = string.Empty.PadLeft(length - GetSjisByteLength(result));
				switch (padMode) {
					case PadMode.None:
						break;
					case PadMode.Left:
						result = paddingChars + result;
						break;
					// For text, Auto pads on the right; AdjustNumber and AdjustExponential pad
					// Auto on the left.
					case PadMode.Auto:
					case PadMode.Right:
						result = result + paddingChars;
						break;
				}
			}
			return result;
		}
		/// <summary>
		/// バイト文字を考慮した指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="length">指定された文字列長</param>
		/// <param name="padMode">パディングモード</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustString(string value, int length, SelriniaString.PadMode padMode) {
			return AdjustString(value, length, padMode, null);
		}
		/// <summary>
		/// バイト文字を考慮した指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="length">指定された文字列長</param>
		/// <param name="replaceInvalidString">置換文字</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustString(string value, int length, string replaceInvalidString) {
			return AdjustString(value, length, SelriniaString.PadMode.None, replaceInvalidString);
		}
		/// <summary>
		/// バイト文字を考慮した指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="length">指定された文字列長</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustString(string value, int length) {
			return AdjustString(value, length, SelriniaString.PadMode.None, null);
		}
		/// <summary>
		/// バイト文字を考慮した指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="length">指定された文字列長</param>
		/// <param name="lineCount">指定された行数</param>
		/// <param name="padMode">パディングモード</param>
		/// <param name="replaceInvalidString">置換文字</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustString(string value, int length, int lineCount, SelriniaString.PadMode padMode, string replaceInvalidString) {
			string result = string.Empty;
			// A negative length or a lineCount of zero or less gives an empty string.
			if (length >= 0 && lineCount > 0) {
				string omitValue;
				if (value == null) {
					omitValue = string.Empty;
				} else {
					omitValue = GetSjisReplaceString(value, replaceInvalidString);
				}
				if (omitValue != string.Empty) {
					int nowLength = 0;
					for (int i = 0; i < omitValue.Length; i++) {
						string chars = omitValue.Substring(i, 1);
						int size = GetSjisByteLength(chars);
						// An existing CR or LF is copied through as it is, and the line width
						// restarts at zero.
						if (chars.IndexOfAny(CrLf.ToCharArray()) > -1) {
							result += chars;
							nowLength = 0;
						} else if (size <= length) {
							// Adding the character would overflow the line, so a CRLF is inserted
							// first and the character starts the new line.
							if (nowLength + size > length) {
								result += CrLf;
								result += chars;
								nowLength = size;
							} else {
								result += chars;
								nowLength += size;
							}
						}
					}
				}
				// Splitting on CRLF before CR and LF keeps a CRLF pair from being read as two
				// breaks. Lines past lineCount are then discarded.
				string[] lines = result.Split(CrLfs, StringSplitOptions.None);
				if (lines.Length > lineCount) {
					Array.Resize(ref lines, lineCount);
				}
				for (int i = 0; i < lines.Length; i++) {
					lines[i] = lines[i].TrimEnd();
					string paddingChars =
						string.Empty.PadLeft(length - GetSjisByteLength(lines[i]));
					switch (padMode) {
						case PadMode.None:
							// With PadMode.None, continue skips the padding, but the TrimEnd above
							// has already been applied to the line.
							continue;
						case PadMode.Left:
							lines[i] = paddingChars + lines[i];
							break;
						case PadMode.Auto:
						case PadMode.Right:
							lines[i] = lines[i] + paddingChars;
							break;
					}
				}
				result = string.Join(CrLf, lines);
			}
			return result;
		}
		/// <summary>
		/// バイト文字を考慮した指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="length">指定された文字列長</param>
		/// <param name="lineCount">指定された行数</param>
		/// <param name="padMode">パディングモード</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustString(string value, int length, int lineCount, SelriniaString.PadMode padMode) {
			return AdjustString(value, length, lineCount, padMode, null);
		}
		/// <summary>
		/// バイト文字を考慮した指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="length">指定された文字列長</param>
		/// <param name="lineCount">指定された行数</param>
		/// <param name="replaceInvalidString">置換文字</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustString(string value, int length, int lineCount, string replaceInvalidString) {
			return AdjustString(value, length, lineCount, SelriniaString.PadMode.None, replaceInvalidString);
		}
		/// <summary>
		/// バイト文字を考慮した指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="length">指定された文字列長</param>
		/// <param name="lineCount">指定された行数</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustString(string value, int length, int lineCount) {
			return AdjustString(value, length, lineCount, SelriniaString.PadMode.None, null);
		}
		/// <summary>
		/// 指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="length">指定された文字列長</param>
		/// <param name="padMode">パディングモード</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustNumber(string value, int length, SelriniaString.PadMode padMode) {
			string result = string.Empty;
			if (length >= 0) {
				string SubstringValue;
				if (value == null) {
					SubstringValue = string.Empty;
				} else {
					SubstringValue = value;
				}
				if (SubstringValue != string.Empty) {
					// The value is normalised by GetNumberString; unparsable input turns into "0".
					// The result is then cut to length bytes.
					result = GetSubstring(GetNumberString(SubstringValue), 0, length);
					// Trailing zeros and then a bare trailing point are removed only when a point
					// exists, so integers such as "100" keep their zeros. Example: "12.500" gives
					// "12.5".
					if (result.IndexOf(".") > -1) {
						result = result.TrimEnd("0".ToCharArray());
						result = result.TrimEnd(".".ToCharArray());
					}
					// A cut that leaves only a sign, or a negative zero, is shown as "0".
					if (result == "-" || result == "-0") {
						result = ((decimal)0).ToString(SelriniaCultureInfo.Culture);
					}
				}
				string paddingChars =
					string.Empty.PadLeft(length - GetSjisByteLength(result));
				switch (padMode) {
					case PadMode.None:
						break;
					// For numbers, Auto pads on the left so that digits align to the right.
					case PadMode.Auto:
					case PadMode.Left:
						result = paddingChars + result;
						break;
					case PadMode.Right:
						result = result + paddingChars;
						break;
				}
			}
			return result;
		}
		/// <summary>
		/// 指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="length">指定された文字列長</param>
		/// <param name="padMode">パディングモード</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustNumber(int? value, int length, SelriniaString.PadMode padMode) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustNumber(result, length, padMode);
		}
		/// <summary>
		/// 指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="length">指定された文字列長</param>
		/// <param name="padMode">パディングモード</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustNumber(long? value, int length, SelriniaString.PadMode padMode) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustNumber(result, length, padMode);
		}
		/// <summary>
		/// 指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="length">指定された文字列長</param>
		/// <param name="padMode">パディングモード</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustNumber(decimal? value, int length, SelriniaString.PadMode padMode) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustNumber(result, length, padMode);
		}
		/// <summary>
		/// 指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="length">指定された文字列長</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustNumber(string value, int length) {
			return AdjustNumber(value, length, SelriniaString.PadMode.None);
		}
		/// <summary>
		/// 指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="length">指定された文字列長</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustNumber(int? value, int length) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustNumber(result, length, SelriniaString.PadMode.None);
		}
		/// <summary>
		/// 指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="length">指定された文字列長</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustNumber(long? value, int length) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustNumber(result, length, SelriniaString.PadMode.None);
		}
		/// <summary>
		/// 指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="length">指定された文字列長</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustNumber(decimal? value, int length) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustNumber(result, length, SelriniaString.PadMode.None);
		}
		/// <summary>
		/// 指定された条件で小数点を含む指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="format">文字列書式</param>
		/// <param name="padMode">パディングモード</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustNumber(string value, string format, SelriniaString.PadMode padMode) {
			// Only an empty format is rejected here; a null format would fail at format.Length
			// below.
			string result = string.Empty;
			if (format != string.Empty) {
				string SubstringValue;
				if (value == null) {
					SubstringValue = string.Empty;
				} else {
					SubstringValue = value;
				}
				if (SubstringValue != string.Empty) {
					// GetNumberString falls back to "0", so Convert.ToDecimal does not throw here
					// on unparsable text.
					decimal tenNumber = Convert.ToDecimal(GetNumberString(SubstringValue), SelriniaCultureInfo.Culture);
					bool isDecimalPoint = false;
					int integerDigits = 0, decimalDigits = 0;
					// Digit placeholders ('0' or '#') before the point count as integer digits and
					// those after it as decimal digits; any other format character is ignored.
					for (int i = 0; i < format.Length; i++) {
						string chars = format.Substring(i, 1);
						switch (chars) {
							case ".":
								isDecimalPoint = true;
								break;
							case "0":
							case "#":
								if (!isDecimalPoint) {
									integerDigits++;
									break;
								} else if (isDecimalPoint == true) {
									decimalDigits++;
								}
								break;
						}
					}

					// For a negative value, one integer position is given up to make room for the
					// minus sign.
					if (Math.Sign(tenNumber) == -1 && integerDigits >= 1) {
						integerDigits -= 1;
					}
					decimal coefficient = (decimal)Math.Pow(10, integerDigits);
					// The higher integer digits are removed by truncation, keeping only
					// integerDigits. Example: 12345.678 with "##0.00" keeps 345.678.
					tenNumber -= Math.Truncate(tenNumber / coefficient) * coefficient;
					coefficient = (decimal)Math.Pow(10, decimalDigits);
					// Extra decimals are truncated, not rounded. Example: 345.678 with 2 decimals
					// gives 345.67.
					tenNumber = Math.Truncate(tenNumber * coefficient) / coefficient;
					result = GetSubstring(tenNumber.ToString(format, SelriniaCultureInfo.Culture), 0, format.Length);
					if (result.IndexOf(".") > -1) {
						result = result.TrimEnd(".".ToCharArray());
					}
					if (result == "-" || result == "-0") {
						result = ((decimal)0).ToString(format, SelriniaCultureInfo.Culture);
					}
				}

				// Both decimal points are located so that integerPadding (spaces)
				// lines up the integer part with the format.
				int formatDecimalPoint = format.IndexOf(".");
				int valueDecimalPoint = result.IndexOf(".");
				if (formatDecimalPoint == -1) {
					formatDecimalPoint = format.Length;
				}
				if (valueDecimalPoint == -1) {
					valueDecimalPoint = result.Length;
				}
				string integerPadding = "";
				string fractionPadding = "";
				if (formatDecimalPoint > valueDecimalPoint) {
					integerPadding = string.Empty.PadLeft(formatDecimalPoint - valueDecimalPoint);
				}
				// fractionPadding fills the rest of format.Length after integerPadding is counted.
				fractionPadding = string.Empty.PadLeft(format.Length - result.Length - integerPadding.Length);
				switch (padMode) {
					case PadMode.None:
						break;
					case PadMode.Auto:
						// Auto aligns on the decimal point: spaces go before the integer part and
						// after the fraction.
						result = integerPadding + result + fractionPadding;
						break;
					case PadMode.Left:
						result = integerPadding + fractionPadding + result;
						break;
					case PadMode.Right:
						result = result + integerPadding + fractionPadding;
						break;
				}
			}
			return result;
		}
		/// <summary>
		/// 指定された条件で小数点を含む指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="format">文字列書式</param>
		/// <param name="padMode">パディングモード</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustNumber(int? value, string format, SelriniaString.PadMode padMode) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustNumber(result, format, padMode);
		}
		/// <summary>
		/// 指定された条件で小数点を含む指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="format">文字列書式</param>
		/// <param name="padMode">パディングモード</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustNumber(long? value, string format, SelriniaString.PadMode padMode) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustNumber(result, format, padMode);
		}
		/// <summary>
		/// 指定された条件で小数点を含む指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="format">文字列書式</param>
		/// <param name="padMode">パディングモード</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustNumber(decimal? value, string format, SelriniaString.PadMode padMode) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustNumber(result, format, padMode);
		}
		/// <summary>
		/// 指定された条件で小数点を含む指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="format">文字列書式</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustNumber(string value, string format) {
			return AdjustNumber(value, format, SelriniaString.PadMode.None);
		}
		/// <summary>
		/// 指定された条件で小数点を含む指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="format">文字列書式</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustNumber(int? value, string format) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustNumber(result, format, SelriniaString.PadMode.None);
		}
		/// <summary>
		/// 指定された条件で小数点を含む指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="format">文字列書式</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustNumber(long? value, string format) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustNumber(result, format, SelriniaString.PadMode.None);
		}
		/// <summary>
		/// 指定された条件で小数点を含む指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="format">文字列書式</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustNumber(decimal? value, string format) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustNumber(result, format, SelriniaString.PadMode.None);
		}
		/// <summary>
		/// 指定された条件で有効桁数を指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="format">文字列書式</param>
		/// <param name="length">指定された文字列長</param>
		/// <param name="padMode">パディングモード</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustExponential(string value, string format, int length, SelriniaString.PadMode padMode) {
			string result = string.Empty;
			// An empty format or a negative length gives an empty string.
			if (format != string.Empty && length >= 0) {
				string SubstringValue;
				if (value == null) {
					SubstringValue = string.Empty;
				} else {
					SubstringValue = value;
				}
				if (SubstringValue != string.Empty) {
					decimal tenNumber = Convert.ToDecimal(GetNumberString(SubstringValue), SelriniaCultureInfo.Culture);
					// The number is formatted with the given format and then cut to length bytes;
					// this is a cut, not rounding.
					result = GetSubstring(tenNumber.ToString(format, SelriniaCultureInfo.Culture), 0, length);
				}
				string paddingChars =
					string.Empty.PadLeft(length - GetSjisByteLength(result));
				switch (padMode) {
					case PadMode.None:
						break;
					case PadMode.Auto:
					case PadMode.Left:
						result = paddingChars + result;
						break;
					case PadMode.Right:
						result = result + paddingChars;
						break;
				}
			}
			return result;
		}
		/// <summary>
		/// 指定された条件で有効桁数を指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="format">文字列書式</param>
		/// <param name="length">指定された文字列長</param>
		/// <param name="padMode">パディングモード</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustExponential(int? value, string format, int length, SelriniaString.PadMode padMode) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustExponential(result, format, length, padMode);
		}
		/// <summary>
		/// 指定された条件で有効桁数を指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="format">文字列書式</param>
		/// <param name="length">指定された文字列長</param>
		/// <param name="padMode">パディングモード</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustExponential(long? value, string format, int length, SelriniaString.PadMode padMode) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustExponential(result, format, length, padMode);
		}
		/// <summary>
		/// 指定された条件で有効桁数を指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="format">文字列書式</param>
		/// <param name="length">指定された文字列長</param>
		/// <param name="padMode">パディングモード</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustExponential(decimal? value, string format, int length, SelriniaString.PadMode padMode) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustExponential(result, format, length, padMode);
		}
		/// <summary>
		/// 指定された条件で有効桁数を指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="format">文字列書式</param>
		/// <param name="length">指定された文字列長</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustExponential(string value, string format, int length) {
			return AdjustExponential(value, format, length, SelriniaString.PadMode.None);
		}
		/// <summary>
		/// 指定された条件で有効桁数を指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="format">文字列書式</param>
		/// <param name="length">指定された文字列長</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustExponential(int? value, string format, int length) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustExponential(result, format, length, SelriniaString.PadMode.None);
		}
		/// <summary>
		/// 指定された条件で有効桁数を指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="format">文字列書式</param>
		/// <param name="length">指定された文字列長</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustExponential(long? value, string format, int length) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustExponential(result, format, length, SelriniaString.PadMode.None);
		}
		/// <summary>
		/// 指定された条件で有効桁数を指定された文字列になるように調整された文字列を返します。
		/// </summary>
		/// <param name="value">文字列データ</param>
		/// <param name="format">文字列書式</param>
		/// <param name="length">指定された文字列長</param>
		/// <returns>指定された文字数からなる文字列</returns>
		public static string AdjustExponential(decimal? value, string format, int length) {
			string result = string.Empty;
			if (value.HasValue) {
				result = value.Value.ToString(SelriniaCultureInfo.Culture);
			}
			return AdjustExponential(result, format, length, SelriniaString.PadMode.None);
		}
		#endregion

		#region "[書式メソッド]"
		/// <summary>
		/// System.Globalization.CultureInfo規定に基づく書式内の書式項目を、対応するオブジェクトの値の文字列に置き換えます。
		/// </summary>
		/// <param name="format">System.Globalization.CultureInfo規定に基づく複合書式指定文字列。</param>
		/// <param name="args">書式設定対象のオブジェクト リスト。</param>
		/// <returns>format 内の書式項目が args に含まれる対応するオブジェクトの値で置換された文字列。</returns>
		public static string Format(string format, params object[] args) {
			// Formatting uses SelriniaCultureInfo.Culture, not the culture of the current thread.
			return String.Format(SelriniaCultureInfo.Culture, format, args);
		}
		/// <summary>
		/// 指定されたカルチャの規定に基づく書式内の書式項目を、対応するオブジェクトの値の文字列に置き換えます。
		/// </summary>
		/// <param name="culture"><paramref name="args"/> の書式設定規則を提供する System.IFormatProvider。</param>
		/// <param name="format">複合書式指定文字列。</param>
		/// <param name="args">書式設定対象のオブジェクト リスト。</param>
		/// <returns>format 内の書式項目が args に含まれる対応するオブジェクトの値で置換された文字列。</returns>
		public static string Format(CultureInfo culture, string format, params object[] args) {
			return String.Format(culture, format, args);
		}
		#endregion
		#endregion

		#region "列挙型"
		/// <summary>
		/// パディングを設定する列挙型を表します。
		/// </summary>
		public enum PadMode {
			/// <summary>
			/// パディングは行われません。
			/// </summary>
			None = 0,
			/// <summary>
			/// 内容に基づいてパディングが行われます。
			/// </summary>
			Auto = 1,
			/// <summary>
			/// 文字数に足りない分を左側にパディングします。
			/// </summary>
			Left = 2,
			/// <summary>
			/// 文字数に足りない分を右側にパディングします。
			/// </summary>
			Right = 3
		}
		#endregion

		#region "クエリ"
		/// <summary>
		/// クエリの引用符をつけた文字列を返します。
		/// </summary>
		/// <param name="value">生文字列</param>
		/// <returns>クエリの引用符をつけた文字列</returns>
		public static string Quoting(string value) {
			// A null value returns null. Quote characters inside value are not escaped.
			string result = null;
			if (value != null) {
				result = SelriniaString.Quote + value + SelriniaString.Quote;
			}
			return result;
		}
		#endregion

	}
}
