/*
 * Tests the file, folder and drive helpers against a scratch folder from TempFolder. It covers
 * wildcard existence checks, file counts and sizes, encoding detection, folder creation and
 * deletion, temporary folders and drive queries. ModalAnswer supplies the answers to the open,
 * save and folder-browse dialogs. Changes to process-wide state, such as the current directory,
 * are undone in a finally block.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Ixvilix.Construction.Systems.Utility;
using Ixvilix.Construction.Tests.Shared;
using Xunit;

namespace Ixvilix.Construction.Tests.Utility
{
    public class FileSystemTests
    {
        [Fact] // U7
        public void File_ExistsCountSizeAndEncoding()
        {
            using (var temp = new TempFolder())
            {
                // Eight full-width characters at two bytes each in Shift_JIS give the 16 bytes
                // checked below.
                File.WriteAllText(temp["a.csv"], "日本語のテキスト", Encoding.GetEncoding("shift_jis"));
                File.WriteAllText(temp["b.txt"], "abc");
                Directory.CreateDirectory(temp["sub"]);
                Assert.True(SelriniaFile.Exists(temp["*.csv"]));
                Assert.True(SelriniaFile.Exists(temp["b.t?t"]));
                Assert.False(SelriniaFile.Exists(temp["*.xml"]));
                // A pattern under a folder that does not exist gives false, not an exception.
                Assert.False(SelriniaFile.Exists(temp["none/*.csv"]));
                Assert.True(SelriniaFile.Exists(temp["b.txt"]));
                Assert.Equal(2, SelriniaFile.Count(temp.Path));    // files only
                Assert.Equal(0, SelriniaFile.Count(temp["none"]));
                Assert.Equal(16, SelriniaFile.Size(temp["a.csv"]));
                // A missing file has size 0.
                Assert.Equal(0, SelriniaFile.Size(temp["none.csv"]));
                // 932 is the Shift_JIS code page, the encoding the file was written in.
                Assert.Equal(932, SelriniaFile.CheckEncoding(temp["a.csv"]).CodePage);
                // Another handle holds write access while sharing reads, so the detection has to
                // open the file with sharing that tolerates a writer.
                using (new FileStream(temp["a.csv"], FileMode.Open, FileAccess.Write, FileShare.Read))   // being written elsewhere
                    Assert.Equal(932, SelriniaFile.CheckEncoding(temp["a.csv"]).CodePage);
                string current = Directory.GetCurrentDirectory();
                // The current directory is shared by the whole process, so it is changed only for
                // the relative pattern below and put back in the finally block.
                Directory.SetCurrentDirectory(temp.Path);
                try { Assert.True(SelriniaFile.Exists("*.csv")); }    // no folder part: the current one
                finally { Directory.SetCurrentDirectory(current); }
            }
        }

        [Fact] // U7
        public void File_OpenAndSaveDialogsGiveTheChosenFile()
        {
            using (var temp = new TempFolder())
            using (new ModalAnswer(temp["a.csv"], temp["new/out.csv"]))
            {
                File.WriteAllText(temp["a.csv"], "x");
                Assert.Equal(temp["a.csv"], SelriniaFile.OpenDialog(temp["a.csv"], "csv", "CSV|*.csv", false));
                // The folder "new" did not exist beforehand; with the last argument true, the test
                // expects it to exist once the dialog returns.
                Assert.Equal(temp["new/out.csv"], SelriniaFile.SaveDialog(temp["new/out.csv"], "csv", "CSV|*.csv", true));
                Assert.True(Directory.Exists(temp["new"]));
                // The test expects null for this and the next dialog, which its comments call
                // cancelled; ModalAnswer was given only the two paths accepted above.
                Assert.Null(SelriniaFile.SaveDialog(temp["b.csv"], "csv", "CSV|*.csv", false));   // cancelled
                Assert.Null(SelriniaFile.SaveDialog("", "csv", "CSV|*.csv", true));                // no default path, cancelled
            }
        }

        [Theory]
        [InlineData("utf-8n", "utf-8")]
        [InlineData("utf-8", "utf-8")]          // with BOM
        [InlineData("euc-jp", "euc-jp")]
        [InlineData("iso-2022-jp", "iso-2022-jp")]
        [InlineData("utf-16", "utf-16")]        // zero bytes after ASCII: UTF-16, its BOM gives the byte order
        [InlineData("us-ascii", "shift_jis")]   // undecidable: Shift_JIS by default
        public void File_DetectsEncodings(string written, string detected)
        {
            using (var temp = new TempFolder())
            {
                // "utf-8n" means UTF-8 without a byte order mark, which Encoding.GetEncoding
                // cannot name, so the encoding is built directly.
                Encoding encoding = written == "utf-8n" ? new UTF8Encoding(false) : Encoding.GetEncoding(written);
                // The ASCII prefix gives UTF-16 its zero bytes, and the Japanese part gives the
                // multi-byte encodings the bytes that tell them apart; plain text has neither.
                string text = written == "us-ascii" ? "plain text" : "Text: 日本語のテキストを書きました。";
                File.WriteAllText(temp["t.txt"], text, encoding);
                Assert.Equal(Encoding.GetEncoding(detected).CodePage, SelriniaFile.CheckEncoding(temp["t.txt"]).CodePage);
                // With the second argument false, undecidable text gives null instead of the
                // Shift_JIS default.
                if (written == "us-ascii") Assert.Null(SelriniaFile.CheckEncoding(temp["t.txt"], false));
            }
        }

        [Fact] // U8
        public void Folder_CreatesDeletesAndGivesTempFolders()
        {
            using (var temp = new TempFolder())
            {
                string nested = temp["a/b/c"];
                SelriniaFolder.CreateFolder(nested);
                Assert.True(Directory.Exists(nested));
                File.WriteAllText(Path.Combine(nested, "ro.txt"), "x");
                // A read-only file inside the tree must not stop the recursive delete.
                File.SetAttributes(Path.Combine(nested, "ro.txt"), FileAttributes.ReadOnly);
                SelriniaFolder.DeleteFolder(temp["a"]);
                Assert.False(Directory.Exists(temp["a"]));
                SelriniaFolder.DeleteFolder(temp["a"]);    // already gone: nothing to do
            }

            string first = SelriniaFolder.GetTempFolderPath();
            string second = SelriniaFolder.GetTempFolderPath();
            try
            {
                // Each call yields a new, empty folder, removed again in the finally block;
                // Directory.Delete would throw there had a folder not been created.
                Assert.NotEqual(first, second);
                Assert.Empty(Directory.GetFileSystemEntries(first));
                Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), first);
            }
            finally
            {
                Directory.Delete(first);
                Directory.Delete(second);
            }
        }

        [Fact] // U8
        public void Folder_BrowseDialogGivesTheChosenFolder()
        {
            // Single fails the test unless the dialog has exactly one button labelled OK.
            Action<Form> ok = form => form.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            using (var temp = new TempFolder())
            using (new ModalAnswer(ok))
            {
                // The third argument true leaves the chosen but missing folder existing
                // afterwards.
                Assert.Equal(temp["made"], SelriniaFolder.BrowserDialog("保存先", temp["made"], true));
                Assert.True(Directory.Exists(temp["made"]));
                // The test takes this second browse as cancelled; the browser then gives an empty
                // string, where SaveDialog gives null.
                Assert.Equal("", SelriniaFolder.BrowserDialog("保存先", temp.Path));   // cancelled
            }
        }

        [Fact] // U12
        public void Drive_ReportsTypeSpaceAndReadiness()
        {
            using (var temp = new TempFolder())
            {
                Assert.Equal(DriveType.Fixed, SelriniaDrive.GetDriveType(temp.Path));
                Assert.True(SelriniaDrive.GetFreeSpace(temp.Path) > 0);
                Assert.True(SelriniaDrive.IsReadReady(temp.Path));
                Assert.True(SelriniaDrive.IsWriteReady(temp.Path));
                // A missing folder is reported as not writable rather than throwing.
                Assert.False(SelriniaDrive.IsWriteReady(temp["missing"]));
                Assert.Empty(Directory.GetFiles(temp.Path));    // the probe file is gone
            }
        }
    }
}
