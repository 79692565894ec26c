/*
 * Symmetric encryption helpers over Triple DES or AES. The byte-array overloads do the cipher
 * work, and the string overloads wrap them: Encrypt(string) turns UTF-8 text into a lowercase hex
 * string, and Decrypt(string) parses that hex back and decodes it as UTF-8. Every call goes
 * through GetAlgorithm, which builds a fresh provider and derives both key and IV from the
 * caller's key bytes via ResizeBytesArray. So no IV is stored with the ciphertext, and the same
 * key and input always give the same output. Decrypt reports failure by returning null rather than
 * throwing.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Security.Cryptography;

namespace Ixvilix.Construction.Systems.Utility
{
    /// <summary>
    /// 暗号処理を定義するクラスです
    /// </summary>
    public class SelriniaCrypt
    {
        /// <summary>
        /// 暗号アルゴリズムを指定します
        /// </summary>
        public enum CryptType : int
        {
            /// <summary>トリプルDESにより暗号化を行います（64bit）</summary>
            TriDES = 0,

            /// <summary>AESにより暗号化を行います（128bit）</summary>
            AES = 1,
        }

        /// <summary>
        /// 選択された暗号アルゴリズムによる暗号化を行います。入力引数 valueが nullの場合は、nullを返します。
        /// </summary>
        /// <param name="cryptType">暗号アルゴリズムの指示</param>
        /// <param name="key">暗号アルゴリズムそのものに求められる形式での暗号キー</param>
        /// <param name="value">暗号化対象バイト文字列</param>
        /// <returns>暗号化済バイト文字列</returns>
        public static byte[] Encrypt(CryptType cryptType, byte[] key, byte[] value)
        {
            // A null value returns before any provider is created. An empty array is still
            // encrypted and, under the providers' default PKCS7 padding, yields one full block (8
            // bytes for Triple DES, 16 for AES).
            if (value == null) { return null; }
            byte[] result;
            // 暗号化アルゴリズム オブジェクトの作成 
            SymmetricAlgorithm algorithm = GetAlgorithm(cryptType, key);
            // 暗号化結果を格納するメモリストリーム
            MemoryStream stream = new MemoryStream();
            // 暗号化のストリームを作成 
            CryptoStream encryptStream = new CryptoStream(stream, algorithm.CreateEncryptor(), CryptoStreamMode.Write);
            // 指定バイト配列を書く 
            encryptStream.Write(value, 0, value.Length);
            // 暗号化をする 
            encryptStream.FlushFinalBlock();
            // ストリームを閉じる 
            encryptStream.Close();
            // 結果が入っているストリームを取得 
            result = stream.ToArray();
            // 暗号化が終わったストリームを閉じる 
            stream.Close();
            // Output length is the input rounded up to the next whole block, with a full extra
            // block when already aligned: 20 bytes under AES gives 32, and 16 bytes also gives 32.
            return result;
        }

        /// <summary>
        /// 暗号アルゴリズムによる暗号化を行います。入力引数 valueが nullの場合は、nullを返します。
        /// </summary>
        /// <param name="cryptType">暗号アルゴリズムの指示</param>
        /// <param name="key">暗号キー</param>
        /// <param name="value">暗号化対象文字列</param>
        /// <returns>暗号化済文字列</returns>
        public static string Encrypt(CryptType cryptType, string key, string value)
        {
            if (value == null) { return null; }
            // BitConverter yields uppercase pairs joined by dashes, so bytes 0x0A, 0xFF become
            // 0A-FF and then 0aff, the form ConvertStringBytes reads back in Decrypt(string). The
            // key text is taken as UTF-8 bytes and sized later by ResizeBytesArray, so any length
            // is accepted.
            return BitConverter.ToString(Encrypt(cryptType,
                Encoding.UTF8.GetBytes(key),
                Encoding.UTF8.GetBytes(value))).ToLower().Replace("-", "");
        }

        /// <summary>
        /// 選択された暗号アルゴリズムによる暗号化解除を行います。データ不一致エラーが発生した場合 nullを返します。
        /// </summary>
        /// <param name="cryptType">暗号アルゴリズムの指示</param>
        /// <param name="key">暗号アルゴリズムそのものに求められる形式での暗号キー</param>
        /// <param name="value">暗号化解除対象バイト文字列</param>
        /// <returns>暗号化解除済バイト文字列</returns>
        public static byte[] Decrypt(CryptType cryptType, byte[] key, byte[] value)
        {
            if (value == null) { return null; }
            byte[] result;
            // Built outside the try block, so an unknown cryptType still throws ArgumentException
            // instead of turning into a null result.
            SymmetricAlgorithm algorithm = GetAlgorithm(cryptType, key);
            MemoryStream stream = new MemoryStream();
            CryptoStream decryptStream = new CryptoStream(stream, algorithm.CreateDecryptor(), CryptoStreamMode.Write);
            try
            {
                decryptStream.Write(value, 0, value.Length);
                // FlushFinalBlock checks and removes the padding, so a wrong key or truncated
                // input usually throws here, though a wrong key can also pass that check and
                // produce garbage bytes.
                decryptStream.FlushFinalBlock();
                decryptStream.Close();
            }
            catch
            {
                // Any exception from writing or finalizing becomes null, the same value a null
                // input gives, so callers cannot tell the two apart.
                stream.Close();
                return null;
            }
            result = stream.ToArray();
            stream.Close();
            return result;
        }

        /// <summary>
        /// 暗号アルゴリズムによる暗号化解除を行います。入力引数 valueが nullの場合は、nullを返します。
        /// </summary>
        /// <param name="cryptType">暗号アルゴリズムの指示</param>
        /// <param name="key">暗号キー</param>
        /// <param name="value">暗号化解除対象文字列</param>
        /// <returns>暗号化解除済文字列</returns>
        public static string Decrypt(CryptType cryptType, string key, string value)
        {
            if (value == null) { return null; }
            // ConvertStringBytes never rejects malformed hex; it yields some bytes that then
            // usually fail decryption, giving null.
            byte[] result = Decrypt(cryptType,
                Encoding.UTF8.GetBytes(key),
                ConvertStringBytes(value));
            if (result == null) { return null; }
            return Encoding.UTF8.GetString(result);
        }

        #region 内部実装

        /// <summary>
        /// GetAlgorithm暗号化アルゴリズム オブジェクトの取得メソッドの失敗メッセージ
        /// </summary>
        private static readonly string ERR0010 = "HashType";

        /// <summary>
        /// GetAlgorithm暗号化アルゴリズム オブジェクトの取得メソッドの失敗メッセージ
        /// </summary>
        private static readonly string ERR0010STR = "ハッシュアルゴリズムが指定されていません";

        /// <summary>
        /// 指定したアルゴリズムにより暗号化アルゴリズム オブジェクトを取得します。
        /// </summary>
        /// <param name="cryptType">指定するアルゴリズム</param>
        /// <param name="key">暗号キー</param>
        /// <returns>取得した暗号化アルゴリズム オブジェクト</returns>
        private static SymmetricAlgorithm GetAlgorithm(CryptType cryptType, byte[] key)
        {
            SymmetricAlgorithm result;
            // Each branch sizes key and IV to the provider's own default lengths (24-byte key and
            // 8-byte IV for Triple DES, 32-byte key and 16-byte IV for AES), read from the freshly
            // generated Key and IV before they are overwritten.
            switch (cryptType)
            {
                case CryptType.TriDES:
                    TripleDESCryptoServiceProvider tripleDES = new TripleDESCryptoServiceProvider();
                    tripleDES.Key = ResizeBytesArray(key, tripleDES.Key.Length);
                    // The IV comes from the same key bytes, only cut or folded to IV length, which
                    // lets Decrypt rebuild it from the key alone.
                    tripleDES.IV = ResizeBytesArray(key, tripleDES.IV.Length);
                    result = tripleDES;
                    break;
                case CryptType.AES:
                    AesCryptoServiceProvider aes = new AesCryptoServiceProvider();
                    aes.Key = ResizeBytesArray(key, aes.Key.Length);
                    aes.IV = ResizeBytesArray(key, aes.IV.Length);
                    result = aes;
                    break;
                default:
                    // Reached for any integer cast to CryptType that matches neither member;
                    // parameter name and message come from the ERR0010 fields.
                    throw new ArgumentException(ERR0010STR, ERR0010);
            }
            return result;
        }

        /// <summary>
        /// バイト配列をサイズ調整し、長すぎるバイトについては排他的論理和で折り畳んで使用します。
        /// </summary>
        /// <param name="bytes">元バイト配列</param>
        /// <param name="size">リサイズ後のサイズ</param>
        /// <returns>リサイズ後バイト配列</returns>
        private static byte[] ResizeBytesArray(byte[] bytes, int size)
        {
            // New arrays are zero-filled, so a shorter key is padded with zero bytes on the right
            // and a key of equal length is copied unchanged.
            byte[] newBytes = new byte[size];
            if (bytes.Length <= size)
            {
                for (int i = 0; i < bytes.Length; i++) { newBytes[i] = bytes[i]; }
            }
            else
            {
                // Longer input is folded: byte i is XORed into slot i mod size. With size 4 and
                // six bytes b0..b5 the result is b0^b4, b1^b5, b2, b3.
                int j = 0;
                for (int i = 0; i < bytes.Length; i++)
                {
                    newBytes[j++] ^= bytes[i];
                    if (j >= newBytes.Length) { j = 0; }
                }
            }
            return newBytes;
        }

        /// <summary>
        /// 16進数文字列からバイト配列を取得します。
        /// </summary>
        /// <param name="value">変換元文字列</param>
        /// <returns>バイト配列</returns>
        private static byte[] ConvertStringBytes(string value)
        {
            // Two characters make one byte, high nibble first, so 0aff gives 0x0A, 0xFF. An
            // odd-length string gets '0' after its last character, so abc gives 0xAB, 0xC0, and an
            // empty string gives an empty array.
            MemoryStream stream = new MemoryStream();
            char[] chars = value.ToCharArray();
            char[] twoChar = new char[2];
            int max = chars.Length;
            for (int i = 0; i < max; i += 2)
            {
                twoChar[0] = chars[i];
                if (i + 1 < max) { twoChar[1] = chars[i + 1]; }
                else { twoChar[1] = '0'; }
                byte keyByte = (byte)((ConvertByte(twoChar[0]) << 4) | (ConvertByte(twoChar[1])));
                stream.WriteByte(keyByte);
            }
            return stream.ToArray();
        }

        /// <summary>
        /// 文字 1つからバイトを算出します。
        /// </summary>
        /// <param name="ch">16進数文字</param>
        /// <returns>バイト値</returns>
        private static byte ConvertByte(char ch)
        {
            ch = char.ToLower(ch);
            switch (ch)
            {
                case '0': return 0x0;
                case '1': return 0x1;
                case '2': return 0x2;
                case '3': return 0x3;
                case '4': return 0x4;
                case '5': return 0x5;
                case '6': return 0x6;
                case '7': return 0x7;
                case '8': return 0x8;
                case '9': return 0x9;
                case 'a': return 0xA;
                case 'b': return 0xB;
                case 'c': return 0xC;
                case 'd': return 0xD;
                case 'e': return 0xE;
                case 'f': return 0xF;
            }
            // Any character that is not a hex digit, in either case, counts as 0 instead of
            // raising an error.
            return 0x0;
        }

        #endregion
    }
}
