/*
 * Shows log entries from the logEntries list in a virtual list view and handles its events.
 * OnRetrieveVirtualItem builds each row on demand from the list's current order. A header click
 * re-sorts that list in place, with pageCount toggling the direction. Open, delete and keyboard
 * handlers act on the list view's selected indices. Deleting removes the log file from disk, then
 * reloads logs in the background or synchronously depending on the deleted file's extension.
 * Header drawing, last-column width fitting, the control border and the cursor over a table layout
 * are handled here as well.
 */
namespace TA.Main {
    using System;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;
    using Automation.Common;

    public partial class PropertiesControl : UserControl {
        #region Events

        #region taskListView

        /// <summary>
        /// Sorts logEntries by the clicked column and flips direction on each click: pageCount 0
        /// means sort ascending and set pageCount to 1, otherwise sort descending and set it to 0.
        /// Column indices 0 to 6 map to the seven fields shown in each row. For example, two clicks
        /// on column 1 give runDate ascending, then runDate descending.
        /// </summary>
        private void SortByColumn(object sender, ColumnClickEventArgs e) {
            // The previously sorted column, held in resizeCount, loses its direction suffix first,
            // so only one header shows an arrow text at a time.
            try {
                ((ListView)taskListView).Columns[resizeCount].Text = ((ListView)taskListView).Columns[resizeCount].Text.Replace(Environment.NewLine + HEADER_ASCENDING, "").Replace(Environment.NewLine + HEADER_DESCENDING, "").Trim();
                // Setting the size to zero before reordering keeps the virtual list from
                // requesting rows while logEntries is being replaced. It is restored to the new
                // count afterwards.
                resizeCount = e.Column;
                ((ListView)taskListView).VirtualListSize = 0;

                // Strips any direction suffix from the clicked header so the new suffix is not
                // appended to an old one.
                displayText = ((ListView)taskListView).Columns[e.Column].Text.Replace(Environment.NewLine + HEADER_ASCENDING, "").Replace(Environment.NewLine + HEADER_DESCENDING, "").Trim();

                if (pageCount == 0) {
                    if (((ListView)taskListView).Columns[e.Column].Index == 0) {
                        logEntries = logEntries.OrderBy(i => i.rowNumber).ToList();
                    } else if (((ListView)taskListView).Columns[e.Column].Index == 1) {
                        logEntries = logEntries.OrderBy(i => i.runDate).ToList();
                    } else if (((ListView)taskListView).Columns[e.Column].Index == 2) {
                        logEntries = logEntries.OrderBy(i => i.name).ToList();
                    } else if (((ListView)taskListView).Columns[e.Column].Index == 3) {
                        logEntries = logEntries.OrderBy(i => i.elapsedTime).ToList();
                    } else if (((ListView)taskListView).Columns[e.Column].Index == 4) {
                        logEntries = logEntries.OrderBy(i => i.runMode).ToList();
                    } else if (((ListView)taskListView).Columns[e.Column].Index == 5) {
                        logEntries = logEntries.OrderBy(i => i.buildNumber).ToList();
                    } else if (((ListView)taskListView).Columns[e.Column].Index == 6) {
                        logEntries = logEntries.OrderBy(i => i.fileName).ToList();
                    }

                    ((ListView)taskListView).Columns[e.Column].Text = displayText + Environment.NewLine + HEADER_DESCENDING;
                    // After an ascending sort, the header is given the HEADER_DESCENDING suffix.
                    pageCount = 1;
                } else {
                    if (((ListView)taskListView).Columns[e.Column].Index == 0) {
                        logEntries = logEntries.OrderByDescending(i => i.rowNumber).ToList();
                    } else if (((ListView)taskListView).Columns[e.Column].Index == 1) {
                        logEntries = logEntries.OrderByDescending(i => i.runDate).ToList();
                    } else if (((ListView)taskListView).Columns[e.Column].Index == 2) {
                        logEntries = logEntries.OrderByDescending(i => i.name).ToList();
                    } else if (((ListView)taskListView).Columns[e.Column].Index == 3) {
                        logEntries = logEntries.OrderByDescending(i => i.elapsedTime).ToList();
                    } else if (((ListView)taskListView).Columns[e.Column].Index == 4) {
                        logEntries = logEntries.OrderByDescending(i => i.runMode).ToList();
                    } else if (((ListView)taskListView).Columns[e.Column].Index == 5) {
                        logEntries = logEntries.OrderByDescending(i => i.buildNumber).ToList();
                    } else if (((ListView)taskListView).Columns[e.Column].Index == 6) {
                        logEntries = logEntries.OrderByDescending(i => i.fileName).ToList();
                    }

                    ((ListView)taskListView).Columns[e.Column].Text = displayText + Environment.NewLine + HEADER_ASCENDING;
                    // After a descending sort, the header is given the HEADER_ASCENDING suffix.
                    pageCount = 0;
                }

                ((ListView)taskListView).VirtualListSize = logEntries.Count;
                // Selecting the first row gives open and delete a target right after sorting.
                if(logEntries.Count > 0) {
                    ((ListView)taskListView).SelectedIndices.Add(0);
                }
            } catch(Exception ex) {
                Log.Write(Log.Modules.Core, Log.LogTypes.Error, "PropertiesControl.ListView_ColumnClick", string.Empty, ex);
            }
        }

        /// <summary>
        /// Owner-draws each column header as a fixed 20-pixel-high raised tan cell. The text is
        /// placed 5 pixels from the left edge and at y = 4.
        /// </summary>
        private void DrawHeaderCell(object sender, DrawListViewColumnHeaderEventArgs e) {
            try {
                // Turning off default drawing prevents the system header from painting over the
                // custom fill.
                e.DrawDefault = false;
                //Fill background
                Rectangle r = new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, 20);

                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(210, 163, 119)), r);
                ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.Raised);

                //Draw the text
                e.Graphics.DrawString(e.Header.Text, labelFont, Brushes.Black, e.Bounds.Left + 5, 4);
            } catch (Exception ex) {
                Log.Write(Log.Modules.Core, Log.LogTypes.Error, "PropertiesControl.ListView_DrawColumnHeader", string.Empty, ex);
            }
        }

        /// <summary>
        /// Only the headers are custom-drawn. Rows and sub-items keep the system rendering.
        /// </summary>
        private void DrawSubItemCell(object sender, DrawListViewSubItemEventArgs e) {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Opens the first selected log in a modal viewer chosen by file extension. If nothing is
        /// selected, the first row is selected and opened.
        /// </summary>
        private void OpenSelectedLog(object sender, EventArgs e) {
            try {
                if (logEntries.Count <= 0) {
                    return;
                }

                if (((ListView)taskListView).SelectedIndices.Count == 0) {
                    ((ListView)taskListView).SelectedIndices.Add(0);
                }

                if (((ListView)taskListView).SelectedIndices.Count > 0) {
                    // The full file path comes from fileName4, the same value stored in each row's
                    // Tag.
                    string logFile = logEntries[((ListView)taskListView).SelectedIndices[0]].fileName4.ToString();
                    // Test logs open in the test log viewer, which also receives the current task
                    // file path. Any other extension opens in the run suite viewer.
                    if (logFile.EndsWith(FileExtensions.TestLogFileExtension)) {
                        TestLogViewer.frmTestLogViewer frmLogViewer = new TestLogViewer.frmTestLogViewer(logFile);
                        frmLogViewer.TaskFilePath = _taskFilePath;
                        frmLogViewer.ShowDialog();
                    } else {
                        RunSuiteLogViewer.frmRunSuiteLogViewer frmLogViewer = new RunSuiteLogViewer.frmRunSuiteLogViewer(logFile);
                        frmLogViewer.ShowDialog();
                    }
                }
            } catch (Exception ex) {
                Log.Write(Log.Modules.Core, Log.LogTypes.Error, "PropertiesControl.ListView_DoubleClick", string.Empty, ex);
            }
        }

        /// <summary>
        /// Asks for confirmation, then deletes the log file of every selected row and removes those
        /// entries from logEntries. It then reloads the logs.
        /// </summary>
        private void DeleteSelected(object sender, EventArgs e) {
            if (logEntries.Count <= 0) {
                return;
            }

            if (((ListView)taskListView).SelectedIndices.Count == 0) {
                ((ListView)taskListView).SelectedIndices.Add(0);
            }

            if (((ListView)taskListView).SelectedIndices.Count > 0) {
                DialogResult res = DialogResult.No;
                // The default button is No, so pressing Enter does not delete.
                res = MessageBox.Show("Are you sure you want to delete selected log from list?", "Test Anywhere", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                if (res == DialogResult.Yes) {
                    string sDeletedFile = string.Empty;

                    // Runs from the last selected index to the first. Removing the highest index
                    // first keeps the lower selected indices pointing at the same entries.
                    for (int i = ((ListView)taskListView).SelectedIndices.Count - 1; i >= 0; i--) {
                        if (File.Exists(logEntries[((ListView)taskListView).SelectedIndices[i]].fileName4.ToString())) {
                            File.Delete(logEntries[((ListView)taskListView).SelectedIndices[i]].fileName4.ToString());
                        }

                        // After the loop, this holds the file of the last entry processed. Its
                        // extension decides how the logs are reloaded.
                        sDeletedFile = logEntries[((ListView)taskListView).SelectedIndices[i]].fileName4.ToString();
                        logEntries.RemoveAt(((ListView)taskListView).SelectedIndices[i]);
                    }

                    if (!String.IsNullOrEmpty(sDeletedFile)) {
                        // Run suite step logs reload in the background and return at once. Other
                        // logs reload synchronously, and the statistics chart is refreshed only
                        // when actionPanel2 exists.
                        if (Path.GetExtension(sDeletedFile).Equals(Automation.Common.EnvironmentVariables.EXT_TESTRUNSTEP)) {
                            LoadLogsInBackground();
                            return;
                        } else {
                            LoadLogsSynchronously();
                            if (actionPanel2 != null) {
                                RefreshStatisticsChart();
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Double-clicking the list opens the selected log just as the open command does.
        /// </summary>
        private void OnListDoubleClick(object sender, MouseEventArgs e) {
            OpenSelectedLog(null, null);
        }
        #endregion taskListView

        /// <summary>
        /// Hides the link panel and loads the logs for the current task path. Task files load in
        /// the background, anything else synchronously.
        /// </summary>
        private void OnLinkLabelClicked(object sender, LinkLabelLinkClickedEventArgs e) {
            linkPanel.Visible = false;
            isExpanded = true;
            // Records which task path the loaded logs belong to.
            _lastTaskFilePath = _taskFilePath;
            if (_taskFilePath.EndsWith(Automation.Common.EnvironmentVariables.EXT_TASKFILE)) {
                LoadLogsInBackground();
            } else {
                LoadLogsSynchronously();
            }
            ((ListView)taskListView).VirtualListSize = logEntries.Count;
            // pageCount is set to 1 so the sort call below takes the descending branch on column
            // 0. The list therefore starts with the highest row number first, and pageCount ends
            // at 0.
            pageCount = 1;
            SortByColumn(null, new ColumnClickEventArgs(0));
        }

        /// <summary>
        /// Keyboard shortcuts apply only when at least one row is selected. Delete removes the
        /// selected logs; Ctrl+A enables multi-select and selects every row by index.
        /// </summary>
        private void OnListKeyDown(object sender, KeyEventArgs e) {
            try {
                if (((ListView)taskListView).SelectedIndices.Count > 0) {
                    if (e.KeyCode == Keys.Delete) { // delete log
                        DeleteSelected(null, null);
                    } else if (e.KeyCode == Keys.A && e.Control) { // ctrl + a
                        ((ListView)taskListView).MultiSelect = true;
                        for (int i = 0; i < logEntries.Count; i++) {
                            ((ListView)taskListView).Items[i].Selected = true;
                        }
                    }
                }
            } catch (Exception ex) {
                Log.Write(Log.Modules.Core, Log.LogTypes.Error, "PropertiesControl.ListView_KeyDown", string.Empty, ex);
            }
        }

        /// <summary>
        /// Reading the selected item's Tag goes through OnRetrieveVirtualItem, since the list is
        /// virtual. The chart is refreshed only when the selected row is a test log.
        /// </summary>
        private void OnItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e) {
            if (((ListView)taskListView).SelectedIndices.Count > 0 && ((ListView)taskListView).Items[((ListView)taskListView).SelectedIndices[0]].Tag.ToString().EndsWith(FileExtensions.TestLogFileExtension)) {
                RefreshStatisticsChart();
            }
        }

        /// <summary>
        /// Keeps the last column at width -2, which in WinForms sizes it to fill the remaining
        /// space. isSelectionChanged alternates across two width-change events on the last column.
        /// The first forces -2 and sets the flag. The second cancels the change and clears the
        /// flag.
        /// </summary>
        private void OnColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e) {
            if (e.ColumnIndex == ((ListView)taskListView).Columns.Count - 1 && !isSelectionChanged) {
                if (((ListView)taskListView).Columns[e.ColumnIndex].Width != -2) {
                    e.NewWidth = -2;
                }

                isSelectionChanged = true;

                return;
            }

            if (e.ColumnIndex == ((ListView)taskListView).Columns.Count - 1 && isSelectionChanged) {
                e.NewWidth = -2;
                isSelectionChanged = false;
                e.Cancel = true;
                return;
            }

            // Resizing any other column refits the last column to the new free space.
            ResetLastColumnWidth();
        }

        /// <summary>
        /// Sets the last column to fill the remaining width and clears the toggle, so the next
        /// last-column event starts from the first branch. It does nothing when the list has no
        /// columns.
        /// </summary>
        private void ResetLastColumnWidth() {
            if (((ListView)taskListView).Columns.Count > 0) {
                ((ListView)taskListView).Columns[((ListView)taskListView).Columns.Count - 1].Width = -2;
                isSelectionChanged = false;
            }
        }

        /// <summary>
        /// Keeps the bottom panel as wide as its label.
        /// </summary>
        private void OnParentResize(object sender, EventArgs e) {
            bottomPanel.Width = bottomLabel.Width;
        }

        /// <summary>
        /// Draws a one-pixel solid border around the control's client area.
        /// </summary>
        private void OnPaintBorder(object sender, PaintEventArgs e) {
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.FromArgb(175, 175, 137), ButtonBorderStyle.Solid);
        }

        #region taskListView
        /// <summary>
        /// Builds the row the virtual list asks for from logEntries at the same index. The row has
        /// text plus six sub-items, and its Tag holds the full log file path. An index past the end
        /// of the list, or an exception, yields a blank row instead of an error.
        /// </summary>
        private void OnRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e) {
            lock (logEntries) {
                try {
                    if (e.ItemIndex < 0 || logEntries == null) {
                        return;
                    }

                    if (e.Item == null) {
                        if (logEntries.Count > e.ItemIndex) {
                            e.Item = new ListViewItem(logEntries[e.ItemIndex].displaySequence);
                            e.Item.Tag = logEntries[e.ItemIndex].fileName4;
                            e.Item.SubItems.Add(logEntries[e.ItemIndex].runDate);
                            e.Item.SubItems.Add(logEntries[e.ItemIndex].name);
                            e.Item.SubItems.Add(logEntries[e.ItemIndex].elapsedTime);
                            // Test logs get a coloured result cell: green when runMode equals
                            // "pass" ignoring case, red otherwise, on a white background. Other
                            // logs show runMode as plain text and leave the file name column
                            // empty.
                            if (e.Item.Tag.ToString().ToLower().EndsWith(FileExtensions.TestLogFileExtension)) {
                                e.Item.SubItems.Add(logEntries[e.ItemIndex].runMode, logEntries[e.ItemIndex].runMode.ToLower().Equals("pass") ? Color.Green : Color.Red, Color.White, null);
                                e.Item.SubItems.Add(logEntries[e.ItemIndex].buildNumber);
                                e.Item.SubItems.Add(logEntries[e.ItemIndex].fileName);
                            } else {
                                e.Item.SubItems.Add(logEntries[e.ItemIndex].runMode);
                                e.Item.SubItems.Add(logEntries[e.ItemIndex].buildNumber);
                                e.Item.SubItems.Add(""); // no Exec filename for Task Execution
                            }
                        } else {
                            e.Item = CreateEmptyItem();
                        }
                    } else {
                        // When the list supplies an existing item, only its text is refreshed from
                        // displaySequence.
                        e.Item.Text = logEntries[e.ItemIndex].displaySequence;
                    }
                } catch (Exception) {
                    e.Item = CreateEmptyItem();
                }
            }
        }

        /// <summary>
        /// Builds a placeholder row with an empty Tag, so Tag.ToString() in callers returns an
        /// empty string instead of throwing.
        /// </summary>
        private ListViewItem CreateEmptyItem() {
            ListViewItem item = new ListViewItem(string.Empty);
            item.Tag = string.Empty;
            item.SubItems.Add(string.Empty);
            item.SubItems.Add(string.Empty);
            item.SubItems.Add(string.Empty);
            item.SubItems.Add(string.Empty);
            item.SubItems.Add(string.Empty);
            return item;
        }
        #endregion taskListView

        /// <summary>
        /// Chooses the cursor over the table layout. For task and run suite files, the whole table
        /// uses buttonCursor. Otherwise the handler walks each row and column, adding up heights
        /// and widths to build each cell's rectangle. A column-0 cell under the pointer gets the
        /// arrow cursor and ends that row's scan. Every other cell it checks sets buttonCursor. Any
        /// failure falls back to buttonCursor.
        /// </summary>
        private void OnTableMouseMove(object sender, MouseEventArgs e) {
            try {
                string contextualTask = Path.GetExtension(_taskFilePath).ToLower();
                // Both extensions are lower-cased before comparing, so the match ignores case.
                if (contextualTask.Equals(Automation.Common.EnvironmentVariables.EXT_TASKFILE.ToLower()) || contextualTask.Equals(Automation.Common.EnvironmentVariables.EXT_TESTRUNSTEP.ToLower())) { // Task or Run Suite
                    if (buttonCursor != null) {
                        tableLayoutPanel1.Cursor = buttonCursor;
                    }
                    return;
                }

                int rw = 0;
                int current_heightOffset = 0;
                foreach (int height in tableLayoutPanel1.GetRowHeights()) {
                    int cl = 0;
                    int current_widthOffset = 0;
                    foreach (int width in tableLayoutPanel1.GetColumnWidths()) {
                        Rectangle rectan = new Rectangle(current_widthOffset, current_heightOffset, width, height);
                        if (rectan.Contains(e.Location)) {
                            if (cl == 0) {
                                tableLayoutPanel1.Cursor = Cursors.Arrow;
                                break;
                            } else {
                                if (buttonCursor != null) {
                                    tableLayoutPanel1.Cursor = buttonCursor;
                                }
                            }
                        } else {
                            if (buttonCursor != null) {
                                tableLayoutPanel1.Cursor = buttonCursor;
                            }
                        }

                        current_widthOffset += width;
                        cl++;
                    }

                    current_heightOffset += height;
                    rw++;
                }
            } catch {
                if (buttonCursor != null) {
                    tableLayoutPanel1.Cursor = buttonCursor;
                }
            }
        }

        private void lnkbtnJIRA_LinkClicked(object sender, EventArgs e) {

        }
        #endregion Events
    }
}
