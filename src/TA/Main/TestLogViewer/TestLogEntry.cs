/*
 * Holds one test-log step as public fields. Every text field starts as an empty string and
 * ObjectProperties starts as a new instance, so a reader can fill only what a step has and never
 * leaves a field null.
 */
using Automation.Core.CommonFiles.TestLog;

namespace TA.Main.TestLogViewer
{
    /// <summary>
    /// One step of a test log as the viewer shows it.
    /// </summary>
    public class TestLogEntry
    {
        public string LineNo = string.Empty;
        public string EventData = string.Empty;
        public string StartTime = string.Empty;
        public string EndTime = string.Empty;
        public string Status = string.Empty;
        public string Error = string.Empty;
        public string Warning = string.Empty;
        public string Groupname = string.Empty;
        public string CommandName = string.Empty;
        public string SMARTTip = string.Empty;
        public string RunImageId = string.Empty;
        public string RecordImageId = string.Empty;
        public ObjectProperties ObjectProperties = new ObjectProperties();
    }
}
