namespace LogEntries
{
    /// <summary>
    /// One test of a run-suite log as the run-suite log viewer lists it: the test (job) file,
    /// its own test log, its times and result, and its number in the run.
    /// </summary>
    internal class LogEntry
    {
        private int jobRunId;
        private string jobFileName = string.Empty;
        private string libFileVersion = string.Empty;
        private string startTime = string.Empty;
        private string endTime = string.Empty;
        private string result = string.Empty;
        private string error = string.Empty;
        private string logFilePath = string.Empty;
        private string playBrowserType = string.Empty;

        public void SetJobRunId(int value) { jobRunId = value; }
        public int GetJobRunId() { return jobRunId; }
        public void SetJobFileName(string value) { jobFileName = value ?? string.Empty; }
        public string GetJobFileName() { return jobFileName; }
        public string GetLibFileVersion() { return libFileVersion; }
        public void SetStartTime(string value) { startTime = value ?? string.Empty; }
        public string GetStartTime() { return startTime; }
        public void SetEndTime(string value) { endTime = value ?? string.Empty; }
        public string GetEndTime() { return endTime; }
        public void SetResult(string value) { result = value ?? string.Empty; }
        public string GetResult() { return result; }
        public void SetError(string value) { error = value ?? string.Empty; }
        public void SetLogFilePath(string value) { logFilePath = value ?? string.Empty; }
        public string GetLogFilePath() { return logFilePath; }
        public void SetPlayBrowserType(string value) { playBrowserType = value ?? string.Empty; }
    }
}
