namespace TA.Main
{
    /// <summary>
    /// The program's fixed values; each area keeps its own part.
    /// </summary>
    internal static partial class Constants
    {
        /// <summary>
        /// A check's status in a test log, lower case.
        /// </summary>
        public const string PASSED_TEXT = "passed";
        public const string FAILED_TEXT = "failed";

        internal static class RunSuiteLogViewer
        {
            internal static class UI
            {
                public const string HEADER_FONT_1 = "Microsoft Sans Serif";
            }
        }

        internal static class EnvironmentVariables
        {
            /// <summary>
            /// The folder from which the run-suite log viewer shows a log's path.
            /// </summary>
            public const string USR_BINARY_PATH = AppResources.AppStrings.RunSuitesFolderName;
        }
    }
}
