using Automation.Common;

namespace TA.Main
{
    /// <summary>
    /// The reports window's part of the program's fixed values.
    /// </summary>
    public partial class Constants
    {
        public const string EXP_SHOW_PROGRESS = "Error while showing the report.";
        public const string EXP_BROWSE_EXPORT_FOLDER = "Error while choosing the report's folder.";

        /// <summary>
        /// The ending of a test log's file name.
        /// </summary>
        public const string LOG_ext = FileExtensions.TestLogFileExtension;

        /// <summary>
        /// Joins the chosen files of a report; one character long.
        /// </summary>
        public const string SEPARATOR_BAR = "|";

        /// <summary>
        /// The configuration section of the dashboard's report slots.
        /// </summary>
        public const string CLIENT_CONFIG_SECTION = "ReportDashboard";
    }
}
