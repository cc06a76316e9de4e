namespace TA.Main
{
    /// <summary>
    /// How a task repeats, as the property store keeps it (Property.RepeatMode).
    /// </summary>
    public enum RepeatMode
    {
        RunOnce,
        RunXTimes,
        RunUntilClose,
        RunForXMinutes
    }

    /// <summary>
    /// How fast a task plays, as the property store keeps it (Property.ReplaySpeed).
    /// </summary>
    public enum ReplaySpeed
    {
        Normal,
        Slow,
        Fast
    }

    /// <summary>
    /// The browser a web task plays in, as the property store keeps it (Property.PlayBrowsers):
    /// the one the task was recorded in, or a chosen one.
    /// </summary>
    public enum PlayBrowsers
    {
        Website,
        InternetExplorer,
        Firefox,
        Chrome
    }
}
