namespace Automation.Common.Configuration
{
    /// <summary>
    /// Folder names of the application folder that windows show paths relative to.
    /// </summary>
    internal static class Applications_Configuration
    {
        /// <summary>
        /// The logs folder; a report's title leaves it out of the report's path.
        /// </summary>
        public const string LogsFolderName = EnvironmentVariables.LOG_MAIN_DIR_NAME;
    }
}
