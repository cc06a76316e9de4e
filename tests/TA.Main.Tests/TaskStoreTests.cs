/*
 * Checks that deleting or renaming a task through ApplicationPathInstaller carries its hot key
 * triggers and scheduled tasks along with it. Each test adds a trigger and a daily schedule for
 * each task name, calls the installer, and then reads both stores back. Schedule names share a
 * per-instance prefix built from a fresh GUID, so Dispose removes exactly the schedules this
 * instance made before TestData restores the old data folder setting.
 */
using ApplicationSetup;
using Automation.EventWatcherLibrary.Triggers;
using System;
using System.IO;
using System.Linq;
using TaskSchedulerHost;
using Xunit;

namespace TA.Main.Tests
{
    public class TaskStoreTests : IDisposable
    {
        private readonly TestData data = new TestData();
        private readonly string scheduleName = "ta-test-" + Guid.NewGuid().ToString("N");

        public void Dispose()
        {
            foreach (string name in ScheduledTasks.GetNames().Where(n => n.StartsWith(scheduleName)))
            {
                ScheduledTasks.Delete(name);
            }
            data.Dispose();
        }

        private string TaskPath(string name)
        {
            return Path.Combine(data.AppPath, "Testing", "My Projects", name + ".atmx");
        }

        private void AddTriggerAndSchedule(string name)
        {
            string path = TaskPath(name);
            // The trigger stores the path relative to the data folder, while the schedule below
            // holds the full path; the tests check both forms.
            new TriggerCollection().Add(new HotKeyTrigger { TaskPath = Path.Combine("Testing", "My Projects", name + ".atmx"), Key = "Ctrl+" + name });
            // Ten fields joined by '|'; the rename test reads index 4, the full path, and index 5,
            // the same path in quotes.
            ScheduledTasks.Save(scheduleName + name, "MSTASK_TASK_TRIGGER_DAILY", string.Join("|", name, "2026-12-14", "09:00", "Daily " + name, path, "\"" + path + "\"", "", "", "", ""));
        }

        [Fact]
        public void DeletingATaskRemovesItsTriggersAndSchedules()
        {
            AddTriggerAndSchedule("Job");
            AddTriggerAndSchedule("Other");

            new ApplicationPathInstaller().DeleteTask(TaskPath("Job"));

            TriggerCollection triggers = new TriggerCollection();
            Assert.Empty(triggers.GetCollection(Path.Combine("Testing", "My Projects", "Job.atmx")));
            // The Other task's entries must survive, showing that only the deleted task's trigger
            // and schedule are removed.
            Assert.Single(triggers.GetCollection(Path.Combine("Testing", "My Projects", "Other.atmx")));
            Assert.DoesNotContain(scheduleName + "Job", ScheduledTasks.GetNames());
            Assert.Contains(scheduleName + "Other", ScheduledTasks.GetNames());
        }

        [Fact]
        public void RenamingATaskMovesItsTriggersAndSchedules()
        {
            AddTriggerAndSchedule("Job");

            new ApplicationPathInstaller().RenameTaskFile(TaskPath("Job"), TaskPath("Renamed"));

            TriggerCollection triggers = new TriggerCollection();
            Assert.Empty(triggers.GetCollection(Path.Combine("Testing", "My Projects", "Job.atmx")));
            Assert.Equal("Ctrl+Job", ((HotKeyTrigger)triggers.GetCollection(Path.Combine("Testing", "My Projects", "Renamed.atmx")).Single()).Key);
            // The schedule keeps its old name; only the paths in its data change.
            string[] fields = ScheduledTasks.GetData(scheduleName + "Job").Split('|');
            Assert.Equal(TaskPath("Renamed"), fields[4]);
            Assert.Equal("\"" + TaskPath("Renamed") + "\"", fields[5]);
        }
    }
}
