/*
 * Lists each test log in a run folder by its start time and status, and shows the pictures of the
 * selected run's visual log as a strip of thumbnails. The constructor keeps the logs in ordinal
 * order in testLogs and adds the list items in that same order, so a list index is also an index
 * into testLogs. Selecting the last entry then fires OnRunSelected, which rebuilds the strip for
 * that run.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Automation.Common;
using Automation.Core.CommonFiles.TestLog;
using Automation.Core.CommonFiles.VisualLog;
using TA.CustomControls;

namespace TA.Main
{
    /// <summary>
    /// The runs whose test logs lie in a run folder (relative to the application folder): each
    /// run's start and status, and the pictures of the chosen run's visual log, which lies beside
    /// the test log (".../VisualLogs/&lt;run&gt;visual.xml" for ".../TestLogs/&lt;run&gt;result.xml").
    /// </summary>
    public class FrmVisualizeReport : Form
    {
        internal ListBox runList;
        internal FlowLayoutPanel pictureStrip;
        private readonly string[] testLogs;

        public FrmVisualizeReport(string runFolder)
        {
            Text = AppResources.AppStrings.ProductTitle + " - " + runFolder;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(900, 520);
            KeyPreview = true;
            string folder = Path.Combine(Routines.GetApplicationPath(), runFolder);
            // A missing folder leaves the array empty, so the list stays empty, nothing is
            // selected and the strip stays blank.
            testLogs = Directory.Exists(folder)
                ? Directory.GetFiles(folder, "*" + FileExtensions.TestLogFileExtension).OrderBy(f => f, StringComparer.Ordinal).ToArray()
                : new string[0];
            runList = new ListBox { Dock = DockStyle.Left, Width = 260, IntegralHeight = false };
            pictureStrip = new FlowLayoutPanel { Dock = DockStyle.Fill, AutoScroll = true, BackColor = Color.White };
            Controls.Add(pictureStrip);
            Controls.Add(runList);
            foreach (string log in testLogs)
            {
                TestLogProperties properties = new TestLogFile(log, 0).Properties;
                runList.Items.Add(properties.StartTime + "  " + properties.Status);
            }
            // Attached before the last entry is selected below, so that selection already fills
            // the strip.
            runList.SelectedIndexChanged += OnRunSelected;
            KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                {
                    Close();
                }
            };
            if (runList.Items.Count > 0)
            {
                runList.SelectedIndex = runList.Items.Count - 1;
            }
        }

        private void OnRunSelected(object sender, EventArgs e)
        {
            // Cleared before the early returns, so a run without a visual log shows none of the
            // previous run's pictures.
            pictureStrip.Controls.Clear();
            if (runList.SelectedIndex < 0)
            {
                return;
            }
            string log = testLogs[runList.SelectedIndex];
            // Goes two folders up from the log, then into the visual log folder, and swaps the
            // log's extension in its name: ".../Run/TestLogs/Aresult.xml" gives
            // ".../Run/VisualLogs/Avisual.xml". The separators are trimmed because Path.Combine
            // drops every part before a rooted one.
            string visual = Path.Combine(Path.GetDirectoryName(Path.GetDirectoryName(log)), FileExtensions.ProjectVisualLogPath.Trim(Path.DirectorySeparatorChar),
                Path.GetFileName(log).Replace(FileExtensions.TestLogFileExtension, FileExtensions.VisualLogFileExtenstion));
            if (!File.Exists(visual))
            {
                return;
            }
            // Other entry types and pictures without an image are skipped, so the strip can be
            // empty even when the file exists.
            foreach (VisualLog picture in new VisualLogFile(visual).Logs.OfType<VisualLog>().Where(p => p.VisualImage != null))
            {
                FilmStripItemControl item = new FilmStripItemControl { Width = 200, Height = 160, VisualizeImage = picture.VisualImage, LineNo = picture.LineNumber };
                item.DoubleClick += (s, args) => EditorX.UI.UIConstants.ShowImage(item.VisualizeImage);
                pictureStrip.Controls.Add(item);
            }
        }
    }
}
