/*
 * Shows a fixed login dialog with three labelled text boxes and two buttons. AddRow builds each
 * row. The server box is prefilled from the product configuration. Clicking Log in passes the
 * three texts to the shared Global.svrCommunication. DialogResult becomes OK only when Login
 * returns true; otherwise the dialog stays open with a message.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Automation.Common;
using Automation.Common.Configuration;

namespace TA.Main
{
    /// <summary>
    /// Logs the user in to the product server: server, user name and password. OK closes with
    /// DialogResult.OK once the server accepts the login.
    /// </summary>
    public class frmSMLogin : Form
    {
        internal TextBox serverTextBox;
        internal TextBox userTextBox;
        internal TextBox passwordTextBox;
        internal Button loginButton;
        internal Button cancelButton;

        public frmSMLogin()
        {
            serverTextBox = new TextBox();
            userTextBox = new TextBox();
            passwordTextBox = new TextBox();
            loginButton = new Button();
            cancelButton = new Button();
            // Layout is suspended while the controls are added and placed, and resumed at the end.
            SuspendLayout();
            AddRow("Server:", serverTextBox, 12);
            AddRow("User name:", userTextBox, 40);
            AddRow("Password:", passwordTextBox, 68);
            // The server of the options' server settings.
            serverTextBox.Text = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.SERVERSETTINGS, AAOptionEnums.IPAddress.ToString(), Settings.ReadServerSettings()[0]);
            // Masks the typed password with the system password character.
            passwordTextBox.UseSystemPasswordChar = true;
            loginButton.Location = new Point(126, 100);
            loginButton.Size = new Size(75, 23);
            loginButton.Text = "Log in";
            loginButton.Click += OnLoginClick;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(207, 100);
            cancelButton.Size = new Size(75, 23);
            cancelButton.Text = "Cancel";
            Controls.Add(loginButton);
            Controls.Add(cancelButton);
            AcceptButton = loginButton;
            CancelButton = cancelButton;
            ClientSize = new Size(294, 135);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            Text = "Server login";
            ResumeLayout(false);
        }

        /// <summary>
        /// Places a caption label and its text box on one row; rows are 28 pixels apart (12, 40,
        /// 68).
        /// </summary>
        private void AddRow(string caption, TextBox box, int top)
        {
            Label label = new Label();
            // The label sits 3 pixels lower than its box so that their texts line up.
            label.Location = new Point(12, top + 3);
            label.Size = new Size(80, 20);
            label.Text = caption;
            box.Location = new Point(96, top);
            box.Size = new Size(186, 20);
            Controls.Add(label);
            Controls.Add(box);
        }

        private void OnLoginClick(object sender, EventArgs e)
        {
            // The texts are passed as typed, without trimming.
            if (Global.svrCommunication.Login(serverTextBox.Text, userTextBox.Text, passwordTextBox.Text))
            {
                // Setting DialogResult closes the modal dialog.
                DialogResult = DialogResult.OK;
                return;
            }
            // After a refusal the dialog stays open and focus goes to the user name box for
            // another try.
            MessageBox.Show("The server refused the login. Please check the server, user name and password.", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            userTextBox.Focus();
        }
    }
}
