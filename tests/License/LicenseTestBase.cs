using System;
using System.Reflection;
using Ixvilix.Construction.Systems.License;
using Ixvilix.Construction.Tests.Shared;

namespace Ixvilix.Construction.Tests.License
{
    /// <summary>
    /// Base of the licence tests: points SelriniaActivation's licence store at a fresh temp folder for each test
    /// (removed afterwards) and makes licences for this machine's hardware. No licence made here passes the check:
    /// each test gives it what its refusal needs.
    /// </summary>
    public abstract class LicenseTestBase : IDisposable
    {
        protected const string App = "Ixvilix.Construction.TestApp";

        /// <summary>chrony on this machine (test.sh starts it).</summary>
        protected const string TimeServer = "127.0.0.1";

        /// <summary>A loopback address where no time server listens: the query is refused at once.</summary>
        protected const string NoTimeServer = "127.0.0.2";

        private static readonly FieldInfo TargetDirectory = typeof(SelriniaActivation).GetField("_targetDirectory", BindingFlags.NonPublic | BindingFlags.Static);
        private readonly string savedDirectory = SelriniaActivation.TargetDirectory;
        private readonly TempFolder store = new TempFolder();

        protected LicenseTestBase()
        {
            TargetDirectory.SetValue(null, store.Path);
        }

        /// <summary>The full path of a file in the licence store.</summary>
        protected string Store(string name)
        {
            return store[name];
        }

        public void Dispose()
        {
            TargetDirectory.SetValue(null, savedDirectory);
            store.Dispose();
        }

        /// <summary>
        /// A licence of App for this machine, valid for a year with 10 starts. The makers' names are set: this
        /// machine has none (no /sys/class/dmi), and an empty name is read back from the file as null.
        /// </summary>
        protected static SelriniaLicenseFile MachineLicense()
        {
            return new SelriniaLicenseFile
            {
                PackageName = "テストパッケージ", PackageAsmName = App, ProductKeyCode = "AAAA-BBBB-CCCC-DDDD",
                IsAccept = SelriniaLicenseFile.IsAcceptItem.Accept, UpdateInterval = 12, AcceptStartupCount = 10,
                ExpiredDate = DateTime.Today.AddYears(1), UpdateDate = DateTime.Today, SoftwareInfomation = "テスト版",
                BaseBoardManufacturer = "Board maker", BaseBoardProduct = "Board", ComputerManufacturer = "PC maker", ComputerModel = "PC",
                HardwareHash = SelriniaActivation.CollectComputerDiagnostics(App).HardwareHash,
            };
        }

        /// <summary>Writes App's licence file and its information file (the licence's hash, the start count).</summary>
        protected static void WriteLicense(SelriniaLicenseFile license, int startupCount)
        {
            SelriniaActivation.SaveLicense(SelriniaActivation.GetLicFileName(App), license);
            SelriniaActivation.SaveLicenseInfo(SelriniaActivation.GetLicInfoFileName(App), new SelriniaLicenseInfo
            {
                PackageName = license.PackageName, PackageAsmName = license.PackageAsmName, ProductKeyCode = license.ProductKeyCode,
                LicenseFileHash = SelriniaActivation.CreateLicenseHash(license), StartupCount = startupCount,
            });
        }
    }
}
