using System;
using System.Diagnostics;
using System.IO;

namespace Automation.Common
{
    internal static class CommonMethods
    {
        /// <summary>
        /// The "please wait" window shown while a long load runs.
        /// </summary>
        public static TA.Main.frmLoading loadingForm;

        /// <summary>
        /// Opens the activation dialog and returns "success" or the text of its refusal.
        /// </summary>
        public static string InstallLicense()
        {
            using (frmActivation activation = new frmActivation())
            {
                activation.ShowDialog();
                return activation.Status;
            }
        }

        /// <summary>
        /// Set when closing the main window should end the program rather than hide it.
        /// </summary>
        public static bool allowExitApplication;

        /// <summary>
        /// Set while the program was started by an auto-login; LogOfforLocked then tells whether
        /// the session is logged off (1) or locked (2) after the task.
        /// </summary>
        public static bool isFromAutologin;
        public static int LogOfforLocked;

        /// <summary>
        /// Set while the SMART recorder records.
        /// </summary>
        public static bool SmartRecordingFlag;

        /// <summary>
        /// Whether a process named processName runs.
        /// </summary>
        public static bool GetProcesses(string processName)
        {
            return System.Diagnostics.Process.GetProcessesByName(processName).Length > 0;
        }

        /// <summary>
        /// Splits a hotkey text ("Ctrl+Shift+F10") into its modifiers and key; the key is None
        /// when the text names none.
        /// </summary>
        public static void GetHotkeyModifier(string hotkey, out TA.Main.KeyModifiers modifiers, out System.Windows.Forms.Keys key)
        {
            modifiers = TA.Main.KeyModifiers.None;
            key = System.Windows.Forms.Keys.None;
            foreach (string part in (hotkey ?? string.Empty).Split('+'))
            {
                string name = part.Trim();
                switch (name.ToLower())
                {
                    case "ctrl":
                    case "control":
                        modifiers |= TA.Main.KeyModifiers.Control;
                        break;
                    case "alt":
                        modifiers |= TA.Main.KeyModifiers.Alt;
                        break;
                    case "shift":
                        modifiers |= TA.Main.KeyModifiers.Shift;
                        break;
                    case "win":
                        modifiers |= TA.Main.KeyModifiers.Windows;
                        break;
                    default:
                        System.Windows.Forms.Keys parsed;
                        if (name.Length > 0 && System.Enum.TryParse(name, true, out parsed))
                        {
                            key = parsed;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Registers a system-wide hotkey for the window handle under id; false when it is taken.
        /// </summary>
        public static bool RegisterHotKey(System.IntPtr handle, int id, TA.Main.KeyModifiers modifiers, System.Windows.Forms.Keys key)
        {
            return Shell.GlobalHotkeys.Register(handle, id, (int)modifiers, (int)key);
        }

        public static void UnregisterHotKey(System.IntPtr handle, int id)
        {
            Shell.GlobalHotkeys.Unregister(handle, id);
        }

        /// <summary>
        /// Hands a task or a run suite to the task player, the program beside this one, which
        /// plays it and writes the run's logs. The player lies in this program's base folder
        /// (Application.StartupPath when the program runs by itself). Returns the player's process.
        /// </summary>
        public static Process PlayTask(string path)
        {
            string folder = AppDomain.CurrentDomain.BaseDirectory;
            ProcessStartInfo start = new ProcessStartInfo(Path.Combine(folder, ApplicationPathMethods.PlayerProcessName + ".exe"),
                "\"" + path + "\"");
            start.UseShellExecute = false;
            return Process.Start(start);
        }
    }
}
