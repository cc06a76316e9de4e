namespace Automation.Common
{
    /// <summary>
    /// Fixed names the program shares: file extensions of its own files.
    /// </summary>
    internal static class EnvironmentVariables
    {
        public const string EXT_TASKFILE = ".atmx";
        public const string EXT_ZIP = ".zip";
        public const string EXT_TEST = ".tst";
        public const string EXT_REPORT = ".rpt";
        public const string EXT_SETPRODUCT = ".wset";
        public const string EXT_IDEAS = ".wproj";
        public const string EXT_ENCRYPTEDIDEAS = ".exend";

        /// <summary>
        /// Other files the main window lists: task packs, task executables, templates and their
        /// compiled forms, and the folder a task's data is kept in.
        /// </summary>
        public const string EXT_TASKPACK_FILE = ".atpk";
        public const int EXT_TASKPACK_FILE_IMG_IDX = 2;
        public const string EXT_TSKEXE_FILE = ".exe";
        public const string EXT_TEMPLATE = ".atmt";
        public const string EXT_BIN_TASKFILE = ".atmb";
        public const string EXT_BIN_TEMPLATE = ".atmtb";
        public const string ExtBuild = ".build";
        public const string DOTSTRING = ".";
        public const string TaskDataFolder = "TaskData";
        public static readonly string HelpPDFFilePath = System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "Help.pdf");

        /// <summary>
        /// The task list's texts for a task's repeat mode, replay speed, size and missing dates.
        /// </summary>
        public const string onceTime = "Run once";
        public const string xtimes = "Repeat ";
        public const string xtimesMore = " times";
        public const string UntilClose = "Repeat until stopped";
        public const string RunOnceforTimes = "Repeat for ";
        public const string Unit = " minutes";
        public const string NotApplicable = "N/A";
        public const string Normal = "Normal";
        public const string Slow = "Slow";
        public const string Fast = "Fast";
        public const string privousKeywordNormal = " speed";
        public const string privousKeywordSlow = " speed";
        public const string privousKeywordFast = " speed";
        public const string noLastRun = "False";
        public const string DateTimeNA = "False";
        public const string TaskFileSizeFormat = "0.0";
        public const string TaskFileSizeUnit = " KB";
        public const string ReportFileSizeFormat = "0.0";
        public const string ReportFileSizeUnit = " KB";

        /// <summary>
        /// Pictures of the task list's rows (blank placeholders: the art is not shipped).
        /// </summary>
        public const string ReportFile = "ReportFile.png";
        public const string DocIconPath = "Doc.png";
        public const string XlsIconPath = "Xls.png";
        public const string CSVIconPath = "Csv.png";
        public const string TaskFileIconPath = "TaskFile.png";

        /// <summary>
        /// A product key that would let a trial build without the evaluation dialog; nobody has
        /// one, so no key (empty or made up) equals it.
        /// </summary>
        public const string MON_BALA_3_DRASTIC = null;

        public const string EXT_ATS = ".ats";
        public const string EXT_COLLECTION = ".atcx";
        public const string EXT_ENTITY = ".aten";
        public const string EXT_STEPFILE = ".atst";
        public const string EXT_LOOPFILE = ".atlp";
        public const string EXT_REPORTFILE = EXT_REPORT;
        public const string EXT_TASK = ".tsk";
        /// <summary>
        /// The run suite file (a list of tasks), as the run suite editor saves it and the main
        /// window and the command line open it.
        /// </summary>
        public const string EXT_TASKLIST = ".aarunsuite";
        public const string EXT_LOG = ".log";

        /// <summary>
        /// The extension of the step log a task run writes (…result.xml).
        /// </summary>
        public const string EXT_TESTRUNSTEP = ".xml";

        /// <summary>
        /// The folder of the task files and the folder of their logs, under the application data
        /// folder; a task's log has the task's relative path with the one folder in place of the
        /// other.
        /// </summary>
        public const string TaskFileRootFolder = "My Tasks";
        public const string ResultsFolderPath = "My Results";

        /// <summary>
        /// A task's resource file, packed beside it into a built executable.
        /// </summary>
        public const string EXT_TASK_RES_FILE = ".atmr";

        // Messages of Create EXE.
        public const string NOTALLOW_CREATEEXE = "An executable cannot be created: files it needs are missing beside the program.";
        public const string CANNOT_CREATEEVALUATE_EXE = "An evaluation executable cannot be created: EvaluateCreateExe.cs is missing beside the program.";
        public const string TOPAY_CREATEEVALUATE_EXE = "An executable cannot be created: neither RegularCreateExe.cs nor EvaluateCreateExe.cs is beside the program.";
        public const string MESSAGE_NOREPLAY_OF_CAPTUREONLY = "A capture-only task cannot be played, so no executable is made from it.";
        public const string noTaskFile = "Select a task first.";

        public const string CHRTREPORT_SAVEW_FILTER = "Report Files (*" + EXT_REPORT + ")|*" + EXT_REPORT;

        /// <summary>
        /// Snapshots: the logs folder in the application folder holds a folder per task (its
        /// relative path), a folder per day (the date with '_' for '/') and a visual log per run
        /// (the time with '_' for ':').
        /// </summary>
        public const string LOG_MAIN_DIR_NAME = "Logs";
        public const string SHORT_FILE_DATE_FORMAT = "yyyy/MM/dd";

        /// <summary>
        /// A snapshot's line text: FRAME_MATCH_STRING (five characters), then FRAME_STRING or
        /// FRAMEEND_STRING and the frame number, e.g. "line:frame12".
        /// </summary>
        public const string FRAME_MATCH_STRING = "line:";
        public const string FRAME_STRING = "frame";
        public const string FRAMEEND_STRING = "end";

        /// <summary>
        /// The file activity folder, appended straight to the application path.
        /// </summary>
        public static readonly string DIR_FILEACTIVITY = System.IO.Path.DirectorySeparatorChar + "File Activity";

        public const string NO_DIRECTORY_FOUND = "No logs folder was found.";
        public const string NO_GOGREEN_DIRECTORY_FOUND = "The task has no snapshots.";
        public const string CMT_INVALID_PATH = "Reports can be opened only from ";
        public const string CMT_CURRENT_PATH = " and the folders in it.";
        public const string CMT_REPORT_GEN = " - Reports";
        public const string CMT_BTNVIEW_CLICK_FAILED = "Error while showing the report.";
        public const string CMT_BTN_OPEN_CLICK_FAILED = "Error while opening a report.";
        public const string CMT_CREATE_IMAGE_FAILED = "Error while exporting the report.";
        public const string CMT_LOADIMGS_FAILED = "Error while loading the snapshots.";
        public const string CMT_M_CMBDAY_FAILED = "Error while listing the day's runs.";
        public const string CMT_WRTELOG_ERROR = "Error while writing the system log.";
    }
}
