using Automation.Common;
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace TA.Main
{
    /// <summary>
    /// The splash shown while the program starts. It runs on a thread of its own and closes once
    /// the main window sets Global.CloseSplashScreen.
    /// </summary>
    public class frmSplash : Form
    {
        private readonly System.Windows.Forms.Timer closeTimer;

        public frmSplash()
        {
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ShowInTaskbar = false;
            this.TopMost = true;
            this.BackColor = Color.White;
            this.ClientSize = new Size(400, 150);
            Label titleLabel = new Label
            {
                Text = Routines.GetProductTitle(),
                Font = new Font("Arial", 16F, FontStyle.Bold),
                TextAlign = ContentAlignment.MiddleCenter,
                Dock = DockStyle.Top,
                Height = 100
            };
            Label loadingLabel = new Label { Text = "Loading...", TextAlign = ContentAlignment.MiddleCenter, Dock = DockStyle.Fill };
            this.Controls.Add(loadingLabel);
            this.Controls.Add(titleLabel);
            this.closeTimer = new System.Windows.Forms.Timer { Interval = 100 };
            this.closeTimer.Tick += new EventHandler(this.OnCloseTimerTick);
            this.closeTimer.Start();
        }

        private void OnCloseTimerTick(object sender, EventArgs e)
        {
            if (Global.CloseSplashScreen)
            {
                this.closeTimer.Stop();
                this.Close();
            }
        }

        /// <summary>
        /// Shows the splash on a thread of its own until Global.CloseSplashScreen is set.
        /// </summary>
        public static Thread ShowUntilClosed()
        {
            Thread splashThread = new Thread(() => Application.Run(new frmSplash()));
            splashThread.IsBackground = true;
            splashThread.SetApartmentState(ApartmentState.STA);
            splashThread.Start();
            return splashThread;
        }
    }
}
