/*
 * Writes two ROI entries for one task through ROILogClass and reads ROILog.xml back with LINQ to
 * XML. The checks cover the order of the entries, the task name stored relative to the application
 * folder, and the status, ROI and time written as text.
 */
using Automation.Common;
using Automation.Common.ROI;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Xunit;

namespace TA.Main.Tests
{
    public class CustomControlsAndRoiTests : IDisposable
    {
        private readonly TestData data = new TestData();

        public void Dispose()
        {
            data.Dispose();
        }

        [Fact]
        public void RoiEntriesWrittenForATaskAreReadBackFromTheLogFile()
        {
            string taskPath = Path.Combine(data.AppPath, "Testing", "My Projects", "Job.atmx");
            new ROILogClass(new TaskROIProperty
            {
                taskName = Routines.ConvertToRelativePath(taskPath),
                taskStatus = TaskStatusEnum.START_TASK,
                taskRoi = 0
            }).WriteToRoiLogFile();
            new ROILogClass(new TaskROIProperty
            {
                taskName = Routines.ConvertToRelativePath(taskPath),
                taskStatus = TaskStatusEnum.ExeCreated,
                taskRoi = 5.5
            }).WriteToRoiLogFile();

            string logFile = Path.Combine(data.AppPath, "ROILog.xml");
            XElement[] entries = XDocument.Load(logFile).Root.Elements("Entry").ToArray();
            // Two entries: each WriteToRoiLogFile call adds one Entry rather than replacing the
            // file.
            Assert.Equal(2, entries.Length);
            // Path.Combine builds the expected relative name with the platform's separator,
            // matching what ConvertToRelativePath stored.
            Assert.Equal(Path.Combine("Testing", "My Projects", "Job.atmx"), (string)entries[0].Attribute("TaskName"));
            Assert.Equal("START_TASK", (string)entries[0].Attribute("Status"));
            Assert.Equal("0", (string)entries[0].Attribute("ROI"));
            Assert.Equal("ExeCreated", (string)entries[1].Attribute("Status"));
            Assert.Equal("5.5", (string)entries[1].Attribute("ROI"));
            // The stored DateTime is text that parses back to a time no later than now.
            Assert.True(DateTime.Parse((string)entries[1].Attribute("DateTime")) <= DateTime.Now);
        }
    }
}
