using Automation.Common;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TA.Main
{
    /// <summary>
    /// The splash shown while the program starts. It closes once the main window sets
    /// Global.CloseSplashScreen.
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
        /// Shows the splash until Global.CloseSplashScreen is set (the main window's load pumps
        /// the messages that close it). It runs on the starting thread: Mono's window system
        /// draws text wrongly when a second thread runs a message loop.
        /// </summary>
        public static frmSplash ShowUntilClosed()
        {
            frmSplash splash = new frmSplash();
            splash.Show();
            Application.DoEvents();
            return splash;
        }
    }
}
