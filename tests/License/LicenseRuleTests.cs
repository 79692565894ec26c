/*
 * Drives SelriniaActivation's check, its installation and its hash, expiry and time-server helpers
 * through one refusal or branch per test or case. The refusal tests start from the base's
 * MachineLicense, change one thing, store it with WriteLicense or SaveLicense, and expect a single
 * error code back. The installation tests read the resulting store paths and files back. The
 * remaining tests call the hash, expiry and time helpers directly.
 */
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using Ixvilix.Construction.Systems.License;
using Xunit;

namespace Ixvilix.Construction.Tests.License
{
    /// <summary>
    /// The rules the licence jobs rest on: the check's refusals (Error_0020, no licence, is L2's), installing and
    /// numbering licences, the hardware-hash match, CreateExpiredDate's branches, the time server's fallback.
    /// </summary>
    public class LicenseRuleTests : LicenseTestBase
    {
        /// <summary>
        /// Runs the full check against the given time server and drops the expiry details.
        /// </summary>
        private static SelriniaActivation.ErrorCode Check(string timeServer)
        {
            SelriniaActivation.LicenseExpiredItem expired;
            return SelriniaActivation.CheckLicense(App, "1.0.0", "1", timeServer, out expired);
        }

        [Fact]
        public void UnreadableLicenceIsRefused_0030()
        {
            WriteLicense(MachineLicense(), 0);
            // The licence file is replaced by text that cannot be read as a licence.
            File.WriteAllText(SelriniaActivation.GetLicFileName(App), "0123456789abcdef");

            Assert.Equal(SelriniaActivation.ErrorCode.Error_0030, Check(TimeServer));
        }

        [Fact]
        public void ChangedLicenceIsRefused_0040()
        {
            SelriniaLicenseFile license = MachineLicense();
            WriteLicense(license, 0);
            // The licence is saved again with a later expiry, so the file no longer matches what
            // WriteLicense stored.
            license.ExpiredDate = license.ExpiredDate.Value.AddYears(10);
            SelriniaActivation.SaveLicense(SelriniaActivation.GetLicFileName(App), license);

            Assert.Equal(SelriniaActivation.ErrorCode.Error_0040, Check(TimeServer));
        }

        [Theory]
        [InlineData("PackageAsmName", "Other.App", SelriniaActivation.ErrorCode.Error_0050)]          // another application's
        [InlineData("HardwareHash", "0123abcd||4567ef89", SelriniaActivation.ErrorCode.Error_0060)]   // another machine's
        [InlineData("BaseBoardManufacturer", "VMWare, Inc.", SelriniaActivation.ErrorCode.Error_0070)] // virtual machines'
        [InlineData("BaseBoardProduct", "Virtual Machine", SelriniaActivation.ErrorCode.Error_0070)]
        [InlineData("ComputerManufacturer", "QEMU", SelriniaActivation.ErrorCode.Error_0070)]
        [InlineData("ComputerModel", "VirtualBox", SelriniaActivation.ErrorCode.Error_0070)]
        public void LicenceForAnotherApplicationMachineOrAVirtualMachineIsRefused(string property, string value, SelriniaActivation.ErrorCode refusal)
        {
            SelriniaLicenseFile license = MachineLicense();
            // Reflection sets the property named by the case, so each name must match a
            // SelriniaLicenseFile property exactly.
            typeof(SelriniaLicenseFile).GetProperty(property).SetValue(license, value);
            WriteLicense(license, 0);

            Assert.Equal(refusal, Check(TimeServer));
        }

        [Fact]
        public void ExpiredLicenceIsRefused_0080()
        {
            SelriniaLicenseFile license = MachineLicense();
            // An expiry of yesterday is already past.
            license.ExpiredDate = DateTime.Today.AddDays(-1);
            WriteLicense(license, 0);

            Assert.Equal(SelriniaActivation.ErrorCode.Error_0080, Check(TimeServer));
        }

        [Fact]
        public void StartsUsedUpWithoutTheTimeServerAreRefused_0090()
        {
            // The licence is written with 10 recorded startups. Without server time the check
            // refuses, reports that count, and reports that no network time was used.
            WriteLicense(MachineLicense(), 10);
            SelriniaActivation.LicenseExpiredItem expired;

            Assert.Equal(SelriniaActivation.ErrorCode.Error_0090, SelriniaActivation.CheckLicense(App, "1.0.0", "1", NoTimeServer, out expired));
            Assert.False(expired.isNetworkTime);
            Assert.Equal(10, expired.StartupCount);
        }

        [Fact]
        public void UpdateLicenseEnvironmentReplacesWithANewerLicenceAndRefusesAnOlder_0010()
        {
            SelriniaLicenseFile license = MachineLicense();
            SelriniaActivation.UpdateLicenseEnvironment(App, license);
            SelriniaLicenseFile newer = MachineLicense();
            newer.UpdateDate = license.UpdateDate.Value.AddDays(1);
            newer.ExpiredDate = license.ExpiredDate.Value.AddYears(1);
            SelriniaLicenseFile older = MachineLicense();
            older.UpdateDate = license.UpdateDate.Value.AddDays(-1);

            // A later UpdateDate replaces the installed licence, while an earlier one is refused
            // and leaves the newer licence in place.
            Assert.Equal(SelriniaActivation.ErrorCode.CHECK_OK, SelriniaActivation.UpdateLicenseEnvironment(App, newer));
            Assert.Equal(SelriniaActivation.ErrorCode.Error_0010, SelriniaActivation.UpdateLicenseEnvironment(App, older));
            Assert.Equal(newer.ToString(), SelriniaActivation.LoadLicense(SelriniaActivation.GetLicFileName(App)).ToString());
        }

        [Fact]
        public void AnotherMachinesLicencesAreNumberedByProductKey()
        {
            SelriniaLicenseFile first = MachineLicense();
            first.HardwareHash = "0123abcd||4567ef89";
            SelriniaLicenseFile second = MachineLicense();
            second.HardwareHash = first.HardwareHash;
            second.ProductKeyCode = "EEEE-FFFF-GGGG-HHHH";

            // Licences whose hardware hash is not this machine's are numbered from 0001 up, one
            // per product key. Installing the same key again overwrites that key's file.
            SelriniaActivation.UpdateLicenseEnvironment(App, first);
            SelriniaActivation.UpdateLicenseEnvironment(App, second);
            first.Comment = "again";
            SelriniaActivation.UpdateLicenseEnvironment(App, first);

            string[] expected = { Store(App + "_0001.lic"), Store(App + "_0002.lic") };
            Assert.Equal(expected, SelriniaActivation.GetLicensePaths().OrderBy(path => path));
            Assert.Equal("again", SelriniaActivation.LoadLicense(expected[0]).Comment);
            Assert.Equal(second.ProductKeyCode, SelriniaActivation.LoadLicense(expected[1]).ProductKeyCode);
            // Neither licence is for this machine, so no environment exists for App.
            Assert.False(SelriniaActivation.ExistsEnvironment(App));
        }

        [Fact]
        public void HardwareHashMatchesWhenEitherHoldsTheOtherAtAnEnd()
        {
            string machine = SelriniaActivation.CollectComputerDiagnostics(App).HardwareHash;
            // The machine hash splits around "||" into its two halves.
            string[] halves = machine.Split(new[] { "||" }, StringSplitOptions.None);
            Func<string, string, bool> verify = (license, hardware) => SelriniaActivation.VerfyLicenseHardwareHash(
                new SelriniaLicenseFile { HardwareHash = license }, new SelriniaLicenseFile { HardwareHash = hardware });

            // a licence holding one of the machine's two hashes, and a machine hash that a licence holds at an end
            Assert.True(verify(halves[0], machine));
            Assert.True(verify(halves[1], machine));
            // A licence holding the whole machine hash also matches a machine hash given as either
            // half.
            Assert.True(verify(machine, halves[0]));
            Assert.True(verify(machine, halves[1]));
            // A shared half is not enough here, because neither whole string holds the other at an
            // end.
            Assert.False(verify(halves[0] + "||0123abcd", halves[1] + "||" + halves[0]));
        }

        [Theory]
        [InlineData(1, "2024-01-31", 12, "hash", "2025-01-31")] // the expiry's own month counts as reached
        [InlineData(1, "2024-02-29", 12, "hash", null)]         // the expiry's month not yet reached
        [InlineData(0, "2023-12-31", 12, "hash", null)]         // not accepting updates
        [InlineData(1, "2023-12-31", 0, "hash", null)]          // no update interval
        [InlineData(1, "2023-12-31", 12, null, null)]           // no hardware hash
        public void CreateExpiredDateBranches(int isAccept, string expiredDate, int interval, string hardwareHash, string expected)
        {
            // The current time is fixed mid-month, so an expiry in the current month counts as
            // reached and one in a later month does not.
            DateTime? next = SelriniaActivation.CreateExpiredDate(isAccept, DateTime.Parse(expiredDate), interval, hardwareHash, new DateTime(2024, 1, 15));

            // A null expected value means no new expiry is made.
            Assert.Equal(expected == null ? (DateTime?)null : DateTime.Parse(expected), next);
        }

        [Fact]
        public void GetServerTimeGivesNullWhenNoServerAnswers()
        {
            // 127.0.0.3:123 is held by a socket that never answers: the query times out.
            using (UdpClient silent = new UdpClient(new IPEndPoint(IPAddress.Parse("127.0.0.3"), 123)))
            {
                // The silent socket holds the NTP port, so the query waits out its timeout and
                // gives null instead of throwing.
                Assert.Null(SelriniaActivation.GetServerTime("127.0.0.3"));
            }
            // A server that cannot be reached and a null name also give null.
            Assert.Null(SelriniaActivation.GetServerTime(NoTimeServer));
            Assert.Null(SelriniaActivation.GetServerTime(null));
        }
    }
}
