/*
 * Runs each licence job end to end against this machine, using the time server, App name, store
 * paths and sample licence that LicenseTestBase supplies. The two CheckLicense tests run with no
 * licence for App and follow the refusal path. The install test writes a licence and then reads
 * back every file and hash it produced. Hardware collection, hashing, request encryption and
 * expiry calculation are checked on their own outputs.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Ixvilix.Construction.Systems.License;
using Ixvilix.Construction.Systems.Utility;
using Xunit;

namespace Ixvilix.Construction.Tests.License
{
    /// <summary>Jobs L1-L8 of the licence library (JOBS.md).</summary>
    public class LicenseJobTests : LicenseTestBase
    {
        [Fact]
        public void L1_CheckLicenseShowsTheRefusalAndReturnsFalse()
        {
            // The module checks against the base's time server instead of its own default.
            SelriniaActivationModule module = new SelriniaActivationModule { DefaultTimeServerName = TimeServer };
            // ModalAnswer answers each message box with OK and records it, so the refusal can be
            // checked with no one at the screen.
            using (ModalAnswer answers = new ModalAnswer(DialogResult.OK))
            {
                // With no licence for App, the check refuses with the no-licence code and returns
                // false after showing exactly one message.
                Assert.False(module.CheckLicense(App, "1.0.0", "1"));
                ModalAnswer.Message message = Assert.Single(answers.Messages);
                Assert.Equal(SelriniaActivation.GetErrorMessage(SelriniaActivation.ErrorCode.Error_0020), message.Text);
                Assert.True(message.Answered);
            }
        }

        [Fact]
        public void L2_CheckLicenseNoMessageGivesTheCodeAndEachCodeItsMessage()
        {
            SelriniaActivationModule module = new SelriniaActivationModule { DefaultTimeServerName = TimeServer };
            // The same refusal comes back as a code, with no dialog.
            SelriniaActivation.ErrorCode code = module.CheckLicenseNoMessage(App, "1.0.0", "1");

            Assert.Equal(SelriniaActivation.ErrorCode.Error_0020, code);
            Assert.Contains("アプリケーションのライセンスが存在しません。", module.GetErrorMessage(code));
            foreach (SelriniaActivation.ErrorCode each in Enum.GetValues(typeof(SelriniaActivation.ErrorCode)))
            {
                // Codes below 10 are not checked for the suffix. A code with the value 20, for
                // example, must end with "Error Code: ERROR_0020".
                if ((int)each >= 10)
                {
                    Assert.EndsWith("Error Code: ERROR_" + ((int)each).ToString("0000"), module.GetErrorMessage(each));
                }
            }
        }

        [Fact]
        public void L3_UpdateLicenseEnvironmentInstallsALicenceForThisMachine()
        {
            SelriniaLicenseFile license = MachineLicense();

            // This machine's licence is filed under the number 0000, with a .lii info file next to
            // it.
            Assert.Equal(SelriniaActivation.ErrorCode.CHECK_OK, SelriniaActivation.UpdateLicenseEnvironment(App, license));

            string licPath = Store(App + "_0000.lic");
            Assert.Equal(licPath, SelriniaActivation.GetLicFileName(App));
            Assert.Equal(Store(App + "_0000.lii"), SelriniaActivation.GetLicInfoFileName(App));
            Assert.True(SelriniaActivation.ExistsEnvironment(App));
            Assert.Equal(new[] { licPath }, SelriniaActivation.GetLicensePaths());
            // The stored file must not show the product key in plain text, yet loading it gives
            // back the same licence.
            Assert.DoesNotContain(license.ProductKeyCode, File.ReadAllText(licPath));
            SelriniaLicenseFile saved = SelriniaActivation.LoadLicense(licPath);
            Assert.Equal(license.ToString(), saved.ToString());
            SelriniaLicenseInfo info = SelriniaActivation.LoadLicenseInfo(SelriniaActivation.GetLicInfoFileName(App));
            // The info file starts with zero startups and records the hash of the saved licence,
            // which ties the two files together.
            Assert.Equal(0, info.StartupCount);
            Assert.Equal(SelriniaActivation.CreateLicenseHash(saved), info.LicenseFileHash);
        }

        [Fact]
        public void L4_CollectComputerDiagnosticsHashesThisMachine()
        {
            SelriniaLicenseFile hardware = SelriniaActivation.CollectComputerDiagnostics(App);

            // The hardware hash is two 128-hex-digit hashes joined by "||".
            Assert.Matches("^[0-9a-f]{128}\\|\\|[0-9a-f]{128}$", hardware.HardwareHash);
            Assert.EndsWith(",[UUID]" + SelriniaWmi.Values_ComputerSystemProduct["UUID"], hardware.BaseBoardSerialNumber);
            // A second collection matches the first, so the hash stays the same between calls.
            Assert.True(SelriniaActivation.VerfyLicenseHardwareHash(new SelriniaLicenseFile { HardwareHash = hardware.HardwareHash }, SelriniaActivation.CollectComputerDiagnostics(App)));

            SelriniaLicenseFile license = MachineLicense();
            string hash = SelriniaActivation.CreateLicenseHash(license);
            Assert.Matches("^[0-9a-f]{128}$", hash);
            // Changing one field, here the accepted startup count, changes the licence hash.
            license.AcceptStartupCount++;
            Assert.NotEqual(hash, SelriniaActivation.CreateLicenseHash(license));
        }

        [Fact]
        public void L5_GetServerTimeAsksTheTimeServer()
        {
            DateTime? time = SelriniaActivation.GetServerTime(TimeServer);

            Assert.NotNull(time);
            // The server's time may differ from the local clock by at most five seconds either
            // way.
            Assert.InRange(time.Value, DateTime.Now.AddSeconds(-5), DateTime.Now.AddSeconds(5));
        }

        [Fact]
        public void L6_LicenceQueriesReadTheInstalledLicence()
        {
            SelriniaLicenseFile license = MachineLicense();
            SelriniaActivation.UpdateLicenseEnvironment(App, license);
            SelriniaActivationModule module = new SelriniaActivationModule();

            Assert.Equal(license.ExpiredDate, SelriniaActivationModule.GetExpiredDate(App));
            Assert.Equal(0, module.GetStartupCount(App));
            Assert.Equal("テスト版", module.GetSoftwareInfomation(App));
            // An application with no installed licence gives null from all three queries.
            Assert.Null(SelriniaActivationModule.GetExpiredDate("Other.App"));
            Assert.Null(module.GetStartupCount("Other.App"));
            Assert.Null(module.GetSoftwareInfomation("Other.App"));
        }

        [Fact]
        public void L7_RequestIsEncryptedAndTheResponseDecrypted()
        {
            SelriniaLicenseFile license = MachineLicense();

            string request = SelriniaActivation.EncryptRequestLicense(license);

            // The request is a lowercase hex string, and decrypting it as a response restores the
            // same licence.
            Assert.Matches("^[0-9a-f]+$", request);
            Assert.Equal(license.ToString(), SelriniaActivation.DecryptResponseLicense(request).ToString());
        }

        [Fact]
        public void L8_CreateExpiredDateGivesTheMonthEndAfterTheInterval()
        {
            // The expiry lies in a month before the current one, so with a 12-month interval the
            // result is the end of the month twelve months after the current month.
            DateTime? next = SelriniaActivation.CreateExpiredDate(1, new DateTime(2023, 12, 31), 12, "hash", new DateTime(2024, 1, 15, 10, 30, 0));

            Assert.Equal(new DateTime(2025, 1, 31), next);
        }
    }
}
