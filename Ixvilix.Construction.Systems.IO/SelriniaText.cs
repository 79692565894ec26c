/*
 * Reads a whole text file into one string with an Encoding chosen by the caller, and closes the
 * reader in a finally block even if reading throws.
 */
using System.Text;
using System.IO;

namespace Ixvilix.Construction.Systems.IO
{
    /// <summary>
    /// テキストクラス
    /// </summary>
    public static class SelriniaText
    {
        /// <summary>
        /// テキストファイルから文字列を読込む
        /// </summary>
        /// <param name="filePath">テキストファイルパス</param>
        /// <param name="encoding">文字コード形式</param>
        /// <returns>テキストファイル内の文字列</returns>
        public static string Read(string filePath, Encoding encoding)
        {
            // テキストファイルのエンコードを指定してリードオープン
            StreamReader reader = new StreamReader(filePath, encoding);
            string text;

            // This StreamReader constructor detects byte order marks, so a file that starts with
            // one is decoded by the mark rather than by encoding.
            try {
                // テキストファイル内の文字列を全て取得
                text = reader.ReadToEnd();
            }
            finally {
                // ストリームリーダを閉じる
                reader.Close();
                reader.Dispose();
            }

            return text;
        }
    }
}
