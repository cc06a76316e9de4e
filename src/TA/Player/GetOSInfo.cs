/*
 * Classifies the running system: any platform other than Win32NT is Other, NT 5.1 is
 * XPProffesional, and any other NT version is Windows.
 */
using System;

namespace TA.Player
{
    /// <summary>
    /// The operating system the program runs on.
    /// </summary>
    internal static class GetOSInfo
    {
        public enum OSName
        {
            XPProffesional,
            Windows,
            Other
        }

        public static OSName GetOSName()
        {
            OperatingSystem system = Environment.OSVersion;
            if (system.Platform != PlatformID.Win32NT)
            {
                return OSName.Other;
            }
            // For example, version 6.1 gives Windows.
            return system.Version.Major == 5 && system.Version.Minor == 1 ? OSName.XPProffesional : OSName.Windows;
        }
    }
}
