using Automation.Common;
using Automation.Common.Configuration;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TA.Main
{
    /// <summary>
    /// The getting-started page shown at start: how to make, run and schedule a first test. Its
    /// "Don't show this again" box keeps it from showing at later starts.
    /// </summary>
    public class frmGettingStarted : Form
    {
        internal Label introLabel;
        internal CheckBox skipCheckBox;
        internal Button closeButton;

        public frmGettingStarted()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.Text = "Getting Started - " + Routines.GetProductTitle();
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(420, 200);
            this.introLabel = new Label
            {
                Location = new Point(12, 12),
                Size = new Size(396, 120),
                Text = "1. Choose New in the task list's menu to record a test or write one in the editor.\r\n\r\n"
                    + "2. Select the test and choose Run to play it; its runs show under Visual Logs.\r\n\r\n"
                    + "3. Use the Schedule and Trigger managers to run tests at set times or on events."
            };
            this.skipCheckBox = new CheckBox { Text = "Don't show this again", Location = new Point(12, 160), AutoSize = true };
            this.closeButton = new Button { Text = "Close", Location = new Point(333, 160), Size = new Size(75, 25), DialogResult = DialogResult.OK };
            this.Controls.AddRange(new Control[] { this.introLabel, this.skipCheckBox, this.closeButton });
            this.AcceptButton = this.closeButton;
            this.CancelButton = this.closeButton;
            this.FormClosed += new FormClosedEventHandler(this.OnFormClosed);
        }

        private void OnFormClosed(object sender, FormClosedEventArgs e)
        {
            if (this.skipCheckBox.Checked)
            {
                ProductConfiguration.SetValue(ProductComponents.Studio, ConfigConstants.SettingsSectionName, ConfigConstants.SkipGettingStartedPage, ConfigConstants.ValueTrue);
            }
        }
    }
}
