/*
 * Reads the operating system version and bitness once, in the static constructor, from the first
 * Win32_OperatingSystem instance returned by WMI. It exposes them as OSVersion, reduced to major
 * and minor, and OSArchitecture, either 32 or 64. The two XP versions in SelriniaWindowsVersion
 * are decided by version alone, and other versions by the OSArchitecture text.
 */
using System;
using System.Management;
using System.Linq;
using System.Security.Principal;
using System.ServiceProcess;

namespace Ixvilix.Construction.Systems.Utility
{
    public static class SelriniaEnvironment
    {
        static SelriniaEnvironment()
        {
            ManagementClass managementClass = new ManagementClass("Win32_OperatingSystem");
            ManagementObjectCollection managementObjectCol = managementClass.GetInstances();
            ManagementObject managementObject = managementObjectCol.Cast<ManagementObject>().First();

            Version osVer = new Version((string)managementObject.Properties["Version"].Value);
            OSVersion = new Version(osVer.Major, osVer.Minor);
            
            // OSビット数の取得
            if (OSVersion == SelriniaWindowsVersion.XP) // XP 32bitは 5.1、XP 64bitは 5.2
            {
                OSArchitecture = 32;
            }
            else if (OSVersion == SelriniaWindowsVersion.XP64)
            {
                OSArchitecture = 64;
            }
            else
            {
                // Vista以降は OSArchitectureの値に "32" または "64" が含まれるかで判定する
                string arch = (string)managementObject.Properties["OSArchitecture"].Value;
                // "32" is tested first, so text containing both digits counts as 32-bit.
                if (arch.Contains("32"))
                {
                    OSArchitecture = 32;
                }
                else if (arch.Contains("64"))
                {
                    OSArchitecture = 64;
                }
                else
                {
                    // Throwing from a static constructor makes every later use of this class fail
                    // with TypeInitializationException.
                    throw new InvalidOperationException("現在のOS は未知アーキテクチャのため処理を続行できません。");
                }
            }

            // 後始末
            managementObject.Dispose();
            managementObjectCol.Dispose();
            managementClass.Dispose();
        }

        #region プロパティ

        public static Version OSVersion { get; private set; }

        public static int OSArchitecture { get; private set; }
        #endregion

    }
}
