/*
 * Checks the Selrinia file helpers against real files in a TempFolder. The areas covered are CSV
 * writing, reading and parsing in many encodings, text reading, XML persistence with backup
 * recovery, zip compression and extraction, and image loading. The tests that touch files write
 * their inputs with plain .NET calls or DotNetZip's ZipFile, run one helper, and read the result
 * back on their own. The temp folder is disposed at the end of each such test.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using Ionic.Zip;
using Ixvilix.Construction.Systems.IO;
using Ixvilix.Construction.Tests.Shared;
using Xunit;
using Csv = Ixvilix.Construction.Systems.IO.SelriniaCsv.CsvCharEncoding;

namespace Ixvilix.Construction.Tests.IO
{
    public class IOTests
    {
        /// <summary>
        /// Turns literal string arrays into the List&lt;List&lt;string&gt;&gt; shape that the CSV
        /// API reads and writes.
        /// </summary>
        private static List<List<string>> Rows(params string[][] rows) { return rows.Select(r => r.ToList()).ToList(); }

        [Theory] // I1: each encoding keeps the text; the first byte shows its byte-order mark or none
        [InlineData(Csv.ASCII, "Ascii", 0x69)]
        [InlineData(Csv.ISO8859_1, "Ãçcènt", 0x69)]
        [InlineData(Csv.SJIS, "日本ｶﾅ", 0x69)]
        [InlineData(Csv.ISO_2022_JP, "日本語", 0x69)]
        [InlineData(Csv.CSISO_2022_JP, "日本ｶﾅ", 0x69)]
        [InlineData(Csv.UTF8, "日本ｶﾅ", 0xEF)]
        [InlineData(Csv.UTF8N, "日本ｶﾅ", 0x69)]
        [InlineData(Csv.UTF16, "日本ｶﾅ", 0xFF)]
        [InlineData(Csv.UnicodeBigEndian, "日本ｶﾅ", 0xFE)]
        [InlineData(Csv.EUC_JP, "日本ｶﾅ", 0x69)]
        public void Csv_RoundTripsInEachEncoding(Csv encoding, string text, int firstByte)
        {
            using (var temp = new TempFolder())
            {
                // The first row's second cell adds a comma, and the second row's adds a quote pair
                // and a CRLF, so every encoding must also carry quoted fields.
                var rows = Rows(new[] { "id", text + ", x" }, new[] { "2", "\"" + text + "\"\r\nend" });
                SelriniaCsv.Write(rows, temp["t.csv"], encoding, false);
                // 0x69 is the 'i' of "id", meaning no byte-order mark. 0xEF, 0xFF and 0xFE begin
                // the UTF-8, UTF-16 little-endian and UTF-16 big-endian marks.
                Assert.Equal(firstByte, File.ReadAllBytes(temp["t.csv"])[0]);
                // Assert.Equal compares the nested lists cell by cell.
                Assert.Equal(rows, SelriniaCsv.Read(temp["t.csv"], encoding));
            }
        }

        [Fact]
        public void Csv_QuotesWhatWouldNotSurviveAndReadsItBack()
        {
            // Leading and trailing spaces need quotes because unquoted fields are trimmed on
            // reading, while an empty cell stays bare.
            var rows = Rows(new[] { " lead", "trail ", "a,b", "q\"x", "multi\nline", "", "\ttab", "plain" });
            string text = SelriniaCsv.ToCsvString(rows);
            // Embedded quotes are doubled, the newline stays raw inside its quotes, and the row
            // ends with CRLF.
            Assert.Equal("\" lead\",\"trail \",\"a,b\",\"q\"\"x\",\"multi\nline\",,\"\ttab\",plain\r\n", text);
            Assert.Equal(rows, SelriniaCsv.ToCsvList(text));
        }

        [Fact]
        public void Csv_ParsingRules()
        {
            // Spaces around an unquoted field are trimmed, and trailing blank lines produce no
            // rows.
            Assert.Equal(Rows(new[] { "x", "y" }, new[] { "z" }), SelriniaCsv.ToCsvList("  x  ,y\r\nz\r\n\r\n")); // edges trimmed
            Assert.Equal(Rows(new[] { "a", null, "b" }), SelriniaCsv.ToCsvList("a,,b", true));                  // empty to null
            Assert.Equal(Rows(new[] { "a", "b" }), SelriniaCsv.ToCsvList("\"a\"junk,b"));                      // after the quote: dropped
            Assert.Equal(Rows(new[] { "x", "a,b" }), SelriniaCsv.ToCsvList("x,\"a,b"));                       // unclosed: to the end
            // With or without the flag, a null cell is written as an empty field, so only the
            // reader's flag decides whether null or "" comes back.
            Assert.Equal("a,,b\r\n", SelriniaCsv.ToCsvString(Rows(new[] { "a", null, "b" }), true));
            Assert.Equal("a,,b\r\n", SelriniaCsv.ToCsvString(Rows(new[] { "a", null, "b" })));                // null cell: an empty field
            Assert.Null(SelriniaCsv.ToCsvList(null));
        }

        [Fact] // I2
        public void Text_ReadsInTheGivenEncodingUnlessABomSaysOtherwise()
        {
            using (var temp = new TempFolder())
            {
                Encoding sjis = Encoding.GetEncoding("shift_jis");
                File.WriteAllText(temp["s.txt"], "一行目\r\n二行目", sjis);
                // With no byte-order mark, the given Shift_JIS encoding decides how the file is
                // read.
                Assert.Equal("一行目\r\n二行目", SelriniaText.Read(temp["s.txt"], sjis));
                File.WriteAllText(temp["u.txt"], "一行目", new UTF8Encoding(true));
                // The UTF-8 byte-order mark wins over the Shift_JIS argument.
                Assert.Equal("一行目", SelriniaText.Read(temp["u.txt"], sjis));
            }
        }

        /// <summary>
        /// Sample type for the XML round trip; its Count value shows whether a read came from the
        /// backup.
        /// </summary>
        public class Profile
        {
            public string Name;
            public int Count;
        }

        [Fact] // I3
        public void Xml_RecoversABrokenFileFromItsBackup()
        {
            using (var temp = new TempFolder())
            {
                string path = temp["conf.xml"];
                SelriniaXml.Write(new Profile { Name = "設定", Count = 3 }, path);
                // A recovering read of the intact file still returns its values, and by then a
                // conf.bak sits beside it.
                Assert.Equal("設定", SelriniaXml.Read<Profile>(path, true).Name);
                Assert.True(File.Exists(temp["conf.bak"]));

                File.WriteAllText(path, "<Profile><Name>壊れ");
                // A plain read reports the parse failure as InvalidOperationException and does not
                // set the broken file aside.
                Assert.Throws<InvalidOperationException>(() => SelriniaXml.Read<Profile>(path));   // no recovery asked
                Assert.Empty(Directory.GetFiles(temp.Path, "*.err"));

                // The recovering read returns the backup's values, writes them back to conf.xml,
                // and keeps the broken text in exactly one conf.*.err file.
                Profile recovered = SelriniaXml.Read<Profile>(path, true);
                Assert.Equal(3, recovered.Count);
                Assert.Equal(3, SelriniaXml.Read<Profile>(path).Count);   // the file itself is restored
                string err = Directory.GetFiles(temp.Path, "conf.*.err").Single();
                Assert.Equal("<Profile><Name>壊れ", File.ReadAllText(err));
            }
        }

        [Fact] // I4
        public void Zip_CompressesFilesAndFoldersWithJapaneseNames()
        {
            using (var temp = new TempFolder())
            {
                File.WriteAllText(temp["報告.txt"], "本文");
                Directory.CreateDirectory(temp["資料/内訳"]);
                File.WriteAllText(temp["資料/内訳/明細.csv"], "1,2");
                // A file and a whole folder are passed together, and the folder keeps its name and
                // nested path inside the archive.
                SelriniaZip.Compress(new[] { temp["報告.txt"], temp["資料"] }, temp["a.zip"]);
                SelriniaZip.Extract(temp["a.zip"], temp["out"]);
                Assert.Equal("本文", File.ReadAllText(temp["out/報告.txt"]));
                Assert.Equal("1,2", File.ReadAllText(temp["out/資料/内訳/明細.csv"]));
            }
        }

        [Fact]
        public void Zip_ReadsShiftJisNamesFromOtherTools()
        {
            using (var temp = new TempFolder())
            {
                // Made as an old archiver makes it: Shift_JIS names, no UTF-8 marker.
                using (var zip = new ZipFile(Encoding.GetEncoding("shift_jis")))
                {
                    // The ZipFile's encoding stores the entry name in Shift_JIS, while the content
                    // is written as UTF-8, which File.ReadAllText reads back by default.
                    zip.AddEntry("日本語/名前.txt", "内容", Encoding.UTF8);
                    zip.Save(temp["sjis.zip"]);
                }
                // Extract has to decode the names as Shift_JIS to recreate the Japanese folder and
                // file.
                SelriniaZip.Extract(temp["sjis.zip"], temp["out"]);
                Assert.Equal("内容", File.ReadAllText(temp["out/日本語/名前.txt"]));
            }
        }

        [Fact]
        public void Zip_RefusesAnEntryOutsideTheFolderAndWritesNothing()
        {
            using (var temp = new TempFolder())
            {
                using (var zip = new ZipFile())
                {
                    zip.AddEntry("ok.txt", "y");
                    // The parent-directory step makes this name point outside the extraction
                    // folder.
                    zip.AddEntry("../evil.txt", "x");
                    zip.Save(temp["evil.zip"]);
                }
                Directory.CreateDirectory(temp["out"]);
                // The extraction fails as a whole: the folder stays empty, even of the harmless
                // entry, and nothing lands in its parent.
                Assert.Throws<IOException>(() => SelriniaZip.Extract(temp["evil.zip"], temp["out"]));
                Assert.Empty(Directory.GetFileSystemEntries(temp["out"]));
                Assert.False(File.Exists(temp["evil.txt"]));
            }
        }

        [Fact] // I5
        public void ImageLoader_CopiesTheImageAwayFromItsFile()
        {
            using (var temp = new TempFolder())
            {
                using (var source = new Bitmap(3, 2, PixelFormat.Format24bppRgb))
                {
                    source.SetPixel(1, 0, Color.Red);
                    source.Save(temp["a.png"], ImageFormat.Png);
                }
                // The loaded image no longer holds the file, so the file can be overwritten while
                // the image is still open.
                using (var image = (Bitmap)SelriniaImageLoader.LoadBitmap(temp["a.png"]))
                {
                    File.WriteAllText(temp["a.png"], "replaced");   // the file is free again
                    Assert.Equal(new Size(3, 2), image.Size);
                    // The copy comes back as 32-bit ARGB even though the source was saved as
                    // 24-bit RGB, and its pixels are kept.
                    Assert.Equal(PixelFormat.Format32bppArgb, image.PixelFormat);
                    Assert.Equal(Color.Red.ToArgb(), image.GetPixel(1, 0).ToArgb());
                }
            }
        }
    }
}
