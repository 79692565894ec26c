/*
 * Reads every property of the first instance of a WMI class into a dictionary from property name
 * to text, storing null values as empty strings. Each property runs a fresh query on every access
 * and returns a new dictionary. Two reads can therefore differ, and each one costs a WMI query.
 */
using System.Collections.Generic;
using System.Linq;
using System.Management;

namespace Ixvilix.Construction.Systems.Utility
{
    /// <summary>
    /// WMI クラスのプロパティ値（プロパティ名と値の文字列、値がないときは ""）
    /// </summary>
    public static class SelriniaWmi
    {
        #region プロパティ

        public static Dictionary<string, string> Values_BaseBoard
        {
            get { return GetValues("Win32_BaseBoard"); }
        }

        public static Dictionary<string, string> Values_ComputerSystem
        {
            get { return GetValues("Win32_ComputerSystem"); }
        }

        public static Dictionary<string, string> Values_BIOS
        {
            get { return GetValues("Win32_BIOS"); }
        }

        public static Dictionary<string, string> Values_ComputerSystemProduct
        {
            get { return GetValues("Win32_ComputerSystemProduct"); }
        }
        #endregion

        private static Dictionary<string, string> GetValues(string className)
        {
            Dictionary<string, string> values = new Dictionary<string, string>();

            ManagementClass managementClass = new ManagementClass(className);
            ManagementObjectCollection managementObjectCol = managementClass.GetInstances();
            // Only the first instance is read; a class with no instances makes First throw
            // InvalidOperationException.
            ManagementObject managementObject = managementObjectCol.Cast<ManagementObject>().First();

            foreach (PropertyData property in managementObject.Properties)
            {
                // The indexer overwrites an existing entry instead of throwing if a property name
                // repeats.
                values[property.Name] = property.Value == null ? "" : property.Value.ToString();
            }

            // 後始末
            managementObject.Dispose();
            managementObjectCol.Dispose();
            managementClass.Dispose();

            return values;
        }
    }
}
