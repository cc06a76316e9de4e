/*
 * Builds the Visual Logs summary panel and keeps the task log list view, its buttons and its
 * paging links in step with the log files found for the current task. InitializeLayout creates a
 * hidden panel holding a pie chart, an icon, a footer image and five labels, and places it in cell
 * (0,0) of layoutPanel once. RefreshTaskLogs fills commandArgs from GetLogFiles and derives ToLoop
 * and the link visibility from the configured page size. UpdateButtonState reads that same
 * commandArgs, so it reflects whatever the last refresh found. The virtual list view's row count
 * is driven by VirtualListSize, and ColumnResizer splits its width into fixed fractions.
 */
using System;
using System.Windows.Forms;
using Automation.Common;
using Automation.Common.Configuration;
using TA.CustomControls;
using Automation.Common.VisualLogs;
using ChartFX.WinForms;
using System.Drawing;

namespace TA.Main
{
    /// <summary>
    /// The task properties control
    /// </summary>
    public partial class PropertiesControl : UserControl
    {
        #region enum
        /// <summary>
        /// Property Dailog tab pages name
        /// </summary>
        public enum TabPageName
        {
            /// <summary>
            /// "General" tab page name
            /// </summary>
            tpGeneral = 0,
            /// <summary>
            /// "Repeat" tab page name
            /// </summary>
            tpRepeat = 1,
            /// <summary>
            /// "Speed" tab page name
            /// </summary>
            tpSpeed = 2,
            /// <summary>
            /// "Notification" tab page name
            /// </summary>
            tpNotification = 3,
            /// <summary>
            /// "Hotkey" tab page name
            /// </summary>
            tpHotkey = 4,
            /// <summary>
            /// "Security" tab page name
            /// </summary>
            tpSecurity = 5,
            /// <summary>
            /// "Schedule" tab page name
            /// </summary>
            tpSchedule = 6,
            /// <summary>
            /// "Trigger" tab page name
            /// </summary>
            tpTrigger = 7,
            /// <summary>
            /// Visual Logs tab page name
            /// </summary>
            tpVisualLogs = 8,
            /// <summary>
            /// The "Properties" top tab, which opens at its General page
            /// </summary>
            tpProperties = tpGeneral
        }
        #endregion enum

        #region Delegates
        /// <summary>
        /// Delegate to notify that task is updated
        /// </summary>
        /// <param name="taskFilePath">File path of the task that got updated</param>
        public delegate void TaskPropertyUpdated(string taskFilePath);
        #endregion Delegates

        #region Initialize UI

        /// <summary>
        /// Builds the summary panel at most once; later calls return early, so the controls keep
        /// the settings they got on the first call.
        /// </summary>
        private void InitializeLayout()
        {
            // The guard tests for any control in cell (0,0), not for actionPanel2 itself, so
            // anything placed there first also stops the panel from being built. Without it, a
            // second call would make a fresh set of controls and add a second panel to the same
            // cell.
            if (layoutPanel.GetControlFromPosition(0, 0) != null)
            {
                return;
            }

            // All child controls are created before the panel is configured, because the
            // Controls.Add calls below need them to exist already.
            this.actionPanel2 = new TA.CustomControls.AAPanel();
            this.secondLabel = new TA.CustomControls.AALabel();
            this.dateLabel = new TA.CustomControls.AALabel();
            this.durationLabel = new TA.CustomControls.AALabel();
            this.frequencyLabel = new TA.CustomControls.AALabel();
            this.firstLabel = new TA.CustomControls.AALabel();
            this.chartIconPictureBox = new System.Windows.Forms.PictureBox();
            this.graphChart = new Chart();
            this.footerIcon = new System.Windows.Forms.PictureBox();
            // This background object is assigned to graphChart.Background further down.
            ChartFX.WinForms.Adornments.SolidBackground solidBackground1 = new ChartFX.WinForms.Adornments.SolidBackground();
            // SuspendLayout and the BeginInit calls are paired with ResumeLayout and the EndInit
            // calls near the end, so layout runs once after every property is set rather than
            // after each change.
            this.actionPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartIconPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphChart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerIcon)).BeginInit();
            // 
            // actionPanel2
            // 
            this.actionPanel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            // Controls.Add appends, and index 0 is the top of the z-order. Adding footerIcon first
            // puts it in front of graphChart, which matters because the two overlap.
            this.actionPanel2.Controls.Add(this.footerIcon);
            this.actionPanel2.Controls.Add(this.graphChart);
            this.actionPanel2.Controls.Add(this.chartIconPictureBox);
            this.actionPanel2.Controls.Add(this.firstLabel);
            this.actionPanel2.Controls.Add(this.frequencyLabel);
            this.actionPanel2.Controls.Add(this.durationLabel);
            this.actionPanel2.Controls.Add(this.dateLabel);
            this.actionPanel2.Controls.Add(this.secondLabel);
            // The panel fills its layout cell, but MinimumSize keeps it at least 140 pixels wide
            // even in a narrower cell.
            this.actionPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.actionPanel2.InnerPanelColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.actionPanel2.IsRoundedPanel = false;
            this.actionPanel2.Location = new System.Drawing.Point(0, 0);
            this.actionPanel2.Margin = new System.Windows.Forms.Padding(0);
            this.actionPanel2.MinimumSize = new System.Drawing.Size(140, 0);
            // The control's Name differs from its field name, so any lookup by name must use this
            // string.
            this.actionPanel2.Name = "_cntrlMainCanvasPanel";
            this.actionPanel2.OuterBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.actionPanel2.Size = new System.Drawing.Size(140, 233);
            this.actionPanel2.TabIndex = 41;
            // The panel starts hidden, so adding it to layoutPanel does not show it by itself; its
            // Visible flag has to be set to true for it to appear.
            this.actionPanel2.Visible = false;
            this.actionPanel2.XPosition = 3;
            this.actionPanel2.YPosition = 3;
            // 
            // secondLabel
            // 
            this.secondLabel.AutoSize = true;
            // Each label uses the panel's fill colour so it blends into the panel background.
            this.secondLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.secondLabel.DoNotChangeFont = false;
            this.secondLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.secondLabel.ForeColor = System.Drawing.Color.Black;
            // The labels form one column at x 26, just right of the icon, which spans x 5 to 25.
            // From top to bottom they sit at y 18 (firstLabel), 34 (secondLabel), 49
            // (frequencyLabel), 65 (durationLabel) and 80 (dateLabel). This order is not the order
            // in which they are declared.
            this.secondLabel.Location = new System.Drawing.Point(26, 34);
            this.secondLabel.Name = "_lnTaskPropsTitle";
            this.secondLabel.Size = new System.Drawing.Size(51, 14);
            this.secondLabel.TabIndex = 6;
            this.secondLabel.Text = "Properties";
            // 
            // dateLabel
            // 
            this.dateLabel.AutoSize = true;
            this.dateLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.dateLabel.DoNotChangeFont = false;
            this.dateLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.dateLabel.ForeColor = System.Drawing.Color.Black;
            this.dateLabel.Location = new System.Drawing.Point(26, 80);
            // The Name and the Text of each label do not match its field name; any code that finds
            // these labels by Name must use these strings.
            this.dateLabel.Name = "_lblProgramToRun";
            this.dateLabel.Size = new System.Drawing.Size(51, 14);
            this.dateLabel.TabIndex = 5;
            this.dateLabel.Text = "DLL";
            // 
            // durationLabel
            // 
            this.durationLabel.AutoSize = true;
            this.durationLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.durationLabel.DoNotChangeFont = false;
            this.durationLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.durationLabel.ForeColor = System.Drawing.Color.Black;
            this.durationLabel.Location = new System.Drawing.Point(26, 65);
            this.durationLabel.Name = "_lblTestStrategy";
            this.durationLabel.Size = new System.Drawing.Size(51, 14);
            this.durationLabel.TabIndex = 4;
            this.durationLabel.Text = "Function";
            // 
            // frequencyLabel
            // 
            this.frequencyLabel.AutoSize = true;
            this.frequencyLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.frequencyLabel.DoNotChangeFont = false;
            this.frequencyLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.frequencyLabel.ForeColor = System.Drawing.Color.Black;
            this.frequencyLabel.Location = new System.Drawing.Point(26, 49);
            this.frequencyLabel.Name = "_lblSpeedLabel";
            this.frequencyLabel.Size = new System.Drawing.Size(51, 14);
            this.frequencyLabel.TabIndex = 3;
            this.frequencyLabel.Text = "Speed";
            // 
            // firstLabel
            // 
            this.firstLabel.AutoSize = true;
            this.firstLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.firstLabel.DoNotChangeFont = false;
            this.firstLabel.Font = new System.Drawing.Font("Verdana", 8F);
            this.firstLabel.ForeColor = System.Drawing.Color.Black;
            this.firstLabel.Location = new System.Drawing.Point(26, 18);
            this.firstLabel.Name = "_lblSkipOn";
            this.firstLabel.Size = new System.Drawing.Size(51, 14);
            this.firstLabel.TabIndex = 2;
            this.firstLabel.Text = "Visual";
            // 
            // chartIconPictureBox
            // 
            this.chartIconPictureBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            // The icon runs from y 16 to 94, alongside the whole label column, and ends just above
            // the chart's top edge at y 95.
            this.chartIconPictureBox.Location = new System.Drawing.Point(5, 16);
            this.chartIconPictureBox.Name = "_picMSOfficeIcon";
            this.chartIconPictureBox.Size = new System.Drawing.Size(20, 78);
            this.chartIconPictureBox.TabIndex = 0;
            this.chartIconPictureBox.TabStop = false;
            // The image is loaded through Routines.GetImage from a relative path under Images.
            this.chartIconPictureBox.Image = Routines.GetImage(@"Images\Visual_log_Icon.PNG");
            // 
            // graphChart
            // 
            this.graphChart.AllSeries.Gallery = Gallery.Pie;
            this.graphChart.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            solidBackground1.AssemblyName = null;
            solidBackground1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            this.graphChart.Background = solidBackground1;
            // The chart is the only child with a border, drawn in a darker colour than the panel's
            // shared fill.
            this.graphChart.Border = new ChartFX.WinForms.Adornments.SimpleBorder(ChartFX.WinForms.Adornments.SimpleBorderType.Color, System.Drawing.Color.FromArgb(((int)(((byte)(109)))), ((int)(((byte)(125)))), ((int)(((byte)(138))))));
            // Docking to the bottom with a height of 138 inside the 233-pixel panel leaves 95
            // pixels above it, which matches the Location y of 95 and the space used by the labels
            // and icon.
            this.graphChart.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.graphChart.LegendBox.Visible = false;
            this.graphChart.Location = new System.Drawing.Point(0, 95);
            this.graphChart.Margin = new System.Windows.Forms.Padding(0);
            this.graphChart.Name = "chtVisualLogsProps";
            this.graphChart.Size = new System.Drawing.Size(140, 138);
            this.graphChart.TabIndex = 1;
            // 
            // footerIcon
            // 
            this.footerIcon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
            // The footer spans y 214 to 229, which falls inside the chart's area of y 95 to 233,
            // so it is drawn over the lower strip of the chart.
            this.footerIcon.Location = new System.Drawing.Point(26, 214);
            this.footerIcon.Name = "_picIETabIcon";
            this.footerIcon.Size = new System.Drawing.Size(106, 15);
            this.footerIcon.TabIndex = 7;
            this.footerIcon.TabStop = false;
            this.footerIcon.Image = Routines.GetImage(@"Images\Logs_ToolStripIcon.PNG");

            // Moves the footer to the front of the z-order again, so it stays drawn over the
            // docked chart.
            this.footerIcon.BringToFront();

            this.actionPanel2.ResumeLayout(false);
            this.actionPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.chartIconPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.graphChart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.footerIcon)).EndInit();

            // Putting the panel in cell (0,0) is what makes the guard at the start of this method
            // return early on the next call.
            layoutPanel.Controls.Add(this.actionPanel2, 0, 0);
        }

        /// <summary>
        /// Does no work of its own beyond starting LoadLogsInBackground.
        /// </summary>
        private void InitializeProperties()
        {
            LoadLogsInBackground();
        }
        #endregion Initialize UI

        /// <summary>
        /// This function clears the current data shown in Properties control
        /// </summary>

        private void ClearListView()
        {
            // In virtual mode the list view only requests items for indices below VirtualListSize,
            // so setting it to 0 shows no rows without touching the data behind them.
            // ResetListView and EmptyListView have the same effect.
            taskListView.VirtualListSize = 0;
        }

        /// <summary>
        /// This function set the enabled status of Next and Previous button
        /// </summary>
        private void UpdateButtonState()
        {
            // Both buttons are enabled only when commandArgs holds at least one entry; null and an
            // empty array are treated the same and disable them.
            if (commandArgs != null && commandArgs.Length > 0)
            {
                closeButton.ButtonEnabled = true;
                okButton.ButtonEnabled = true;
                // When buttonCursor is null, the enabled buttons keep whatever cursor they already
                // had, which may still be the arrow set by the disabled branch.
                if (buttonCursor != null)
                {
                    closeButton.Cursor = buttonCursor;
                    okButton.Cursor = buttonCursor;
                }
            }
            else
            {
                closeButton.ButtonEnabled = false;
                okButton.ButtonEnabled = false;
                // Disabled buttons get the plain arrow so they do not look clickable.
                closeButton.Cursor = Cursors.Arrow;
                okButton.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// This function clears the existing rows from the listview
        /// </summary>
        private void ResetListView()
        {
            taskListView.VirtualListSize = 0;
        }

        /// <summary>
        /// Updates the visual log listview
        /// </summary>
        private void UpdateListCount()
        {
            // The list view then requests rows 0 to Count-1 by index, so logEntries must already
            // hold every entry before this runs.
            taskListView.VirtualListSize = logEntries.Count;            
        }

        /// <summary>
        /// Clears the Visual Log connected to the task currently opened in properties control
        /// </summary>
        private void EmptyListView()
        {
            taskListView.VirtualListSize = 0;
        }

        /// <summary>
        /// This function sets the visibility of "Loaded" and "Load More Status" text on the
        /// top of the visual log list view
        /// </summary>
        private void RefreshTaskLogs()
        {
            //First find out the log files associated with this task
            commandArgs = GetLogFiles(_taskFilePath);

            // The page size comes from the StudioHost configuration, with
            // VisualLogConstants.DefaultPageSize as the fallback. A value of 0 or less turns
            // paging off in the check below.
            int logsPerPage = Convert.ToInt32(ProductConfiguration.GetValue(ProductComponents.StudioHost, VisualLogConstants.VLogSection, VisualLogConstants.PageSize, VisualLogConstants.DefaultPageSize));

            // When no log files exist, the method clears the bottom text, hides the details link
            // and returns. It leaves linkPanel, ToLoop and isExpanded as they were before the
            // call.
            if (commandArgs == null || commandArgs.Length == 0)
            {
                bottomLabel.Text = "";
                detailsLinkLabel.Visible = false;
                return;
            }

            // Paging applies only when the page size is positive and smaller than the log count.
            // For example, 25 logs with a page size of 10 give ToLoop = 15 and show the links. A
            // page size of 30, or of 0, takes the else branch and sets ToLoop to 0.
            if (logsPerPage > 0 && logsPerPage < commandArgs.Length)
            {
                if (isExpanded)
                {
                    // An expanded view stays expanded only while the same task file is shown
                    // again. In that case nothing is held back (ToLoop 0) and the links stay
                    // hidden.
                    if (_taskFilePath.Equals(_lastTaskFilePath))
                    {
                        ToLoop = 0;
                        detailsLinkLabel.Visible = false;
                        linkPanel.Visible = false;
                    }
                    else
                    {
                        // A different task file collapses the view, so each new task starts with
                        // only one page loaded and the load-more links visible.
                        isExpanded = false;
                        detailsLinkLabel.Visible = true;
                        linkPanel.Visible = true;
                        ToLoop = commandArgs.Length - logsPerPage;
                    }
                }
                else
                {
                    detailsLinkLabel.Visible = true;
                    linkPanel.Visible = true;
                    ToLoop = commandArgs.Length - logsPerPage;
                }
            }
            else
            {
                detailsLinkLabel.Visible = false;
                linkPanel.Visible = false;
                ToLoop = 0;
            }

            // Shows the start index and the total twice. For example, currentLogIndex 0 with 25
            // logs gives "1 - 25 of 25", and the text uses the full count even when only one page
            // is loaded.
            bottomLabel.Text = (currentLogIndex + 1) + " - " + commandArgs.Length + " of " + commandArgs.Length;
        }
        
        /// <summary>
        /// Gets the run number of a visual log entry
        /// </summary>
        private static int GetRunNumber(VisualLogInfo e)
        {
            // The string is converted with Convert.ToInt32, so a null RunNumber gives 0 and a
            // non-numeric one throws FormatException.
            return Convert.ToInt32(e.RunNumber);
        }

        /// <summary>
        /// Gets the date of a visual log entry
        /// </summary>
        private static string GetDate(VisualLogInfo e)
        {
            return e.Date;
        }

        /// <summary>
        /// Gets the time of a visual log entry
        /// </summary>
        private static string GetTime(VisualLogInfo e)
        {
            return e.Time;
        }
        
        /// <summary>
        /// Gets the status of a visual log entry
        /// </summary>
        private static string GetStatus(VisualLogInfo e)
        {
            return e.Status;
        }

        /// <summary>
        /// Gets the duration of a visual log entry
        /// </summary>
        private static string GetDuration(VisualLogInfo e)
        {
            return e.Duration;
        }

        /// <summary>
        /// Gets the result of a visual log entry
        /// </summary>
        private static string GetResult(VisualLogInfo e)
        {
            return e.Result;
        }

        /// <summary>
        /// Gets the message of a visual log entry
        /// </summary>
        private static string GetMessage(VisualLogInfo e)
        {
            return e.Message;
        }

        /// <summary>
        /// Gets the run number of a visual log entry
        /// </summary>
        private static int ParseRunNumber(VisualLogInfo e)
        {
            // Performs the same conversion as GetRunNumber, with the same results for null and
            // non-numeric values; each Extract method below returns the same field as its matching
            // Get method.
            return Convert.ToInt32(e.RunNumber);
        }

        /// <summary>
        /// Gets the date of a visual log entry
        /// </summary>
        private static string ExtractDate(VisualLogInfo e)
        {
            return e.Date;
        }

        /// <summary>
        /// Gets the time of a visual log entry
        /// </summary>
        private static string ExtractTime(VisualLogInfo e)
        {
            return e.Time;
        }

        /// <summary>
        /// Gets the status of a visual log entry
        /// </summary>
        private static string ExtractStatus(VisualLogInfo e)
        {
            return e.Status;
        }

        /// <summary>
        /// Gets the duration of a visual log entry
        /// </summary>
        private static string ExtractDuration(VisualLogInfo e)
        {
            return e.Duration;
        }

        /// <summary>
        /// Gets the result of a visual log entry
        /// </summary>
        private static string ExtractResult(VisualLogInfo e)
        {
            return e.Result;
        }

        /// <summary>
        /// Gets the message of a visual log entry
        /// </summary>
        private static string ExtractMessage(VisualLogInfo e)
        {
            return e.Message;
        }


        /// <summary>
        /// Resizes the owner's task list columns. Both owner and strFrom must be set before
        /// ResizeColumns is called, because it dereferences each of them without a null check.
        /// </summary>
        private sealed class ColumnResizer
        {

            public PropertiesControl owner;
            public string strFrom;

            public ColumnResizer()
            {
                
            }

            public void ResizeColumns()
            {
                // It acts only when the list has exactly 8 columns; any other count leaves the
                // widths unchanged. Column 7 is never resized in either branch.
                if (owner.taskListView.Columns.Count == 8)
                {
                    // For the Properties section the seven fractions sum to 1.0. With a width of
                    // 800 they give 40, 160, 120, 120, 80, 128 and 152 pixels.
                    if (strFrom.Equals(VisualLogConstants.PropertiesSection))
                    {
                        // Convert.ToInt32 on a double rounds half to even. For example, a width of
                        // 810 gives 810 × 0.05 = 40.5, which becomes 40, so the column widths can
                        // total a pixel or two less or more than the list width.
                        owner.taskListView.Columns[0].Width = Convert.ToInt32(owner.taskListView.Width * 0.05);
                        owner.taskListView.Columns[1].Width = Convert.ToInt32(owner.taskListView.Width * 0.2);
                        owner.taskListView.Columns[2].Width = Convert.ToInt32(owner.taskListView.Width * 0.15);
                        owner.taskListView.Columns[3].Width = Convert.ToInt32(owner.taskListView.Width * 0.15);
                        owner.taskListView.Columns[4].Width = Convert.ToInt32(owner.taskListView.Width * 0.1);
                        owner.taskListView.Columns[5].Width = Convert.ToInt32(owner.taskListView.Width * 0.16);
                        owner.taskListView.Columns[6].Width = Convert.ToInt32(owner.taskListView.Width * 0.19);
                    }
                    else
                    {
                        // For any other caller the first six fractions sum to 1.0 and column 6 is
                        // hidden with width 0. With a width of 800 they give 40, 160, 120, 120,
                        // 224 and 136 pixels.
                        owner.taskListView.Columns[0].Width = Convert.ToInt32(owner.taskListView.Width * 0.05);
                        owner.taskListView.Columns[1].Width = Convert.ToInt32(owner.taskListView.Width * 0.2);
                        owner.taskListView.Columns[2].Width = Convert.ToInt32(owner.taskListView.Width * 0.15);
                        owner.taskListView.Columns[3].Width = Convert.ToInt32(owner.taskListView.Width * 0.15);
                        owner.taskListView.Columns[4].Width = Convert.ToInt32(owner.taskListView.Width * 0.28);
                        owner.taskListView.Columns[5].Width = Convert.ToInt32(owner.taskListView.Width * 0.17);
                        owner.taskListView.Columns[6].Width = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Every field of a log entry is held as a string, including RunNumber, which the accessors
        /// above convert to an integer when they read it. Name is not read by any method here.
        /// </summary>
        private struct VisualLogInfo
        {
            public string Name;
            public string RunNumber;
            public string Date;
            public string Time;
            public string Status;
            public string Duration;
            public string Result;
            public string Message;
        }
    }
}
