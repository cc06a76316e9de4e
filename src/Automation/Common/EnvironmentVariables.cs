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
        /// A task's resource file, packed beside it into a built executable.
        /// </summary>
        public const string EXT_TASK_RES_FILE = ".atmr";

        // Messages of Create EXE.
        public const string NOTALLOW_CREATEEXE = "An executable cannot be created: files it needs are missing beside the program.";
        public const string CANNOT_CREATEEVALUATE_EXE = "An evaluation executable cannot be created: EvaluateCreateExe.cs is missing beside the program.";
        public const string TOPAY_CREATEEVALUATE_EXE = "An executable cannot be created: neither RegularCreateExe.cs nor EvaluateCreateExe.cs is beside the program.";
        public const string MESSAGE_NOREPLAY_OF_CAPTUREONLY = "A capture-only task cannot be played, so no executable is made from it.";
        public const string noTaskFile = "Select a task first.";
    }
}
