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
        public const string EXT_ATS = ".ats";
        public const string EXT_COLLECTION = ".atcx";
        public const string EXT_ENTITY = ".aten";
        public const string EXT_STEPFILE = ".atst";
        public const string EXT_LOOPFILE = ".atlp";
        public const string EXT_REPORTFILE = EXT_REPORT;
        public const string EXT_TASK = ".tsk";
        public const string EXT_TASKLIST = ".atl";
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
    }
}
