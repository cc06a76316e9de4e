/*
 * Tests the schedule manager's week grid, the trigger manager and the schedule and trigger stores
 * against real task files. The constructor writes two task files under the test data's app path,
 * one directly in "My Projects" and one in its "Sub" folder, so the folder filters can tell direct
 * files from nested ones. Dispose deletes every stored scheduled task whose data mentions that app
 * path, calls ResetControls on a new ScheduleMethods, and disposes the test data last. The helpers
 * read the grid back as sorted text lines. Dialog answers are registered before the event that
 * opens the dialog.
 */
using Automation.Common;
using Automation.EventWatcherLibrary.Schedules;
using Automation.EventWatcherLibrary.Triggers;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TA.Main.EventWatcher;
using TA.Main.UserControls;
using TaskSchedulerHost;
using Xunit;

namespace TA.Main.Tests
{
    public class ScheduleTests : IDisposable
    {
        /// <summary>
        /// Owns the app path that the task files and the Dispose cleanup filter rely on, so it is
        /// disposed only after the scheduled tasks that mention it are deleted.
        /// </summary>
        private readonly TestData data = new TestData();
        private readonly string task;
        private readonly string otherTask;

        public ScheduleTests()
        {
            string folder = Path.Combine(data.AppPath, Routines.GetProductName(false), "My Projects");
            Directory.CreateDirectory(Path.Combine(folder, "Sub"));
            task = Path.Combine(folder, "Job.atmx");
            otherTask = Path.Combine(folder, "Sub", "Other.atmx");
            File.WriteAllText(task, "task");
            File.WriteAllText(otherTask, "task");
        }

        public void Dispose()
        {
            // Matching on the app path removes only the schedules that point at this test's files
            // and leaves every other stored task alone.
            foreach (string name in ScheduledTasks.GetNames().Where(n => ScheduledTasks.GetData(n).Contains(data.AppPath)))
            {
                ScheduledTasks.Delete(name);
            }
            new ScheduleMethods().ResetControls();
            data.Dispose();
        }

        private static DBTableLayoutPanel Grid(WeeklyScheduleControl weekly)
        {
            // Single throws if the weekly control holds no DBTableLayoutPanel or more than one.
            return weekly.Controls.OfType<DBTableLayoutPanel>().Single();
        }

        /// <summary>
        /// The strips of the grid, "day of the column, row: task time" each.
        /// </summary>
        private static string[] Strips(WeeklyScheduleControl weekly)
        {
            DBTableLayoutPanel grid = Grid(weekly);
            // Column 0 holds the hour labels, so a panel's column minus one is its day offset from
            // DisplayStartDate, and its row is the hour; for example, column 5 with the display
            // starting three days before today gives tomorrow.
            return grid.Controls.OfType<Panel>().SelectMany(panel => panel.Controls.OfType<ScheduleStripControl>().Select(strip =>
                Strip(weekly.DisplayStartDate.AddDays(grid.GetPositionFromControl(panel).Column - 1), grid.GetPositionFromControl(panel).Row, strip.DateTimeSchedule.taskName, strip.DateTimeSchedule.scheduleTime.ToString("HH:mm"))))
                .OrderBy(s => s).ToArray();
        }

        private static string Strip(DateTime day, int row, string taskName, string time)
        {
            // Row and month/day are zero-padded, so the sorted lines order by day and then by
            // hour, and row 9 renders as "09".
            return day.ToString("MM-dd") + " " + row.ToString("00") + ": " + taskName + " " + time;
        }

        private static ScheduleStripControl Strip(WeeklyScheduleControl weekly, string taskName)
        {
            // First throws when no strip has that task name; for a daily task, which has a strip
            // on several days, it returns the first one found.
            return Grid(weekly).Controls.OfType<Panel>().SelectMany(p => p.Controls.OfType<ScheduleStripControl>()).First(s => s.DateTimeSchedule.taskName == taskName);
        }

        /// <summary>
        /// Clicks the cell of the week grid and double-clicks it, answering the schedule dialog.
        /// </summary>
        private static void AddAtCell(WeeklyScheduleControl weekly, int column, int row, Action<frmAddUpdateSchedule> answer)
        {
            // The click selects the cell's day; the answer must be registered before the
            // double-click, which opens the schedule dialog.
            Control cell = Grid(weekly).GetControlFromPosition(column, row);
            Dialogs.Raise(cell, "OnClick");
            Dialogs.Answer(answer);
            Dialogs.Raise(cell, "OnDoubleClick");
        }

        [Fact]
        public void TheWeekGridShowsSchedulesOnTheirDaysAndChangesWithTheStore()
        {
            DateTime today = DateTime.Today;
            using (frmScheduleManager manager = new frmScheduleManager { Visible = false })
            {
                manager.LoadForm();
                manager.Visible = true;
                WeeklyScheduleControl weekly = manager.weeklyScheduleControl;
                Assert.Empty(Strips(weekly));

                // The week runs from 3 days before the selected date (today) to 3 days after it, so
                // column 5 is tomorrow; row 10 is 10:00. The grid then centres on the new date.
                AddAtCell(weekly, 5, 10, dialog =>
                {
                    Assert.Equal(today.AddDays(1), dialog.startDatePicker.Value.Date);
                    Assert.Equal(10, dialog.startTimePicker.Value.Hour);
                    dialog.taskTextBox.Text = task;
                    // The index is looked up in ScheduleTypes, so the test does not depend on
                    // where Daily sits in the combo box.
                    dialog.typeComboBox.SelectedIndex = Array.IndexOf(frmAddUpdateSchedule.ScheduleTypes, ScheduleMethods.ScheduleType.Daily);
                    dialog.saveButton.PerformClick();
                });
                // After the first save the grid centres on tomorrow, so the week starts two days
                // before today and column 6 is today plus 3; only the time changes to 15:45.
                AddAtCell(weekly, 6, 15, dialog =>
                {
                    dialog.taskTextBox.Text = otherTask;
                    dialog.startTimePicker.Value = today.AddHours(15).AddMinutes(45);
                    dialog.saveButton.PerformClick();
                });
                Assert.Equal(today.AddDays(3), weekly.SelectedDate);
                // The week centred on today plus 3 runs from today to today plus 6, and the daily
                // schedule starts tomorrow, so it gives six strips at 10:00 and none today.
                string[] daily = Enumerable.Range(1, 6).Select(d => Strip(today.AddDays(d), 10, "Job.atmx", "10:00")).ToArray();
                Assert.Equal(daily.Concat(new[] { Strip(today.AddDays(3), 15, "Other.atmx", "15:45") }).OrderBy(s => s), Strips(weekly));
                Assert.Equal(DockStyle.Bottom, Strip(weekly, "Other.atmx").Dock);
                // The list view holds one item per schedule, two here, while the grid holds seven
                // strips.
                Assert.Equal(2, manager.dateTimeListView.Items.Count);

                // The filters narrow the grid to the files or the folder chosen.
                manager.dateTimeFilterComboBox.SelectedIndex = (int)ScheduleMethods.TaskFilterType.Files;
                manager.dateTimeFilterTextBox.Text = otherTask;
                manager.ApplyFilters();
                // The filter is applied and the grid redrawn before the strips are read.
                manager.RefreshSchedules();
                Assert.Equal(new[] { Strip(today.AddDays(3), 15, "Other.atmx", "15:45") }, Strips(weekly));
                manager.dateTimeFilterComboBox.SelectedIndex = (int)ScheduleMethods.TaskFilterType.Folder;
                // Filtering by Job.atmx's folder keeps its six strips but drops Other.atmx, which
                // sits in the nested Sub folder.
                manager.dateTimeFilterTextBox.Text = Path.GetDirectoryName(task);
                manager.ApplyFilters();
                manager.RefreshSchedules();
                Assert.Equal(daily, Strips(weekly));
                manager.dateTimeFilterComboBox.SelectedIndex = (int)ScheduleMethods.TaskFilterType.All;

                // Changing a schedule through its strip moves it.
                Dialogs.Answer<frmAddUpdateSchedule>(dialog =>
                {
                    // The second schedule was saved without changing the type, so its edit dialog
                    // opens at index 0.
                    Assert.Equal(0, dialog.typeComboBox.SelectedIndex);
                    Assert.Equal(otherTask, dialog.taskTextBox.Text);
                    dialog.startTimePicker.Value = today.AddHours(8);
                    dialog.saveButton.PerformClick();
                });
                // Double-clicking a strip opens the edit dialog answered above, with the saved
                // task path and type.
                Dialogs.Raise(Strip(weekly, "Other.atmx"), "OnDoubleClick");
                Assert.Contains(Strip(today.AddDays(3), 8, "Other.atmx", "08:00"), Strips(weekly));
                // The store still has exactly one schedule for the task, so the edit replaced it
                // rather than adding another.
                Assert.Single(new Schedule().GetScheduleListByTask(otherTask));

                // Deleting the selected strip removes the schedule from the store and the grid.
                Dialogs.Raise(Strip(weekly, "Other.atmx"), "OnClick");
                // Answers Yes to the confirmation message that the delete button shows.
                Dialogs.AnswerMessage(DialogResult.Yes, text => { });
                manager.deleteButton.PerformClick();
                Assert.Empty(new Schedule().GetScheduleListByTask(otherTask));
                Assert.Equal(daily, Strips(weekly));

                // In a week of another year, a clicked cell selects its day in that year.
                manager.datePicker.Value = today.AddYears(1);
                // Column 5 is again the day after the selected date, now one year ahead, so the
                // clicked cell's day keeps that year.
                Dialogs.Raise(Grid(weekly).GetControlFromPosition(5, 10), "OnClick");
                Assert.Equal(today.AddYears(1).AddDays(1), weekly.SelectedDate);
                // Back on today plus 3, where only Job.atmx has a strip now that Other.atmx is
                // deleted.
                manager.datePicker.Value = today.AddDays(3);

                // The one-day view shows the selected day only.
                manager.dayRadioButton.Checked = true;
                Assert.Equal(new[] { Strip(today.AddDays(3), 10, "Job.atmx", "10:00") }, Strips(weekly));

                // Every hour's label can be scrolled to and shows its whole text.
                DBTableLayoutPanel grid = Grid(weekly);
                // Rows 0 to 23 of column 0 hold one hour label each.
                foreach (Label hour in Enumerable.Range(0, 24).Select(row => (Label)grid.GetControlFromPosition(0, row)))
                {
                    grid.ScrollControlIntoView(hour);
                    // After scrolling, the label must lie wholly inside the visible area and be at
                    // least as wide as its text needs; the label text names the failing hour.
                    Assert.True(grid.ClientRectangle.Contains(hour.Bounds) && hour.PreferredSize.Width <= hour.Width, hour.Text);
                }
                manager.Close();
            }
        }

        [Fact]
        public void TheTriggerManagerListsAndDeletesATasksTriggers()
        {
            // Hotkey triggers are stored under the task path relative to the app path, the same
            // form that is used to query them afterwards.
            TriggerCollection store = new TriggerCollection();
            store.Add(new HotKeyTrigger { TaskPath = Routines.ConvertToRelativePath(task), Key = "Ctrl+J" });
            store.Add(new HotKeyTrigger { TaskPath = Routines.ConvertToRelativePath(otherTask), Key = "Ctrl+O" });
            string[] listed = null;
            // ShowDialog blocks, so the answer is registered first; it records the listed keys,
            // deletes the first trigger and closes the form.
            Dialogs.Answer<frmTriggerManager>(form =>
            {
                // The second column of each row holds the trigger's key.
                listed = form.triggerListView.Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToArray();
                form.triggerListView.Items[0].Selected = true;
                form.deleteButton.PerformClick();
                Assert.Empty(form.triggerListView.Items);
                form.closeButton.PerformClick();
            });
            // With Job.atmx as the default task, only its trigger is listed, so Ctrl+J is the one
            // deleted.
            using (frmTriggerManager manager = new frmTriggerManager { DefaultTaskPath = task })
            {
                manager.ShowDialog();
            }
            Assert.Equal(new[] { "Ctrl+J" }, listed);
            // The delete reached the store: Job.atmx's hotkey is gone while Other.atmx's remains.
            Assert.Empty(store.GetCollection(TriggerType.HOTKEY, Routines.ConvertToRelativePath(task)));
            Assert.Single(store.GetCollection(TriggerType.HOTKEY, Routines.ConvertToRelativePath(otherTask)));
        }

        [Fact]
        public void TheTaskListShowsTheDescriptionOfTheTasksSchedule()
        {
            // The schedule is saved with an empty name; the description is then found by task
            // path, and a task without a schedule gives an empty string.
            new Schedule().SaveSchedule(string.Empty, new DailyTrigger { BeginDate = DateTime.Today, StartHour = 9 }, task, "Every morning");
            Assert.Equal("Every morning", ScheduleMethods.GetScheduleDescriptionByTaskPath(task));
            Assert.Equal(string.Empty, ScheduleMethods.GetScheduleDescriptionByTaskPath(otherTask));
        }

        [Fact]
        public void EachTriggerKindFiresOnItsDates()
        {
            Schedule schedule = new Schedule();
            DateTime day = DateTime.Today.AddDays(10);
            // nextMonth is the first day of the month after day, so the monthly and day-of-week
            // cases fall wholly after the begin date.
            DateTime nextMonth = new DateTime(day.Year, day.Month, 1).AddMonths(1);
            DateTime fifth = nextMonth.AddDays(4);
            // Finds the first Tuesday, then adds a week; if nextMonth is a Friday (5), (2 - 5 + 7)
            // % 7 = 4, so the first Tuesday is day 5 and the second is day 12.
            DateTime secondTuesday = nextMonth.AddDays(((int)DayOfWeek.Tuesday - (int)nextMonth.DayOfWeek + 7) % 7 + 7);
            // Months is nextMonth's two-digit month number, so a matching day a month later must
            // not fire.
            string months = nextMonth.ToString("MM");
            schedule.SaveSchedule("once", new RunOnceTrigger { BeginDate = day, StartHour = 9 }, task, "once");
            schedule.SaveSchedule("daily", new DailyTrigger { BeginDate = day, StartHour = 9, DaysInterval = 2 }, task, "daily");
            // The weekday mask sets the bit indexed by day's DayOfWeek, so the trigger fires on
            // that weekday each week and not three days later.
            schedule.SaveSchedule("weekly", new WeeklyTrigger { BeginDate = day, StartHour = 9, WeekDays = (DaysOfTheWeek)(1 << (int)day.DayOfWeek) }, task, "weekly");
            // Bit 4 of DaysOfMonth is matched by the fifth day, nextMonth plus 4, and not by the
            // sixth.
            schedule.SaveSchedule("monthly", new MonthlyTrigger { BeginDate = day, StartHour = 9, DaysOfMonth = 1 << 4, Months = months }, task, "monthly");
            schedule.SaveSchedule("dow", new MonthlyDOWTrigger { BeginDate = day, StartHour = 9, WhichWeeks = 2, WeekDays = DaysOfTheWeek.Tuesday, Months = months }, task, "dow");
            // A boot trigger has no firing dates; it is listed among the system schedules and not
            // among the date-time schedules.
            schedule.SaveSchedule("boot", new OnBootTrigger { BeginDate = day }, task, "boot");
            ScheduleMethods methods = new ScheduleMethods();
            try
            {
                // Loads the saved schedules into DateTimeSchedules and SystemSchedules, which the
                // checks below read.
                methods.GetAllSchedulesFromSystem();
                // Single throws if a name was not loaded or was loaded twice.
                Func<string, DateTime, bool> fires = (name, date) => methods.IsScheduleValidForDate(ScheduleMethods.DateTimeSchedules.Single(s => s.scheduleName == name), date);
                Assert.True(fires("once", day));
                Assert.False(fires("once", day.AddDays(1)));
                Assert.True(fires("daily", day.AddDays(2)));
                // With a two-day interval, day plus 2 fires, day plus 1 does not, and nothing
                // fires before the begin date.
                Assert.False(fires("daily", day.AddDays(1)));
                Assert.False(fires("daily", day.AddDays(-1)));
                Assert.True(fires("weekly", day.AddDays(7)));
                Assert.False(fires("weekly", day.AddDays(3)));
                Assert.True(fires("monthly", fifth));
                Assert.False(fires("monthly", fifth.AddDays(1)));
                Assert.False(fires("monthly", fifth.AddMonths(1)));
                Assert.True(fires("dow", secondTuesday));
                Assert.False(fires("dow", secondTuesday.AddDays(-7)));
                Assert.False(fires("dow", secondTuesday.AddDays(1)));
                Assert.Equal(new[] { "boot" }, methods.SystemSchedules.Select(s => s.scheduleName));
                Assert.DoesNotContain(ScheduleMethods.DateTimeSchedules, s => s.scheduleName == "boot");
            }
            finally
            {
                // The schedules are deleted by name in finally, so they are removed even when an
                // assertion fails.
                foreach (string name in new[] { "once", "daily", "weekly", "monthly", "dow", "boot" })
                {
                    schedule.DeleteScheduleByName(name);
                }
            }
        }

        [Fact]
        public void TheFiltersKeepAllTheListedFilesOrTheFolderOfTheSelectedTab()
        {
            ScheduleMethods methods = new ScheduleMethods();
            // Task paths are checked in their form relative to the app path, starting with a
            // separator.
            string relative = Path.DirectorySeparatorChar + Path.Combine("My Projects", "Job.atmx");
            // Under the default filter any non-empty path passes and an empty path is rejected.
            Assert.True(methods.IsFilteredTask(relative));
            Assert.False(methods.IsFilteredTask(string.Empty));
            ScheduleMethods.FilterTypeDateTime = ScheduleMethods.TaskFilterType.Files;
            // The Files filter is a semicolon-separated list of full paths; a relative path passes
            // when any entry matches it.
            ScheduleMethods.FilterFilesDateTime = otherTask + ";" + task;
            Assert.True(methods.IsFilteredTask(relative));
            ScheduleMethods.FilterFilesDateTime = otherTask;
            Assert.False(methods.IsFilteredTask(relative));
            ScheduleMethods.FilterFilesDateTime = string.Empty;
            // An empty file list keeps no task.
            Assert.False(methods.IsFilteredTask(relative));
            ScheduleMethods.FilterTypeDateTime = ScheduleMethods.TaskFilterType.Folder;
            ScheduleMethods.FilterFolderDateTime = Path.GetDirectoryName(task);
            Assert.True(methods.IsFilteredTask(relative));
            Assert.False(methods.IsFilteredTask(Path.DirectorySeparatorChar + Path.Combine("My Projects", "Sub", "Other.atmx")));
            // The system tab has filters of its own.
            ScheduleMethods.SelectedTabScheduleType = ScheduleMethods.TpScheduleType.tpSystem;
            // On the system tab, the date-time filters set above do not apply, so the nested file
            // passes.
            Assert.True(methods.IsFilteredTask(Path.DirectorySeparatorChar + Path.Combine("My Projects", "Sub", "Other.atmx")));
        }
    }
}
