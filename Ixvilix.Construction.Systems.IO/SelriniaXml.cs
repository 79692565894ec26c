/*
 * Serializes one object of a caller-given class to an XML file with XmlSerializer and reads it
 * back. With recovery on, each successful read copies the file to a .bak beside it. A failed read
 * copies the broken file to a timestamped .err, restores the .bak over the original and
 * deserializes again. Recovery therefore needs an earlier successful read to have left a .bak.
 */
using System;
using System.IO;
using System.Xml.Serialization;

using Ixvilix.Construction.Systems.Utility;

namespace Ixvilix.Construction.Systems.IO
{
    /// <summary>
    /// コレクションクラスをXML出力する
    /// </summary>
    public static class SelriniaXml
    {
        /// <summary>
        /// XMLファイルを読み込む
        /// </summary>
        /// <typeparam name="XMLType">読み込むXMLファイルと対応するクラス</typeparam>
        /// <param name="filePath">XMLファイルパス</param>
        /// <returns>読み込まれたクラス</returns>
        public static XMLType Read<XMLType>(string filePath, bool isRecoveryFromException) where XMLType : class
        {
            // Example: data\app.xml gives the backup data\app.bak and the error copy
            // data\app.<yyyyMMddHHmmss>.err; the extension is replaced, not appended to.
            string directoryName             = Path.GetDirectoryName(filePath);
            string fileName                  = Path.GetFileName(filePath);
            string fileNameBackUp            = Path.GetFileNameWithoutExtension(fileName) + ".bak";
            string fileNameBackUpPath        = Path.Combine(directoryName, fileNameBackUp);
            string fileNameErrBackUp         = Path.GetFileNameWithoutExtension(fileName) + "." + SelriniaConvert.ToString(DateTime.Now, "yyyyMMddHHmmss") + ".err";
            string fileNameErrBackUpPath     = Path.Combine(directoryName, fileNameErrBackUp);

            // XmlSerializer クラスの新しいインスタンスを初期化
            XmlSerializer serializer = new XmlSerializer(typeof(XMLType));
            // FileMode.Open requires the file to exist, so a missing file throws before any
            // recovery step runs.
            FileStream fileStream = new FileStream(filePath, FileMode.Open);

            Exception ex = null;
            // XMLの逆シリアル化
            XMLType _class = null;

            try {
                _class = (XMLType)serializer.Deserialize(fileStream);
            }
            catch (Exception err) {
                // With recovery on, the exception is kept only as a flag for the rollback below;
                // otherwise it propagates once finally has closed the stream.
                if (isRecoveryFromException) {
                    ex = err;
                }
                else {
                    throw;  // 再スロー
                }
            }
            finally {
                // ストリームを閉じる
                fileStream.Close();
                fileStream.Dispose();
            }

            if (isRecoveryFromException) {
                if (ex != null) {
                    // The broken file is copied aside first because the next copy overwrites it.
                    // If the .bak is missing, File.Copy throws here, and an exception from the
                    // retry propagates to the caller.
                    File.Copy(filePath, fileNameErrBackUpPath, true);   // 現状のファイルからバックアップを作る

                    File.Copy(fileNameBackUpPath, filePath, true);  // ロールバックする

                    fileStream = new FileStream(filePath, FileMode.Open);   // ロールバック内容でリトライ

                    try {
                        // XMLの逆シリアル化
                        _class = (XMLType)serializer.Deserialize(fileStream);
                    }
                    finally {
                        // ストリームを閉じる
                        fileStream.Close();
                        fileStream.Dispose();
                    }
                }
                else {
                    // A .bak is made only from a file that has just deserialized, so each backup
                    // holds a state that was readable when it was made.
                    File.Copy(filePath, fileNameBackUpPath, true);  // 現時点の読み込めるファイルにバックアップする
                }
            }

            return _class;
        }


        /// <summary>
        /// XMLファイルを読み込む
        /// </summary>
        /// <typeparam name="XMLType">読み込むXMLファイルと対応するクラス</typeparam>
        /// <param name="filePath">XMLファイルパス</param>
        /// <returns>読み込まれたクラス</returns>
        public static XMLType Read<XMLType>(string filePath) where XMLType : class
        {
            return Read<XMLType>(filePath, false);
        }


        /// <summary>
        /// XMLファイルの書き込みを行う
        /// </summary>
        /// <typeparam name="XMLType">XMLファイルと対応するクラス</typeparam>
        /// <param name="xmlClass">XMLファイルで書き込むクラス</param>
        /// <param name="filePath">XMLファイルのパス</param>
        public static void Write<XMLType>(XMLType xmlClass, string filePath) where XMLType : class
        {
            // XmlSerializer クラスの新しいインスタンスを初期化
            XmlSerializer serializer = new XmlSerializer(typeof(XMLType));

            // 対応するファイルのストリームを生成
            FileStream fileStream = new FileStream(filePath, FileMode.Create);

            // FileMode.Create has already emptied any existing file, so the file ends up holding
            // only this object's XML.
            try {
                // XMLのシリアル化
                serializer.Serialize(fileStream, xmlClass);
            }
            finally {
                // ストリームを閉じる
                fileStream.Close();
                fileStream.Dispose();
            }
        }
    }
}
