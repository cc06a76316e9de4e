namespace Automation.Common
{
    /// <summary>
    /// Fixed values the program shares: the key its stored passwords are encrypted with and the
    /// sections of the configuration file the options are kept in.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// The key of every password the options store (the reports window decrypts the e-mail
        /// password with the same text).
        /// </summary>
        public const string AAEncryptKey = "TaKey";

        /// <summary>
        /// The configuration sections of the option groups.
        /// </summary>
        internal static class RegSubKeys
        {
            public const string ROIKEY = "ROI";
            public const string SERVERSETTINGS = "ServerSettings";
            public const string ADVANCEDSETTINGS = "AdvancedSettings";
            public const string EMAILSETTINGS = "EmailSettings";
            public const string EMAILNOTIFICATIONSETTINGS = "EmailNotificationSettings";
            public const string HOTKEYSETTINGS = "HotkeySettings";
            public const string AUTOLOGINSETTINGS = "AutologinSettings";
            public const string VIEWSETTINGS = "ViewSettings";
            public const string RUNTIMESETTINGS = "RuntimeSettings";
            public const string TESTMANAGEMENTSETTINGS = "TestManagementSettings";
            public const string ISSUEMANAGEMENTSETTINGS = "IssueManagementSettings";
            public const string JAVASETTINGS = "JavaSettings";
        }

        /// <summary>
        /// A check's status in a test log, lower case.
        /// </summary>
        public const string PASSED_TEXT = "passed";
        public const string FAILED_TEXT = "failed";

        internal static class RunSuiteLogViewer
        {
            internal static class UI
            {
                public const string HEADER_FONT_1 = "Microsoft Sans Serif";
            }
        }

        internal static class EnvironmentVariables
        {
            /// <summary>
            /// The folder from which the run-suite log viewer shows a log's path.
            /// </summary>
            public const string USR_BINARY_PATH = AppResources.AppStrings.RunSuitesFolderName;
        }
    }
}
