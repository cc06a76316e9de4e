using Automation.Common;

namespace TA.Main.RunSuiteEditor
{
    /// <summary>
    /// The messages, labels and the test-file search pattern of the run suite wrapper.
    /// </summary>
    public partial class TARunSuite
    {
        #region Constants

        /// <summary>
        /// The files a folder contributes when it is added: the task files.
        /// </summary>
        private const string STRING_Type_Testfiles = "*" + EnvironmentVariables.EXT_TASKFILE;

        private const string STRING_LBL_Test = "Test '";
        private const string STRING_LBL_AlreadyExists = "' is already in the run suite.";
        /// <summary>
        /// Returned by Add and Insert when the path is neither a file nor a folder; callers treat
        /// any non-empty text as a failure.
        /// </summary>
        private const string STRING_LBL_TestNoLonger = "The test no longer exists.";
        private const string STRING_Lbl_RemoveTest = "Remove the selected test(s) from the run suite?";
        private const string STRING_TITTLE_Remove = "Remove Test";
        private const string STRING_LBL_RepeatNone = "Do not repeat";
        private const string STRING_LBL_Repeat = "Repeat ";
        private const string STRING_LBL_Times = " times";
        private const string STRING_LBL_RepeatUntil = "Repeat until stopped";
        private const string STRING_LBL_RepeatEvery = "Repeat every ";
        private const string STRING_LBL_Minutes = " minutes";
        private const string STRING_LBL_None = "None";

        #endregion Constants
    }
}
