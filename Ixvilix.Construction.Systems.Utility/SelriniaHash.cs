/*
 * The class computes plain hashes and keyed HMACs over byte arrays or UTF-8 strings, and MD5 over
 * file contents; string results are lowercase hex without separators. The byte-array GetHash does
 * the hashing. The string overload encodes its inputs and formats the result, and both GetHashList
 * overloads call the matching GetHash once per element, keeping the order. GetFileHashOnMD5
 * streams the file and produces the same hex format.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Collections.Generic;

namespace Ixvilix.Construction.Systems.Utility
{
    public class SelriniaHash
    {
        #region ===== エラー定義 =====

        /// <summary>
        /// These are the parameter name and message of the exception thrown for an unsupported
        /// HashType.
        /// </summary>
        static readonly string ERR0010 = @"HashType";
        static readonly string ERR0010STR = @"ハッシュアルゴリズムが指定されていません";
        #endregion

        /// <summary>
        /// As GetHash maps them, SHA1_512 and SHA1_256 compute SHA-512 and SHA-256, and the MAC
        /// members compute HMAC with SHA-512, SHA-256 or MD5.
        /// </summary>
        public enum HashType
        {
            // ReSharper disable once InconsistentNaming
            SHA1_512,

            // ReSharper disable once InconsistentNaming
            SHA1_256,
            MD5,
            // ReSharper disable once InconsistentNaming
            MACSHA1_512,
            // ReSharper disable once InconsistentNaming
            MACSHA1_256,
            MACMD5
        }

        /// <summary>
        /// ハッシュ文字を取得
        /// </summary>
        /// <param name="hashType">ハッシュタイプ</param>
        /// <param name="key">暗号化キー</param>
        /// <param name="value">バリュー</param>
        /// <returns></returns>
        public static byte[] GetHash(HashType hashType, byte[] key, byte[] value)
        {
            // A null value gives null. key is used only by the MAC types, whose constructors
            // reject a null key; the other types ignore it.
            if (value == null) return null;

            byte[] result;

            switch (hashType)
            {

                case HashType.MD5:
                    {

                        // Output lengths are 16 bytes for MD5 and HMACMD5, 32 bytes for the 256
                        // types and 64 bytes for the 512 types.
                        MD5 hash = new MD5Cng();
                        result = hash.ComputeHash(value);
                    }

                    break;
                case HashType.MACMD5:
                    {
                        HMACMD5 hash = new HMACMD5(key);
                        result = hash.ComputeHash(value);
                    }

                    break;
                case HashType.MACSHA1_512:
                    {
                        HMACSHA512 hash = new HMACSHA512(key);
                        result = hash.ComputeHash(value);
                    }

                    break;
                case HashType.MACSHA1_256:
                    {
                        HMACSHA256 hash = new HMACSHA256(key);
                        result = hash.ComputeHash(value);
                    }

                    break;
                case HashType.SHA1_512:
                    {
                        SHA512Managed hash = new SHA512Managed();
                        result = hash.ComputeHash(value);
                    }

                    break;
                case HashType.SHA1_256:
                    {
                        SHA256Managed hash = new SHA256Managed();
                        result = hash.ComputeHash(value);
                    }

                    break;

                default:
                    // Any value outside the six members lands here.
                    throw new ArgumentNullException(ERR0010, ERR0010STR);

            }
            return result;
        }

        /// <summary>
        /// ハッシュ文字を取得
        /// </summary>
        /// <param name="hashType">ハッシュタイプ</param>
        /// <param name="key">暗号化キー</param>
        /// <param name="value">バリュー</param>
        /// <returns></returns>
        public static string GetHash(HashType hashType, string key, string value)
        {
            if (value == null) return null;

            // key and value are hashed as their UTF-8 bytes; a null key stays null, which only the
            // keyed (MAC) types refuse.
            byte[] hashValue = GetHash(hashType, key == null ? null : Encoding.UTF8.GetBytes(key), Encoding.UTF8.GetBytes(value));

            // Dashes are removed and the text lowercased: bytes 0A FF give 0aff, and an MD5 hash
            // gives 32 characters.
            return BitConverter.ToString(hashValue).ToLower().Replace("-", "");
        }

        /// <summary>
        /// ハッシュ文字を取得
        /// </summary>
        /// <param name="hashType">ハッシュタイプ</param>
        /// <param name="key">暗号化キー</param>
        /// <param name="values">バリュー</param>
        /// <returns></returns>
        public static List<byte[]> GetHashList(HashType hashType, byte[] key, List<byte[]> values)
        {

            List<byte[]> resultHashBytes = new List<byte[]>();

            // A null list throws, and a null element gives a null entry at the same position.
            foreach (byte[] value in values)
            {
                resultHashBytes.Add(GetHash(hashType, key, value));
            }

            return resultHashBytes;
        }

        /// <summary>
        /// ハッシュ文字を取得
        /// </summary>
        /// <param name="hashType">ハッシュタイプ</param>
        /// <param name="key">暗号化キー</param>
        /// <param name="values">バリュー</param>
        /// <returns></returns>
        public static List<string> GetHashList(HashType hashType, string key, List<string> values)
        {

            List<string> resultHash = new List<string>();

            // A null list throws, and each null string gives a null entry at the same position.
            foreach (string value in values)
            {
                resultHash.Add(GetHash(hashType, key, value));
            }

            return resultHash;
        }

        /// <summary>
        /// ファイルのMD5ハッシュ値
        /// </summary>
        /// <returns></returns>
        public static string GetFileHashOnMD5(string filePath)
        {
            //ハッシュ値を求めるファイルを開く
            System.IO.FileStream fs = new System.IO.FileStream(
                filePath,
                System.IO.FileMode.Open,
                System.IO.FileAccess.Read,
                System.IO.FileShare.Read);

            //MD5CryptoServiceProviderオブジェクトを作成
            System.Security.Cryptography.MD5CryptoServiceProvider md5 =
                new System.Security.Cryptography.MD5CryptoServiceProvider();

            //ハッシュ値を計算する
            byte[] bs = md5.ComputeHash(fs);

            //リソースを解放する
            fs.Close();

            //byte配列を16進数の文字列に変換（"x2"で小文字の16進数を指定している）
            System.Text.StringBuilder result = new System.Text.StringBuilder();
            // The file was opened read-only with FileShare.Read, so a missing file or another
            // handle open for writing makes the open throw. Each byte becomes two lowercase hex
            // digits, matching the string form of GetHash, so an MD5 hash gives 32 characters.
            foreach (byte b in bs)
            {
                result.Append(b.ToString("x2"));
            }

            return result.ToString();

        }
    }
}
