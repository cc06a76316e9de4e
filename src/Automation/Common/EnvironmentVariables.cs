namespace Automation.Common
{
    /// <summary>
    /// Fixed names the program shares: file extensions of its own files.
    /// </summary>
    internal static class EnvironmentVariables
    {
        public const string EXT_TASKFILE = ".atmx";
    }
}
