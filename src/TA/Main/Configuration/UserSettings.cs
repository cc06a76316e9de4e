using System.IO;

namespace TA.Main.Configuration.UserSettings
{
    /// <summary>
    /// Where the user's settings of the main window's commands are kept: the folder executables
    /// are created in is read and written under one section and key.
    /// </summary>
    internal static class Property
    {
        internal static class Settings
        {
            public const string CreateExecutablePath = "CreateExecutable";
        }

        internal static class DefaultSettings
        {
            public const string CreateExecutablePath = Exe.ExecutablePath;
        }

        internal static class Exe
        {
            public const string ExecutablePath = "ExecutablePath";
        }

        internal static class Location
        {
            /// <summary>
            /// The default folder of created executables, relative to the application data folder
            /// (with its leading separator, as it is appended to that folder's path).
            /// </summary>
            public static readonly string USERSETTINGFILE_PATH = Path.DirectorySeparatorChar
                + Path.Combine(Automation.Common.Routines.GetProductName(false), AppResources.AppStrings.ExesFolderName);
        }
    }
}
