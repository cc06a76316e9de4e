namespace TA.Main
{
    /// <summary>
    /// Fixed names of the main program: the recorder's command group and names, the texts of its
    /// variable checks, the key stored passwords are encrypted with and the configuration
    /// sections of the option groups.
    /// </summary>
    public partial class Constants
    {
        /// <summary>
        /// The group of the commands the SMART recorder records.
        /// </summary>
        public const string TA_MAIN_ON_RECORDER_INPUT = "SMART Recorder";
        /// <summary>
        /// An action on a recorded object.
        /// </summary>
        public const string TA_MAIN_SM_OBJ_UPDATE = "Object Action";
        /// <summary>
        /// The step that waits for the recorded object (found by its criteria) to be there.
        /// </summary>
        public const string TA_MAIN_OPEN_BROWSER_COMMAND = "Wait For Object";
        /// <summary>
        /// The recorder's object-status system variable, lower case as names are compared.
        /// </summary>
        public const string TA_MAIN_SM_OBJ_STATUS_VAR_NAME = "$objectstatus$";
        public const string TA_MAIN_SM_SYS_VAR_MSG = "This name is taken by a system variable (";
        public const string TA_MAIN_CLOSE_BRACE = ")";
        /// <summary>
        /// The entries a sub-table variable starts with.
        /// </summary>
        public const string TA_MAIN_SM_OBJ_ROW_COUNT = "RowCount";
        public const string TA_MAIN_SM_OBJ_COLUMN_COUNT = "ColumnCount";
        public const string TA_MAIN_SM_OBJ_HEADER_TEXT = "HeaderText";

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

        public const string EXT_TASKFILE = Automation.Common.EnvironmentVariables.EXT_TASKFILE;
        public const string EXT_TASKLIST = Automation.Common.EnvironmentVariables.EXT_TASKLIST;

        /// <summary>
        /// What the General tab shows for a task with no status, created time or last run.
        /// </summary>
        public const string TEST_CASE_DESCRIPTION = "Not run yet";
        public const string TEST_CASE_DATE = "Unknown";
        public const string TEST_CASE_REMARKS = "Never";

        /// <summary>
        /// Section names of the settings.
        /// </summary>
        internal static class Section
        {
            public const string Notify = "Notify";
        }

        /// <summary>
        /// The main window's separator of a task's name from its compiled file name, the template
        /// extension, and its log texts.
        /// </summary>
        public const string BackSlashString = "\\";
        public const string TemplateExtension = Automation.Common.EnvironmentVariables.EXT_TEMPLATE;
        public const string EXCEPTIONSTR = "Error in the main window";
        public const string FileRenameMainFrm = "Error while renaming a file in the main window";
    }
}
