namespace Automation.Common.Configuration
{
    /// <summary>
    /// The names of the user's recently-used lists.
    /// </summary>
    internal static class RecentlyUsed
    {
        public const string TaskFilesListName = "RecentTaskFiles";
    }
}
