namespace TA.Main
{
    /// <summary>
    /// The properties panel's part of the program's fixed values.
    /// </summary>
    internal static partial class Constants
    {
        public const string EXT_TASKFILE = Automation.Common.EnvironmentVariables.EXT_TASKFILE;
        public const string EXT_TASKLIST = Automation.Common.EnvironmentVariables.EXT_TASKLIST;

        /// <summary>
        /// What the General tab shows for a task with no status, created time or last run.
        /// </summary>
        public const string TEST_CASE_DESCRIPTION = "Not run yet";
        public const string TEST_CASE_DATE = "Unknown";
        public const string TEST_CASE_REMARKS = "Never";
    }
}
