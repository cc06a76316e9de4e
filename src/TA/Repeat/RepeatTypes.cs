namespace TA.Repeat
{
    /// <summary>
    /// How a task repeats when played, as the Repeat tab stores it: not at all, a number of
    /// times, until stopped, or for a length of time (HH:MM:SS).
    /// </summary>
    internal enum RepeatTypes
    {
        NoRepeat = 0,
        Infinite = 1,
        Once = 2,
        Maximum = 3
    }
}
