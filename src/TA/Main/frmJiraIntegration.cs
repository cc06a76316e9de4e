using AppResources;
using Automation.Common;
using Automation.Common.Configuration;
using Automation.Common.Security;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TA.Main
{
    /// <summary>
    /// Files a defect in the issue-management system the options name: the summary and
    /// description can be edited, the screenshots are attached.
    /// </summary>
    public class frmJiraIntegration : Form
    {
        private readonly List<string> screenshots;
        internal TextBox summaryTextBox;
        internal TextBox descriptionTextBox;
        internal ListBox attachmentsListBox;
        internal Button createButton;
        internal Button cancelButton;
        internal Label statusLabel;

        public frmJiraIntegration(string title, string description, List<string> screenshots)
        {
            this.screenshots = screenshots ?? new List<string>();
            Text = AppStrings.ProductTitle + " - Create Issue";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(460, 330);
            summaryTextBox = new TextBox { Text = title, Location = new Point(95, 12), Width = 355 };
            descriptionTextBox = new TextBox { Text = description, Multiline = true, ScrollBars = ScrollBars.Vertical, Location = new Point(95, 42), Size = new Size(355, 150) };
            attachmentsListBox = new ListBox { Location = new Point(95, 200), Size = new Size(355, 60) };
            attachmentsListBox.Items.AddRange(this.screenshots.ToArray());
            statusLabel = new Label { Location = new Point(10, 270), Size = new Size(440, 20), ForeColor = Color.DarkRed };
            createButton = new Button { Text = "Create", Location = new Point(290, 295) };
            cancelButton = new Button { Text = "Cancel", Location = new Point(375, 295), DialogResult = DialogResult.Cancel };
            createButton.Click += OnCreateClick;
            Controls.AddRange(new Control[]
            {
                new Label { Text = "Summary:", Location = new Point(10, 15), AutoSize = true },
                new Label { Text = "Description:", Location = new Point(10, 45), AutoSize = true },
                new Label { Text = "Attachments:", Location = new Point(10, 200), AutoSize = true },
                summaryTextBox, descriptionTextBox, attachmentsListBox, statusLabel, createButton, cancelButton
            });
            CancelButton = cancelButton;
        }

        /// <summary>
        /// The key of the issue filed, once it is.
        /// </summary>
        public string IssueKey { get; private set; }

        /// <summary>
        /// The connection the issue-management options keep.
        /// </summary>
        private static JiraInfo ReadConnection()
        {
            string section = Constants.RegSubKeys.ISSUEMANAGEMENTSETTINGS;
            JiraInfo info = new JiraInfo();
            info.URL = ProductConfiguration.GetValue(ProductComponents.AAVATAR, section, AAOptionEnums.JiraUrl.ToString(), string.Empty);
            info.Username = ProductConfiguration.GetValue(ProductComponents.AAVATAR, section, AAOptionEnums.JiraUName.ToString(), string.Empty);
            string password = ProductConfiguration.GetValue(ProductComponents.AAVATAR, section, AAOptionEnums.JiraPwd.ToString(), string.Empty);
            info.Password = password.Length == 0 ? string.Empty : new SecurityMethods().DecryptString(password, Constants.AAEncryptKey);
            return info;
        }

        private void OnCreateClick(object sender, EventArgs e)
        {
            try
            {
                IssueKey = new Jira.JiraClient(ReadConnection()).CreateIssue(summaryTextBox.Text, descriptionTextBox.Text, screenshots);
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                statusLabel.Text = ex.Message;
            }
        }
    }
}
