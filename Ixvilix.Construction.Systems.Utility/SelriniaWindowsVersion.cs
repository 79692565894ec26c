using System;

namespace Ixvilix.Construction.Systems.Utility
{
    /// <summary>
    /// Only major and minor are set, to match the trimmed OSVersion. Equality checks depend on
    /// neither side having a build number.
    /// </summary>
    public static class SelriniaWindowsVersion
    {
        /// <summary>
        /// Windows XP 32Bit 対応
        /// </summary>
        public static readonly Version XP = new Version(5, 1);
        /// <summary>
        /// Windows XP 64Bit 対応
        /// </summary>
        public static readonly Version XP64 = new Version(5, 2);
        /// <summary>
        /// Windows Vista 対応
        /// </summary>
        public static readonly Version Vista = new Version(6, 0);
        /// <summary>
        /// Windows 7 対応
        /// </summary>
        public static readonly Version Win7 = new Version(6, 1);
        /// <summary>
        /// Windows 8
        /// </summary>
        public static readonly Version Win8 = new Version(6, 2);
        /// <summary>
        /// Windows 8.1
        /// </summary>
        public static readonly Version Win81 = new Version(6, 3);
        /// <summary>
        /// Windows 10
        /// </summary>
        public static readonly Version Win10 = new Version(10, 0);
    }
}
