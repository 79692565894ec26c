/*
 * Packs files and folders into a zip with DotNetZip and unpacks archives into a folder. Compress
 * writes entry names in UTF-8 and stamps the archive comment with a fixed marker. Extract reads
 * names as UTF-8 only when that marker is present and otherwise reopens the archive with
 * Shift_JIS. Before extracting anything, it resolves every entry path and checks that it stays
 * inside the target folder.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Ionic.Zip;

namespace Ixvilix.Construction.Systems.IO
{
    /// <summary>
    /// 圧縮クラス
    /// </summary>
    public static class SelriniaZip
    {

        /// <summary>
        /// Compress stores this text as the archive comment, and Extract compares against it to
        /// choose how entry names are decoded.
        /// </summary>
        private const string _commentText_UTF8 = "Encoding.UTF8";


        /// <summary>
        /// Zipファイルのパスで圧縮する
        /// </summary>
        /// <param name="sourcePaths">圧縮対象のファイル・ディレクトリのパス群</param>
        /// <param name="zipFilePath">圧縮ファイルのパス</param>
        public static void Compress(IEnumerable<string> sourcePaths, string zipFilePath)
        {
            // すでにファイルが存在する場合は削除
            File.Delete(zipFilePath);

            // 出力先のファイルを開く
            Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(zipFilePath, Encoding.UTF8);

            zip.Comment = _commentText_UTF8;

            // 圧縮
            string extracted_folder_shortcut;
            string root_folder_name;
            foreach (string path in sourcePaths)
            {
                // Files go to the archive root. A directory keeps its own name as the top folder,
                // so C:\work\docs becomes docs/ entries. Paths that are neither a file nor a
                // directory are skipped without error.
                if (File.Exists(path))
                {
                    extracted_folder_shortcut = string.Empty;
                    zip.AddFile(path, extracted_folder_shortcut);
                }
                else if (Directory.Exists(path))
                {
                    root_folder_name = Path.GetFileName(path);
                    zip.AddDirectory(path, root_folder_name);
                }
            }

            // Nothing reaches the zip file on disk until Save.
            zip.Save();
            zip.Dispose();
        }


        /// <summary>
        /// Zipファイルのパスを展開先フォルダで解凍する
        /// </summary>
        /// <param name="zipFilePath">解凍するZipファイルのパス</param>
        /// <param name="extractFolderPath">解凍先フォルダのパス</param>
        public static void Extract(string zipFilePath, string extractFolderPath)
        {
            // 入力元のファイルを開く
            Ionic.Zip.ZipFile zip = new Ionic.Zip.ZipFile(zipFilePath, Encoding.UTF8);

            // Any other comment, including none, is taken to mean Shift_JIS names, so the archive
            // is reopened with that encoding.
            if (zip.Comment != _commentText_UTF8)
            {
                zip.Dispose();

                // 入力元のファイルを開く (SJIS形式でファイル名の文字エンコードを行う)
                zip = new Ionic.Zip.ZipFile(zipFilePath, Encoding.GetEncoding("shift_jis"));
            }

            // 展開先フォルダ外に出るエントリが含まれていないか確認
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(extractFolderPath) ? "." : extractFolderPath);
            // The trailing separator keeps the prefix test exact: without it, an entry resolving
            // to C:\out2\x would pass a check against C:\out.
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                basePath += Path.DirectorySeparatorChar;
            }

            foreach (ZipEntry entry in zip)
            {
                // GetFullPath resolves .. segments, so an entry such as ../x.txt resolves outside
                // basePath and is rejected before any file is extracted. The comparison ignores
                // case.
                string entryPath = Path.GetFullPath(Path.Combine(basePath, entry.FileName));
                if (!entryPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase))
                {
                    zip.Dispose();
                    throw new IOException("Zip entry is outside the extract folder: " + entry.FileName);
                }
            }

            // Files already in the target are overwritten without prompting, and finally disposes
            // the archive whether extraction succeeds or throws.
            try
            {
                // 展開
                zip.ExtractAll(extractFolderPath, Ionic.Zip.ExtractExistingFileAction.OverwriteSilently);
            }
            finally
            {
                zip.Dispose();
            }
        }
    }
}
