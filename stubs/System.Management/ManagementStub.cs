// Stand-in for System.Management (WMI): WMI exists only on Windows, and Mono's System.Management throws
// NotImplementedException for every query. It holds only what 007's SelriniaEnvironment and SelriniaWmi call and
// answers their WMI classes from this machine: Win32_BaseBoard, Win32_ComputerSystem, Win32_BIOS and
// Win32_ComputerSystemProduct from /sys/class/dmi/id (the UUID from /etc/machine-id where DMI has none),
// Win32_OperatingSystem from uname; a value this machine lacks is "". Being app-local and unsigned, Mono loads it
// instead of its own System.Management.
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;

namespace System.Management
{
    /// <summary>
    /// WMI クラス（このマシンの値を返す代用）
    /// </summary>
    public class ManagementClass : IDisposable
    {
        private readonly string path;

        public ManagementClass(string path)
        {
            this.path = path;
        }

        public ManagementObjectCollection GetInstances()
        {
            Dictionary<string, string> values = new Dictionary<string, string>();
            // Unlike System.Management, which asks the WMI service, this stub fills each class
            // from DMI files under /sys or from uname. A class not listed here throws
            // ArgumentException at once, where WMI throws ManagementException.
            switch (path)
            {
                case "Win32_BaseBoard":
                    values["Manufacturer"] = Dmi("board_vendor");
                    values["Product"] = Dmi("board_name");
                    values["SerialNumber"] = Dmi("board_serial");
                    break;
                case "Win32_ComputerSystem":
                    values["Manufacturer"] = Dmi("sys_vendor");
                    values["Model"] = Dmi("product_name");
                    break;
                case "Win32_BIOS":
                    values["SerialNumber"] = Dmi("product_serial");
                    break;
                case "Win32_ComputerSystemProduct":
                    values["IdentifyingNumber"] = Dmi("product_serial");
                    values["UUID"] = Dmi("product_uuid").ToUpperInvariant();
                    if (values["UUID"] == "" && File.Exists("/etc/machine-id"))
                    {
                        values["UUID"] = Guid.ParseExact(File.ReadAllText("/etc/machine-id").Trim(), "N").ToString("D").ToUpperInvariant();
                    }
                    break;
                case "Win32_OperatingSystem":
                    values["Version"] = Regex.Match(Uname("-r"), @"^[0-9]+(\.[0-9]+)+").Value;
                    values["OSArchitecture"] = Uname("-m").Contains("64") ? "64-bit" : "32-bit";
                    break;
                default:
                    throw new ArgumentException("Not available here: " + path, "path");
            }
            return new ManagementObjectCollection(new ManagementObject(values));
        }

        public void Dispose()
        {
        }

        private static string Dmi(string name)
        {
            string file = Path.Combine("/sys/class/dmi/id", name);
            try
            {
                return File.Exists(file) ? File.ReadAllText(file).Trim() : "";
            }
            catch (UnauthorizedAccessException)
            {
                // シリアル番号などは root だけが読める
                return "";
            }
        }

        private static string Uname(string option)
        {
            ProcessStartInfo info = new ProcessStartInfo("uname", option) { UseShellExecute = false, RedirectStandardOutput = true };
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd().Trim();
                process.WaitForExit();
                return output;
            }
        }
    }

    public class ManagementObjectCollection : IEnumerable, IDisposable
    {
        private readonly ManagementObject[] objects;

        internal ManagementObjectCollection(params ManagementObject[] objects)
        {
            this.objects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return objects.GetEnumerator();
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObject : IDisposable
    {
        internal ManagementObject(Dictionary<string, string> values)
        {
            Properties = new PropertyDataCollection(values);
        }

        public PropertyDataCollection Properties { get; private set; }

        public void Dispose()
        {
        }
    }

    public class PropertyDataCollection : IEnumerable
    {
        private readonly Dictionary<string, string> values;

        internal PropertyDataCollection(Dictionary<string, string> values)
        {
            this.values = values;
        }

        public PropertyData this[string propertyName]
        {
            // A property name that the class's case did not fill throws KeyNotFoundException from
            // the dictionary, where System.Management throws ManagementException.
            get { return new PropertyData(propertyName, values[propertyName]); }
        }

        public IEnumerator GetEnumerator()
        {
            foreach (KeyValuePair<string, string> pair in values)
            {
                yield return new PropertyData(pair.Key, pair.Value);
            }
        }
    }

    public class PropertyData
    {
        internal PropertyData(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }
    }
}
