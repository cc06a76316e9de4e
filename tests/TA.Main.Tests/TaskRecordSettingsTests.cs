using Automation.Core.Shared.Enums;
using Automation.Core.TaskModel;
using System;
using System.IO;
using TaskRecording;
using Xunit;

namespace TA.Main.Tests
{
    public class TaskRecordSettingsTests : IDisposable
    {
        private readonly TestData data = new TestData();

        public void Dispose()
        {
            data.Dispose();
        }

        private string NewTask(string name)
        {
            string path = Path.Combine(data.AppPath, "Testing", "My Projects", name + ".atmx");
            Assert.Equal(string.Empty, new Task().Save(path));
            return path;
        }

        [Fact]
        public void RepeatSettingsSavedOnATaskAreReadBackAndShownByTheTask()
        {
            string path = NewTask("Job");
            TaskRecord record = new TaskRecord();
            record.SetNew_Task_Settings(false);
            record.Load_TaskSettings(path);
            record.Set_Repeat_Type(1);
            record.Set_Repeat_Infinite("5");
            record.Set_Repeat_Time_Out("0:15");
            record.Set_Repeat_Taskist_Save(true);
            record.SetNew_Task_Settings(true);
            record.Save_Value_To_Task(path);
            record.Fill_Properties_Info(record);

            TaskRecord reread = new TaskRecord();
            reread.Load_TaskSettings(path);
            Assert.Equal(1, reread.Get_Repeat_Type());
            Assert.Equal("5", reread.Get_Repeat_Infinite());
            Assert.Equal("0:15", reread.Get_Repeat_Time_Out());
            Assert.True(reread.Get_Repeat_Taskist_Save());
            // The task list reads the same properties.
            Task task = new Task(path, TaskOpenModes.ReadOnly);
            Assert.Equal(1, task.Properties.RepeatType);
            Assert.Equal("5", task.Properties.RepeatTimes);
        }

        [Fact]
        public void SpeedAndNotificationSettingsOfAFileThatIsNotATaskGoToThePropertyStore()
        {
            string path = Path.Combine(data.AppPath, "Testing", "My Projects", "Script.ats");
            TaskRecord record = new TaskRecord();
            record.Load_TaskSettings(path);
            record.Set_Template_BusyOption(2);
            record.Set_NotificationOption(true);
            record.Set_NotificationAddress("team@example.org");
            record.Set_NotificationItem("Daily at 09:00");
            record.Save_Value_To_Task(path);

            TaskRecord reread = new TaskRecord();
            reread.Load_TaskSettings(path);
            Assert.Equal(2, reread.Get_Template_BusyOption());
            Assert.True(reread.Get_NotificationOption());
            Assert.Equal("team@example.org", reread.Get_NotificationAddress());
            Assert.Equal("Daily at 09:00", reread.Get_NotificationItem());
            Assert.Equal("team@example.org", Property.LoadEntry(Path.Combine("Testing", "My Projects", "Script.ats"), false).Email);
        }

        [Fact]
        public void OnlyASettingThatDiffersFromTheStoredOneCountsAsAChange()
        {
            string path = NewTask("Job");
            for (int pass = 0; pass < 2; pass++)
            {
                TaskRecord record = new TaskRecord();
                record.Load_TaskSettings(path);
                record.SetNew_Task_Settings(false);
                if (record.Get_Template_BusyOption() != 1)
                {
                    record.Set_Template_BusyOption(1);
                    record.SetNew_Task_Settings(true);
                }
                // The first pass changes the stored 0; the second finds 1 already stored.
                Assert.Equal(pass == 0, record.HasValue_Changed());
                if (record.HasValue_Changed())
                {
                    record.Save_Value_To_Task(path);
                }
            }
        }

        [Fact]
        public void MessageFlagsSavedAsMetadataAreReadBack()
        {
            string path = NewTask("Job");
            TaskRecord record = new TaskRecord();
            record.RemoveExtensionOnDeleteStatus = true;
            record.RemoveStatement = false;
            record.RelativePath = path;
            record.IsClearDeleteMetaData = true;
            record.SaveDeleteMetaData(record);

            TaskRecord reread = new TaskRecord();
            reread.ReadMetaData(path);
            Assert.True(reread.ISPLAYBEGINMSG);
            Assert.False(reread.ISINFORMATIONMSG);
        }
    }
}
