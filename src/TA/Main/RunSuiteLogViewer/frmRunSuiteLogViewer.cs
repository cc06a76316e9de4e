/*
 * Shows a run suite log as a summary panel plus one list row per test, and opens a test's own log
 * viewer on double-click. The constructor only stores the path; the Load handler builds the
 * columns, assigns the column sorter and then calls LoadLogFile, which fills the summary labels
 * and, through FillTestEntries, the rows. Choosing another file reruns LoadLogFile on the same
 * form. The sorting handler and the column-width handlers share state in fields (sortColumn,
 * columnHeaders, lastColumnResized) that keeps the header arrows and the last column's width
 * consistent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;
using System.Text;
using TA.CustomControls;

using System.IO;
using TA.Main;
using TA.Main.TestLogViewer;
using LogEntries;

namespace TA.Main.RunSuiteLogViewer
{

    /// <summary>
    /// This form is the main form of the Run Suite Log Viewer
    /// </summary>

    public partial class frmRunSuiteLogViewer : Form
    {

    /// <summary>
    /// Font for the owner-drawn column headers, created in the constructor and used on every
    /// DrawColumnHeader call.
    /// </summary>
    private System.Drawing.Font headerFont;
        #region private member variables

        /// <summary>
        /// Path of the log currently shown; btnChoose_Click replaces it before reloading.
        /// </summary>
        private string logFilePath;
        /// <summary>
        /// Set only by ItemSelectionChanged; -1 means no row has been selected yet. The
        /// double-click handler reads SelectedIndices instead of this field.
        /// </summary>
        private int selectedItemIndex;
        /// <summary>
        /// Entries of the last successful load, in file order, each numbered by LoadLogFile.
        /// </summary>
        private List<LogEntry> testEntries;
        /// <summary>
        /// Plain captions without sort arrows, kept so a header can be reset after its arrow text
        /// is appended. Index matches the column index.
        /// </summary>
        private string[] columnHeaders;
        /// <summary>
        /// Column whose header currently carries a sort arrow; -1 until the first column click,
        /// while column 0 still shows the arrow set at load.
        /// </summary>
        private int sortColumn;
        /// <summary>
        /// Tracks the two width-change events raised for the last column, so the second one can be
        /// cancelled.
        /// </summary>
        private bool lastColumnResized;

        #endregion

        #region constructor

        /// <summary>
        /// This constructor inputs the run suite log file to be viewed in the Run Suite Log Viewer
        /// </summary>
        /// <param name="filePath">Run suite log file path that needs to be viewed in the Run Suite Log Viewer</param>

        public frmRunSuiteLogViewer(string filePath)
        {
 
            // Controls must exist before the form can use them.
            InitializeComponent();

            // Regular 8-point font built from the configured header font name.
            headerFont = new System.Drawing.Font(TA.Main.Constants.RunSuiteLogViewer.UI.HEADER_FONT_1, 8F);

            logFilePath = string.Empty;
            selectedItemIndex = -1;
            // Six slots, one per column added in InitializeColumns.
            columnHeaders = new string[6];

            // No column clicked yet; see lvTestEntries_ColumnClick for how -1 is handled.
            sortColumn = -1;

            // Only stored here; the file is read when the form loads.
            logFilePath = filePath; 
        }

        #endregion

        #region private event handlers

        /// <summary>
        /// Order matters: columns and the sorter must exist before LoadLogFile adds rows with six
        /// cells each, and the arrow on column 0 is set after the rows are loaded.
        /// </summary>
        private void frmRunSuiteLogViewer_Load(object _objectSender, EventArgs _eventArgs)
        {
            try
            {
                // Any failure in these steps is logged by the catch below and the form still
                // opens, possibly with no columns or rows.
                this.Icon = Automation.Common.Routines.GetWindowIcon(); 

                //set custom cursor for the Choose button
                Cursor cursorCustom = null;
                // The cursor is built from resource bytes wrapped in a memory stream, which is
                // closed once the cursor has been created.
                using (MemoryStream customStream = new MemoryStream(Main.Properties.Resources.H_POINT))
                {
                    cursorCustom = new Cursor(customStream);
                }
                this.btnChoose.Cursor = cursorCustom;

                InitializeColumns();
                // This is the only image added, so index 0 is the icon that FillTestEntries gives
                // to passed rows.
                imageList.Images.Add(Automation.Common.Routines.GetImage(@"TA.Main.RunSuiteLogViewer.RunSuiteLogViewer.ico"));

                // Replaced sorter is read back and cast in lvTestEntries_ColumnClick, so it must
                // stay a ColumnSorter.
                lvTestEntries.ListViewItemSorter = new ListSorting.ColumnSorter();

                LoadLogFile();

                // Marks column 0 as ascending while sortColumn is still -1; the first column click
                // clears this arrow.
                lvTestEntries.Columns[0].Text = columnHeaders[0] + " " + "▲";

            }
            catch (Exception exc)
            {
                Automation.Common.Log.Write(Automation.Common.Log.Modules.General, Automation.Common.Log.LogTypes.Exception, "Exception while Loading TestLogViewer : ", string.Empty, exc);
            }

        }

        /// <summary>
        /// Builds the six Details-view columns with fixed widths in pixels; the column order must
        /// match the order in which FillTestEntries adds sub-items.
        /// </summary>
        private void InitializeColumns()
        {
            // The captions follow the row's cells: run number, test, version, start, end and
            // result.
            columnHeaders[0] = "No.";
            columnHeaders[1] = "Test Case";
            columnHeaders[2] = "Lib File Version";
            columnHeaders[3] = "Start Time";
            columnHeaders[4] = "End Time";
            columnHeaders[5] = "Result";

            // Each header text comes from columnHeaders so the sort handler can rebuild it without
            // the arrow.
            this.lvTestEntries.Columns.Add("Col 0", columnHeaders[0], 45);
            this.lvTestEntries.Columns.Add("Col 1", columnHeaders[1], 155);
            this.lvTestEntries.Columns.Add("Col 2", columnHeaders[2], 115);
            this.lvTestEntries.Columns.Add("Col 3", columnHeaders[3], 115);
            this.lvTestEntries.Columns.Add("Col 4", columnHeaders[4], 90);
            this.lvTestEntries.Columns.Add("Col 5", columnHeaders[5], 55);

            this.lvTestEntries.View = View.Details;
            this.lvTestEntries.FullRowSelect = true;
        }

        /// <summary>
        /// Shows the path, then reads the summary; on success it fills the labels, numbers the
        /// entries and rebuilds the rows. Rows are cleared before the read, so a failed load leaves
        /// the list empty.
        /// </summary>
        private void LoadLogFile()
        {
            // Only a marker found past index 0 counts. For a marker at index 10 the text starts at
            // index 9, so the one character before the marker is kept.
            if (logFilePath.IndexOf(TA.Main.Constants.EnvironmentVariables.USR_BINARY_PATH) > 0)
            {
                txtFilePath.Text = logFilePath.Substring(logFilePath.IndexOf(TA.Main.Constants.EnvironmentVariables.USR_BINARY_PATH) - 1);
            }
            else
            {
                // Without the marker, only the file name is shown. The tooltip below keeps the
                // full path.
                txtFilePath.Text = Path.GetFileName(logFilePath);
            }
            // The full path is always available on hover, whichever branch shortened the text.
            this.txtFilePath.ToolTip = logFilePath;

            lvTestEntries.Items.Clear();
            RunSuiteReports.RunSuiteLogSummary summary = new RunSuiteReports.RunSuiteLogSummary();
            if (summary.TryLoad(logFilePath))
            {
                lblStartTime.Text = summary.GetStart();
                lblEndTime.Text = summary.GetStop();
                lblTotal.Text = summary.GetTotal();
                lblPassed.Text = summary.GetPassed();
                lblFailed.Text = summary.GetFailed();

                lblDisabled.Text = summary.GetDisabled();
                lblNotRun.Text = summary.GetNotRun();

                // A missing or empty browser type shows "N/A", the same text the label starts
                // with.
                if (string.IsNullOrEmpty(summary.GetPlayBrowserType()))
                {
                    lblBrowserType.Text = "N/A";
                }
                else
                {
                    lblBrowserType.Text = summary.GetPlayBrowserType();
                }

                testEntries = summary.GetEntries();
                // Numbers the entries 1, 2, 3 and so on in file order; this becomes the "No."
                // column text, so a row keeps its number after the list is re-sorted.
                int count = 0;
                foreach (LogEntry entry in testEntries)
                {
                    count++;

                    entry.SetJobRunId(count);
                }

                FillTestEntries(testEntries);

            }
            else
            {
                MessageBox.Show("File, which needs to be viewed, is either corrupt or has invalid data");
            }

        }

        /// <summary>
        /// Builds one row per entry: the run number as the item text, then sub-items for file name,
        /// library version, start, end and result. Each row's Tag holds its LogEntry for the
        /// double-click handler.
        /// </summary>
        private void FillTestEntries(List<LogEntry> testEntrySource)
        {
            string executableName = "";

            foreach (LogEntry entry in testEntrySource)
            {
                executableName = entry.GetJobFileName();
                // Keeps only the part after the last backslash, so "jobs\job1" becomes "job1"; a
                // name without a backslash is used as is.
                if (executableName.LastIndexOf("\\") >= 0)
                {
                    executableName = executableName.Substring(executableName.LastIndexOf(@"\") + 1);
                }

                int iJobRunId = entry.GetJobRunId();
                ListViewItem item = new ListViewItem(iJobRunId.ToString());
                item.Tag = entry;

                ListViewItem.ListViewSubItem fileSubItem = new ListViewItem.ListViewSubItem(item, executableName);
                // The cell tags hold the shown text here and the raw values in the cells below.
                fileSubItem.Tag = (object)executableName;

                string strLibFileVersion = entry.GetLibFileVersion();
                // Empty or null versions display "N/A", while the Tag below keeps the raw value
                // from the entry.
                if (string.IsNullOrEmpty(strLibFileVersion))
                {
                    strLibFileVersion = "N/A";
                }
                ListViewItem.ListViewSubItem versionSubItem = new ListViewItem.ListViewSubItem(item, strLibFileVersion);
                versionSubItem.Tag = (object)entry.GetLibFileVersion();

                string strStartTime = entry.GetStartTime();
                if (string.IsNullOrEmpty(strStartTime))
                {
                    strStartTime = "N/A";
                }
                ListViewItem.ListViewSubItem startSubItem = new ListViewItem.ListViewSubItem(item, strStartTime);
                startSubItem.Tag = (object)entry.GetStartTime();

                string strEndTime = entry.GetEndTime();
                if (string.IsNullOrEmpty(strEndTime))
                {
                    strEndTime = "N/A";
                }
                ListViewItem.ListViewSubItem endSubItem = new ListViewItem.ListViewSubItem(item, strEndTime);
                endSubItem.Tag = (object)entry.GetEndTime();

                ListViewItem.ListViewSubItem resultSubItem = null;

                // The comparison is case-insensitive, so "PASSED" and "Passed" both match the
                // first case.
                switch (entry.GetResult().ToLower())
                {
                    // A passed test shows its result in green, and any result without a case of
                    // its own in red.
                    case "passed":
                        resultSubItem = new ListViewItem.ListViewSubItem(item, entry.GetResult(),
                                            Color.Green, Color.Transparent, new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular));
                        resultSubItem.Tag = (object)entry.GetResult();
                        // Only passed rows get the icon; other rows keep the default image index
                        // and show none.
                        item.ImageIndex = 0;
                        break;
                    // Shown in green like a pass, but without the icon.
                    case "false error":
                        resultSubItem = new ListViewItem.ListViewSubItem(item, entry.GetResult(),
                                            Color.Green, Color.Transparent, new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular));
                        resultSubItem.Tag = (object)entry.GetResult();
                        break;
                    // Shown in dark gray.
                    case "recovery":
                        resultSubItem = new ListViewItem.ListViewSubItem(item, entry.GetResult(),
                                            Color.DarkGray, Color.Transparent, new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular));
                        resultSubItem.Tag = (object)entry.GetResult();
                        break;
                    // Shown in blue.
                    case "fatal":
                        resultSubItem = new ListViewItem.ListViewSubItem(item, entry.GetResult(),
                                            Color.Blue, Color.Transparent, new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular));
                        resultSubItem.Tag = (object)entry.GetResult();
                        break;
                    default:
                        resultSubItem = new ListViewItem.ListViewSubItem(item, entry.GetResult(),
                                            Color.Red, Color.Transparent, new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular));
                        resultSubItem.Tag = (object)entry.GetResult();
                        break;
                }

                // Added in column order; the item's own text already fills column 0.
                item.SubItems.Add(fileSubItem);

                item.SubItems.Add(versionSubItem);

                item.SubItems.Add(startSubItem);

                item.SubItems.Add(endSubItem);

                item.SubItems.Add(resultSubItem);

                this.lvTestEntries.Items.Add(item);
            }
        }

        /// <summary>
        /// Closes the form from the Close button.
        /// </summary>
        private void btnClose_Click(object _objectSender, EventArgs _eventArgs)
        {
            Close();
        }

        /// <summary>
        /// This method is triggered when the key Esc is presssed to close the Run Suite Log Viewer
        /// </summary>
        private void frmRunSuiteLogViewer_KeyDown(object _objectSender, KeyEventArgs _eventArgs)
        {
            // Works from any control because the form has KeyPreview enabled.
            if (_eventArgs.KeyCode == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// This method is triggered when user clicks on the Choose button to browse logging file from a different location
        /// </summary>
        private void btnChoose_Click(object _objectSender, EventArgs _eventArgs)
        {
            // The dialog is disposed when the block ends; cancelling it leaves the current log and
            // rows unchanged.
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Title = "Select logging file to open";
                dialog.Filter = "TestAnywhere logg ing File (*.xml)|*.xml";
                dialog.CheckFileExists = true;
                // Opens in the current log's folder only when that file still exists.
                if (File.Exists(logFilePath))
                {
                    dialog.InitialDirectory = Path.GetDirectoryName(logFilePath);
                }

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The new path replaces the old one before the reload, so later double-clicks
                    // and dialogs use it.
                    logFilePath = dialog.FileName;
                    LoadLogFile();
                }
            }
        }

        /// <summary>
        /// Paints every header as a 20-pixel tan band with a raised border and black text 5 pixels
        /// from the left edge at y = 4. Any drawing exception is swallowed so painting never
        /// throws.
        /// </summary>
        private void lvTestEntries_DrawColumnHeader(object _objectSender, DrawListViewColumnHeaderEventArgs _eventArgs)
        {
            try
            {
                _eventArgs.DrawDefault = false;
                Rectangle rect;
                Rectangle bounds = _eventArgs.Bounds;

                rect = new Rectangle(bounds.Left, _eventArgs.Bounds.Top, _eventArgs.Bounds.Width, 20);
                _eventArgs.Graphics.FillRectangle(new
                    SolidBrush(Color.FromArgb(210, 163, 119)), rect);

                ControlPaint.DrawBorder3D(_eventArgs.Graphics, rect, Border3DStyle.Raised);

                _eventArgs.Graphics.DrawString(_eventArgs.Header.Text, this.headerFont, System.Drawing.Brushes.Black, _eventArgs.Bounds.Left + 5, 4);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rows use default drawing; owner drawing is on only so the headers can be painted above.
        /// </summary>
        private void lvTestEntries_DrawSubItem(object _objectSender, DrawListViewSubItemEventArgs _eventArgs)
        {
            _eventArgs.DrawDefault = true;


        }

        /// <summary>
        /// Records the index of the row whose selection state changed, for both selection and
        /// deselection events.
        /// </summary>
        private void lvTestEntries_ItemSelectionChanged(object _objectSender, ListViewItemSelectionChangedEventArgs _eventArgs)
        {
            if (_eventArgs != null && (selectedItemIndex != _eventArgs.ItemIndex))
            {
                this.selectedItemIndex = _eventArgs.ItemIndex;
            }
        }

        /// <summary>
        /// Opens the test log of the selected row, or of row 0 when nothing is selected; on an
        /// empty list the index lookup throws and the message box in the catch shows the error.
        /// </summary>
        private void lvTestEntries_MouseDoubleClick(object _objectSender, MouseEventArgs _eventArgs)
        {
            try
            {
                int selectedIndex;

                if (lvTestEntries.SelectedIndices.Count > 0)
                {
                    selectedIndex = lvTestEntries.SelectedIndices[0];
                }
                else
                {
                    selectedIndex = 0;
                }

                LogEntry selectedEntry = (LogEntry)lvTestEntries.Items[selectedIndex].Tag;
                // Rows without a log path are ignored silently.
                if (!string.IsNullOrEmpty(selectedEntry.GetLogFilePath()))
                {
                    // Both the log path and the job file name are resolved against the application
                    // folder.
                    string currentPath = Automation.Common.Routines.GetApplicationPath();
                    if (File.Exists(System.IO.Path.Combine(currentPath, selectedEntry.GetLogFilePath())))
                    {
                        ShowTestLog(System.IO.Path.Combine(currentPath, selectedEntry.GetLogFilePath()),
                            System.IO.Path.Combine(currentPath, selectedEntry.GetJobFileName()));
                    }
                    else
                    {
                        StringBuilder sb = new StringBuilder();
                        // The message uses placeholders that are filled in from the entry and the
                        // application folder below.
                        sb.Append(
                            "Log file for " + "[JOB_FILE_NAME]" + " does not exist at Location: " + @"[TAWORKING_DIR_LOCATION]\bin/logs/[DATERUNSUITEWASLAUNCHED]/[JOB_FILE_NAME].xml." + "" + "Log file was either deleted or moved." + "");
                        sb = sb.Replace("[JOB_FILE_NAME]", selectedEntry.GetJobFileName());
                        // Empty text cannot be replaced; the path's other placeholders are filled
                        // in instead.
                        sb = sb.Replace("[TAWORKING_DIR_LOCATION]", currentPath);
                        sb = sb.Replace("[DATERUNSUITEWASLAUNCHED]", selectedEntry.GetStartTime());
                        MessageBox.Show(sb.ToString(), AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }

            catch (Exception exception)
            {
                MessageBox.Show(exception.Message);
            }
        }
        /// <summary>
        /// Opens the test log modally, so this viewer waits until it is closed.
        /// </summary>
        private void ShowTestLog(string filePath, string taskFilePath)
        {
            TA.Main.TestLogViewer.frmTestLogViewer testLogViewer = new TA.Main.TestLogViewer.frmTestLogViewer(filePath);
            testLogViewer.TaskFilePath = taskFilePath;
            testLogViewer.ShowDialog();
        }

        /// <summary>
        /// Flips the sorter's order on every click and re-sorts; when a different column is clicked
        /// it moves the arrow there and shows it as ascending.
        /// </summary>
        private void lvTestEntries_ColumnClick(object _objectSender, ColumnClickEventArgs _eventArgs)
        {
            ListSorting.ColumnSorter sorter = (ListSorting.ColumnSorter)lvTestEntries.ListViewItemSorter;
            sorter.SortColumn = _eventArgs.Column;

            if (sorter.Order == SortOrder.Ascending)
            {
                sorter.Order = SortOrder.Descending;
            }
            else
            {
                sorter.Order = SortOrder.Ascending;
            }
            lvTestEntries.Sort();

            // Same column clicked again: the arrow follows the sorter's new order.
            if (_eventArgs.Column == sortColumn)
            {
                if (sorter.Order == SortOrder.Ascending)
                {
                    lvTestEntries.Columns[sortColumn].Text = columnHeaders[sortColumn] + " " + "▲";
                }
                else
                {
                    lvTestEntries.Columns[sortColumn].Text = columnHeaders[sortColumn] + " " + "▼";
                }
            }
            else
            {
                lvTestEntries.Sorting = SortOrder.Ascending;
                // When no column has been clicked yet, the arrow to clear is the one put on column
                // 0 at load.
                if (sortColumn != -1)
                {
                    lvTestEntries.Columns[sortColumn].Text = columnHeaders[sortColumn];
                }
                else
                {
                    lvTestEntries.Columns[0].Text = columnHeaders[0];
                }

                sortColumn = _eventArgs.Column;
                lvTestEntries.Columns[sortColumn].Text = columnHeaders[sortColumn] + " " + "▲";

            }
        }

        /// <summary>
        /// Keeps the last column filling the remaining width. A -2 width makes a ListView column
        /// fill the space left in the control.
        /// </summary>
        private void lvTestEntries_ColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            // First event for the last column: forces the fill width and sets the flag.
            if (e.ColumnIndex == lvTestEntries.Columns.Count - 1 && lastColumnResized == false)
            {
                if (lvTestEntries.Columns[e.ColumnIndex].Width != -2)
                {
                    e.NewWidth = -2;
                }

                lastColumnResized = true;
            }
            else if (e.ColumnIndex == lvTestEntries.Columns.Count - 1 && lastColumnResized == true)
            {
                e.NewWidth = -2;
                lastColumnResized = false;
                e.Cancel = true;
            }
            else
            {
                // Resizing any other column refills the last column to match.
                ResizeLastColumn();
            }
        }

        /// <summary>
        /// Sets the last column to the fill width and clears the flag so the next last-column event
        /// starts over; with no columns it does nothing.
        /// </summary>
        private void ResizeLastColumn()
        {
            if (lvTestEntries.Columns.Count > 0)
            {
                lvTestEntries.Columns[lvTestEntries.Columns.Count - 1].Width = -2;
                lastColumnResized = false;
            }
        }

        #endregion

        #region dispose

        /// <summary>
        /// This method is overridden to handle the dispose functionality to free up the resources in use
        /// by Run Suite Log Viewer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The components container owns the image list created in InitializeComponent.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion 
    }
}
