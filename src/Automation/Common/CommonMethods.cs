using System;
using System.Diagnostics;
using System.IO;

namespace Automation.Common
{
    internal static class CommonMethods
    {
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
