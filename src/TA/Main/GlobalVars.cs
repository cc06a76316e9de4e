using System.Windows.Forms;

namespace TA.Main
{
    /// <summary>
    /// Reads the program's window messages.
    /// </summary>
    internal static class GlobalVars
    {
        /// <summary>
        /// The key combination a hotkey message (WM_HOTKEY) reports, as the options keep it
        /// ("Ctrl+Shift+F10"); "" for any other message.
        /// </summary>
        public static string processMessage(Message message)
        {
            if (message.Msg != 0x0312)
            {
                return string.Empty;
            }
            long value = message.LParam.ToInt64();
            KeyModifiers modifiers = (KeyModifiers)(value & 0xFFFF);
            Keys key = (Keys)((value >> 16) & 0xFFFF);
            string text = string.Empty;
            if ((modifiers & KeyModifiers.Control) != 0)
            {
                text += "Ctrl+";
            }
            if ((modifiers & KeyModifiers.Alt) != 0)
            {
                text += "Alt+";
            }
            if ((modifiers & KeyModifiers.Shift) != 0)
            {
                text += "Shift+";
            }
            if ((modifiers & KeyModifiers.Windows) != 0)
            {
                text += "Win+";
            }
            return text + key.ToString();
        }
    }
}
