/*
 * Holds the main window's fixed texts: messages and labels, log lines, configuration section and
 * key names, file extensions and search patterns, and the modes this build runs in. Many texts are
 * pieces that other code completes. Those starting with " - " follow a title, and those ending in
 * ": " or a space are followed by a value. Some texts appear under more than one name, and each
 * copy changes on its own.
 */
namespace TA.Main
{
    /// <summary>
    /// Texts of the main window's messages, labels and menu entries.
    /// </summary>
    internal static class Strings
    {
        /// <summary>
        /// Starts with " - " so it reads as a suffix after a title; InitDispError below is built
        /// the same way.
        /// </summary>
        public const string CannotOpenEditor = " - Cannot open the editor";
        /// <summary>
        /// CurrencyInfo, an amount and HourlyRate read as one line: "ROI: $" + "25" + " per hour"
        /// gives "ROI: $25 per hour". ApplicationConstants holds the same two texts as CURRENT_ROI
        /// and ROI_DISPLAY_FORMAT, and a change to one copy leaves the other as it was.
        /// </summary>
        public const string CurrencyInfo = "ROI: $";
        public const string HourlyRate = " per hour";
        public const string SavingsAvailble = "Set your hourly rate in the ROI options to see your savings.";
        public const string DoubleClickTaskFile = "Select a task file to open.";
        public const string InitDispError = " - Error while starting";
        public const string Maintoolbar5 = "Maintoolbar5.png";
        /// <summary>
        /// Ends in ": " so the task's name or path can follow it.
        /// </summary>
        public const string TaskDoesnotExist = "The task does not exist: ";
        public const string UnableToOpenFile_ErrorMessage = "The file could not be opened.";
        public const string opeThrowsExceptionErrMsg = "Error while opening the selected file";
        public const string activationMenu = "Activate...";
        public const string trialStatus = "Trial Version - Activate...";
        public const string appExitMsg = "The licence was not installed. Exiting ";
    }

    /// <summary>
    /// Names, log texts and configuration keys of the main window.
    /// </summary>
    internal static class AA_MAIN_STRING_CONSTANTS
    {
        public const string AA_URL = "https://www.example.com/";
        public const string GOOGLE_HOME_PAGE = "https://www.google.com/";
        public const string AUTOLOGIN_LOG_PREFIX = "frmMain";
        public const string AUTOMATION_LOG_MESSAGE = "There is no task in this folder to show the log of.";
        /// <summary>
        /// A single space, not an empty string.
        /// </summary>
        public const string COM_NAME = " ";
        public const string MENUITEM_FILE_MRUFILE = "RecentFiles";
        public const string LoadScheduleMgrErrMsg = "Error while loading the schedule manager";
        public const string RD_SELECTION_ERR_MSG = "Error while reading the selected task";
        /// <summary>
        /// The kinds of task a copy is saved as (by the extension of the task copied).
        /// </summary>
        public const string ENHANCED_ACT_TyPE = ".ataskxml";
        public const string CNVRT_TO_STAND_TSK = ".tskp";
        public const string GT_EXT_TYPE = ".gtsk";
        /// <summary>
        /// The recorder's hotkey sections and their default keys.
        /// </summary>
        public const string ENHANCED_ACTIVITY = "F10";
        public const string ENHANCED_ACT_CAPTION = "RecorderStartHotkey";
        public const string IMG_PNG = "RecorderStopHotkey";
        public const string PFMSG_ENHANCED_ACTIVITY_CAPTION = "F11";
        public const string DTBOXCONENTS_OF_TSK_FILE = "Error while copying the task";
        public const string DTBOXCONENTS_OF_TSK_FILE_a = "Error while saving the task copy";
        public const string DTBOXCONENTS_OF_TSK_FILE_ac = "Copy of ";
        /// <summary>
        /// Static readonly, not const, because the separator is read at run time; it is a backslash
        /// on Windows, while FORMAT_BACKSLASH always is. Not being const, it cannot serve as a
        /// switch case label or attribute argument.
        /// </summary>
        public static readonly string DTBOXCONENTS_OF_TSK_FILE_ad = System.IO.Path.DirectorySeparatorChar.ToString();
        public const string DTBOXCONENTS_OF_TSK_FILE_ag = "Error while handling a hotkey";
        public const string DTBOXCONENTS_OF_TSK_FILE_ah = "Error while adding files";
        public const string DTBOXCONENTS_OF_TSK_FILE_ai = "Error while handling a folder key";
        public const string DTBOXCONENTS_OF_TSK_FILE_aj = "Error while handling a task key";
        public const string DTBOXCONENTS_OF_TSK_FILE_ak = "Error while handling the task menu";
        public const string DTBOXCONENTS_OF_TSK_FILE_al = "Error while handling a click in the task list";
    }

    /// <summary>
    /// Modes, names and settings of the application the main window reads.
    /// </summary>
    internal static class ApplicationConstants
    {
        /// <summary>
        /// Modes this build does not run in.
        /// </summary>
        public static readonly bool IsRuntimeMode = false;
        /// <summary>
        /// Being static readonly rather than const, code that tests these keeps both branches
        /// without unreachable-code warnings and reads false at run time.
        /// </summary>
        public static readonly bool IsMacMode = false;
        public static readonly bool IS_BOT_AGENT_LITE_MODE = false;

        public const string APPLICATION_NAME = "Main";
        public const string APPLICATION_ERROR = "Error while handling the command line";
        public const string APP_ERROR_MESSAGE = "Error: ";
        public const string ERROR_WHILE_SELECTING_NEARBY_FILE = "Error while selecting a file";
        /// <summary>
        /// A const taken from another const is fixed when this code is compiled, so a changed
        /// EXT_TASKFILE or EXT_TASKLIST reaches these two only when this code is rebuilt.
        /// </summary>
        public const string TA_TASK_EXTENSION = Automation.Common.EnvironmentVariables.EXT_TASKFILE;
        public const string TA_RUNSUITE_EXTENSION = Automation.Common.EnvironmentVariables.EXT_TASKLIST;
        public const string TA_IQTASK_EXTENSION = ".iqbot";
        public const string TA_UI_SECTION = "MainWindow";
        public const string TA_UI_SELECTED_NODE = "SelectedNode";
        public const string AUTOLOGIN_SECTION = "AutologinSettings";
        public const string CPP_TRUE = "true";
        public const string CPP_PROCESS_NAME = "AutoLogin";
        public const string CPP_PROCESS_RUNNING = "The auto-login program is running.";
        public const string MERGED_PROCEDURE = "_merged";
        /// <summary>
        /// Its text fits between a count and the first argument:
        /// LOGOFF_BOTAGENT_IS_LOCKED_OR_UNLOCKED, "2", this text and "-x" read "Started with 2
        /// arguments; the first: -x".
        /// </summary>
        public const string LOGOFF_ARGUMENT = " arguments; the first: ";
        public const string LOGOFF_BOTAGENT_IS_LOCKED_OR_UNLOCKED = "Started with ";
        public const string BOTAGENT_IDENTIFIED_SINCE_RUNNING_FROM_LOCKED_STATION = "Started on a locked station.";
        public const string BOTAGENT_NOT_IDENTIFIED_SINCE_RUNNING_FROM_LOCKED_STATION = "Not started on a locked station.";
        public const string CHECK_WORKING_ON_AUTOLOGIN_OR_REMOTE = "Running after auto-login for the user ";
        public const string IN_NON_AUTOLOGIN_TASK_RUN_INVOLVED = "Running the task without auto-login.";
        public const string LOGOUT_AFTER_TASK_COMPLETION_IN_AUTOLOGIN = "Logging off after the task.";
        public const string OS_VERSION = "Auto-login is not available on this system.";
        /// <summary>
        /// Same text as Global's private EditorProgramName, from which OpenEditor builds the
        /// editor's file name; renaming the editor means changing both.
        /// </summary>
        public const string EDITOR_PROCESS_NAME = "TAEditor";
        public const string EDITOR_ARGUMENT = "-close";
        public const string CURRENT_ROI = "ROI: $";
        public const string ROI_DISPLAY_FORMAT = " per hour";
        public const string FORMAT_BACKSLASH = "\\";
        public const string AUTOLOGON_FILES = "AUTOLOGON_FILES";
        /// <summary>
        /// A search pattern with its wildcard, for listing files; ENCYPTED_FILE_EXTENSION below and
        /// FileExtentions.EncFileExtension hold the bare extension.
        /// </summary>
        public const string ENCRYPTED_FILES_EXTENSION = "*.enc";
        public const string ENCYPTED_FILE_EXTENSION = ".enc";
        public const string FILE_EXE_EXTENSION = ".exe";
        // The credential files' names, as ImportFile's messages give them (they end in ".enc").
        public const string CHECK_IF_BOTAGENT_EXE = "botagent.exe.enc";
        public const string CHECK_IF_TESTINGANYWHERE_EXE = "aalight.exe.enc";
    }

    /// <summary>
    /// The file type of task procedures, and the filter a file dialog takes for task files.
    /// </summary>
    internal static class AA_CONSTANTS
    {
        public const string FILE_EXTENSION_TAPROC = ".taproc";
        /// <summary>
        /// A file-dialog filter is a display text and a pattern joined by "|": for an extension
        /// ".x" this reads "Task files (*.x)|*.x".
        /// </summary>
        public const string COMPONENT_TASKS_TSK_FILE_FILTER = "Task files (*" + Automation.Common.EnvironmentVariables.EXT_TASKFILE + ")|*" + Automation.Common.EnvironmentVariables.EXT_TASKFILE;
    }

    /// <summary>
    /// The documentation's address and the names of two data folders.
    /// </summary>
    internal static class AutomationResources
    {
        public const string DOCUMENTATION_WEBSITE = "https://www.example.com/documentation";
        /// <summary>
        /// The folder (in the application data folder) of external processes' files, and the
        /// folder of originals kept beside changed files.
        /// </summary>
        public const string EXTERNAL_PROCESS_FOLDER = "ExternalProcess";
        public const string ORIGINAL_FOLDER = "Original";
    }

    /// <summary>
    /// Extensions of the other test files the task list reads, and the separator of its column
    /// settings.
    /// </summary>
    internal static class Logger
    {
        public const string XLSP_JSON_EXTENSION = ".xlsp";
        public const string TSTP_EXTENSION = ".tstp";
        public const string TDOP_EXTENSION = ".tdop";
        public const string CDOP_EXTENSION = ".cdop";
        public const string CDRP_EXTENSION = ".cdrp";
        public const string VDOP_EXTENSION = ".vdop";
        public const string VDO_EXTENSION = ".vdo";
        /// <summary>
        /// No name in LanguageInfoCollector.AllColumns contains "|", so column names joined with it
        /// split back into the same names.
        /// </summary>
        public const string PIPE_SYMBOL = "|";
    }

    internal static class FileExtentions
    {
        /// <summary>
        /// Same text as ENCYPTED_FILE_EXTENSION in ApplicationConstants.
        /// </summary>
        public const string EncFileExtension = ".enc";
    }
}
