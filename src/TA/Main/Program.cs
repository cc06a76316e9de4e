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
        /// The start: a second start hands its command line to the running program and ends;
        /// otherwise the licence check (without a valid licence, the trial edition), the
        /// application data folder (created or brought up to date on every start), the splash,
        /// and the main window until the program exits.
        /// </summary>
        [STAThread]
        private static void Main(string[] args)
        {
            Bootstrapper.Initialize();
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            if (SingleInstance.HandOff(Environment.GetCommandLineArgs()))
            {
                return;
            }

            ApplicationStatus.GetInstance();

            bool firstRun = !Directory.Exists(Routines.GetApplicationPath());
            string message = new ApplicationPathInstaller().InitializeApplication();
            if (message.Length > 0)
            {
                MessageBox.Show(message, Routines.GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            ApplicationPathInstaller.isSetupRunning = firstRun;

            frmSplash.ShowUntilClosed();
            frmMain mainWindow = new frmMain();
            SingleInstance.Listen(mainWindow.ReceiveCommandLine);
            try
            {
                Application.Run(mainWindow);
            }
            finally
            {
                SingleInstance.Stop();
            }
        }
    }
}
