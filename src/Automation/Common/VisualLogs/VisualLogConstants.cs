namespace Automation.Common.VisualLogs
{
    /// <summary>
    /// Names of the visual log settings: the section and key of the number of run logs shown per
    /// page in the properties panel, and its default.
    /// </summary>
    internal static class VisualLogConstants
    {
        public const string VLogSection = "VisualLogs";
        public const string PageSize = "PageSize";
        public const string DefaultPageSize = "10";
        public const string PropertiesSection = "Properties";
    }
}
