namespace Automation.Common.ROI
{
    /// <summary>
    /// What was done to a task, for the ROI log.
    /// </summary>
    internal enum TaskStatusEnum
    {
        NEW,
        CHANGED,
        Edited,
        Recorded,
        START_TASK,
        ExeCreated
    }
}
