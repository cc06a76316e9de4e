/*
 * Holds the program's fixed text as named members of one class: folder names, edition codes,
 * settings and lookup keys, default ports, dialog titles and message text. Almost every member is
 * const, so the compiler copies its value into each place that uses it. After editing a value,
 * every caller must be rebuilt to pick it up. Three members are static fields instead, set when
 * the class is initialized: ProductTitle from Routines.GetProductTitle, DefaultTitle, and
 * TaskFilePath, which is built at run time with Environment.NewLine. Messages come in three kinds:
 * string.Format patterns with numbered {0} slots, texts with angle-bracket tokens for the caller
 * to replace, and fixed sentences.
 */
using Automation.Common;
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows.Forms;
namespace AppResources
{
    /// <summary>
    /// The class has no access modifier, so it is internal to its assembly, and it has no instance
    /// state. Every member is read through the type name.
    /// </summary>
    class AppStrings
    {
        #region public const
        /// <summary>
        /// AppTitle and AppName hold the same text but are separate constants, so editing one
        /// leaves the other as it was.
        /// </summary>
        public const string AppTitle = "Testing Anywhere";
        public const string AppServerTitle = "Testing Anywhere Server";
        public const string AppFilesFolderName = "Testing Anywhere Files";
        public const string AppName = "Testing Anywhere";
        /// <summary>
        /// The folder names below all follow the "My ..." pattern. A name used to build a path on
        /// disk must keep matching folders that already exist, or lookups under the old name stop
        /// finding them.
        /// </summary>
        public const string DocsFolderName = "My Docs";
        public const string ExesFolderName = "My Exes";
        public const string JobsFolderName = "My Jobs";
        public const string JobsQueueFolderName = "My Jobs Queue";
        public const string ReportsFolderName = "My Reports";
        public const string ScriptsFolderName = "My Scripts";
        public const string ProjectsFolderName = "My Projects";
        public const string WorkflowFolderName = "My Workflow";
        public const string SampleProjectName = "Sample Project";
        public const string SampleScriptsName = "Sample Scripts";
        public const string ListsFolderName = "My Lists";
        /// <summary>
        /// MyProjectsLabel repeats the text of ProjectsFolderName, and SampleProjectLabel repeats
        /// SampleProjectName. Each is an independent constant, so display text and folder name can
        /// diverge if only one is edited.
        /// </summary>
        public const string MyProjectsLabel = "My Projects";
        public const string RunSuitesFolderName = "My Run Suites";
        public const string SampleProjectLabel = "Sample Project";
        public const string SampleRunSuiteName = "Sample Run Suite";

        public const string CannotOpenText = "Cannot open";
        /// <summary>
        /// Three-letter type codes, kept apart from the longer edition names that follow. Code that
        /// compares against them sees a different string from the display names.
        /// </summary>
        public const string StaType = "STA";
        public const string PreType = "PRE"; //(Pre-Release)
        public const string IntType = "INT";
        public const string SerType = "SER";
        public const string EntType = "ENT";
        public const string StandardEdition = "Standard";
        public const string PremierEdition = "Premier";
        public const string IntegrationPackName = "Integration Pack";
        public const string ServerEdition = "Server";
        public const string EnterpriseEdition = "Enterprise";
        public const string TrialEdition = "Trial";
        /// <summary>
        /// Key names rather than display text. A reader and a writer of the same entry must use the
        /// identical spelling, including case, or the lookup misses.
        /// </summary>
        public const string UserNameKey = "UserName";
        public const string KeyName = "Key";
        public const string TrialLabel = "Trial";
        public const string RecordName = "Record";
        public const string WebRecorderName = "Web Recorder";
        public const string ObjectRecorderName = "Object Recorder";
        public const string TemplatesName = "Templates";


        public const string TestEditorName = "Test Editor";
        public const string ServerCommunicationName = "Server Communication";
        public const string ReportDesignerName = "Report Designer";
        public const string WorkflowDesignerName = "Workflow Designer";
        public const string MultiTestDesignerName = "Multi Test Designer";
        public const string TriggerManagerName = "Trigger Manager";
        public const string ScheduleManagerName = "Schedule Manager";
        public const string DeploymentManagerName = "Deployment Manager";
        public const string AvatarRepositoryName = "Avatar Repository";

        /// <summary>
        /// The braces in {Username} and {Password} are not numbered slots. Passing this text to
        /// string.Format as the pattern throws FormatException, so it must be shown as it is or
        /// filled by plain text replacement.
        /// </summary>
        public const string HotKeyLoginHelp = "Ctrl + Alt + Del Alt + u {Username} Alt + p {Password} Enter";
        public const string RecordHotKey = "Ctrl + Alt + R"; // Record keyboard shortcut
        public const string StopHotKey = "Ctrl + Alt + S"; // Stop Keyboard Shortcut
        public const string EscapeKeyName = "Esc";

        /// <summary>
        /// All four application-path messages start with the same sentence. Only the last three add
        /// the reason.
        /// </summary>
        public const string AppPathChangeFailedMessage = "Unable to change the Application Path.";
        public const string AppPathPlayerRunningMessage = "Unable to change the Application Path as TAPlayer exe is running.";
        public const string AppPathNoWriteMessage = "Unable to change the Application Path. Specified new Application Path does not have write permission.";
        public const string AppPathNotFoundMessage = "Unable to change the Application Path. Specified new Application Path not found.";

        /// <summary>
        /// File and key names used to locate stored settings. Changing them makes earlier stored
        /// data unreachable under the new name.
        /// </summary>
        public const string SettingsFileName = "Settings.xml";
        public const string RegistryRootKey = "ElveRo";

        /// <summary>
        /// Key names for saved column layout: the set of displayed columns, each column, and its
        /// name, description and width.
        /// </summary>
        public const string ColumnsDisplayedKey = "ColumnsDisplayed";
        public const string ColumnKey = "Column";
        public const string NameKey = "Name";
        public const string DescriptionKey = "Description";
        public const string WidthKey = "Width";

        public const string HookScriptKey = "HookScript";
        public const string ServerKey = "Server";
        public const string IpKey = "IP";
        public const string PortKey = "Port";
        public const string LocalHostName = "localhost";
        /// <summary>
        /// Both ports are strings, so a caller must parse them before use as a number. For example,
        /// int.Parse on "9998" yields 9998.
        /// </summary>
        public const string DefaultServerPort = "9998";
        public const string DefaultAlternatePort = "8002";
        public const string ClientConfigFileName = "ClientConfiguration.xml";
        public const string FolderNameBlankMessage = "The folder name cannot be blank";
        public const string FolderExistsMessage = "Folder already exists. Please enter another name.";
        /// <summary>
        /// The prefix ends with a space, so a caller can append the item name directly: the prefix
        /// plus "x?" reads "...delete x?".
        /// </summary>
        public const string ConfirmDeletePrefix = "Are you sure you want to delete ";
        /// <summary>
        /// In each ConfirmDelete...Format pattern, {0} receives the item's name. For example,
        /// string.Format with "Login" gives "Are you sure you want to delete the test Login?".
        /// </summary>
        public const string ConfirmDeleteTestFormat = "Are you sure you want to delete the test {0}?";
        public const string ConfirmDeleteWorkflowFormat = "Are you sure you want to delete the workflow {0}?";
        public const string ConfirmDeleteListFormat = "Are you sure you want to delete the list {0}?";
        public const string ConfirmDeleteReportFormat = "Are you sure you want to delete the report {0}?";
        public const string ConfirmDeleteExeFormat = "Are you sure you want to delete the exe {0}?";
        public const string ConfirmDeleteScriptFormat = "Are you sure you want to delete the script {0}?";
        public const string ConfirmDeleteRunSuiteFormat = "Are you sure you want to delete the run suite {0}?";
        public const string EnterUserNameFirstMessage = "Enter your user name first!";
        public const string EnterProductKeyFirstMessage = "Enter your product key first!";

        public const string InvalidKeyMessage = "You have entered invalid key!";

        public const string RegistryCreateFailedMessage = "Unable to create product registry!";

        public const string EnterServerPortMessage = "Please enter server port.";
        public const string EnterServerIpMessage = "Enter valid Server Ip-Address.";

        public const string InvalidUserNameMessage = "Invalid User Name. Please re-enter.";
        public const string InvalidPasswordMessage = "Invalid Password. Please re-enter.";
        public const string PasswordMismatchMessage = "Passwords do not match. Please re-enter.";
        public const string InvalidIpAddressMessage = "Invalid IP address. Please re-enter.";
        public const string InvalidServerPortMessage = "Invalid Server Port. Please re-enter.";
        public const string InvalidDomainMessage = "Invalid Domain. Please re-enter.";
        public const string EnterUserNameMessage = "Please enter User Name.";
        public const string EnterPasswordMessage = "Please enter Password.";
        public const string EnterDomainMessage = "Please enter Domain.";
        /// <summary>
        /// {0} takes the server address and {1} the port. Formatting with "localhost" and "9998"
        /// yields "...connect to server 'localhost:9998'...".
        /// </summary>
        public const string ServerConnectFailedFormat = "Unable to connect to server '{0}:{1}'. Please make sure the server is up and running.";
        public const string EnterOldPasswordMessage = "Please enter old password.";
        public const string OpenTestInvalidPasswordMessage = "Unable to open test due to invalid password!";
        public const string ConfirmNoPasswordProtectMessage = "Are you sure you do not want to password protect the Test while running or editing?";
        public const string NoLogDataMessage = "This test has not run yet. No log data is available.";
        public const string LogUnavailableTitle = "Log Unavailable";

        /// <summary>
        /// 1440 is the number of minutes in a day (24 x 60), so the stated range spans zero up to
        /// one full day.
        /// </summary>
        public const string InvalidMinutesMessage = "Invalid minutes (mins) value. Please enter a number between 0 and 1440.";
        /// <summary>
        /// Defined from InvalidMinutesMessage, so both names always carry the same text, and
        /// editing that one message changes both.
        /// </summary>
        public const string TIME_BETWEEN_ERROR = InvalidMinutesMessage;

        public const string EnterHhMmSsMessage = "Please enter hh:mm:ss value.";

        public const string EnterRepeatValueMessage = "Please enter a Repeat Value.";
        public const string SelectLogFileMessage = "Please Select a file To Open Log File.";
        public const string DeleteTestTitle = "Delete Test?";

        public const string DeleteWorkflowTitle = "Delete Workflow?";
        public const string DeleteListTitle = "Delete List?";
        public const string DeleteReportTitle = "Delete Report?";
        public const string DeleteScriptTitle = "Delete Script?";
        public const string DeleteExeTitle = "Delete Exe?";
        public const string DeleteRunSuiteTitle = "Delete Run Suite?";

        public const string ConfirmDeleteSelectedTestsMessage = "Are you sure want to delete all selected tests?";
        public const string MostRecentExecuteFilesKey = "mostrecentexecutefiles";
        /// <summary>
        /// The parts are joined at compile time, so the whole message is still a const. The "\r\n"
        /// pieces put the line breaks and the blank line before the question.
        /// </summary>
        public const string MultiBrowserWarningMessage =
            "This test is recorded using multiple browsers." + "\r\n" +
            "To successfully run the test it is recommended to run with 'As Recorded' option of" +
            "'Test Play Browser'." + "\r\n\r\n" +
            "Do you want to continue?";
        public const string InvalidStartDateMessage = "Invalid 'Start Date'. Please re-enter.";
        public const string InvalidEndDateMessage = "Invalid 'End Date'. Please re-enter.";
        public const string EndBeforeStartMessage = "Invalid 'End Date'. End Date cannot be before Start Date. Please re-enter.";

        public const string EnterMinutesMessage = "Please enter value in minutes.";
        public const string InvalidMinutesValueMessage = "Invalid 'Minutes'. Please enter a positive numeric value.";
        public const string InvalidDurationMessage = "Invalid duration. Please re-enter.";
        public const string InvalidStartTimeMessage = "Invalid Start Time. Start Time cannot be in the past. Please re-enter.";

        // online messages
        public const string InvalidCredentialsMessage = "Invalid username or password.";

        public const string ScheduleSaveFailedMessage = "The schedule could not be saved. Administrative rights required.";


        public const string ClientNotRegisteredMessage = "This client is not registered yet. Please register first.";

        /// <summary>
        /// {0} takes the action being refused, completing the sentence "You do not have permission
        /// to {0}."
        /// </summary>
        public const string InsufficientPrivilegesFormat = "Insufficient privileges. You do not have permission to {0}. Visit Tools -> Options -> Server Settings to contact server administrator.";
        public const string ClientDeletedMessage = "This client account has been deleted from server. Please contact your server administrator.";
        public const string PasswordChangedMessage = "Your password is changed. Please re-login from Tools --> Option.";
        public const string UploadSuccessMessage = "Upload is successful.";
        public const string UploadFailedMessage = "Upload failed.";

        /// <summary>
        /// {0} takes the file path. The server-delete message below uses its {0} the same way.
        /// </summary>
        public const string FileNotFoundFormat = "Unable to locate file '{0}'";

        public const string ServerFileDeleteFailedFormat = "Unable to delete the file '{0}' on server.";

        public const string DownloadSuccessMessage = "Download is successful.";
        public const string DownloadFailedMessage = "Download failed.";

        public const string ClientDeactivatedMessage = "This client account has been deactivated.";

        public const string RegisterDeactivatedMessage = "Unable to register. This client account has been deactivated.";
        public const string ClientInactiveMessage = "This client is marked as inactive.";
        /// <summary>
        /// Same text as ClientNotRegisteredMessage, but a separate constant.
        /// </summary>
        public const string ClientNotRegisteredPromptMessage = "This client is not registered yet. Please register first.";

        public const string ClientNotRegisteredShortMessage = "This client is not registered.";

        public const string ConfirmDeleteTestsPrompt = "Are you sure you want to delete selected test(s)?";

        public const string ExeLicenseMissingMessage = "Unable to create exe as the license file is missing. Please contact support@vendor.example for help.";
        public const string ExeFilesMissingMessage = "Unable to create exe as some of the required files are missing. Please re-install the product and try again.";

        /// <summary>
        /// These two keys are all lower case. A case-sensitive comparison against them needs
        /// lower-case input to match.
        /// </summary>
        public const string CreateExeCommandKey = "createexe";
        public const string FirstTimeEvaluationKey = "firsttimeevaluationmsg";
        public const string ExeTypeName = "Exe";
        /// <summary>
        /// The three license file names differ only in the prefix before ".license".
        /// </summary>
        public const string IlapLicenseFileName = "ilap.license";
        public const string AyirLicenseFileName = "ayir.license";
        public const string TeayirLicenseFileName = "teayir.license";


        /// <summary>
        /// Static, not const, and not readonly, so it is evaluated once when the class initializes
        /// and can be reassigned by any code in the assembly. An exception from
        /// Routines.GetProductTitle would surface as TypeInitializationException on the first
        /// access to a static field. Reading a const member does not trigger that initialization.
        /// </summary>
        public static string ProductTitle = Routines.GetProductTitle();
        /// <summary>
        /// {0} appears twice, and string.Format fills both with the same argument. "Name" gives
        /// "Field 'Name' is mandatory. Please provide 'Name'."
        /// </summary>
        public static readonly string DefaultTitle = "Field '{0}' is mandatory. Please provide '{0}'.";
        /// <summary>
        /// Built at run time because Environment.NewLine is a property, which rules out const. {0}
        /// takes the command, {1} the value (used twice, also as the hotkey) and {2} the field. The
        /// parts joined with Environment.NewLine produce four lines.
        /// </summary>
        public static string TaskFilePath = "Error in command '{0}':" + Environment.NewLine + "'{1}' is not a valid value for '{2}'." + Environment.NewLine + "Possible reasons: 1) '" + EnvironmentVariables.EXT_TASKFILE + "' file isn't selected when the command was added." + Environment.NewLine +
                                          "2) The entered hotkey '{1}' doesn't exist in the Hotkeys defined in '" + EnvironmentVariables.EXT_TASKFILE + "'." + Environment.NewLine + "Please correct this error to configure the command properly.";
        public const string InvalidPasswordRetryMessage = "Invalid password. Please try again.";


        public const string SelectTestMessage = "Please select the test.";
        public const string MissingDependencyFileMessage = "Unable to create exe as a dependency file '\u003Cfile>' is missing. Please copy the file under '<installpath>' and try again.";
        public const string CreateExeCancelledMessage = "Create Exe cancelled by the user.";
        /// <summary>
        /// &lt;variablename&gt; and &lt;scriptfilepath&gt; are literal tokens;
        /// &lt;scriptfilepath&gt; occurs twice, so a replace-all is needed to fill both.
        /// </summary>
        public const string RunScriptVariablePathWarning = "Warning: The 'Run Script' command has '<variablename>' in the path name. Please make sure the script is located at specified location on the remote machine for the exe to work properly. Continue?";
        public const string RunScriptMissingFileWarning = "Warning: The script file '<scriptfilepath>' of 'Run Script' command can not be located. Please make sure the script is located at '<scriptfilepath>' on the remote machine for the exe to work properly. Continue?";
        public const string RunTestNotFoundMessage = "Unable to locate test '<test>' in 'Run Test' command.";
        public const string TerminalEmulatorLicenseMessage = "This test has a Terminal Emulator command which requires a special license file. Please contact support@vendor.example for more details.";
        public const string VariableTestErrorHandlerMessage = "Unable to create exe as a variable is used to specify the test to run in one of the error handlers. Please use the actual value and try again.";
        public const string CreateExeUnexpectedErrorMessage = "An unexpected error occurred while creating exe. Please try again. Contact support@vendor.example if problem persists.";
        /// <summary>
        /// &lt;TestPath&gt; appears twice and &lt;NewLine&gt; twice. The line breaks exist only if
        /// the caller replaces &lt;NewLine&gt;, since the text itself has no newline characters.
        /// </summary>
        public const string ShowTestLogFailedMessage = "Unable to show the Test Log for '<TestPath>'.<NewLine>Please check for Visual Logs of the test.<NewLine>If Visual Logs for that run has been deleted then you need to execute the run suite again to have the Test Logs for '<TestPath>'.";

        #endregion public const
        /// <summary>
        /// {0} takes the hotkey text that is already in use. This constant and the two titles below
        /// sit outside the region but behave like the members inside it.
        /// </summary>
        public const string HotKeyAlreadyAssignedFormat = "HotKey '{0}' is already assigned. Please specify another HotKey.";
        public const string UploadRunSuiteTitle = "Upload Run Suite File";
        public const string DownloadRunSuiteTitle = "Download Run Suite File";
    }    
}
