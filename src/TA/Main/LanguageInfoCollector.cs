namespace TA.Main
{
    /// <summary>
    /// The names of the task list's columns, as the settings file keeps them and the column chooser
    /// offers them.
    /// </summary>
    internal static class LanguageInfoCollector
    {
        public const string C_NAME = "Name";
        public const string C_TYPE = "Type";
        public const string C_DESCRIPTION = "Description";
        public const string C_CREATED_AT = "Created At";
        public const string C_LAST_RUN = "Last Run";
        public const string C_DURATION = "Duration";
        public const string C_TOTAL_CLICKS = "Total Clicks";
        public const string C_SIZE = "Size";
        public const string C_DELAYS = "Replay Speed";
        public const string C_HOTKEYS = "Hotkey";
        public const string C_TRIGGERS = "Schedule";
        public const string C_STATUS = "Status";
        public const string C_SERVER_DETAILS = "Server Details";

        /// <summary>
        /// Every column the task list can show, in the order the chooser lists them.
        /// </summary>
        public static readonly string[] AllColumns =
        {
            C_NAME, C_TYPE, C_DESCRIPTION, C_CREATED_AT, C_LAST_RUN, C_DURATION, C_TOTAL_CLICKS,
            C_SIZE, C_DELAYS, C_HOTKEYS, C_TRIGGERS, C_STATUS, C_SERVER_DETAILS
        };
    }
}
