namespace Automation.Common.Configuration
{
    /// <summary>
    /// Sections, keys and values of the product configuration that several windows share.
    /// </summary>
    internal static class ConfigConstants
    {
        public const string SettingsSectionName = "Settings";
        /// <summary>
        /// "True" once the user chose not to see the getting-started page at start.
        /// </summary>
        public const string SkipGettingStartedPage = "SkipGettingStartedPage";
        public const string ValueTrue = "True";
        public const string ValueFalse = "False";
    }
}
