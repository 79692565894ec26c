/*
 * Checks that SelriniaEnvironment and SelriniaWmi report what this machine's own files show: the
 * kernel release gives the OS version, and the DMI or machine-id UUID gives the
 * ComputerSystemProduct UUID.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using Ixvilix.Construction.Systems.Utility;
using Xunit;

namespace Ixvilix.Construction.Tests.License
{
    /// <summary>Jobs U13 (OS version and architecture through WMI) and U18 (WMI values), on WMI's stand-in here.</summary>
    public class WmiTests
    {
        [Fact]
        public void U13_EnvironmentReadsTheOsVersionAndArchitecture()
        {
            // Only the first two numbers of the kernel release count: for "5.15.0-91-generic"
            // OSVersion must equal 5.15, with no build or revision.
            Match release = Regex.Match(File.ReadAllText("/proc/sys/kernel/osrelease"), @"^(\d+)\.(\d+)");

            Assert.Equal(new Version(int.Parse(release.Groups[1].Value), int.Parse(release.Groups[2].Value)), SelriniaEnvironment.OSVersion);
            Assert.Equal(Environment.Is64BitOperatingSystem ? 64 : 32, SelriniaEnvironment.OSArchitecture);
        }

        [Fact]
        public void U18_WmiGivesTheValuesTheLicenceReads()
        {
            // Each key set must include these names; extra keys are allowed.
            Assert.Subset(new HashSet<string>(SelriniaWmi.Values_BaseBoard.Keys), new HashSet<string> { "Manufacturer", "Product", "SerialNumber" });
            Assert.Subset(new HashSet<string>(SelriniaWmi.Values_ComputerSystem.Keys), new HashSet<string> { "Manufacturer", "Model" });
            Assert.Contains("SerialNumber", SelriniaWmi.Values_BIOS.Keys);
            Assert.Contains("IdentifyingNumber", SelriniaWmi.Values_ComputerSystemProduct.Keys);
            // Without a DMI UUID, the 32 hex digits of machine-id are turned into a dashed GUID;
            // the trailing newline is trimmed before the upper-case compare.
            string uuid = File.Exists("/sys/class/dmi/id/product_uuid") ? File.ReadAllText("/sys/class/dmi/id/product_uuid")
                        : Guid.ParseExact(File.ReadAllText("/etc/machine-id").Trim(), "N").ToString();
            Assert.Equal(uuid.Trim().ToUpperInvariant(), SelriniaWmi.Values_ComputerSystemProduct["UUID"]);
        }
    }
}
