using System;
using System.Drawing;
using System.Windows.Forms;

namespace TA.Main
{
    /// <summary>
    /// Tells the user that e-mail notification needs the e-mail settings, which are not
    /// configured yet, and offers to open them in the options window.
    /// </summary>
    public class FrmEmailNotificationMSG : Form
    {
        internal Label messageLabel;
        internal Button settingsButton;
        internal Button okButton;

        public FrmEmailNotificationMSG()
        {
            messageLabel = new Label();
            settingsButton = new Button();
            okButton = new Button();
            SuspendLayout();
            messageLabel.Location = new Point(12, 12);
            messageLabel.Size = new Size(330, 48);
            messageLabel.Text = "E-mail settings are not configured yet. Notification e-mails are sent only after the e-mail server is set in the options.";
            settingsButton.Location = new Point(106, 70);
            settingsButton.Size = new Size(155, 23);
            settingsButton.Text = "Configure e-mail settings";
            settingsButton.Click += OnSettingsClick;
            // Clicking OK closes the modal dialog with OK, without a click handler of its own.
            okButton.DialogResult = DialogResult.OK;
            okButton.Location = new Point(267, 70);
            okButton.Size = new Size(75, 23);
            okButton.Text = "OK";
            okButton.Name = "okButton";
            // Enter also closes the dialog through the OK button.
            AcceptButton = okButton;
            ClientSize = new Size(354, 105);
            Controls.AddRange(new Control[] { messageLabel, settingsButton, okButton });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "E-mail notification";
            ResumeLayout(false);
        }

        private void OnSettingsClick(object sender, EventArgs e)
        {
            frmOptions options = new frmOptions();
            // Set before ShowDialog so the options window opens with this selection.
            options.OptionSetectedfrmPropertyBtn = Global.NOTIFICATION_BUTTON;
            options.ShowDialog();
            // The dialog closes with OK once the options window closes, whatever the user did
            // there.
            DialogResult = DialogResult.OK;
        }
    }
}
