namespace Automation.Core.Shared.Enums
{
    /// <summary>
    /// The kinds of task file; the type a task is opened as is kept in the file.
    /// </summary>
    public enum TaskTypes
    {
        Normal,
        Interactive,
        IEActions,
        Project,
        Process,
        Standard
    }

    /// <summary>
    /// How a task is opened: the read-only modes never write the task's commands back.
    /// </summary>
    public enum TaskOpenModes
    {
        Normal,
        EditAndPlayback,
        ReadOnly,
        ReadOnlyForcibly,
        CheckOutIncremential,
        MultipleOpening,
        CheckOut
    }

    /// <summary>
    /// What a task password guards (the action asking), and which password a task keeps (Both,
    /// EditOnly, PlayOnly).
    /// </summary>
    public enum PasswordOptions
    {
        TaskAppPassword,
        Modify,
        ReadOnly,
        Exe,
        InvokeTestLog,
        Both,
        EditOnly,
        PlayOnly
    }

    /// <summary>
    /// How a task repeats, as TaskProperties.RepeatType holds it (the Repeat tab's choices).
    /// </summary>
    public enum TaskRepeatIntervalTypes
    {
        RunOnce,
        RepeatCount,
        RepeatUntilStopped,
        RepeatInterval
    }

    /// <summary>
    /// How fast a task plays, as TaskProperties.ReplaySpeedType holds it.
    /// </summary>
    public enum ReplaySpeeds
    {
        Normal,
        Fast,
        Fastest
    }
}
