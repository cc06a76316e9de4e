namespace Automation.Common
{
    /// <summary>
    /// Fixed values of the shared settings.
    /// </summary>
    internal static class Constants
    {
        /// <summary>
        /// Section names of the settings.
        /// </summary>
        internal static class Section
        {
            public const string Notify = "Notify";
        }
    }
}
