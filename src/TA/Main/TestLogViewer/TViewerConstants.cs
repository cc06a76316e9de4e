/*
 * Holds the fixed texts of the test log viewer: the comparison values, the headers and titles of
 * the step list's columns, and the file dialog filter and error messages.
 */
namespace TA.Main.TestLogViewer
{
    /// <summary>
    /// The test log viewer's fixed texts. The checkpoint and status values are lower case: the
    /// viewer lowers what it reads before comparing.
    /// </summary>
    internal static class TViewerConstants
    {
        public const string CHECKPOINT = "checkpoint";
        /// <summary>
        /// Has the same value as CHECKPOINT, so either one matches the same lowered text.
        /// </summary>
        public const string CHECKPOINT_ = "checkpoint";
        public const string PASSED_TEXT = "passed";

        public const string LINE_NO_COL_HEADER = "Line";
        public const string LINE_NO_COL_TITLE = "Line";
        public const string EVENT_NAME_COL_HEADER = "Event";
        public const string EVENT_NAME_COL_TITLE = "Event";
        public const string START_TIME_COL_HEADER = "Start Time";
        public const string START_TIME_COL_TITLE = "Start Time";
        public const string END_TIME_COL_HEADER = "End Time";
        public const string END_TIME_COL_TITLE = "End Time";
        public const string PLAYBACK_INDEX_COL_HEADER = "Status";
        /// <summary>
        /// Empty, so the status column has no title even though its header reads "Status".
        /// </summary>
        public const string PLAYBACK_INDEX_COL_TITLE = "";

        public const string OPEN_TEST_LOG_TITLE = "Open Test Log";
        /// <summary>
        /// Written as "description|pattern". The pattern matches only names ending in result.xml,
        /// for example "login_result.xml".
        /// </summary>
        public const string OPEN_TEST_LOG_EXT_FILTER = "Test Log (*result.xml)|*result.xml";
        /// <summary>
        /// Ends with "under " and a space, so any text added after it reads on as one sentence.
        /// </summary>
        public const string TEST_LOG_OUTSIDE_MAGIC_ALERT_MESSAGE = "The test log must belong to a test under ";
        public const string TASK_FILE_NOT_FOUND = "The test this log belongs to was not found.";
        public const string FILE_LOAD_ERROR_ = "File Load Error";
        public const string TESTLOG_LOADING_ERROR = "Error while loading the test log viewer";
        public const string INTIALIZE_CORPORATE_BRAND = "Error while checking access to the test";
        public const string VISUAL_LOG_UPDATE_FAILED = "Error while opening the visual log";
        public const string ERROR_RECORDS_NOT_LOADED = "Error while loading the test log's steps";
        public const string LOG_RELOADED_FAILED = "Error while reloading the test log";
        /// <summary>
        /// These three texts are empty strings.
        /// </summary>
        public const string SUB_ACTION_NO = "";
        public const string COMMAND_NO = "";
        public const string ACTION = "";
    }
}
