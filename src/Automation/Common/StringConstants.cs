namespace Automation.Common
{
    /// <summary>
    /// Texts, file extensions, image names and setting names shared by the program's windows.
    /// </summary>
    internal static class StringConstants
    {
        /// <summary>
        /// The file kind besides tasks that the Visual Logs tab opens for: the run suite, the
        /// only other file whose runs are listed there (GetLogFiles).
        /// </summary>
        public const string EXT_TEMPLATE = EnvironmentVariables.EXT_TASKLIST;
        public const string EXT_REPORT = EnvironmentVariables.EXT_REPORT;

        /// <summary>
        /// Backgrounds of the properties panel's top strip (one per selected tab) and of its left
        /// strip.
        /// </summary>
        public const string IMAGE_TAB1 = "PropertiesTab";
        public const string IMAGE_TAB3 = "VisualLogsTab";
        public const string IMAGE_TAB4 = "ScheduleTab";
        public const string IMAGE_LINE2 = "PropertyAppearance_left";

        /// <summary>
        /// The section of the reports pinned to the dashboard, and the messages of pinning.
        /// </summary>
        public const string REPORT_DASHBOARD_SECTION = "ReportDashboard";
        public const string REPORT_LOGSPEED_DUPLICATE = "This report is already shown on the dashboard.";
        public const string REPORT_LOGSPEED_LIMIT = "The dashboard shows at most three reports. Remove one from the dashboard first.";
        public const string REPORT_LOGSPEED_VALIDATION = "A timeline report cannot be shown on the dashboard.";
        public const string REPORT_LOGSPEED_VALIDATION1 = "This type of report cannot be shown on the dashboard.";

        /// <summary>
        /// Where the e-mail settings keep whether they were configured: the default value means
        /// they never were.
        /// </summary>
        public const string EMAIL_SETTINGS_SECTION = "Email";
        public const string EMAIL_SETTINGS_KEY = "Status";
        public const string EMAIL_SETTINGS_DEFAULT = "NotConfigured";
        public const string EMAIL_SETTINGS_NOT_CONFIGURED = "NotConfigured";

        public const string CHAR_BACKWARD_SLASH = "\\";

        /// <summary>
        /// The name of the window-control checkpoint command, as the editor and the recorders
        /// name it.
        /// </summary>
        public const string WindowControlCmdTbId = "Window Control";
    }
}
