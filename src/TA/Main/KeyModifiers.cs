using System;

namespace TA.Main
{
    /// <summary>
    /// The modifier keys of a system-wide hotkey.
    /// </summary>
    [Flags]
    public enum KeyModifiers
    {
        None = 0,
        Alt = 1,
        Control = 2,
        Shift = 4,
        Windows = 8
    }
}
