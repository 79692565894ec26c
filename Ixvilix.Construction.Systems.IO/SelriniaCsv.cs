/*
 * Converts between CSV text and a list of rows, each row a list of field strings, and reads or
 * writes that text through files, streams or a caller's StreamWriter. Every Read overload decodes
 * the whole source with ReadToEnd and passes the text to ToCsvList. Every Write overload builds
 * the full text with ToCsvString before it opens any target, so a file is not created or truncated
 * if conversion throws. GetEncoding turns the CsvCharEncoding choice into an Encoding. With
 * emptyToNull set, empty fields read back as null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Ixvilix.Construction.Systems.IO
{
    /// <summary>
    /// CSVクラス
    /// </summary>
    public class SelriniaCsv
    {
        #region enum

        /// <summary>
        /// CSV抽出時の文字エンコード種類
        /// </summary>
        public enum CsvCharEncoding
        {
            /// <summary>
            /// GetEncoding maps each value to an Encoding; a value not listed here matches no case
            /// and gives null.
            /// </summary>
            ASCII               = 0,
            SJIS                = 1,
            ISO8859_1           = 2,
            ISO_2022_JP         = 3,
            CSISO_2022_JP       = 4,
            /// <summary>
            /// UTF8 and UTF8N differ when writing: UTF8 emits a byte order mark and UTF8N does not.
            /// </summary>
            UTF8                = 5,
            UTF8N               = 6,
            UTF16               = 7,
            UnicodeBigEndian    = 8,
            EUC_JP              = 9
        }

        #endregion

        #region method - public

        /// <summary>
        /// CSV読込処理
        /// </summary>
        public static List<List<string>> Read(string filePath, CsvCharEncoding encodingType, bool emptyToNull)
        {
            // CSVファイルのエンコードを指定してリードオープン
            Encoding encoding = GetEncoding(encodingType);
            // This path-and-encoding constructor also detects a byte order mark, so a file that
            // starts with one is decoded by the mark rather than by encodingType.
            StreamReader reader = new StreamReader(filePath, encoding);
            List<List<string>> list;

            // The finally block closes the file even when decoding or parsing throws.
            try {
                // CSVファイル内の文字列を全て取得して、リストに変換
                string text = reader.ReadToEnd();
                list = ToCsvList(text, emptyToNull);
            }
            finally {
                // ストリームリーダを閉じる
                reader.Close();
                reader.Dispose();
            }

            return list;
        }


        /// <summary>
        /// CSV読込処理
        /// </summary>
        public static List<List<string>> Read(string filePath, CsvCharEncoding encodingType)
        {
            // Empty fields stay empty strings in this overload.
            return Read(filePath, encodingType, false);
        }


        /// <summary>
        /// CSV読込処理
        /// </summary>
        public static List<List<string>> Read(Stream stream, CsvCharEncoding encodingType, bool emptyToNull)
        {
            // CSVファイルのエンコードを指定してリードオープン
            Encoding encoding = GetEncoding(encodingType);
            // Reading starts at the stream's current position, and closing this reader also closes
            // the caller's stream.
            StreamReader reader = new StreamReader(stream, encoding);

            // CSVファイル内の文字列を全て取得して、リストに変換
            string text = reader.ReadToEnd();
            List<List<string>> list = ToCsvList(text, emptyToNull);

            // ストリームリーダを閉じる
            reader.Close();
            reader.Dispose();

            return list;
        }


        /// <summary>
        /// CSV読込処理
        /// </summary>
        public static List<List<string>> Read(Stream stream, CsvCharEncoding encodingType)
        {
            return Read(stream, encodingType, false);
        }


        /// <summary>
        /// CSV書き込み処理
        /// </summary>
        public static void Write(List<List<string>> list, string filePath, CsvCharEncoding encodingType, bool fileAppend, bool emptyToNull)
        {
            // Csv文字列
            string text = ToCsvString(list, emptyToNull);

            // CSVファイルのエンコードを指定してリードオープン
            Encoding encoding = GetEncoding(encodingType);
            // With fileAppend true the text goes after the existing content; StreamWriter writes
            // the byte order mark only at the start of an empty file, so appending with UTF8 does
            // not put a second mark mid-file.
            StreamWriter writer = new StreamWriter(filePath, fileAppend, encoding);

            // Csv文字列を書込
            writer.Write(text);

            // ストリームリーダを閉じる
            writer.Close();
            writer.Dispose();
        }


        /// <summary>
        /// CSV書き込み処理
        /// </summary>
        public static void Write(List<List<string>> list, string filePath, CsvCharEncoding encodingType, bool fileAppend)
        {
            Write(list, filePath, encodingType, fileAppend, false);
        }


        /// <summary>
        /// CSV書き込み処理
        /// </summary>
        public static void Write(List<List<string>> list, Stream stream, CsvCharEncoding encodingType, bool emptyToNull)
        {
            // Csv文字列
            string text = ToCsvString(list, emptyToNull);

            // CSVファイルのエンコードを指定してリードオープン
            Encoding encoding = GetEncoding(encodingType);
            // Writing starts at the stream's current position; closing the writer flushes the text
            // and also closes the caller's stream.
            StreamWriter writer = new StreamWriter(stream, encoding);

            // Csv文字列を書込
            writer.Write(text);

            // ストリームリーダを閉じる
            writer.Close();
            writer.Dispose();
        }


        /// <summary>
        /// CSV書き込み処理
        /// </summary>
        public static void Write(List<List<string>> list, Stream stream, CsvCharEncoding encodingType)
        {
            Write(list, stream, encodingType, false);
        }


        /// <summary>
        /// CSV書き込み処理
        /// </summary>
        public static void Write(List<List<string>> list, StreamWriter writer, bool emptyToNull)
        {
            // Csv文字列
            string text = ToCsvString(list, emptyToNull);

            // Csv文字列を書込
            writer.Write(text);
        }


        /// <summary>
        /// CSV書き込み処理
        /// </summary>
        public static void Write(List<List<string>> list, StreamWriter writer)
        {
            Write(list, writer, false);
        }


        /// <summary>
        /// CSV文字列をまとめたリストに変換
        /// </summary>
        public static List<List<string>> ToCsvList(string csvString, bool emptyToNull)
        {
            // A null string gives a null list. An empty string gives one row holding a single
            // field, "" or null depending on emptyToNull.
            if (csvString == null) {
                return null;
            }

            List<List<string>> csvList = new List<List<string>>();
            // fieldStart marks the first character of the current field; fieldEnd finishes on the
            // field's separator (a comma or LF) or at csvString.Length.
            int fieldStart = 0;
            int fieldEnd = 0;
            string data = string.Empty;
            List<string> line = new List<string>();

            // 前後の改行は消す(Excel出力時などをCSVに落としたときの改行対応)
            csvString = csvString.Trim("\r\n".ToCharArray());

            // Each pass parses one field and then steps past its separator. Example: a, "b""c" ,d
            // CRLF e gives rows [a, b"c, d] and [e]: the blank before the quote is skipped, the
            // doubled quote collapses, the blank after the closing quote is passed over and the CR
            // before LF is trimmed.
            while (true) {
                // 行頭のホワイトスペースを飛ばす
                while (fieldStart < csvString.Length) {
                    if (csvString[fieldStart] == ' ' || csvString[fieldStart] == Convert.ToChar("\t")) {
                        fieldStart++;
                    }
                    else {
                        break;
                    }
                }

                // A quote as the first non-blank character starts a quoted field, in which commas,
                // line breaks and doubled quotes are content.
                if (fieldStart < csvString.Length && csvString[fieldStart] == Convert.ToChar("\"")) {
                    fieldEnd = fieldStart;
                    while (true) {
                        // A quote directly followed by another is an escaped pair and is stepped
                        // over; the first quote followed by anything else, or by the end of the
                        // text, closes the field.
                        fieldEnd = csvString.IndexOf(Convert.ToChar("\""), fieldEnd + 1);

                        if (fieldEnd < 0) {
                            // An unterminated quoted field gets a closing quote appended, so the
                            // rest of the text becomes that one field.
                            csvString += "\""; fieldEnd = csvString.Length - 1;
                        }
                        if (fieldEnd + 1 == csvString.Length || csvString[fieldEnd + 1] != Convert.ToChar("\"")) {
                            break;  // “の場合は終端
                        }
                        fieldEnd++;   // ”ならスキップ
                    }

                    // The substring includes both quotes: "b""c" spans 6 characters and becomes
                    // b"c once the outer quotes go and the pair collapses.
                    data = csvString.Substring(fieldStart, fieldEnd - fieldStart + 1);
                    data = data.Substring(1, data.Length - 2);  // 先頭と最後の引用符を削除
                    data = data.Replace("\"\"", "\"");  // 引用符をエスケープして表す""を"に変更

                    // Steps past the closing quote and skips everything up to the next comma or
                    // LF, so blanks or a CR after the closing quote are dropped.
                    fieldEnd++;

                    while (fieldEnd < csvString.Length && csvString[fieldEnd] != ',' && csvString[fieldEnd] != Convert.ToChar("\n")) {
                        fieldEnd++;
                    }
                }
                else {
                    fieldEnd = fieldStart;

                    while (fieldEnd < csvString.Length && csvString[fieldEnd] != ',' && csvString[fieldEnd] != Convert.ToChar("\n")) {
                        fieldEnd++;
                    }

                    // An unquoted field runs to the next comma or LF. Inner spaces stay, and
                    // TrimEnd removes trailing whitespace, including the CR of a CRLF.
                    data = csvString.Substring(fieldStart, fieldEnd - fieldStart);
                    data = data.TrimEnd();
                }

                // 空文字ならnullにする?
                if (data == "") {
                    // This check runs after both branches, so a quoted "" also becomes null when
                    // emptyToNull is set.
                    if (emptyToNull) {
                        data = null;
                    }
                }

                // 行に抽出された文字を追加
                line.Add(data);

                // 行末の改行なら行の終了
                if (fieldEnd >= csvString.Length 
                    || csvString[fieldEnd] == Convert.ToChar("\n")) {

                    // 行単位の情報に無駄な領域があるかも知れないのでTrimする
                    line.TrimExcess();

                    // csvListに行単位の情報を追加
                    csvList.Add(line);
                    // Rows are not padded: each row keeps exactly the fields found on its line, so
                    // rows of different widths come back with different counts.
                    line = new List<string>(line.Count);

                    // A trailing comma still yields a final empty field: for "a," the empty field
                    // at position 2 is added first, then fieldEnd equals the length, giving [a,
                    // ""].
                    if (fieldEnd >= csvString.Length) {
                        break;  // 文字列の終わりなので完了
                    }
                }

                // 次の行へ移動
                fieldStart = fieldEnd + 1;
            }

            // 無駄な領域を解放してから返す
            csvList.TrimExcess();
            return csvList;
        }


        /// <summary>
        /// CSV文字列をまとめたリストに変換
        /// </summary>
        public static List<List<string>> ToCsvList(string csvString)
        {
            return ToCsvList(csvString, false);
        }


        /// <summary>
        /// リストをCSV文字列に変換
        /// </summary>
        public static string ToCsvString(List<List<string>> csvList, bool emptyToNull)
        {
            // A null list gives null; an empty list gives an empty string.
            if (csvList == null) {
                return null;
            }

            string csvString = string.Empty;
            string data = string.Empty;

            // Every row, including the last, ends with CRLF. Cells are joined by commas with none
            // after the last cell, and a row with no cells becomes an empty line.
            for (int rowIndex = 0; rowIndex < csvList.Count; rowIndex++) {
                List<string> line = csvList[rowIndex];

                for (int columnIndex = 0; columnIndex < line.Count; columnIndex++) {
                    data = line[columnIndex];

                    // A null cell is written as an empty field, with or without emptyToNull, so
                    // the cells after it keep their columns.
                    if (data == null) {
                        if (emptyToNull) {
                            data = "";
                        }
                    }

                    if (data != null) {
                        // A value is quoted when it holds CR, LF, a quote or a comma, or when it
                        // starts or ends with a space or tab, because ToCsvList would otherwise
                        // split it or drop those blanks. Example: " x" is written with quotes
                        // around it, and q"r is written as "q""r".
                        if (data.IndexOf("\r") > -1
                            || data.IndexOf("\n") > -1
                            || data.IndexOf("\"") > -1
                            || data.IndexOf(Convert.ToString(',')) > -1
                            || data.StartsWith(Convert.ToString(' '))
                            || data.EndsWith(Convert.ToString(' '))
                            || data.StartsWith("\t")
                            || data.EndsWith("\t")) {
                            // 一つ以上のカンマ、二重引用符、行区切り記号を含んでいる
                            // もしくは、書き出す文字の終端がスペースだ

                            // 文字列が改行を含んでいるので"で囲ってSVC仕様として出力する
                            // 文字中に"があるので""として表現する
                            data = data.Replace("\"", "\"\"");
                            data = "\"" + data + "\"";
                        }

                        csvString += data;
                    }

                    if (columnIndex < line.Count - 1) {
                        csvString += Convert.ToString(',');
                    }
                }

                csvString += "\r\n";
            }

            return csvString;
        }


        /// <summary>
        /// リストをCSV文字列に変換
        /// </summary>
        public static string ToCsvString(List<List<string>> csvList)
        {
            return ToCsvString(csvList, false);
        }

        #endregion


        #region method - static

        /// <summary>
        /// 文字エンコードを取得します
        /// </summary>
        private static Encoding GetEncoding(CsvCharEncoding encodeType)
        {
            // Every enum value listed has its own case; any other value leaves encode null.
            Encoding encode = null;

            switch (encodeType) {
            case CsvCharEncoding.ASCII:             
                encode = Encoding.ASCII;              
                break;
            case CsvCharEncoding.SJIS:              
                // Encodings named by string are looked up on each call, and Encoding.GetEncoding
                // throws if the runtime does not support the name.
                encode = Encoding.GetEncoding("shift_jis");     
                break;
            case CsvCharEncoding.ISO8859_1:
                encode = Encoding.GetEncoding("iso-8859-1");
                break;
            case CsvCharEncoding.ISO_2022_JP:       
                encode = Encoding.GetEncoding("iso-2022-jp");   
                break;
            case CsvCharEncoding.CSISO_2022_JP:     
                encode = Encoding.GetEncoding("csISO2022JP");   
                break;
            case CsvCharEncoding.UTF8:              
                // The true argument makes StreamWriter emit a UTF-8 byte order mark; UTF8N below
                // passes false.
                encode = new UTF8Encoding(true);    
                break;
            case CsvCharEncoding.UTF8N:             
                encode = new UTF8Encoding(false);   
                break;
            case CsvCharEncoding.UTF16:             
                encode = Encoding.Unicode;     
                break;
            case CsvCharEncoding.UnicodeBigEndian:  
                encode = Encoding.BigEndianUnicode;   
                break;
            case CsvCharEncoding.EUC_JP:            
                encode = Encoding.GetEncoding("euc-jp");        
                break;
            }
            
            return encode;
        }
        #endregion
    }
}
