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
    }
}
