namespace Automation.Common.ROI
{
    /// <summary>
    /// One ROI log entry: the task (its path relative to the application data folder), what was
    /// done to it, the effort score the entry counts, and the task's new name after a rename.
    /// </summary>
    internal class TaskROIProperty
    {
        public string taskName = string.Empty;

        public TaskStatusEnum taskStatus;

        public double taskRoi;

        public string renameTaskName = string.Empty;
    }
}
