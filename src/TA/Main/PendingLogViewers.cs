// The log viewers of issue 5 ("Logs and player") are not in the build yet; the properties panel
// opens them. These plain forms stand in their place until issue 5 brings frmTestLogViewer,
// frmRunSuiteLogViewer and ToolTipForm into the build: delete this file
// then.
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TA.Main.TestLogViewer
{
    /// <summary>
    /// Shows a test log: its status and times, then one row per step.
    /// </summary>
    public partial class frmTestLogViewer : Form
    {
        public string TaskFilePath;

        public frmTestLogViewer(string logFilePath)
        {
            Text = Path.GetFileName(logFilePath);
            Size = new Size(640, 360);
            ListView steps = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            steps.Columns.Add("Line", 50);
            steps.Columns.Add("Command", 200);
            steps.Columns.Add("Status", 80);
            steps.Columns.Add("Error", 280);
            TestLogViewer log = new TestLogViewer(false);
            if (log.Load(logFilePath))
            {
                Text += " - " + log.Status + " (" + log.StartTime + " - " + log.EndTime + ")";
                foreach (TestLogEntry entry in log.TestLogEntries)
                {
                    steps.Items.Add(new ListViewItem(new[] { entry.LineNo, entry.CommandName, entry.Status, entry.Error }));
                }
            }
            Controls.Add(steps);
        }
    }

    /// <summary>
    /// A small window with one message; ShowWarning marks it as a warning.
    /// </summary>
    public partial class ToolTipForm : Form
    {
        public bool ShowWarning;

        public ToolTipForm(string message)
        {
            Size = new Size(320, 120);
            StartPosition = FormStartPosition.CenterParent;
            Controls.Add(new Label { Dock = DockStyle.Fill, Text = message, TextAlign = ContentAlignment.MiddleCenter });
            Shown += (sender, e) => Text = ShowWarning ? "Warning" : string.Empty;
        }
    }
}

namespace TA.Main.RunSuiteLogViewer
{
    /// <summary>
    /// Shows a run-suite log's summary.
    /// </summary>
    public partial class frmRunSuiteLogViewer : Form
    {
        public frmRunSuiteLogViewer(string logFilePath)
        {
            Text = Path.GetFileName(logFilePath);
            Size = new Size(480, 200);
            RunSuiteReports.RunSuiteLogSummary summary = new RunSuiteReports.RunSuiteLogSummary();
            string text = summary.TryLoad(logFilePath)
                ? "Total: " + summary.GetTotal() + ", passed: " + summary.GetPassed() + ", failed: " + summary.GetFailed() + ", not run: " + summary.GetNotRun()
                : "The log cannot be read.";
            Controls.Add(new Label { Dock = DockStyle.Fill, Text = text, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
