// Stand-in for the update service the program asks for a newer version. The "server" is a local
// file, LatestVersion.txt in the application data folder, holding the newest version number; the
// window compares it with the version that runs.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Automation.Common;

namespace TA.Main
{
    public class frmCheckForUpdate : frmMainWindowDialog
    {
        public frmCheckForUpdate() : base("Check for Updates", new Size(340, 120))
        {
            SetBody(new Label { Padding = new Padding(10), Text = CheckVersion() });
        }

        private static string CheckVersion()
        {
            string file = Path.Combine(Routines.GetApplicationPath(), "LatestVersion.txt");
            Version running = typeof(frmCheckForUpdate).Assembly.GetName().Version;
            Version latest;
            if (!File.Exists(file) || !Version.TryParse(File.ReadAllText(file).Trim(), out latest))
            {
                return "The update server reports no version.";
            }
            return latest > running
                ? "Version " + latest + " is available; version " + running + " runs."
                : "Version " + running + " is the latest version.";
        }
    }
}
