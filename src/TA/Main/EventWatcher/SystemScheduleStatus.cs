namespace TA.Main.EventWatcher
{
    /// <summary>
    /// The texts the schedule lists show for the task scheduler's status codes.
    /// </summary>
    public static class SystemScheduleStatus
    {
        public const string QUEUED = "Queued";
        public const string READY = "Ready";
        public const string RUNNING = "Running";
        public const string NA = "Not available";
        public const string OTHEREXECUTING = "Another instance is running";
        public const string STARTED = "Started";
        public const string COMPLETED = "Completed";
        public const string NOTCOMPLETED = "Not completed";
    }
}
