/*
 * Exercises SelriniaDiagnostics against real processes. It starts copies of sleep, finds them by
 * name, kills or closes them and waits for them to exit. It also checks argument quoting through
 * sh, a password kept in a SQL connection string, and file versions. Every wait and poll has a
 * bounded timeout, so a failure ends the test instead of hanging it.
 */
using System;
using System.Data.Linq;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Ixvilix.Construction.Systems.Utility;
using Ixvilix.Construction.Tests.Shared;
using Xunit;

namespace Ixvilix.Construction.Tests.Utility
{
    public class DiagnosticsTests
    {
        [Fact] // U10
        public void Diagnostics_StartsFindsClosesAndKillsProcesses()
        {
            using (var temp = new TempFolder())
            {
                // A copy of sleep under a name of its own, so that only the processes this test starts carry it.
                string name = "ixsleep" + new Random().Next(100000, 999999);
                File.Copy("/bin/sleep", temp[name]);

                // The name shows once the started process has replaced itself with the program.
                Func<Process> start = () =>
                {
                    Process process = SelriniaDiagnostics.StartProcess(temp[name], new[] { "30" }, false);
                    // Polls at most 100 times at 50 ms, five seconds in all; the assertion after
                    // the call fails if the name never shows.
                    for (int i = 0; i < 100 && !SelriniaDiagnostics.IsProcessAlive(name); i++) Thread.Sleep(50);
                    return process;
                };
                Process first = start();
                Assert.True(SelriniaDiagnostics.IsProcessAlive(name));
                Assert.True(SelriniaDiagnostics.IsProcessAlive(first));
                SelriniaDiagnostics.KillProcess(name);
                Assert.True(first.WaitForExit(5000));

                // Mono closes a process without a window outright.
                Process second = start();
                SelriniaDiagnostics.CloseProcess(name);
                Assert.True(second.WaitForExit(5000));
                Assert.False(SelriniaDiagnostics.IsProcessAlive(name));

                Assert.False(SelriniaDiagnostics.IsProcessDuplicate());
                Assert.Equal(new Version(1, 0, 0, 0), SelriniaDiagnostics.GetFileVersion(typeof(DiagnosticsTests).Assembly.Location));
            }
        }

        [Fact]
        public void Diagnostics_StartProcessQuotesEachArgument()
        {
            using (var temp = new TempFolder())
            {
                // Under sh -c, "sh" becomes $0 and the remaining arguments become "$@". printf
                // writes each one followed by a bar, so the file shows exactly what the child
                // received.
                string script = "printf '%s|' \"$@\" > '" + temp["out.txt"] + "'";
                Process process = SelriniaDiagnostics.StartProcess("/bin/sh", new[] { "-c", script, "sh", "a b", "", "q\"x", @"C:\dir\", @"a\\""b" }, false);
                Assert.True(process.WaitForExit(5000));
                Assert.False(SelriniaDiagnostics.IsProcessAlive(process));    // exited
                // Each of the five arguments must arrive unchanged: the one with a space, the
                // empty one, the embedded double quote, the trailing backslash, and the
                // backslashes before a quote.
                Assert.Equal("a b||q\"x|C:\\dir\\|a\\\\\"b|", File.ReadAllText(temp["out.txt"]));
                // A path with no file behind it yields null rather than an exception.
                Assert.Null(SelriniaDiagnostics.StartProcess(temp["missing"], null, false));
            }
        }

        [Fact]
        public void Diagnostics_SqlLogonKeepsThePassword()
        {
            DataContext context = SelriniaDiagnostics.CreateConnectionDataContext("server", "sa", " pass;word ");
            // Reading the string back through SqlConnectionStringBuilder shows the spaces and the
            // semicolon were escaped, not trimmed or taken as a separator.
            Assert.Equal(" pass;word ", new SqlConnectionStringBuilder(context.Connection.ConnectionString).Password);
        }

        [Fact]
        public void Diagnostics_FileVersionOfNothingIsNull()
        {
            Assert.Null(SelriniaDiagnostics.GetFileVersion(""));
            Assert.Null(SelriniaDiagnostics.GetFileVersion("/nonexistent/app.exe"));
        }
    }
}
