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
}
