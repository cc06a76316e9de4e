/*
 * Lists, once when the form is built, every report file under the application data folder and its
 * subfolders. Each row carries the report's full path in its Tag. The double-click handler opens
 * that path through the shared document opener. The list is not refreshed while the form is open.
 */
using Automation.Common;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TA.Main
{
    /// <summary>
    /// The report dashboard: the report files of the application data folder.
    /// </summary>
    public class frmReportDashboard : frmMainWindowDialog
    {
        internal readonly ListView reportsListView;

        public frmReportDashboard() : base("Report Dashboard", new Size(600, 360))
        {
            this.reportsListView = new ListView { View = View.Details, FullRowSelect = true };
            this.reportsListView.Columns.Add("Report", 200);
            this.reportsListView.Columns.Add("Folder", 260);
            this.reportsListView.Columns.Add("Modified", 120);
            string root = Routines.GetApplicationPath();
            // A missing folder leaves the list empty instead of letting GetFiles throw.
            if (Directory.Exists(root))
            {
                foreach (string report in Directory.GetFiles(root, "*" + EnvironmentVariables.EXT_REPORT, SearchOption.AllDirectories))
                {
                    // The Folder column shows the relative path's directory, with ?? turning a
                    // null from GetDirectoryName into an empty cell; Tag keeps the full path for
                    // opening.
                    this.reportsListView.Items.Add(new ListViewItem(new[]
                    {
                        Path.GetFileName(report), Path.GetDirectoryName(Routines.ConvertToRelativePath(report)) ?? string.Empty,
                        File.GetLastWriteTime(report).ToString()
                    }) { Tag = report });
                }
            }
            this.reportsListView.DoubleClick += new EventHandler(this.OnReportDoubleClick);
            SetBody(this.reportsListView);
        }

        private void OnReportDoubleClick(object sender, EventArgs e)
        {
            if (this.reportsListView.SelectedItems.Count > 0)
            {
                // Only the first selected row is opened.
                ReportRegistry.DocumentOpener.OpenDocument((string)this.reportsListView.SelectedItems[0].Tag, false, false);
            }
        }
    }
}
