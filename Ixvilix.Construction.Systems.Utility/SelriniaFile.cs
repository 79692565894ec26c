/*
 * Looks up files and folders, shows WinForms open and save dialogs, and guesses the character
 * encoding of text. Count, Size and Exists return 0 or false instead of throwing when the folder
 * or file is missing. OpenDialog and SaveDialog differ only in the dialog kind they pass to the
 * private FileDialog, which may create the default folder first. The CheckEncoding overloads read
 * up to a byte limit from the start of a file and hand those bytes to GetEncoding. GetEncoding
 * tests in order for binary or UTF-16 data, ISO-2022-JP escape sequences and a UTF-8 BOM, then
 * scores UTF-8, Shift_JIS and EUC-JP byte patterns against each other. ByteCode holds the byte
 * values used in the escape checks.
 */
namespace Ixvilix.Construction.Systems.Utility {
	using System;
	using System.IO;
	using System.Text;
	using System.Windows.Forms;

	/// <summary>
	/// 『ファイル』ユーティリティクラス
	/// </summary>
	/// <remarks>
	/// ファイルを操作するメソッドを格納したクラスです。
	/// </remarks>
	public class SelriniaFile {

		#region "[サーバサイド]"

		#region "[情報メソッド]"
		/// <summary>
		/// 指定したフォルダに存在するファイルの件数を返します。
		/// </summary>
		/// <param name="folderPath">指定したフォルダの名前。相対または絶対パスのいずれも指定できます。</param>
		/// <returns>指定したフォルダに存在するファイルの件数</returns>
		public static long Count(string folderPath) {
			long result = 0;
			if (folderPath == "") {
				folderPath = Directory.GetCurrentDirectory();
			}
			// A missing folder gives 0, and only files directly in the folder are counted, not
			// those in subfolders.
			if (Directory.Exists(folderPath)) {
				string[] files = Directory.GetFiles(folderPath);
				result = files.LongLength;
			}
			return result;
		}
		/// <summary>
		/// 指定したファイルのサイズを返します。
		/// </summary>
		/// <param name="filePath">指定したファイルの名前。相対または絶対パスのいずれも指定できます。</param>
		/// <returns>指定したファイルのサイズ</returns>
		public static long Size(string filePath) {
			long result = 0;
			// A missing file gives 0, the same result as an empty file.
			if (File.Exists(filePath)) {
				FileInfo fileInformation = new FileInfo(filePath);
				result = fileInformation.Length;
			}
			return result;
		}
		/// <summary>
		/// 指定したファイルが存在するかどうかを示す値を返します。
		/// </summary>
		/// <param name="filePath">指定したファイルの名前。相対または絶対パスのいずれも指定できます。</param>
		/// <returns>指定したファイルが存在する場合は <see langword="true" />。存在しない場合は <see langword="false" />。</returns>
		public static bool Exists(string filePath) {
			bool result = false;
			string directory = Path.GetDirectoryName(filePath);
			string file = Path.GetFileName(filePath);
			// A pattern without a folder part is looked up in the current directory.
			if (directory == "") {
				directory = Directory.GetCurrentDirectory();
			}
			// A name with * or ? is treated as a search pattern, and any match counts as existing
			// because a nonzero count converts to true. A name without wildcards goes to
			// File.Exists on the whole path, so a path that names a folder returns false.
			if (file.IndexOf("*") != -1 || file.IndexOf("?") != -1) {
				if (Directory.Exists(directory)) {
					string[] files = Directory.GetFiles(directory, file);
					result = Convert.ToBoolean(files.LongLength);
				}
			} else {
				result = File.Exists(filePath);
			}
			return result;
		}
		#endregion

		#region "[ダイアログメソッド]"
		/// <summary>
		/// 指定したダイアログを表示し、そのダイアログの結果選択したファイルを返します。
		/// </summary>
		/// <param name="dialogType">ファイル ダイアログ。1:読込ダイアログ、2:保存ダイアログ</param>
		/// <param name="defaultFilePath">初期設定のフォルダやファイルの名前。空白にするとシステム選択のフォルダとなります。</param>
		/// <param name="defaultExt">初期設定の拡張子。</param>
		/// <param name="filter">ファイルの拡張子フィルタ。</param>
		/// <param name="isCreateFolder">保存ダイアログでフォルダが存在しない場合に、新規に作成する場合は true。</param>
		/// <returns>指定したダイアログで選択したファイル名</returns>
		private static string FileDialog(int dialogType, string defaultFilePath, string defaultExt, string filter, bool isCreateFolder) {
			string result = null;
			// The folder is created only when asked for and a default path is given; a failure is
			// ignored and the dialog still opens. This runs for open dialogs too.
			if (isCreateFolder && defaultFilePath != "" && !Directory.Exists(Path.GetDirectoryName(defaultFilePath))) {
				try {
					Directory.CreateDirectory(Path.GetDirectoryName(defaultFilePath));
				} catch {
					// 何もしない
				}
			}
			FileDialog fileDialog = null;

			DialogResult dialogResult;
			// OpenDialog passes 1 and SaveDialog passes 2.
			switch (dialogType) {
				case 1:
					fileDialog = new OpenFileDialog();
					break;
				case 2:
					fileDialog = new SaveFileDialog();
					break;
			}
			// RestoreDirectory puts the process's current directory back after the dialog closes.
			// Count and Exists resolve empty or relative paths against that directory.
			fileDialog.RestoreDirectory = true;
			fileDialog.Filter = filter;
			fileDialog.DefaultExt = defaultExt;
			// With an empty default the initial folder stays empty and is left to the system.
			// Otherwise the folder part goes to InitialDirectory and the file part pre-fills the
			// name box.
			fileDialog.InitialDirectory = defaultFilePath == "" ? "" : Path.GetDirectoryName(defaultFilePath);
			fileDialog.FileName = Path.GetFileName(defaultFilePath);
			dialogResult = fileDialog.ShowDialog();
			// A cancelled or closed dialog returns null.
			if (dialogResult == DialogResult.OK) {
				result = fileDialog.FileName;
			}
			fileDialog.Dispose();
			return result;
		}
		/// <summary>
		/// 指定したダイアログを表示し、そのダイアログの結果選択したファイルを返します。
		/// </summary>
		/// <param name="defaultFilePath">初期設定のフォルダやファイルの名前。空白にするとシステム選択のフォルダとなります。</param>
		/// <param name="defaultExt">初期設定の拡張子。</param>
		/// <param name="filter">ファイルの拡張子フィルタ。</param>
		/// <param name="isCreateFolder">保存ダイアログでフォルダが存在しない場合に、新規に作成する場合は true。</param>
		/// <returns>指定したダイアログで選択したファイル名</returns>
		public static string OpenDialog(string defaultFilePath, string defaultExt, string filter, bool isCreateFolder) {
			return FileDialog(1, defaultFilePath, defaultExt, filter, isCreateFolder);
		}
		/// <summary>
		/// 指定したダイアログを表示し、そのダイアログの結果選択したファイルを返します。
		/// </summary>
		/// <param name="defaultFilePath">初期設定のフォルダやファイルの名前。空白にするとシステム選択のフォルダとなります。</param>
		/// <param name="defaultExt">初期設定の拡張子。</param>
		/// <param name="filter">ファイルの拡張子フィルタ。</param>
		/// <param name="isCreateFolder">保存ダイアログでフォルダが存在しない場合に、新規に作成する場合は true。</param>
		/// <returns>指定したダイアログで選択したファイル名</returns>
		public static string SaveDialog(string defaultFilePath, string defaultExt, string filter, bool isCreateFolder) {
			return FileDialog(2, defaultFilePath, defaultExt, filter, isCreateFolder);
		}
		#endregion

		#region "[変換メソッド]"
		/// <summary>
		/// 指定したテキストファイルの文字コードを返します。
		/// </summary>
		/// <param name="filePath">指定したファイルの名前</param>
		/// <returns>指定したテキストファイルの文字コード</returns>
		/// <remarks>
		/// 	<para>テキストファイルの文字コードを調べます。</para>
		/// 	<para>文字コードが判定できない場合は、シフトJISを返します。</para>
		/// 	<para>先頭の1MB分だけチェックを行います。</para>
		/// </remarks>
		public static Encoding CheckEncoding(String filePath) {
			// 1024 * 1024 = 1,048,576 bytes are read, and Shift_JIS is the fallback when detection
			// fails.
			return CheckEncoding(filePath, true, 1024 * 1024);
		}
		/// <summary>
		/// 指定したテキストファイルの文字コードを返します。
		/// </summary>
		/// <param name="filePath">指定したファイルの名前</param>
		/// <param name="checkByteLength">チェックするバイト数</param>
		/// <returns>指定したテキストファイルの文字コード</returns>
		/// <remarks>
		/// 	<para>テキストファイルの文字コードを調べます。</para>
		/// 	<para>先頭の指定バイト数分だけチェックを行います。</para>
		/// </remarks>
		public static Encoding CheckEncoding(String filePath, Int32 checkByteLength) {
			return CheckEncoding(filePath, true, checkByteLength);
		}
		/// <summary>
		/// 指定したテキストファイルの文字コードを返します。
		/// </summary>
		/// <param name="filePath">指定したファイルの名前</param>
		/// <param name="isNullThenSjis">文字コードが不明な場合の規定対応</param>
		/// <returns>指定したテキストファイルの文字コード</returns>
		/// <remarks>
		/// 	<para>テキストファイルの文字コードを調べます。</para>
		/// 	<para>文字コードが判定できない場合は、引数指定の規定対応を行います。</para>
		/// 	<para>先頭の1MB分だけチェックを行います。</para>
		/// </remarks>
		public static Encoding CheckEncoding(String filePath, Boolean isNullThenSjis) {
			return CheckEncoding(filePath, isNullThenSjis, 1024 * 1024);
		}
		/// <summary>
		/// 指定したテキストファイルの文字コードを返します。
		/// </summary>
		/// <param name="filePath">指定したファイルの名前</param>
		/// <param name="isNullThenSjis">文字コードが不明な場合の規定対応</param>
		/// <param name="checkByteLength">チェックするバイト数</param>
		/// <returns>指定したテキストファイルの文字コード</returns>
		/// <remarks>
		/// 	<para>テキストファイルの文字コードを調べます。</para>
		/// 	<para>文字コードが判定できない場合は、引数指定の規定対応を行います。</para>
		/// 	<para>先頭の指定バイト数分だけチェックを行います。</para>
		/// </remarks>
		/// <example>isNullThenSjis = true の場合、シフトJISを返します。</example>
		/// <example>isNullThenSjis = false の場合、 null を返します。</example>
		public static Encoding CheckEncoding(String filePath, Boolean isNullThenSjis, Int32 checkByteLength) {
			Encoding result = null;
			// FileShare.ReadWrite lets the file be read while another process has it open for
			// writing. ReadBytes returns fewer bytes when the file is shorter than the limit, and
			// an empty file yields an empty array.
			FileStream readFileStream = new FileStream(filePath, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
			BinaryReader readFileReader = new BinaryReader(readFileStream);
			using (FileStream fileStream = readFileStream) {
				Byte[] checkBytes = readFileReader.ReadBytes(checkByteLength);
				Encoding encoding = GetEncoding(checkBytes);
				// A detected encoding is returned as it is. When nothing is detected, the fallback
				// flag chooses between null and Shift_JIS.
				if (encoding != null || !isNullThenSjis) {
					result = encoding;
				} else {
					result = Encoding.GetEncoding("shift_jis");
				}
				readFileReader.Close();
				readFileStream.Close();
			}
			return result;
		}
		/// <summary>
		/// 指定したバイト配列の文字コードを返します。
		/// </summary>
		/// <param name="checkBytes">指定したバイト配列</param>
		/// <returns>指定したテキストファイルの文字コード</returns>
		/// <remarks>
		/// バイト配列の文字コードを調べます。
		/// 文字コードが判定できない場合は、 null を返します。
		/// </remarks>
		public static Encoding GetEncoding(Byte[] checkBytes) {

			#region "[バイナリチェック]"
			int length = checkBytes.Length;
			bool isBinary = false;
			foreach (byte checkByte in checkBytes) {
				// Any single byte from this set marks the data as binary-like, and the scan stops
				// at the first one.
				if (checkByte <= 0x06 || checkByte == 0x7F || checkByte == 0xFF) {
					isBinary = true;
					break;
				}
			}
			#endregion

			#region "[文字タイプ]"
			bool isUnicode = false;
			for (int i = 0; i < checkBytes.Length; i++) {
				// A zero byte that follows a byte of 0x7F or less, and is neither the first nor
				// the last byte, marks UTF-16-like text. For example "AB" in UTF-16LE is 41 00 42
				// 00, and i = 1 matches.
				if (i < length - 1 && checkBytes[i] == 0x00 && i > 0 && checkBytes[i-1] <= 0x7F) {
					isUnicode = true;
					break;
				}
			}
			#endregion





			// Binary-like data can only come out as UTF-16 or null. FE FF at the start selects
			// big-endian and FF FE selects little-endian; without a BOM the result is
			// Encoding.Unicode.
			if (isBinary) {
				if (isUnicode) {
					if (checkBytes.Length >= 2 && checkBytes[0] == 0xFE && checkBytes[1] == 0xFF) {
						return new UnicodeEncoding(true, true);
					} else if (checkBytes.Length >= 2 && checkBytes[0] == 0xFF && checkBytes[1] == 0xFE) {
						return new UnicodeEncoding(false, true);
					} else {
						return Encoding.Unicode;
					}
				} else {
					return null;
				}
			}

			// The loop stops one byte early, so j + 1 always exists; the j < length - k guards
			// protect the longer lookaheads. The first escape sequence that matches returns.
			for (int j = 0; j < checkBytes.Length - 1; j++) {
				if (checkBytes[j] == ByteCode.ESC) {
					// ESC EUCバイトレンジ
					if (checkBytes[j + 1] >= 0x80) {
						return Encoding.ASCII;
					} else if (j < length - 2 && checkBytes[j + 1] == ByteCode.Dollar && checkBytes[j + 2] == ByteCode.AT) {
						// JIS 漢字 1978 (JIS C 6226-1978)
						return Encoding.GetEncoding("iso-2022-jp");
					} else if (j < length - 2 && checkBytes[j + 1] == ByteCode.Dollar && checkBytes[j + 2] == ByteCode.B) {
						// JIS 漢字 1983 (JIS X 0208-1983)
						return Encoding.GetEncoding("iso-2022-jp");
					} else if (j < length - 5 && checkBytes[j + 1] == ByteCode.And && checkBytes[j + 2] == ByteCode.AT && checkBytes[j + 3] == ByteCode.ESC && checkBytes[j + 4] == ByteCode.Dollar && checkBytes[j + 5] == ByteCode.B) {
						// JIS 漢字 1990 (JIS X 0212-1990)
						return Encoding.GetEncoding("iso-2022-jp");
					} else if (j < length - 3 && checkBytes[j + 1] == ByteCode.Dollar && checkBytes[j + 2] == ByteCode.OP && checkBytes[j + 3] == ByteCode.D) {
						return Encoding.GetEncoding("iso-2022-jp");
					} else if (j < length - 2 && checkBytes[j + 1] == ByteCode.OP) {
						if (checkBytes[j + 2] == ByteCode.B || checkBytes[j + 2] == ByteCode.J) {
							// JIS X 0201 英数
							return Encoding.GetEncoding("iso-2022-jp");
						}
					}
					if (j < length - 2 && checkBytes[j + 1] == ByteCode.OP && checkBytes[j + 2] == ByteCode.I) {
						// JIS X 0201 カタカナ
						return Encoding.GetEncoding("iso-2022-jp");
					}

				}
			}

			int utf8ByteCount = 0;

			// BOMが有りUTF8とそれ以外のUTF8BOMの簡単な判別・抽出
			bool bom = false;
			// A leading EF BB BF returns UTF-8 with BOM emission before any scoring. In the later
			// scoring path bom is false, so a UTF-8 result there has no BOM.
			if (checkBytes.Length >= 3 && checkBytes[0] == 0xef && checkBytes[1] == 0xbb && checkBytes[2] == 0xbf) {
				bom = true;
			}
			// UTF8BOM
			if (bom) {
				return new UTF8Encoding(bom);
			}

			// Each well-formed two-byte sequence adds 2 and each three-byte sequence adds 3, and
			// the bytes it uses are skipped. For example "あ" encoded as E3 81 82 scores 3.
			for (int i = 0; i < checkBytes.Length - 1; i++) {
				// UTF8判別
				if (checkBytes[i] >= 0xc0 && checkBytes[i] <= 0xdf && checkBytes[i + 1] >= 0x80 && checkBytes[i + 1] <= 0xbf) {
					utf8ByteCount += 2;
					++i;
				} else if (i < length - 2 && checkBytes[i] >= 0xe0 && checkBytes[i] <= 0xef && checkBytes[i + 1] >= 0x80 && checkBytes[i + 1] <= 0xbf && checkBytes[i + 2] >= 0x80 && checkBytes[i + 2] <= 0xbf) {
					// 3バイトの文字は概ね日本人の漢字なのでシフトJISの2バイト文字より重み付けしておく
					utf8ByteCount += 3;
					i += 2;
				}
			}

			int sjisByteCount = 0;

			// シフトJIS判別
			for (int i = 0; i < checkBytes.Length - 1; i++) {
				// S-JIS lead byte判断
				if ((checkBytes[i] >= 0x81 && checkBytes[i] <= 0x9f) || (checkBytes[i] >= 0xe0 && checkBytes[i] <= 0xfc)) {
					// S-JIS 2nd判別
					if ((checkBytes[i + 1] >= 0x40 && checkBytes[i + 1] <= 0x7e) || (checkBytes[i + 1] >= 0x80 && checkBytes[i + 1] <= 0xfc)) {
						sjisByteCount += 2;
						i += 1;
					}
				}
			}

			int eucByteCount = 0;

			// EUC判別
			for (int i = 0; i < checkBytes.Length - 1; i++) {
				// EUC1バイト目
				if (checkBytes[i] >= 0xa1 && checkBytes[i] <= 0xfe && checkBytes[i + 1] >= 0xa1 && checkBytes[i + 1] <= 0xfe) {
					// 2バイト
					eucByteCount += 2;
					i += 1;
				} else if (checkBytes[i] == 0x8e && checkBytes[i + 1] >= 0xa1 && checkBytes[i + 1] <= 0xdf) {
					// 1バイトカタカナの場合
					eucByteCount += 2;
					i += 1;
				} else if (i < length - 2 && checkBytes[i] == 0x8f && checkBytes[i + 1] >= 0xa1 && checkBytes[i + 1] <= 0xfe && checkBytes[i + 2] >= 0xa1 && checkBytes[i + 2] <= 0xfe) {
					// 補助漢字1
					eucByteCount += 3;
					i += 2;
				}
			}

			// With no score the result is null. UTF-8 wins only if it is strictly above both other
			// scores, and EUC-JP only if it is strictly above Shift_JIS, so ties go to Shift_JIS.
			// For the E3 81 82 example, UTF-8 at 3 beats Shift_JIS at 2 and EUC-JP at 0.
			if ((utf8ByteCount == 0) && (eucByteCount == 0) && (sjisByteCount == 0)) {
				return null;
			} else if (utf8ByteCount > sjisByteCount && utf8ByteCount > eucByteCount) {
				return new UTF8Encoding(bom);
			} else if (eucByteCount > sjisByteCount) {
				return Encoding.GetEncoding("euc-jp");
			} else {
				return Encoding.GetEncoding("shift_jis");
			}
		}
		#endregion
		#endregion

		#region "[列挙型]"
		/// <summary>
		/// 改変バイトコードの列挙体
		/// </summary>
		public class ByteCode {
			/// <summary>
			/// エスケープ
			/// </summary>
			public static byte ESC { get { return 0x1B; } }
			/// <summary>
			/// アットマーク
			/// </summary>
			public static byte AT { get { return 0x40; } }
			/// <summary>
			/// ドル
			/// </summary>
			public static byte Dollar { get { return 0x24; } }
			/// <summary>
			/// アンパサンド
			/// </summary>
			public static byte And { get { return 0x26; } }
			/// <summary>
			/// 左丸括弧
			/// </summary>
			public static byte OP { get { return 0x28; } }
			/// <summary>
			/// アルファベットB
			/// </summary>
			public static byte B { get { return 0x42; } }
			/// <summary>
			/// アルファベットD
			/// </summary>
			public static byte D { get { return 0x44; } }
			/// <summary>
			/// アルファベットJ
			/// </summary>
			public static byte J { get { return 0x4A; } }
			/// <summary>
			/// アルファベットI
			/// </summary>
			public static byte I { get { return 0x49; } }
		}
		#endregion
	}
}
