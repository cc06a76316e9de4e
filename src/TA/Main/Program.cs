using ApplicationSetup;
using Automation.Common;
using Startup;
using System;
using System.IO;
using System.Windows.Forms;

namespace TA.Main
{
    internal static class Program
    {
        /// <summary>
        /// The start: the licence check (without a valid licence, the trial edition), then the
        /// application data folder, created or brought up to date on every start.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Bootstrapper.Initialize();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            ApplicationStatus.GetInstance();

            bool firstRun = !Directory.Exists(Routines.GetApplicationPath());
            string message = new ApplicationPathInstaller().InitializeApplication();
            if (message.Length > 0)
            {
                MessageBox.Show(message, Routines.GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ApplicationPathInstaller.isSetupRunning = firstRun;
        }
    }
}
