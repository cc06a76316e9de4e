/*
 * Loads a run-suite log file into a flat summary. TryLoad copies the file's suite-level properties
 * into string fields and turns each log record into a LogEntries.LogEntry, and the Get methods
 * then hand those values out unchanged. Callers should check TryLoad's result before reading,
 * since a failed load can leave fields partly updated. Before any load, the string fields are
 * empty and GetEntries returns null.
 */
using System;
using System.Collections.Generic;
using Automation.Core.CommonFiles.RunSuiteLog;
using Automation.Core.CommonFiles;

namespace RunSuiteReports
{
    internal class RunSuiteLogSummary
    {
        // Fields
        private string filePath, start, stop, status, total, passed, failed, disabled, notRun, failedDueToCheckpoint, playBrowserType;
        /// <summary>
        /// Stays null until TryLoad reaches the point where it creates the list, and each later
        /// load replaces it with a new list rather than adding to it.
        /// </summary>
        private List<LogEntries.LogEntry> entries;

        /// <summary>
        /// Every string field starts empty so the getters return an empty string rather than null
        /// before a load, while entries is left null.
        /// </summary>
        public RunSuiteLogSummary()
        {
            filePath = string.Empty;
            start = string.Empty;
            stop = string.Empty;
            status = string.Empty;
            total = string.Empty;
            passed = string.Empty;
            failed = string.Empty;
            disabled = string.Empty;
            notRun = string.Empty;
            failedDueToCheckpoint = string.Empty;
            playBrowserType = string.Empty;
        }

        // Methods
        [System.Runtime.CompilerServices.SpecialName]
        public string GetFilePath() { return filePath; }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetStart() { return start; }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetStop() { return stop; }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetStatus() { return status; }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetTotal() { return total; }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetPassed() { return passed; }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetFailed() { return failed; }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetDisabled() { return disabled; }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetNotRun() { return notRun; }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetFailedDueToCheckpoint() { return failedDueToCheckpoint; }
        [System.Runtime.CompilerServices.SpecialName]
        public string GetPlayBrowserType() { return playBrowserType; }
        [System.Runtime.CompilerServices.SpecialName]
        public List<LogEntries.LogEntry> GetEntries() { return entries; }

        /// <summary>
        /// Returns true only if the whole file was read and closed without an exception. Fields
        /// assigned before a failure keep their new values while the rest keep their earlier ones,
        /// so a failed load can mix old and new data.
        /// </summary>
        public Boolean TryLoad(String path)
        {
            Automation.Core.CommonFiles.RunSuiteLog.RunSuiteLogFile logFile;
            Automation.Core.CommonFiles.RunSuiteLog.RunSuiteLogs logs;
            LogEntries.LogEntry entry;
            Boolean result;

            try
            {
                // Set before the file is opened, so it records the attempted path even when
                // loading fails.
                filePath = path;

                logFile = new Automation.Core.CommonFiles.RunSuiteLog.RunSuiteLogFile(path);
                start = logFile.Properties.Start;
                stop = logFile.Properties.Stop;
                status = logFile.Properties.Status;
                total = logFile.Properties.Total;
                passed = logFile.Properties.Passed;
                failed = logFile.Properties.Failed;
                disabled = logFile.Properties.Disabled;
                notRun = logFile.Properties.NotRun;
                failedDueToCheckpoint = logFile.Properties.FailedDueToCheckpoint;
                playBrowserType = logFile.Properties.PlayBrowserType;

                // Each call builds a fresh list, so reloading drops entries from an earlier load.
                entries = new List<LogEntries.LogEntry>();

                logs = logFile.Logs;
                foreach (Automation.Core.CommonFiles.AbstractEntry abstractEntry in logs)
                {
                    Automation.Core.CommonFiles.RunSuiteLog.RunSuiteLog log;

                    // The cast expects each item in Logs to be a RunSuiteLog, and any other type
                    // throws InvalidCastException, which the catch below turns into a false
                    // result.
                    log = (Automation.Core.CommonFiles.RunSuiteLog.RunSuiteLog)abstractEntry;

                    entry = new LogEntries.LogEntry();
                    entry.SetStartTime(log.StartTime);
                    entry.SetEndTime(log.EndTime);
                    entry.SetResult(log.Status);
                    entry.SetError(log.Error);
                    entry.SetLogFilePath(log.Path);
                    entry.SetJobFileName(log.Name);
                    entry.SetPlayBrowserType(log.PlayBrowserType);

                    entries.Add(entry);
                }

                logFile.Close();

                result = true;
            }
            catch
            {
                // The catch takes every exception type, so a missing file, unreadable content or
                // failed cast all end as false with no detail kept.
                result = false;
            }

            return result;
        }
    }
}
