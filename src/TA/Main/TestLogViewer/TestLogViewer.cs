/*
 * Reads a test log file through TestLogFile, copies its summary properties into string fields and,
 * in full mode, turns each logged step into a TestLogEntry. The flag given to the constructor
 * fixes the mode for every later Load call. Load sets the fields and reports success as a bool
 * rather than throwing. Until Load has run, the getters return empty strings and a null entry
 * list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;
using System.Timers;

using Automation.Core.CommonFiles;
using Automation.Core.CommonFiles.TestLog;

namespace TA.Main.TestLogViewer
{
    public class TestLogViewer
    {
        private string mLogFilePath = string.Empty;
        private string mStartTime = string.Empty;
        private string mEndTime = string.Empty;
        private string mStatus = string.Empty;
        private string mTotalCheckPoints = string.Empty;
        private string mPassedCheckPoints = string.Empty;
        private string mFailedCheckPoints = string.Empty;
        private string mTotalWarnings = string.Empty;
        private string mTotalErrors = string.Empty;
        private string mPlayBrowserType = string.Empty;
        /// <summary>
        /// Stays null until a full-mode Load succeeds in building it; property-only loads never
        /// assign it.
        /// </summary>
        private List<TestLogEntry> mTestLogEntries = null;
        private bool mbLoadOnlyProperty;
        
        /// <summary>
        /// When true, Load reads only the summary properties and skips the per-step entries.
        /// </summary>
        public TestLogViewer(bool loadOnlyProperty = false)
        {            
            mbLoadOnlyProperty = loadOnlyProperty;
        }
        #region Properties
        public string LogFilePath
        {
            get { return mLogFilePath; }
        }
        public string StartTime
        {
            get { return mStartTime; }
        }
        public string EndTime
        {
            get { return mEndTime; }
        }
        public string Status
        {
            get { return mStatus; }
        }
        public string TotalCheckPoints
        {
            get { return mTotalCheckPoints; }
        }
        public string PassedCheckPoints
        {
            get { return mPassedCheckPoints; }
        }
        public string FailedCheckPoints
        {
            get { return mFailedCheckPoints; }
        }
        public string TotalWarnings
        {
            get { return mTotalWarnings; }
        }
        public string TotalErrors
        {
            get { return mTotalErrors; }
        }
        public string PlayBrowserType
        {
            get { return mPlayBrowserType; }
        }
        public List<TestLogEntry> TestLogEntries
        {
            get { return mTestLogEntries; }
        }
        #endregion

        /// <summary>
        /// Returns true once the file is read and closed; any exception makes it return false.
        /// Fields assigned before the exception keep their new values, and later ones keep their
        /// old values; mLogFilePath is always updated first.
        /// </summary>
        public bool Load (string filePath )
        {
            bool ret = false;
            try
            {
                mLogFilePath = filePath;

                TestLogFile file = null;
                if (mbLoadOnlyProperty == true)
                {
                    file = new TestLogFile(filePath, 0);
                }
                else
                {
                    file = new TestLogFile(filePath);
                }

                mStartTime = file.Properties.StartTime;
                mEndTime = file.Properties.EndTime;
                mStatus = file.Properties.Status;
                mTotalCheckPoints = file.Properties.CPTotal;
                mPassedCheckPoints = file.Properties.CPPassed;
                mFailedCheckPoints = file.Properties.CPFailed;
                // An empty or null warning or error total becomes "0", so callers always get a
                // numeric string; the other properties are copied as they are.
                mTotalWarnings = string.IsNullOrEmpty(file.Properties.TotalWarning) ? "0" : file.Properties.TotalWarning;
                mTotalErrors = string.IsNullOrEmpty(file.Properties.TotalError) ? "0" : file.Properties.TotalError;
                mPlayBrowserType = file.Properties.PlayBrowserType;

                if (mbLoadOnlyProperty == false)
                {
                    // A fresh list on each full load, so entries from an earlier file never mix
                    // with the new ones.
                    mTestLogEntries = new List<TestLogEntry>();
                    TestLogs logs = file.Logs;
                    foreach (AbstractEntry o in logs)
                    {
                        // Every entry in Logs is cast to TestLog; any other type throws
                        // InvalidCastException, which the catch turns into a false result.
                        TestLog log = (TestLog)o;

                        TestLogEntry entry = new TestLogEntry();
                        entry.StartTime = log.StartTime;
                        entry.EndTime = log.EndTime;
                        // Newline sequences are stripped so error and event text stay on one line;
                        // a null value throws here and makes Load return false.
                        entry.Error = log.Error.Replace(Environment.NewLine, "");
                        entry.RunImageId = log.TestRunImage;
                        entry.RecordImageId = log.RecordedImage;
                        entry.LineNo = log.Line;
                        entry.EventData = log.EventData.Replace(Environment.NewLine, "");
                        entry.Groupname = log.GroupName;
                        entry.CommandName = log.CommandName;
                        // The case-insensitive match keeps the status for groups such as
                        // "CheckPoint" or "checkpoints"; all other steps get an empty status.
                        if (log.GroupName.ToLower().Contains("checkpoint"))
                        {
                            entry.Status = log.Status;
                        }
                        else
                        {
                            entry.Status = string.Empty;
                        }
                        entry.ObjectProperties = log.ObjectProperty;
                        entry.Warning = log.Warning;
                        entry.SMARTTip = log.SMARTTip;
                        mTestLogEntries.Add(entry);
                    }
                }

                // The file is closed only after all properties and entries have been copied out of
                // it.
                file.Close();
                ret = true;
            }
            catch
            {
                ret = false;
            }
            return ret;
        }
    }
}
