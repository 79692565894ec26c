/*
 * Folder helpers build on the common application data folder. They provide a fresh temporary
 * folder there, creation and forced recursive deletion of folders, and a family of folder-picker
 * dialog overloads. GetTempFolderPath relies on DeleteFolder and CreateFolder to hand back an
 * empty folder. Every BrowserDialog overload forwards to the four-parameter version and fills what
 * it lacks with an empty default path, the Desktop root and no folder creation. CreateFolder and
 * DeleteFolder both treat an empty string as the current directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;

namespace Ixvilix.Construction.Systems.Utility
{
    public class SelriniaFolder
    {
        /// <summary>
        /// 一時利用するフォルダのパスを取得する
        /// </summary>
        /// <returns>C:\ProgramData\Ixvilix\Temp\xxxxxxxx.xxx</returns>
        public static string GetTempFolderPath()
        {
            // The random file name gives each call its own folder, e.g.
            // ProgramData\Ixvilix\Temp\a1b2c3d4.e5f.
            string systemFolderPath = Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData);

            // The random file name gives each call its own folder under ProgramData\Ixvilix\Temp.
            string tempPath = Path.Combine(systemFolderPath, @"Ixvilix\Temp\" + Path.GetRandomFileName());
            // Deleting first guarantees an empty folder even if the random name is already in use.
            // The path is returned only after the folder exists.
            DeleteFolder(tempPath);
            CreateFolder(tempPath);
            return tempPath;
        }

        /// <summary>
        /// フォルダを作成する
        /// </summary>
        /// <param name="folderPath">フォルダの指定パス</param>
        public static void CreateFolder(string folderPath)
        {
            // Only the empty string is replaced by the current directory.
            if (folderPath == "")
            {
                folderPath = Directory.GetCurrentDirectory();
            }

            if (!Directory.Exists(folderPath))
            {
                // CreateDirectory also creates any missing parent folders, such as Ixvilix\Temp.
                Directory.CreateDirectory(folderPath);
            }
        }

        /// <summary>
        /// 指定されたパスのフォルダを削除する
        /// </summary>
        /// <param name="folderPath">フォルダの指定パス</param>
        public static void DeleteFolder(string folderPath)
        {
            // An empty string means the current directory, which is then deleted along with its
            // contents.
            if (folderPath == "")
            {
                folderPath = Directory.GetCurrentDirectory();
            }

            if (Directory.Exists(folderPath))
            {
                //その下のディレクトリも再帰的に削除する
                string[] dirs = Directory.GetDirectories(folderPath);
                // Subfolders are handled first, depth first, so their read-only files are already
                // cleared before the final delete.
                foreach (string dir in dirs)
                {
                    DeleteFolder(dir);
                }

                List<string> deleteList = Directory.GetFiles(folderPath).ToList();
                // The folder itself is added so that its own ReadOnly attribute is cleared too.
                deleteList.Add(folderPath);

                FileAttributes att;
                foreach (string filePath in deleteList)
                {
                    att = File.GetAttributes(filePath);

                    // Directory.Delete fails on read-only entries, so only the ReadOnly flag is
                    // removed and the other attributes are kept.
                    if ((att & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        //ReadOnly属性を削除する
                        att = att & ~FileAttributes.ReadOnly;
                        //属性を設定する
                        File.SetAttributes(filePath, att);
                    }
                }

                //フォルダを根こそぎ削除してしまう
                Directory.Delete(folderPath, true);
            }
        }

        /// <summary>
        /// フォルダ選択ダイアログを提供する
        /// </summary>
        /// <param name="description">対象フォルダ選択の説明文言</param>
        /// <returns>選択したフォルダ</returns>
        public static string BrowserDialog(string description)
        {
            // The missing arguments are filled with an empty default path (later the current
            // directory), the Desktop root and no folder creation.
            return BrowserDialog(description, "", Environment.SpecialFolder.Desktop, false);
        }

        /// <summary>
        /// フォルダ選択ダイアログを提供する
        /// </summary>
        /// <param name="description">対象フォルダ選択の説明文言</param>
        /// <param name="isCreateFolder">新規フォルダ作成し場合、【True】を返す</param>
        /// <returns>選択したフォルダ</returns>
        public static string BrowserDialog(string description, bool isCreateFolder)
        {
            return BrowserDialog(description, "", Environment.SpecialFolder.Desktop, isCreateFolder);
        }
        /// <summary>
        /// フォルダ選択ダイアログを提供する
        /// </summary>
        /// <param name="description">対象フォルダ選択の説明文言</param>
        /// <param name="defaultFolderPath">対象フォルダのデフォルトフルパス</param>
        /// <returns>選択したフォルダ</returns>
        public static string BrowserDialog(string description, string defaultFolderPath)
        {
            return BrowserDialog(description, defaultFolderPath, Environment.SpecialFolder.Desktop, false);
        }

        /// <summary>
        /// フォルダ選択ダイアログを提供する
        /// </summary>
        /// <param name="description">対象フォルダ選択の説明文言</param>
        /// <param name="defaultFolderPath">対象フォルダのデフォルトフルパス</param>
        /// <param name="isCreateFolder">新規フォルダ作成し場合、【True】を返す</param>
        /// <returns>選択したフォルダ</returns>
        public static string BrowserDialog(string description, string defaultFolderPath, bool isCreateFolder)
        {

            return BrowserDialog(description, defaultFolderPath, Environment.SpecialFolder.Desktop, isCreateFolder);
        }
        /// <summary>
        /// フォルダ選択ダイアログを提供する
        /// </summary>
        /// <param name="description">対象フォルダ選択の説明文言</param>
        /// <param name="rootFolder">基準フォルダ</param>
        /// <returns>選択したフォルダ</returns>
        public static string BrowserDialog(string description, System.Environment.SpecialFolder rootFolder)
        {
            return BrowserDialog(description, "", rootFolder, false);
        }
        /// <summary>
        /// フォルダ選択ダイアログを提供する
        /// </summary>
        /// <param name="description">対象フォルダ選択の説明文言</param>
        /// <param name="rootFolder">基準フォルダ</param>
        /// <param name="isCreateFolder">新規フォルダ作成し場合、【True】を返す</param>
        /// <returns>選択したフォルダ</returns>
        public static string BrowserDialog(string description, System.Environment.SpecialFolder rootFolder, bool isCreateFolder)
        {
            return BrowserDialog(description, "", rootFolder, isCreateFolder);
        }
        /// <summary>
        /// フォルダ選択ダイアログを提供する
        /// </summary>
        /// <param name="description">対象フォルダ選択の説明文言</param>
        /// <param name="defaultFolderPath">対象フォルダのデフォルトフルパス</param>
        /// <param name="rootFolder">基準フォルダ</param>
        /// <returns>選択したフォルダ</returns>
        public static string BrowserDialog(string description, string defaultFolderPath, System.Environment.SpecialFolder rootFolder)
        {
            return BrowserDialog(description, defaultFolderPath, rootFolder, false);
        }
        /// <summary>
        /// フォルダ選択ダイアログを提供する
        /// </summary>
        /// <param name="description">対象フォルダ選択の説明文言</param>
        /// <param name="defaultFolderPath">対象フォルダのデフォルトフルパス</param>
        /// <param name="rootFolder">基準フォルダ</param>
        /// <param name="isCreateFolder">新規フォルダ作成し場合、【True】を返す</param>
        /// <returns>選択したフォルダ</returns>
        public static string BrowserDialog(string description, string defaultFolderPath, System.Environment.SpecialFolder rootFolder, bool isCreateFolder)
        {
            string returnPath = "";
            // The default folder is created only when requested, non-empty and missing. A failure
            // to create it is ignored and the dialog still opens.
            if (isCreateFolder && !string.IsNullOrEmpty(defaultFolderPath) && !Directory.Exists(defaultFolderPath))
            {
                try
                {
                    Directory.CreateDirectory(defaultFolderPath);
                }
                catch { }
            }
            

            // An empty path falls back to the current directory as the initial selection.
            if (string.IsNullOrEmpty(defaultFolderPath))
            {
                defaultFolderPath = Directory.GetCurrentDirectory();
            }

            FolderBrowserDialog openFolder = new FolderBrowserDialog();
            openFolder.Description = description; // 選択ダイアログの説明文言

            openFolder.SelectedPath = defaultFolderPath;
            openFolder.RootFolder = rootFolder;
            // The new-folder button is shown whatever isCreateFolder says.
            openFolder.ShowNewFolderButton = true;

            DialogResult result = openFolder.ShowDialog();

            // Cancelling or closing the dialog returns an empty string.
            if (result == DialogResult.OK)
            {
                returnPath = openFolder.SelectedPath;
            }
            openFolder.Dispose();

            return returnPath;
        }
    }
}
