/*
 * Fills the log viewer's summary labels from a test log's properties and exports the summary and
 * the steps to an HTML page. LogFileLoader.Apply writes each property into one of owner's labels.
 * SaveLogAsHTML later reads those same label texts back for its summary table, so Apply has to run
 * first or the page repeats whatever the labels hold. The step table comes from the entries list,
 * which also sets the virtual list view's row count.
 */
using Automation.Common;
using Automation.Core.CommonFiles.TestLog;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Windows.Forms;

namespace TA.Main.TestLogViewer
{
    public partial class frmTestLogViewer : Form
    {
        /// <summary>
        /// The summary labels' filler: Apply shows the summary of tLogFile (opened with the
        /// summary only) in owner's labels.
        /// </summary>
        private class LogFileLoader
        {
            /// <summary>
            /// The form whose labels Apply writes into; it must be set before Apply runs.
            /// </summary>
            public frmTestLogViewer owner;
            public TestLogFile tLogFile;

            public void Apply()
            {
                TestLogProperties properties = tLogFile.Properties;
                owner.StatusLabel.Text = properties.Status;
                owner.TesterLabel.Text = Routines.ProductVersion;
                owner.MachineLabel.Text = properties.StartTime;
                owner.OperatorLabel.Text = properties.EndTime;
                DateTime start, end;
                // The duration is shown only when both times parse. For example, start 10:00:00
                // and end 11:30:15 give 01:30:15; otherwise the label is empty.
                owner.ProjectLabel.Text = DateTime.TryParse(properties.StartTime, out start) && DateTime.TryParse(properties.EndTime, out end)
                    ? (end - start).ToString(@"hh\:mm\:ss") : string.Empty;
                owner.SnapshotLabel.Text = properties.CPTotal;
                // Joins the passed and failed counts, so 12 and 3 read "12 / 3".
                owner.ScreenshotLabel.Text = properties.CPPassed + " / " + properties.CPFailed;
                // A null or empty warning count shows as 0.
                owner.CommentsLabel.Text = string.IsNullOrEmpty(properties.TotalWarning) ? "0" : properties.TotalWarning;
            }
        }

        private void UpdateListSize()
        {
            // The virtual list asks for rows 0 to entries.Count - 1, so this has to run after
            // entries changes or the row count stays as it was.
            logListView.VirtualListSize = entries.Count;
        }

        private void UpdateVirtualListSize()
        {
            logListView.VirtualListSize = entries.Count;
        }

        /// <summary>
        /// Writes the summary and the shown steps as an HTML page.
        /// </summary>
        private void SaveLogAsHTML(string path)
        {
            // Every text goes through HtmlEncode, and null becomes an empty cell, so a step text
            // such as <b> shows literally instead of as markup.
            Func<string, string> cell = text => "<td>" + WebUtility.HtmlEncode(text ?? string.Empty) + "</td>";
            StringBuilder html = new StringBuilder();
            html.AppendLine("<html><head><meta charset=\"utf-8\"><title>" + WebUtility.HtmlEncode(TestNameTextBox.Text) + "</title></head><body>");
            html.AppendLine("<h2>" + WebUtility.HtmlEncode(Routines.GetProductName(false) + " v" + Routines.ProductVersion) + "</h2>");
            html.AppendLine("<p>" + WebUtility.HtmlEncode(TestNameTextBox.Text) + "</p><table border=\"1\">");
            // Pairs each heading with a label Apply filled; the values are whatever those labels
            // show when the page is saved.
            foreach (KeyValuePair<string, string> row in new Dictionary<string, string>
            {
                { "Result", StatusLabel.Text }, { "Build Version", TesterLabel.Text }, { "Start Time", MachineLabel.Text },
                { "End Time", OperatorLabel.Text }, { "Duration", ProjectLabel.Text }, { "Checkpoints", SnapshotLabel.Text },
                { "Passed / Failed", ScreenshotLabel.Text }, { "Warnings", CommentsLabel.Text }
            })
            {
                html.AppendLine("<tr>" + cell(row.Key) + cell(row.Value) + "</tr>");
            }
            html.AppendLine("</table><br><table border=\"1\"><tr><th>Line</th><th>Command Name</th><th>Start Time</th><th>End Time</th><th>Status</th><th>Warning</th><th>Error</th><th>SMARTTip</th></tr>");
            // Writes one row for each entry, with eight cells in the header's order.
            foreach (TestLogEntry entry in entries)
            {
                html.AppendLine("<tr>" + cell(entry.LineNo) + cell(entry.EventData) + cell(entry.StartTime) + cell(entry.EndTime) + cell(entry.Status) +
                    cell(entry.Warning) + cell(entry.Error) + cell(entry.SMARTTip) + "</tr>");
            }
            html.AppendLine("</table></body></html>");
            // Replaces any file already at path.
            File.WriteAllText(path, html.ToString(), Encoding.UTF8);
        }
    }
}
