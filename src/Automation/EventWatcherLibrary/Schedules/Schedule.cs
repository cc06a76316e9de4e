using Automation.Common;
using System;
using System.IO;
using TaskSchedulerHost;

namespace Automation.EventWatcherLibrary.Schedules
{
    /// <summary>
    /// The product's schedules, kept as tasks of the system task scheduler. Each schedule's data
    /// is one record of '|'-separated fields: 3 the description, 4 the task path and 5 the
    /// player's parameters, which name the task path too.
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
    }
}
