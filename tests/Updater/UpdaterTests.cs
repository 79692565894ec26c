/*
 * Drives SelriniaUpdater through its steps: IsInternetAccess, then InitInfomation to read the
 * release list and choose a row, then StartDownload and StartExecuteFile. The list comes from
 * CheckLocalFile when that file exists and from CheckServerUri otherwise. Downloads go to a shared
 * folder outside the temp folders, so the end-to-end test removes it itself.
 */
using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Ixvilix.Construction.Systems.IO;
using Ixvilix.Construction.Systems.Updater;
using Ixvilix.Construction.Tests.Shared;
using Microsoft.CSharp;
using Xunit;

namespace Ixvilix.Construction.Tests.Updater
{
    public class UpdaterTests
    {
        /// <summary>Where the updater puts the downloads of a program (a fixed folder below CommonApplicationData).</summary>
        private static string DownloadFolder(string sourceName)
        {
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Ixvilix", "Updater", sourceName);
        }

        [Fact] // UP1
        public void Updater_FetchesTheListDownloadsUnpacksAndStartsTheInstaller()
        {
            // A unique program name keeps this run's download folder apart from any other.
            string name = "UpTest" + Guid.NewGuid().ToString("N");
            using (var temp = new TempFolder())
            {
                // The installer: a small program that leaves a mark.
                string marker = temp["ran.txt"];
                // The compiler does not create the output folder, so it must exist first.
                Directory.CreateDirectory(temp["pack"]);
                CompilerResults built = new CSharpCodeProvider().CompileAssemblyFromSource(
                    new CompilerParameters { GenerateExecutable = true, OutputAssembly = temp["pack/setup.exe"] },
                    "class Setup { static void Main() { System.IO.File.WriteAllText(@\"" + marker + "\", \"ran\"); } }");
                Assert.Empty(built.Errors);
                // The archive holds setup.exe at its root; the check at the end finds it directly
                // under Extract.
                SelriniaZip.Compress(new[] { temp["pack/setup.exe"] }, temp["update.zip"]);

                // HTTPS is needed, because the updater rejects a list or an archive served over
                // plain HTTP, as the last test shows.
                using (var server = new LocalServer(true))
                {
                    server.Files["files/update.zip"] = File.ReadAllBytes(temp["update.zip"]);
                    server.Files["version/newversion.txt"] = System.Text.Encoding.UTF8.GetBytes(
                        name + ",1.0.0.0,1.9.9.9,2.0.1.5,setup.exe," + server.Root + "files/update.zip," + server.Root + "support\r\n");
                    // none.txt is never created, so the list has to come from the server.
                    var updater = new SelriniaUpdater(name, new Version(1, 2, 0, 0))
                    {
                        CheckServerUri = new Uri(server.Root + "version/newversion.txt"),
                        CheckLocalFile = temp["none.txt"],
                    };
                    try
                    {
                        Assert.True(updater.IsInternetAccess());
                        Assert.True(updater.InitInfomation());
                        Assert.Equal(new Version(2, 0, 1, 5), updater.DeployVersion);
                        Assert.Equal(new Uri(server.Root + "support"), updater.SupportPageUri);

                        var done = new ManualResetEventSlim();
                        AsyncCompletedEventArgs result = null;
                        // Started off this thread, so that the completion does not wait for a message loop here.
                        Task.Run(() => updater.StartDownload(null, (s, e) => { result = e; done.Set(); })).Wait();
                        Assert.True(done.Wait(30000), "download");
                        Assert.Null(result.Error);

                        updater.StartExecuteFile();
                        // The installer runs as its own process, so the test polls for up to 300 ×
                        // 100 ms = 30 s.
                        for (int i = 0; i < 300 && !File.Exists(marker); i++) Thread.Sleep(100);
                        Assert.Equal("ran", File.ReadAllText(marker));
                        Assert.True(File.Exists(Path.Combine(DownloadFolder(name), "2.0.0001.0005", "Extract", "setup.exe")));
                    }
                    finally
                    {
                        // Runs even when an assertion fails, so no download is left below
                        // CommonApplicationData.
                        if (Directory.Exists(DownloadFolder(name))) Directory.Delete(DownloadFolder(name), true);
                    }
                }
            }
        }

        [Theory]
        [InlineData("1.5.0.0", "1.0.10.0", "b.exe")]   // the highest release of the rows that hold the version
        [InlineData("1.0.0.0", "1.0.10.0", "b.exe")]   // bounds included
        [InlineData("2.5.0.0", "3.0.0.0", "c.exe")]
        [InlineData("1.9.5.0", null, null)]            // outside every row: nothing to install
        public void Updater_ChoosesTheReleaseFromALocalList(string version, string deploy, string exe)
        {
            using (var temp = new TempFolder())
            {
                // Every row's range holds each tested version, but the name filter skips that row.
                File.WriteAllText(temp["list.txt"],
                    "Other,1.0.0.0,9.0.0.0,9.9.9.9,other.exe,http://127.0.0.1:9/o.zip\r\n" +
                    "App,1.0.0.0,1.9.0.0,1.0.9.0,a.exe,http://127.0.0.1:9/a.zip\r\n" +
                    "App,1.0.0.0,1.9.0.0,1.0.10.0,b.exe,http://127.0.0.1:9/b.zip,http://127.0.0.1:9/support\r\n" +
                    "App,2.0.0.0,3.0.0.0,3.0.0.0,c.exe,http://127.0.0.1:9/c.zip\r\n" +
                    "App,1.0.0.0,1.9.9.9\r\n");   // too short a row: skipped
                var updater = new SelriniaUpdater("App", new Version(version)) { CheckLocalFile = temp["list.txt"] };
                // No matching row still counts as success; it only leaves the row's values null.
                Assert.True(updater.InitInfomation());
                Assert.Equal(deploy, updater.DeployVersion == null ? null : updater.DeployVersion.ToString());
                Assert.Equal(exe, updater.ExeName);
                if (exe == "b.exe")
                    Assert.Equal("App,1.0.0.0,1.9.0.0,1.0.10.0,b.exe,http://127.0.0.1:9/b.zip,http://127.0.0.1:9/support\r\n", updater.OriginalString);
                if (exe == null)
                    Assert.Null(updater.OriginalString);
            }
        }

        [Fact]
        public void Updater_WithoutAServerReportsFailure()
        {
            using (var temp = new TempFolder())
            {
                // FreePort gives a port where nothing listens, and none.txt doesn't exist, so
                // there is no list anywhere.
                var updater = new SelriniaUpdater("App", new Version(1, 0))
                {
                    CheckServerUri = new Uri("https://127.0.0.1:" + LocalServer.FreePort() + "/newversion.txt"),
                    CheckLocalFile = temp["none.txt"],
                };
                Assert.False(updater.IsInternetAccess());
                Assert.False(updater.InitInfomation());
            }
        }

        [Fact]
        public void Updater_RefusesAListOrAnInstallerOverPlainHttp()
        {
            using (var temp = new TempFolder())
            using (var server = new LocalServer())
            {
                string row = "App,1.0.0.0,1.9.9.9,2.0.0.0,setup.exe," + server.Root + "update.zip\r\n";
                server.Files["newversion.txt"] = System.Text.Encoding.UTF8.GetBytes(row);
                var updater = new SelriniaUpdater("App", new Version(1, 2, 0, 0))
                {
                    CheckServerUri = new Uri(server.Root + "newversion.txt"),
                    CheckLocalFile = temp["none.txt"],
                };
                // The row from a plain-HTTP server is rejected.
                Assert.False(updater.InitInfomation());

                File.WriteAllText(temp["list.txt"], row);
                updater.CheckLocalFile = temp["list.txt"];
                // The same row from a local file is accepted, but its http archive URL makes
                // StartDownload throw at once.
                Assert.True(updater.InitInfomation());
                Assert.Throws<System.Net.WebException>(() => updater.StartDownload(null, null));
            }
        }
    }
}
