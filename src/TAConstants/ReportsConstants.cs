using System.IO;
using Automation.Common;

namespace TAConstants
{
    /// <summary>
    /// The reports window's fixed texts: messages, log entries, file filters and the dashboard key.
    /// </summary>
    internal static class ReportsConstants
    {
        public const string EXP_BROWSE_FILES = "Error while choosing the report's files.";
        public const string EXP_EXPORT_RB_CHECK = "Error while switching the report's source.";
        public const string EXP_FILE_SAVE = "Error while saving the report.";
        public const string EXP_OPEN_REPORT = "Error while opening the report.";
        public const string EXP_REPORT_FORMATTING = "Error while restoring the report's choices.";
        public const string TXT_SELECT_FOLDER = "Choose the folder whose logs the report shows.";
        public const string NO_RECORD_FOUND = "No record was found for the chosen logs and dates.";
        public const string NO_SCHEMA_FILE = "The report schema file is missing; reports cannot be made.";
        public const string FILE_EXTENSION = "Enter a name for the report file.";
        public const string REPORT_NAME = "Report - ";
        public const string REPORT_EDIT_MODE = " [not saved]";
        public const string REPORT_READ_MODE = " [saved]";

        /// <summary>
        /// The dashboard slots, the key with 1 to 3 appended (the same keys the properties panel pins
        /// reports to).
        /// </summary>
        public const string KEY_REPORTS_TO_SHOW_ON_DASHBOARD = "MRLogspeedStatus";

        public const string TASKS_FILTER_1 = "Task Files (*";
        public const string TASKS_FILTER_2 = ")|*";
        public const string LOG_FILTER_1 = "Test Logs (*";
        public const string LOG_FILTER_2 = ")|*" + FileExtensions.TestLogFileExtension;
        public const string FAR_FILES_FILTER = "File Activity Files (*.xml)|*.xml";

        /// <summary>
        /// Folders appended straight to the application path, so each starts with a separator.
        /// </summary>
        public static readonly string TASKFILES = Path.DirectorySeparatorChar + Routines.GetDirectoryStructure()[0];
        public static readonly string LOGFILES_DIR = Path.DirectorySeparatorChar + Routines.GetDirectoryStructure()[0];
    }
}
