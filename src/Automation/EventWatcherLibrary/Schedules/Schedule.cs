using Automation.Common;
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using TaskSchedulerHost;

namespace Automation.EventWatcherLibrary.Schedules
{
    /// <summary>
    /// The product's schedules, kept as tasks of the system task scheduler. Each schedule's data
    /// is one record of '|'-separated fields: 3 the description, 4 the task path and 5 the
    /// player's parameters, which name the task path too. The others: 0 the first run (date and
    /// time) and 2 the begin date with the trigger kind after a space, both in the culture's
    /// short date and long time patterns; 1 the status code ("0" ready); 6 the last run; 7 the
    /// end date in the short date pattern, empty for none; 8 the user; 9 the working folder.
    /// The trigger is kept beside the data as the record Trigger.ToString writes.
    /// </summary>
    internal class Schedule
    {
        internal const int DescriptionField = 3;
        internal const int TaskPathField = 4;
        internal const int ParametersField = 5;

        /// <summary>
        /// Removes every schedule of the task at taskPath (as stored, an absolute path).
        /// </summary>
        public void DeleteScheduleByTask(string taskPath)
        {
            foreach (string name in ScheduledTasks.GetNames())
            {
                string[] fields = ScheduledTasks.GetData(name).Split('|');
                if (fields.Length > TaskPathField && string.Equals(fields[TaskPathField], taskPath, StringComparison.OrdinalIgnoreCase))
                {
                    ScheduledTasks.Delete(name);
                }
            }
        }

        /// <summary>
        /// Points the schedules of a task that moved at its new path. The paths are relative to
        /// the application data folder; the names, when given, replace the old task name in the
        /// description.
        /// </summary>
        public void UpdateTaskFilesInSchedules(string oldTaskPath, string newTaskPath, string oldTaskName, string newTaskName)
        {
            string oldPath = Path.Combine(Routines.GetApplicationPath(), oldTaskPath);
            string newPath = Path.Combine(Routines.GetApplicationPath(), newTaskPath);
            foreach (string name in ScheduledTasks.GetNames())
            {
                string[] fields = ScheduledTasks.GetData(name).Split('|');
                if (fields.Length > ParametersField && string.Equals(Routines.ConvertToRelativePath(fields[TaskPathField]), oldTaskPath, StringComparison.OrdinalIgnoreCase))
                {
                    fields[TaskPathField] = newPath;
                    fields[ParametersField] = fields[ParametersField].Replace(oldPath, newPath);
                    if (!string.IsNullOrEmpty(oldTaskName) && !string.IsNullOrEmpty(newTaskName))
                    {
                        fields[DescriptionField] = fields[DescriptionField].Replace(oldTaskName, newTaskName);
                    }
                    ScheduledTasks.Save(name, ScheduledTasks.GetTrigger(name), string.Join("|", fields));
                }
            }
        }
    

        internal const int FieldCount = 10;

        /// <summary>
        /// The names of every schedule of the task scheduler.
        /// </summary>
        public string[] GetScheduleList()
        {
            return ScheduledTasks.GetNames();
        }

        /// <summary>
        /// The names of the schedules of the task at taskPath (an absolute path, case ignored).
        /// </summary>
        public string[] GetScheduleListByTask(string taskPath)
        {
            return ScheduledTasks.GetNames().Where(name =>
            {
                string[] fields = ScheduledTasks.GetData(name).Split('|');
                return fields.Length > TaskPathField && string.Equals(fields[TaskPathField], taskPath, StringComparison.OrdinalIgnoreCase);
            }).ToArray();
        }

        public string GetScheduleData(string name)
        {
            return ScheduledTasks.GetData(name);
        }

        /// <summary>
        /// The kind of the schedule's trigger: an MSTASK_TASK_TRIGGER_* name.
        /// </summary>
        public string GetScheduleType(string name)
        {
            return ScheduledTasks.GetTrigger(name).Split('|')[0];
        }

        /// <summary>
        /// The trigger record of a monthly schedule; field 1 holds the days of the month as bits.
        /// </summary>
        public string GetMonthlyScheduleData(string name)
        {
            return ScheduledTasks.GetTrigger(name);
        }

        /// <summary>
        /// The trigger record of an idle schedule; field 1 holds the idle minutes.
        /// </summary>
        public string GetIdleScheduleData(string name)
        {
            return ScheduledTasks.GetTrigger(name);
        }

        /// <summary>
        /// The schedule's trigger; null when there is none that can be read.
        /// </summary>
        public Trigger getScheduleDataByName(string name)
        {
            return Trigger.Parse(ScheduledTasks.GetTrigger(name));
        }

        /// <summary>
        /// The task path in the player's parameters: the first quoted text, else the whole text
        /// when it is a rooted path; empty otherwise.
        /// </summary>
        public string GetTaskPathFromParameter(string parameters)
        {
            string text = (parameters ?? string.Empty).Trim();
            int start = text.IndexOf('"');
            if (start >= 0)
            {
                int end = text.IndexOf('"', start + 1);
                return end > start ? text.Substring(start + 1, end - start - 1) : string.Empty;
            }
            return text.Length > 0 && Path.IsPathRooted(text) ? text : string.Empty;
        }

        public void DeleteScheduleByName(string name)
        {
            ScheduledTasks.Delete(name);
        }

        /// <summary>
        /// Stores the schedule that plays taskPath (absolute) when trigger fires, under name, or
        /// under a new name made from the task's when name is empty. Returns the name.
        /// </summary>
        public string SaveSchedule(string name, Trigger trigger, string taskPath, string description)
        {
            if (string.IsNullOrEmpty(name))
            {
                name = Path.GetFileNameWithoutExtension(taskPath) + "_" + Guid.NewGuid().ToString("N").Substring(0, 8);
            }
            string dateTimeFormat = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern + " " + CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
            DateTime firstRun = trigger.BeginDate.Date.AddHours(trigger.StartHour).AddMinutes(trigger.StartMinute);
            string[] fields = new string[FieldCount];
            fields[0] = firstRun.ToString(dateTimeFormat, CultureInfo.CurrentCulture);
            fields[1] = "0";
            fields[2] = trigger.BeginDate.Date.ToString(dateTimeFormat, CultureInfo.CurrentCulture) + " " + trigger.Kind;
            fields[DescriptionField] = (description ?? string.Empty).Replace('|', ' ');
            fields[TaskPathField] = taskPath;
            fields[ParametersField] = "\"" + taskPath + "\"";
            fields[6] = string.Empty;
            fields[7] = trigger.EndDate == DateTime.MaxValue ? string.Empty : trigger.EndDate.ToString(CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern, CultureInfo.CurrentCulture);
            fields[8] = Environment.UserName;
            fields[9] = Path.GetDirectoryName(taskPath);
            ScheduledTasks.Save(name, trigger.ToString(), string.Join("|", fields));
            return name;
        }
    }
}
