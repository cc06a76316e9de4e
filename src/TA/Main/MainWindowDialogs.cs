using Automation.Common;
using Automation.Common.Configuration;
using Automation.Common.SystemLog;
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;

namespace TA.Main
{
    /// <summary>
    /// A plain dialog of the main window: a title, a body control filling it and a Close button.
    /// </summary>
    public class frmMainWindowDialog : Form
    {
        protected readonly Button closeButton;
        protected readonly FlowLayoutPanel buttonPanel;

        public frmMainWindowDialog(string title, Size size)
        {
            this.Text = title;
            this.ClientSize = size;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ShowInTaskbar = false;
            this.MinimizeBox = false;
            this.buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            this.closeButton = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            this.buttonPanel.Controls.Add(this.closeButton);
            this.Controls.Add(this.buttonPanel);
            this.CancelButton = this.closeButton;
        }

        /// <summary>
        /// Puts control above the buttons, filling the dialog.
        /// </summary>
        protected void SetBody(Control control)
        {
            control.Dock = DockStyle.Fill;
            this.Controls.Add(control);
            control.BringToFront();
        }
    }

    /// <summary>
    /// The kind of test to make: with the SMART, standard or web recorder, or in the editor.
    /// </summary>
    public class frmNewTest : frmMainWindowDialog
    {
        public enum NewTestSelection
        {
            None,
            SmartRecorder,
            StandardRecorder,
            TestEditor,
            WebRecorder
        }

        internal readonly ListBox choiceListBox;
        internal readonly Button okButton;

        /// <summary>
        /// fromAutomationRepository: the dialog was opened from the automation repository (the
        /// title says so).
        /// </summary>
        public frmNewTest(bool fromAutomationRepository)
            : base(fromAutomationRepository ? "New Test - Automation Repository" : "New Test", new Size(320, 200))
        {
            this.choiceListBox = new ListBox();
            this.choiceListBox.Items.AddRange(new object[] { "SMART Recorder", "Standard Recorder", "Test Editor", "Web Recorder" });
            this.choiceListBox.SelectedIndex = 0;
            this.choiceListBox.DoubleClick += new EventHandler(this.OnOkClick);
            this.okButton = new Button { Text = "OK" };
            this.okButton.Click += new EventHandler(this.OnOkClick);
            this.buttonPanel.Controls.Add(this.okButton);
            this.AcceptButton = this.okButton;
            SetBody(this.choiceListBox);
        }

        /// <summary>
        /// The choice made; None when the dialog was closed without one.
        /// </summary>
        public NewTestSelection Result { get; private set; }

        private void OnOkClick(object sender, EventArgs e)
        {
            this.Result = (NewTestSelection)(this.choiceListBox.SelectedIndex + 1);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }

    /// <summary>
    /// The ROI options: the hourly rate the savings of the runs are valued at.
    /// </summary>
    public class frmROI : frmMainWindowDialog
    {
        internal readonly TextBox rateTextBox;
        internal readonly Button saveButton;

        public frmROI() : base("ROI", new Size(300, 110))
        {
            Panel body = new Panel();
            body.Controls.Add(new Label { Text = "Hourly rate:", Location = new Point(10, 16), AutoSize = true });
            this.rateTextBox = new TextBox { Location = new Point(100, 12), Size = new Size(180, 20), Text = new ROIValue().Read() };
            body.Controls.Add(this.rateTextBox);
            this.saveButton = new Button { Text = "Save" };
            this.saveButton.Click += new EventHandler(this.OnSaveClick);
            this.buttonPanel.Controls.Add(this.saveButton);
            this.AcceptButton = this.saveButton;
            SetBody(body);
        }

        internal const string HourlyRateMessage = "Enter the hourly rate as a number.";

        /// <summary>
        /// The check of this window and of the options' ROI page: no rate, or a number not below zero.
        /// </summary>
        internal static bool IsHourlyRate(string text)
        {
            decimal rate;
            return text.Length == 0 || (decimal.TryParse(text, out rate) && rate >= 0);
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            string text = this.rateTextBox.Text.Trim();
            if (!IsHourlyRate(text))
            {
                MessageBox.Show(this, HourlyRateMessage, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            new ROIValue().Write(text);
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// The ROI value where the ROI log reads it.
        /// </summary>
        private class ROIValue
        {
            public string Read()
            {
                return new Automation.Common.ROI.ROILogClass().GetROIValueFromSettings();
            }

            public void Write(string value)
            {
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ROIKEY, AAOptionEnums.ROIVal.ToString(), value);
            }
        }
    }

    /// <summary>
    /// The system log: what was done to the product's files, newest first.
    /// </summary>
    public class frmSystemLogReport : frmMainWindowDialog
    {
        internal readonly ListView entriesListView;

        public frmSystemLogReport() : base("System Log", new Size(760, 420))
        {
            this.entriesListView = new ListView { View = View.Details, FullRowSelect = true };
            foreach (string column in new[] { "Date", "Type", "Action", "File", "Folder", "Description", "Status" })
            {
                this.entriesListView.Columns.Add(column, 105);
            }
            if (File.Exists(LogXml.SystemLogFilePath))
            {
                foreach (XElement entry in XDocument.Load(LogXml.SystemLogFilePath).Root.Elements("Entry").Reverse())
                {
                    this.entriesListView.Items.Add(new ListViewItem(new[]
                    {
                        (string)entry.Attribute("DateTime"), (string)entry.Attribute("MainType"), (string)entry.Attribute("SubCategory"),
                        (string)entry.Attribute("FileName"), (string)entry.Attribute("FileRelPath"), (string)entry.Attribute("Description"),
                        (string)entry.Attribute("Status") ?? string.Empty
                    }));
                }
            }
            SetBody(this.entriesListView);
        }
    }

    /// <summary>
    /// The program's name, version and copyright.
    /// </summary>
    public class frmAboutUS : frmMainWindowDialog
    {
        public frmAboutUS() : base("About " + AppResources.AppStrings.ProductTitle, new Size(340, 130))
        {
            SetBody(new Label
            {
                Padding = new Padding(10),
                Text = Routines.GetProductTitle() + Environment.NewLine + "Version " + Application.ProductVersion
            });
        }
    }

    /// <summary>
    /// Builds a report of files' properties (size, dates, attributes) and shows it.
    /// </summary>
    internal class ReportBuilder
    {
        private readonly StringBuilder files = new StringBuilder();

        /// <summary>
        /// Adds the properties of the file at path to the report.
        /// </summary>
        public void AddFile(string path)
        {
            FileInfo info = new FileInfo(path);
            this.files.AppendLine(info.FullName);
            if (info.Exists)
            {
                this.files.AppendLine("  Size: " + info.Length + " bytes");
                this.files.AppendLine("  Created: " + info.CreationTime);
                this.files.AppendLine("  Modified: " + info.LastWriteTime);
                this.files.AppendLine("  Attributes: " + info.Attributes);
            }
            else
            {
                this.files.AppendLine("  (missing)");
            }
            this.files.AppendLine();
        }

        /// <summary>
        /// The report: header followed by the files added.
        /// </summary>
        public string Text(string header)
        {
            return header + this.files.ToString();
        }

        /// <summary>
        /// Shows the report in a window titled title.
        /// </summary>
        public void ShowReport(string title, string header)
        {
            frmMainWindowDialog window = new frmMainWindowDialog(title, new Size(520, 360));
            TextBox text = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = Text(header), Dock = DockStyle.Fill };
            window.Controls.Add(text);
            text.BringToFront();
            window.Show();
        }
    }
}
