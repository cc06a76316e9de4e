/*
 * Handles the log list, the checkpoint details grid and the form's commands in the test log
 * viewer. The list runs in virtual mode, so its row count is set from entries.Count rather than by
 * adding items, and selection changes end in UpdateDetails. Clicking a value cell of detailsGrid
 * places the shared cellEditor box over it and records which cell it covers. Later cell events and
 * scrolling compare against that record to hide the box. The issue dialog gathers the selected
 * entry's text, the visible screenshots and the grid rows.
 */
using Automation.Common;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Automation.Core.CommonFiles;
using TA.CustomControls;
using TA.EditorX.UI;
using System.Drawing.Drawing2D;
using Automation.Core.CommonFiles.TestLog;
using Automation.Core.CommonFiles.VisualLog;

namespace TA.Main.TestLogViewer
{
    public partial class frmTestLogViewer : Form
    {
        #region Private Methods

        /// <summary>
        /// The ListView width -2 sizes a column to its header, and for the last column stretches it
        /// over the list's remaining width. When there are no columns yet, columnResizePending is
        /// left set so the request is not lost.
        /// </summary>
        private void ResizeLastColumn()
        {
            if (logListView.Columns.Count > 0)
            {
                logListView.Columns[logListView.Columns.Count - 1].Width = -2;
                columnResizePending = false;
            }
        }

        /// <summary>
        /// Both this handler and StepsGridCellClick call ShowCellEditor for a click. Calling it
        /// twice for the same cell just places the box at the same spot again. Errors are logged
        /// under the generic error text instead of reaching the grid.
        /// </summary>
        private void StepsGridMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                ShowCellEditor(e.ColumnIndex, e.RowIndex);
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Exception, ApplicationSettings.GetString(_StringKey.c_Error_Generic), string.Empty, ex);
            }
        }

        private void StepsGridCellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                ShowCellEditor(e.ColumnIndex, e.RowIndex);
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Exception, ApplicationSettings.GetString(_StringKey.c_Error_Generic), string.Empty, ex);
            }
        }

        /// <summary>
        /// Header clicks arrive with index -1 and return at once. Any cell click clears the grid's
        /// own selection highlight, but only columns 1 and 2 get the overlay box.
        /// </summary>
        private void ShowCellEditor(int column, int row)
        {
            if (column < 0)
                return;

            if (row < 0)
                return;

            int originalY = 156;
            detailsGrid.Rows[row].Cells[column].Selected = false;
            if ((column == 1) || (column == 2))
            {
                int relX = 0; int relY;
                if (column == 1)
                {
                    Point parentPoint = detailsGrid.Location;
                    // X is the grid's left edge plus the widths of the columns before the clicked
                    // one, plus 7.
                    relX = parentPoint.X + detailsGrid.Columns[0].Width + 7;
                }
                else
                {
                    Point parentPoint = detailsGrid.Location;
                    relX = parentPoint.X + detailsGrid.Columns[0].Width + detailsGrid.Columns[1].Width + 7;
                }

                // Example: the first displayed row is 2 and row 5 is clicked. That gives 156 +
                // 18*3 + 1 = 211, then 2 more because the first row is above 0 and 5 > 3, so 213
                // below the grid's top. Row 0 and the first displayed row both stay at 156.
                relY = ((detailsGrid.Location.Y + originalY));
                if (row == 0)
                {
                    relY = relY + 0;
                }
                else
                {
                    if (row == detailsGrid.FirstDisplayedCell.RowIndex)
                    {
                        relY = relY + (18 * (row - detailsGrid.FirstDisplayedCell.RowIndex));
                    }
                    else
                    {
                        relY = relY + (18 * (row - detailsGrid.FirstDisplayedCell.RowIndex)) + 1;
                    }
                    if ((detailsGrid.FirstDisplayedCell.RowIndex > 0) & (row > (detailsGrid.FirstDisplayedCell.RowIndex + 1)))
                    {
                        relY = relY + 2;
                    }
                }

                cellEditor.Visible = true;
                cellEditor.BringToFront();
                cellEditor.Location = new Point(relX, relY);
                // The box starts with the cell's current text. editCellColumn and editCellRow
                // record the cell it covers for the hide handlers.
                cellEditor.Text = detailsGrid.Rows[row].Cells[column].Value.ToString();
                cellEditor.Width = detailsGrid.Columns[column].Width - 3;
                editCellColumn = column;
                editCellRow = row;
            }
        }

        /// <summary>
        /// Hides the box only when the event names a different column than the one being edited, so
        /// events on the same column keep it open.
        /// </summary>
        private void HideEditorOnColumnChange(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (cellEditor.Visible && e.ColumnIndex != editCellColumn)
                    cellEditor.Visible = false;
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Exception, ApplicationSettings.GetString(_StringKey.c_Error_Generic), string.Empty, ex);
            }
        }

        private void HideEditorOnRowChange(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                if (cellEditor.Visible && e.RowIndex != editCellRow)
                    cellEditor.Visible = false;
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Exception, ApplicationSettings.GetString(_StringKey.c_Error_Generic), string.Empty, ex);
            }
        }

        /// <summary>
        /// The box position was worked out from the first displayed row when it was shown, so any
        /// scroll hides it instead of leaving it over the wrong cell.
        /// </summary>
        private void LogDGView_OnScroll(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            try
            {
                cellEditor.Visible = false;
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Exception, ApplicationSettings.GetString(_StringKey.c_Error_Generic), string.Empty, ex);
            }
        }

        private void OnJiraButtonClick(object sender, EventArgs e)
        {
            OpenJiraIntegration();
        }

        /// <summary>
        /// With nothing selected, the first entry is used. If entries is empty, the indexing throws
        /// and the error is only logged.
        /// </summary>
        private void OpenJiraIntegration()
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                string title = this.eventDataTextBox.Text;
                string doubleBack = this.descriptionTextBox.Text;
                string fixStepsResults = string.Empty;
                List<string> listOfScreenshots = new List<string>();

                int innerIndex;
                if (logListView.SelectedIndices.Count == 0)
                    innerIndex = 0;
                else
                    innerIndex = logListView.SelectedIndices[0];

                // A screenshot is attached only while its label and viewer are both shown and its
                // picture is found. The ids are resolved as the image-open handlers do:
                // the run image from the visual log, written to the same temp file, and the
                // recorded image through GetScreenshotPath.
                if (labelMessage.Visible && previewViewer.Visible)
                {
                    if (!string.IsNullOrEmpty(entries[innerIndex].RunImageId))
                    {
                        Image runImage = FindVisualImage(entries[innerIndex].LineNo);
                        if (runImage != null)
                        {
                            // The run image is saved to a fixed name in the temp folder, so each
                            // call overwrites the previous file.
                            runImage.Save(Path.Combine(Path.GetTempPath(), "ActualImg.jpg"));
                            listOfScreenshots.Add(Path.Combine(Path.GetTempPath(), "ActualImg.jpg"));
                        }
                    }
                }
                if (labelCheckpoint.Visible && nextImageViewer.Visible)
                {
                    if (!string.IsNullOrEmpty(entries[innerIndex].RecordImageId))
                    {
                        if (File.Exists(GetScreenshotPath(innerIndex)))
                            listOfScreenshots.Add(GetScreenshotPath(innerIndex));
                    }
                }
                if (detailsGrid.Visible && detailsGrid != null)  // Add the checkpoint Details to the jira ticket
                {
                    for (int count = 0; count < detailsGrid.RowCount; count++)
                    {
                        // Each grid row becomes a numbered line with its three cells joined by
                        // spaces, followed by a blank line, e.g. "1. a b c".
                        fixStepsResults = fixStepsResults + (count + 1).ToString() + ". " + detailsGrid.Rows[count].Cells[0].Value + " " + detailsGrid.Rows[count].Cells[1].Value + " " + detailsGrid.Rows[count].Cells[2].Value + Environment.NewLine + Environment.NewLine;
                    }
                }
                // The final text is the description, a blank line, then the numbered rows. The
                // screenshot list may be empty.
                doubleBack = doubleBack + Environment.NewLine+Environment.NewLine + fixStepsResults;
                frmJiraIntegration jiraIntegration = new frmJiraIntegration(title, doubleBack, listOfScreenshots);
                // The wait cursor is reset before the modal dialog opens, so it does not stay on
                // while the user works in it.
                this.Cursor = Cursors.Default;
                jiraIntegration.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Exception, ApplicationSettings.GetString(_StringKey.c_Error_Generic), string.Empty, ex);
            }
        }

        /// <summary>
        /// While a load is running, closing sets closeRequested and pumps messages with
        /// Application.DoEvents until isBusy turns false. Only after that is the visual log closed,
        /// so the closing form does not release it while the load is still going.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (isBusy)
            {
                closeRequested = true;
                while (isBusy)
                {
                    Application.DoEvents();
                }
            }
            if (visualLog != null)
                visualLog.Close();
        }

        private void ShowSmartTip(object sender, EventArgs e)
        {
            // Uses lastRowIndex, not the list's current selection. The tip opens as a modal dialog
            // owned by the parent form when there is one.
            ToolTipForm ttForm = new ToolTipForm(entries[lastRowIndex].SMARTTip);
            if (this.ParentForm != null)
                ttForm.ShowDialog(this.ParentForm);
            else
                ttForm.ShowDialog();
        }

        private void ShowHelpClick(object sender, EventArgs e)
        {
            Routines.ShowHelp(_HelpStringKey.h_TestLogViewer, true);
        }

        /// <summary>
        /// In virtual mode the list's row count comes only from VirtualListSize, so it must be set
        /// again after entries changes. Otherwise the list asks for rows that no longer exist or
        /// misses new ones.
        /// </summary>
        private void SetVirtualListSize()
        {
            logListView.VirtualListSize = entries.Count;
        }

        private void RefreshListAndSelectFirst()
        {
            // UpdateDetails runs even when the list is empty, so the details area is refreshed to
            // match.
            logListView.VirtualListSize = entries.Count;
            if (logListView.Items.Count > 0)
            {
                if (logListView.SelectedIndices.Count > 0)
                    logListView.Items[logListView.SelectedIndices[0]].Selected = false;

                logListView.Items[0].Selected = true;
            }
            UpdateDetails();
        }

        private void OnDelItemClicked()
        {
            // Same resize as SetVirtualListSize, called after an entry is deleted.
            logListView.VirtualListSize = entries.Count;
        }

        private void RefreshListSizeOnChange()
        {
            logListView.VirtualListSize = entries.Count;
        }

        /// <summary>
        /// Unlike RefreshListAndSelectFirst, this does not resize the list, and it selects row 0
        /// only when entries is also non-empty.
        /// </summary>
        private void SelectFirstEntry()
        {
            if (logListView.Items.Count > 0)
            {
                if (logListView.SelectedIndices.Count > 0)
                    logListView.Items[logListView.SelectedIndices[0]].Selected = false;

                if (entries.Count > 0)
                    logListView.Items[0].Selected = true;
            }
            UpdateDetails();
        }

        private void ClearListSize()
        {
            logListView.VirtualListSize = 0;
        }

        private void ShowLogFileName()
        {
            // Example: C:\Runs\Log_Files\a.log shows as \Log_Files\a.log. A path without that
            // folder, or one starting with it, shows as ...\a.log. The full path stays available
            // in the tooltip.
            if (logFilePath.IndexOf(@"\Log_Files") > 0)
            {
                TestNameTextBox.Text = logFilePath.Substring(logFilePath.IndexOf(@"\Log_Files"));
            }
            else
            {
                TestNameTextBox.Text = @"...\" + Path.GetFileName(logFilePath);
            }
            TestNameTextBox.ToolTip = logFilePath;
            // The list is virtual: it is emptied through its size (Items.Clear throws in virtual
            // mode, which stopped every load here).
            ClearListSize();
        }

        /// <summary>
        /// Reloads from the stored logFilePath, so it depends on a file having been loaded before.
        /// </summary>
        private void ReloadLogFile()
        {
            LoadLogFileData(logFilePath);
        }
        #endregion

        /// <summary>
        /// Invoke runs the delegate on the form's UI thread, so a worker thread can call this. Any
        /// exception from Invoke, such as one thrown while the form is closing, is dropped and the
        /// controls keep their state.
        /// </summary>
        private void SetControlsEnabled(bool flag)
        {
            MethodInvoker enableInvoker = null;

            try
            {
                if (enableInvoker == null)
                {
                    enableInvoker = delegate
                    {
                        showErrorsCheckBox.Enabled = flag;
                        errorsCheckBox.Enabled = flag;
                        infoCheckBox.Enabled = flag;
                        refreshButton.Enabled = flag;
                        detailsButton.Enabled = flag;
                    };
                }

                Invoke(enableInvoker);
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// The values are fixed from 0 to 4, so any code that saves or compares them as integers
        /// depends on these numbers.
        /// </summary>
        private enum TestLogActionType
        {
            NormalPass = 0,
            NormalFail = 1,
            CheckpointPass = 2,
            CheckpointFail = 3,
            Warning = 4,
        }
    }
}
