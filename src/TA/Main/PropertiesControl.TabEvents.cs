/*
 * Handles the properties control's tab header and the events of its tabs. A mouse click on the
 * header table is mapped to a column. The outgoing tab is saved and the matching panel is brought
 * forward. SetTabFocus loads a tab's contents from a TabPageName. The code also writes system-log
 * entries for changed task properties and writes ROI entries. It records the chosen focus and mode
 * options in focusIndex and modeIndex. It manages three report-dashboard slots stored under the
 * configuration keys "MRLogspeedStatus1" to "MRLogspeedStatus3". Several handlers do nothing when
 * the license status is WinAppDriver or XamarinTest, or when the app mode is LearningMode or
 * FlowMode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Automation.Common;
using Automation.Common.Configuration;
using Automation.Core.CommonFiles.Report;
using Automation.Common.SystemLog;
using System.Timers;
using Automation.Common.ROI;
using System.Diagnostics;

namespace TA.Main
{
    public partial class PropertiesControl : UserControl
    {
        /// <summary>
        /// This function used to setting tab name
        /// </summary>
        /// <param name="tabName">Name of tab</param>
        public void SetTabFocus(TabPageName tabName)
        {
            // Exceptions thrown by any loader are caught and discarded, so the caller never sees a
            // failed load.
            try
            {
                // Only seven tab names have a case here. tpSchedule and any other value match
                // nothing and leave the control unchanged.
                switch (tabName)
                {
                    case (TabPageName.tpGeneral):
                        loadgeneralTab();
                        break;
                    case (TabPageName.tpRepeat):
                        loadrepeatTab();
                        break;
                    case (TabPageName.tpSpeed):
                        loadspeedtab();
                        break;
                    case (TabPageName.tpNotification):
                        loadNotificationTab();
                        break;
                    case (TabPageName.tpHotkey):
                        // The hotkey tab is prepared through SetScheduleContext instead of a
                        // loader of its own.
                        SetScheduleContext();
                        break;
                    case (TabPageName.tpSecurity):
                        RefreshPasswordControls();
                        break;
                    case (TabPageName.tpVisualLogs):
                        RefreshResults();
                        break;
                }
            }
            catch
            {
            }
        }

        #region SetTabpage
        /// <summary>
        /// Hide all section panels
        /// </summary>
        private void HideAllSectionPanels()
        {
            // Hides only these seven panels. visualLogsPanel, schedulePanel and generalTabPanel
            // keep their current visibility.
            generalPanel.Visible = false;
            editPanel.Visible = false;
            actionPanel.Visible = false;
            conditionPanel.Visible = false;
            buttonPanel.Visible = false;
            footerPanel.Visible = false;
            detailsPanel.Visible = false;
        }
        #endregion
        #region Events

        /// <summary>
        /// Mouse click Event for TableLayoutpanel
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">Mouse click event</param>
        private void OnTabListMouseDown(Object sender, MouseEventArgs e)
        {
            // The whole click handling runs only when the license status is neither WinAppDriver
            // nor XamarinTest and the app mode is neither LearningMode nor FlowMode. Otherwise the
            // click is ignored and mouseClickHandler is not raised.
            if ((!((ApplicationStatus.GetInstance().LicenseStatus == LicenseStaus.WinAppDriver)|| ApplicationStatus.GetInstance().LicenseStatus == LicenseStaus.XamarinTest || ApplicationStatus.GetInstance().AppMode == TAAppMode.LearningMode ||
                ApplicationStatus.GetInstance().AppMode == TAAppMode.FlowMode)))
            {
                try
                {
                    // Layout is suspended while panels are shown and reordered. The finally block
                    // resumes it and calls SetPropertyTab even after the early return below or an
                    // exception.
                    this.SuspendLayout();

                    #region Calculations
                    // RowCount1 is the running top offset of the current row and RowCount counts
                    // rows. Each cell's rectangle is rebuilt from the summed heights and widths.
                    // Example: with one row of height 30 and columns 100, 100, 100, a click at
                    // (150, 10) misses (0,0,100,30), then hits (100,0,100,30), giving column 1,
                    // the General tab.
                    int RowCount = 0; int RowCount1 = 0;
                    //Get the Count of the Row Table Controls in MainTableLayout
                    foreach (int i in tableLayoutPanel1.GetRowHeights())
                    {
                        // Both column counters restart for every row, so a given column index
                        // means the same tab whatever row was hit.
                        int ColCount = 0;
                        int ColCount1 = 0;
                        //Get the Count of the Column Table Controls in MainTableLayout
                        foreach (int j in tableLayoutPanel1.GetColumnWidths())
                        {
                            //Add bounds to the label control in Main Table Layout.
                            Rectangle r = new Rectangle(ColCount1, RowCount1, j, i);

                            //If the row number and column number of the MouseEventArgs is equal to Main Table Layout control
                            if (r.Contains(e.Location))
                            {
                                //Find the index of the tabclicked and Add backgroundImage to MainTable layout.
                                SelectedTabIndex = ColCount;
                                // Column 0 opens the visual logs tab, but only for a task file or
                                // a template file.
                                if (ColCount == 0)
                                {
                                    // A null path gives a null extension from Path.GetExtension,
                                    // which becomes an empty string. That matches neither
                                    // extension, so the click is rejected.
                                    string fileExt = (Path.GetExtension(_taskFilePath) ?? string.Empty).ToLower();
                                    // The break leaves only the column loop. The remaining rows
                                    // cannot contain the point, so control reaches the handler
                                    // call after the loops and the tab stays as it was.
                                    if (!fileExt.Equals(EnvironmentVariables.EXT_TASKFILE.ToLower()) && !fileExt.Equals(StringConstants.EXT_TEMPLATE.ToLower()))
                                        break;

                                    //Saving the properties of current tab;
                                    if (_taskFilePath != null)
                                    {
                                        // The outgoing tab is saved under its own name before
                                        // ActiveTab is replaced. Reversing these two steps would
                                        // save the values against the new tab.
                                        SaveCurrentTab(ActiveTab);
                                    }

                                    ActiveTab = TabPageName.tpVisualLogs;
                                    // The header is a single background image, and swapping the
                                    // image is what shows which tab is selected.
                                    this.tableLayoutPanel1.BackgroundImage = Global.GetImage(StringConstants.IMAGE_TAB3);
                                    //Add panel visual logs to top and bring back to front
                                    visualLogsPanel.Visible = true;
                                    visualLogsPanel.BringToFront();
                                }
                                else if (ColCount == 1)
                                {
                                    //Saving the properties of current tab;
                                    if (_taskFilePath != null)
                                    {
                                        SaveCurrentTab(ActiveTab);
                                    }

                                    ActiveTab = TabPageName.tpGeneral;

                                    this.tableLayoutPanel1.BackgroundImage = Global.GetImage(StringConstants.IMAGE_TAB1);
                                    // Only the General tab changes the icon picture box image and
                                    // shows detailsPanel. LayoutSidePanels then positions the side
                                    // panels from detailsPanel's visibility.
                                    iconPictureBox.BackgroundImage = Global.GetImage(StringConstants.IMAGE_LINE2);
                                    //Add panel general to top and bring back to front
                                    generalTabPanel.Visible = true;
                                    generalTabPanel.BringToFront();
                                    generalPanel.Visible = true;
                                    generalPanel.BringToFront();
                                    detailsPanel.Visible = true;
                                }
                                else if (ColCount == 2)
                                {
                                    //Saving the properties of current tab;
                                    if (_taskFilePath != null)
                                    {
                                        SaveCurrentTab(ActiveTab);
                                    }

                                    ActiveTab = TabPageName.tpSchedule;

                                    this.tableLayoutPanel1.BackgroundImage = Global.GetImage(StringConstants.IMAGE_TAB4);
                                    //Add panel schedule to top and bring back to front
                                    schedulePanel.Visible = true;
                                    schedulePanel.BringToFront();
                                    // Toggling the schedule list display comes before the schedule
                                    // control is refreshed.
                                    ToggleDisplayScheduleList();
                                    // The schedule control receives this control's schedule list
                                    // only when it has none, so an assigned list is kept.
                                    if (scheduleUIControl.ScheduleList == null)
                                    {
                                        scheduleUIControl.ScheduleList = this.scheduleList;
                                    }
                                    // TaskPath must be set before RefreshView so the view shows
                                    // the schedules of the current file.
                                    scheduleUIControl.TaskPath = _taskFilePath;
                                    scheduleUIControl.RefreshView();
                                    scheduleUIControl.SelectScheduleTypeCombo();
                                }
                                // A click inside any cell raises mouseClickHandler once and
                                // returns. Columns beyond 2 only update SelectedTabIndex. The
                                // finally block still runs.
                                if (mouseClickHandler != null) // Raise The event 
                                {
                                    mouseClickHandler(sender, e);
                                }
                                return;
                            }
                            ColCount1 += j;
                            ColCount += 1;
                        }
                        RowCount1 += i;
                        RowCount += 1;
                    }
                    // Reached when the click lies outside every cell or a column 0 click was
                    // rejected, so subscribers are notified in those cases too.
                    if (mouseClickHandler != null) // Raise The event 
                    {
                        mouseClickHandler(sender, e);
                    }
                }
                finally
                {
                    this.ResumeLayout();
                    // SetPropertyTab runs after every handled click, including clicks that changed
                    // no tab.
                    SetPropertyTab();

                }
                #endregion
            }
        }


        /// <summary>
        /// Resize event to resize the controls accroding to the panel size.
        /// </summary>
        /// <param name="sender">Object</param>
        /// <param name="e">EventArgs</param>
        private void LayoutSidePanels(object sender, EventArgs e)
        {
            // Uses the same license and app-mode guard as the click handler, so layout is left
            // alone in those modes.
            if ((!((ApplicationStatus.GetInstance().LicenseStatus == LicenseStaus.WinAppDriver)|| ApplicationStatus.GetInstance().LicenseStatus == LicenseStaus.XamarinTest || ApplicationStatus.GetInstance().AppMode == TAAppMode.LearningMode ||
                ApplicationStatus.GetInstance().AppMode == TAAppMode.FlowMode)))
            {
                // contentPanel is kept 25 pixels in from the right edge, or left of detailsPanel
                // when that panel is visible. Example: with Width 800, detailsPanel width 200 and
                // icon width 20, contentPanel x is 575 and detailFillPanel width is 550.
                if (detailsPanel.Visible)
                {
                    contentPanel.Location = new Point(this.Width - detailsPanel.Width - 25, detailsPanel.Location.Y);
                    detailFillPanel.Width = this.Width - detailsPanel.Width - iconPictureBox.Width - 30;
                }
                else
                {
                    // Without the details panel, the fill panel takes the width the details panel
                    // would have used.
                    contentPanel.Location = new Point(this.Width - 25, detailsPanel.Location.Y);
                    detailFillPanel.Width = this.Width - iconPictureBox.Width - 30;
                }
            }
        }

        private void PaintControlBorder(object sender, PaintEventArgs e)
        {
            // Draws a one-pixel solid border around the whole client area on every paint.
            ControlPaint.DrawBorder(e.Graphics, this.ClientRectangle, Color.FromArgb(175, 175, 137), ButtonBorderStyle.Solid);
        }

        private void panel2_Paint(object sender, PaintEventArgs e)
        {
            // Draws using detailsPanel's client rectangle on the Graphics of whichever control
            // raised Paint.
            ControlPaint.DrawBorder(e.Graphics, detailsPanel.ClientRectangle, Color.FromArgb(210, 210, 190), ButtonBorderStyle.Solid);
        }

        /// <summary>
        /// Each help handler passes a fixed topic number to Routines.ShowHelp with false as the
        /// second argument.
        /// </summary>
        private void ShowGeneralHelp(object sender, EventArgs e)
        {
            Routines.ShowHelp(92, false);
        }

        private void ShowRepeatHelp(object sender, EventArgs e)
        {
            Routines.ShowHelp(5310, false);
        }

        private void ShowSpeedHelp(object sender, EventArgs e)
        {
            Routines.ShowHelp(98, false);
        }
        #endregion

        #region Event Logs Function
        /// <summary>
        /// write Event logs
        /// </summary>
        /// <param name="LogProperty"></param>
        private void WriteTabPropertiesToLog(List<ChangeRecord> LogProperty)
        {
            // Property changes are logged only outside the guarded license statuses and app modes.
            if ((!((ApplicationStatus.GetInstance().LicenseStatus == LicenseStaus.WinAppDriver) || ApplicationStatus.GetInstance().LicenseStatus == LicenseStaus.XamarinTest || ApplicationStatus.GetInstance().AppMode == TAAppMode.LearningMode ||
                ApplicationStatus.GetInstance().AppMode == TAAppMode.FlowMode)))
            {
                int TaskAction; string val1 = string.Empty, val2 = string.Empty, str = string.Empty;
                // One LogXml object is reused for every entry. Its date, time and file fields are
                // set again for each written line.
                LogXml config = new LogXml();

                try
                {

                    // Entries are read in order, and some settings use two consecutive entries.
                    // When a repeat choice is "1", "3" or "4", the next entry's value is folded
                    // into the message and i += 1 skips it. Example: [(chkrepeated, "1"), (x,
                    // "5")] produces RepeatTimeC + "5" + TimeTypeC as a single log line.
                    for (int i = 0; i < LogProperty.Count; i++)
                    {
                        TaskAction = LogProperty[i].Key;
                        val1 = LogProperty[i].Value;

                        // The integer Key is cast to PropertiesEnum, and keys outside the listed
                        // cases add no text of their own.
                        switch ((PropertiesEnum)TaskAction)
                        {
                            case PropertiesEnum.Playmode:
                                // Values are matched as exact, case-sensitive strings.
                                switch (val1)
                                {
                                    case "Play":
                                        str = config.PlayModeTypeC + LogXml.PlayC;
                                        break;
                                    case "Pause":
                                        str = config.PlayModeTypeC + LogXml.PauseC;
                                        break;
                                    case "Stop":
                                        str = config.PlayModeTypeC + LogXml.StopC;
                                        break;
                                }
                                break;
                            case PropertiesEnum.RunOtherTasks:
                                switch (val1)
                                {
                                    case "true":
                                        str = config.RunOtherWindC + LogXml.EnabledC;
                                        break;
                                    case "false":
                                        str = config.RunOtherWindC + LogXml.DisabledC;
                                        break;
                                }
                                break;
                            case PropertiesEnum.Notes:
                                // Notes logs only the description label, not the note text itself.
                                str = config.DescriptionC;
                                break;
                            case PropertiesEnum.chkrepeateduntil:
                            case PropertiesEnum.chkrepeated:
                                switch (val1)
                                {
                                    case "0":
                                        str = config.RepeatDoNotC;
                                        break;
                                    case "1":
                                        // Reads the entry after the current one, so the caller
                                        // must place the repeat value directly behind its choice.
                                        val2 = LogProperty[i + 1].Value;
                                        str = config.RepeatTimeC + val2 + LogXml.TimeTypeC;
                                        i += 1;
                                        break;
                                    case "2":
                                        str = config.RepeatUntilC;
                                        break;
                                    case "3":
                                        val2 = LogProperty[i + 1].Value;
                                        str = config.RepeatTimeC + LogXml.TimeC + val2 + LogXml.AndC;
                                        i += 1;
                                        break;
                                    case "4":
                                        val2 = LogProperty[i + 1].Value;
                                        // Choice "4" logs the following entry's value verbatim,
                                        // with no label.
                                        str = val2;
                                        i += 1;
                                        break;
                                }
                                break;
                            case PropertiesEnum.RepeatInterval:
                                str = config.RepeatIntervalC + val1;
                                break;
                            case PropertiesEnum.onerrorRepaceSpeed:
                                switch (val1)
                                {
                                    case "true":
                                        str = config.RepeatOnErrorC + LogXml.EnabledC;
                                        break;
                                    case "false":
                                        str = config.RepeatOnErrorC + LogXml.DisabledC;
                                        break;
                                }
                                break;
                            case PropertiesEnum.speedtype:
                                switch (val1)
                                {
                                    case "0":
                                        str = config.RunSpeedC + LogXml.NormalC;
                                        break;
                                    case "1":
                                        str = config.RunSpeedC + LogXml.SlowMoC;
                                        break;
                                    case "2":
                                        str = config.RunSpeedC + LogXml.VerySlowC;
                                        break;
                                }
                                break;
                            case PropertiesEnum.sendEmail:
                                switch (val1)
                                {
                                    case "true":
                                        str = config.EmailNotifyC + LogXml.EnabledC;
                                        break;
                                    case "false":
                                        str = config.EmailNotifyC + LogXml.DisabledC;
                                        break;
                                }
                                break;
                            case PropertiesEnum.OtherEmail:
                                // The e-mail address is appended as given.
                                str = config.EmailAddressC + val1;
                                break;
                            case PropertiesEnum.hotkey:
                                str = val1;
                                break;
                        }

                        //Getting Filename and Path
                        config.SetDateTime();

                        // FileRelPath is read only after SetFileNameAndPath. Its trimmed,
                        // lowercased extension selects the main log type.
                        config.SysLogSubC = Convert.ToInt32(SysLogSubCat.TaskLog);
                        string fileNamePath = config.SetFileNameAndPath(_taskFilePath, string.Empty);
                        config.SetSysLogMainType(Path.GetExtension(config.FileRelPath).Trim().ToLower());

                        // Each line is the message, the CommaC separator and the file path
                        // returned above.
                        str = str + config.CommaC + fileNamePath;
                        config.Description = str;

                        // One system-log write happens per entry, or per consumed pair of entries.
                        config.WriteToSystemLog();
                    }
                    LogProperty = null;
                }
                catch (Exception excp)
                {
                    // The method name comes from a new StackFrame. The loop ends at the first
                    // exception, so later entries are not written.
                    Log.Write(Log.Modules.TAConsole, Log.LogTypes.Error, new StackFrame().GetMethod().Name, string.Empty, excp);
                }
            }
        }

        /// <summary>
        /// Writes one task-log line in the same message, separator, path format as above. It uses
        /// currentTask.FilePath and has no license or app-mode guard.
        /// </summary>
        private void LogTaskEvent(string msg)
        {
            try
            {
                LogXml config = new LogXml();
                config.SetDateTime();

                config.SysLogSubC = Convert.ToInt32(SysLogSubCat.TaskLog);
                string fileNamePath = config.SetFileNameAndPath(currentTask.FilePath, string.Empty);
                config.SetSysLogMainType(Path.GetExtension(config.FileRelPath).Trim().ToLower());
                config.Description = msg + config.CommaC + fileNamePath;
                config.WriteToSystemLog();
            }
            catch (System.Exception e)
            {
                // Failures are logged under a fixed file name and not rethrown.
                Log.Write(Log.Modules.TAConsole, Log.LogTypes.Error, "PropertiesControl.cs", string.Empty, e);

            }
        }

        #endregion
        #region ROI
        ///<summary>This function writes an ROI log entry for the task with the given status
        ///</summary>
        private void WriteRoiLog(string taskName, Automation.Common.ROI.TaskStatusEnum status)
        {
            //Creating TaskROIProperty 
            TaskROIProperty taskROI = new TaskROIProperty();
            // NEW and Recorded (a new hotkey) are logged with the closed ROI value, CHANGED and
            // Edited (a password change) with the saved one. Any other status leaves the status and
            // ROI at their initial values.
            taskROI.taskName = taskName;
            switch (status)
            {
                case TaskStatusEnum.NEW:
                case TaskStatusEnum.Recorded:
                    taskROI.taskStatus = status;
                    taskROI.taskRoi = Convert.ToDouble(ROIConstant.ROI_CLOSED);
                    break;
                case Automation.Common.ROI.TaskStatusEnum.CHANGED:
                case TaskStatusEnum.Edited:
                    taskROI.taskStatus = status;
                    taskROI.taskRoi = Convert.ToDouble(ROIConstant.ROI_SAVED);
                    break;
                default:
                    break;
            }
            // renameTaskName is always empty here, so no rename is recorded.
            taskROI.renameTaskName = string.Empty;
            // A new ROILogClass is built for each call from the filled property and writes that
            // single entry.
            ROILogClass roiObj = new ROILogClass(taskROI);
            roiObj.WriteToRoiLogFile();
        }
        #endregion ROI        
        private void reportdohelpimagelabel_Click(object sender, EventArgs e)
        {
            // Clicking this label saves the active tab only when a task path is set.
            if (_taskFilePath != null)
            {
                SaveCurrentTab(ActiveTab);
            }
        }
        #region Speed Tabpage

        /// <summary>
        /// Option zero disables the credential fields. Options one to three enable them, and
        /// options one and three also move focus to a text box.
        /// </summary>
        private void OnFocusOptionZero(object sender, EventArgs e)
        {
            SetCredentialFields(false);
            focusIndex = 0;
        }

        private void OnFocusOptionOne(object sender, EventArgs e)
        {
            SetCredentialFields(true);
            focusIndex = 1;
            fileNameTextBox2.Focus();
        }

        private void OnFocusOptionTwo(object sender, EventArgs e)
        {
            SetCredentialFields(true);
            focusIndex = 2;
        }

        private void OnFocusOptionThree(object sender, EventArgs e)
        {
            SetCredentialFields(true);
            focusIndex = 3;
            pathTextBox.Focus();
        }

        private void CheckBrowsers(string strBrowserNames)
        {
            // The browser list is colon-separated and empty segments are skipped. Example:
            // "IE::CHROME" checks ChildOptionCheckBox3 and ChildOptionCheckBox1.
            string[] BrowserTypes = strBrowserNames.Split(':');

            for (int i = 0; i < BrowserTypes.Length; i++)
            {
                if (!string.IsNullOrEmpty(BrowserTypes[i]))
                {
                    CheckBrowserOption(BrowserTypes[i]);
                }
            }

        }
        private void CheckBrowserOption(string Browser)
        {
            // Enum.Parse is case-sensitive and throws ArgumentException for a name that is not in
            // BrowserType. That exception is not caught here.
            Routines.BrowserType objBrowserType = (Routines.BrowserType)Enum.Parse(typeof(Routines.BrowserType), Browser);

            // A parsed name other than IE, FF or CHROME checks nothing. This method only ever
            // checks boxes and never clears one.
            switch (objBrowserType)
            {
                case Routines.BrowserType.IE:
                    {
                        ChildOptionCheckBox3.Checked = true;
                        break;
                    }
                case Routines.BrowserType.FF:
                    {
                        ChildOptionCheckBox2.Checked = true;
                        break;
                    }
                case Routines.BrowserType.CHROME:
                    {
                        ChildOptionCheckBox1.Checked = true;
                        break;
                    }
            }
            return;
        }
        #endregion

        /// <summary>
        /// modeIndex records which mode option was chosen, 0 to 2.
        /// </summary>
        private void OnModeOptionZero(object sender, EventArgs e)
        {
            modeIndex = 0;
        }

        private void OnModeOptionOne(object sender, EventArgs e)
        {
            modeIndex = 1;
        }

        private void OnModeOptionTwo(object sender, EventArgs e)
        {
            modeIndex = 2;
        }

        /// <summary>
        /// Show the email notification message when email notification is checked
        /// </summary>
        private void OnEmailNotifyClick(object sender, MouseEventArgs e)
        {
            // The notice dialog appears only when the stored e-mail setting equals the
            // not-configured value and the box is checked at the time of the mouse event.
            if (UserConfiguration.GetValue(ProductComponents.TestAccelerator, StringConstants.EMAIL_SETTINGS_SECTION, StringConstants.EMAIL_SETTINGS_KEY, StringConstants.EMAIL_SETTINGS_DEFAULT) == StringConstants.EMAIL_SETTINGS_NOT_CONFIGURED && emailNotifyCheckBox.Checked)
            {
                FrmEmailNotificationMSG frmEmailNotification = new FrmEmailNotificationMSG();
                frmEmailNotification.ShowDialog();
            }
        }

        /// <summary>
        /// Show or hide the details label
        /// </summary>
        /// <param name="e"></param>
        /// <param name="i"></param>
        private void OnShowDetailsChanged(object e, EventArgs i)
        {
            // detailsLabel visibility follows the auto-start checkbox.
            if (autoStartCheckBox.Checked)
            {
                detailsLabel.Visible = true;


            }
            else
            {
                detailsLabel.Visible = false;
            }
        }

        #region Secrity Tab
        private void ShowScheduleHelp(object sender, EventArgs e)
        {
            Routines.ShowHelp(3033, false);
        }

        private void ShowSecurityHelp(object sender, EventArgs e)
        {
            Routines.ShowHelp(5310, false);
        }
        #endregion
        #region Visual Logs


        /// <summary>
        /// Save the status("true" or "false") of the report on the dashboard
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReportDashboardClick(object sender, MouseEventArgs e)
        {
            // Dashboard changes use the same license and app-mode guard as the other handlers.
            if ((!((ApplicationStatus.GetInstance().LicenseStatus == LicenseStaus.WinAppDriver) || ApplicationStatus.GetInstance().LicenseStatus == LicenseStaus.XamarinTest || ApplicationStatus.GetInstance().AppMode == TAAppMode.LearningMode ||
                ApplicationStatus.GetInstance().AppMode == TAAppMode.FlowMode)))
            {
                try
                {
                    // Only a file with the report extension, compared case-insensitively, takes
                    // part. Any other task file leaves the slots untouched.
                    if ((System.IO.Path.GetExtension(_taskFilePath).ToLower().Equals(Automation.Common.StringConstants.EXT_REPORT.ToLower())))
                    {
                        // Checking the box places the report in a dashboard slot, and unchecking
                        // it frees the slot again.
                        if (this.enabledCheckBox.Checked)
                        {
                            // Validation without a slot index rejects report types that cannot
                            // appear on the dashboard. It shows a message and the box is
                            // unchecked.
                            if (!ValidateReportFile(_taskFilePath))
                            {
                                enabledCheckBox.Checked = false;
                                return;
                            }
                            int index = -1;
                            bool logspeedIndexFound = false;
                            // Slots 1 to 3 are scanned in order. An empty slot is taken. A slot
                            // already holding this file stops with the duplicate message. A slot
                            // whose stored file no longer exists is cleared by ValidateReportFile
                            // and reused. Example: slot 1 holds an existing other report and slot
                            // 2 is empty, so index becomes 2.
                            for (int count = 1; count <= 3; count++)
                            {
                                String logspeed = Automation.Common.Configuration.ProductConfiguration.GetValue(Automation.Common.Configuration.ProductComponents.TestAccelerator, StringConstants.REPORT_DASHBOARD_SECTION, "MRLogspeedStatus" + count, "");

                                if (logspeed.Equals(""))
                                {
                                    logspeedIndexFound = true;
                                    index = count;
                                    break;
                                }
                                else if (logspeed.Equals(Routines.ConvertToRelativePath(_taskFilePath)))
                                {
                                    MessageBox.Show(StringConstants.REPORT_LOGSPEED_DUPLICATE, AppResources.AppStrings.ProductTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                    logspeedIndexFound = false;
                                    enabledCheckBox.Checked = false;
                                    return;
                                }
                                else if (ValidateReportFile(logspeed, count))
                                {
                                    logspeedIndexFound = true; index = count;
                                    break;
                                }
                            }
                            if (logspeedIndexFound)
                            {
                                ReportFile reportFile = null;
                                try
                                {
                                    // The relative path is stored in the slot first. The report
                                    // file is then opened and OnReportDashBoard is set to
                                    // true.ToString() and saved.
                                    Automation.Common.Configuration.ProductConfiguration.SetValue(Automation.Common.Configuration.ProductComponents.TestAccelerator, StringConstants.REPORT_DASHBOARD_SECTION, "MRLogspeedStatus" + index, Routines.ConvertToRelativePath(_taskFilePath));
                                    reportFile = new ReportFile(_taskFilePath);
                                    Report rpt = new Report(reportFile);

                                    reportFile.Properties.OnReportDashBoard = true.ToString();
                                    reportFile.Save();
                                }
                                catch
                                {

                                }
                                finally
                                {
                                    // Close runs whenever the file was opened, even if Save threw.
                                    // Exceptions in this block are discarded, and the slot stays
                                    // written.
                                    if (reportFile != null)
                                        reportFile.Close();
                                }
                            }
                            // When no slot was found, all three slots hold other existing reports,
                            // so the box is unchecked and the limit message is shown.
                            if (!logspeedIndexFound)
                            {
                                enabledCheckBox.Checked = false;
                                MessageBox.Show(StringConstants.REPORT_LOGSPEED_LIMIT, AppResources.AppStrings.ProductTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                            }
                        }
                        else
                        {
                            // Unchecking clears the first slot holding this file's relative path
                            // and writes false.ToString() to OnReportDashBoard. No other slot is
                            // changed.
                            for (int count = 1; count <= 3; count++)
                            {
                                String logspeed = Automation.Common.Configuration.ProductConfiguration.GetValue(Automation.Common.Configuration.ProductComponents.TestAccelerator, StringConstants.REPORT_DASHBOARD_SECTION, "MRLogspeedStatus" + count, "");
                                if (logspeed.Equals(Routines.ConvertToRelativePath(_taskFilePath)))
                                {
                                    Automation.Common.Configuration.ProductConfiguration.SetValue(Automation.Common.Configuration.ProductComponents.TestAccelerator, StringConstants.REPORT_DASHBOARD_SECTION, "MRLogspeedStatus" + count, "");
                                    ReportFile reportFile = null;
                                    try
                                    {
                                        reportFile = new ReportFile(_taskFilePath);
                                        Report rpt = new Report(reportFile);
                                        reportFile.Properties.OnReportDashBoard = false.ToString();
                                        reportFile.Save();
                                    }
                                    catch
                                    {

                                    }
                                    finally
                                    {
                                        if (reportFile != null)
                                            reportFile.Close();
                                    }
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Errors from the whole dashboard update are logged and not rethrown.
                    Log.Write(Log.Modules.TAConsole, Log.LogTypes.Error, "PropertiesControl.cs", string.Empty, ex);
                }
            }
        }
        /// <summary>
        /// This function validates the report file for the dashboard
        /// </summary>
        /// <param name="filepath"></param>
        /// <param name="chartIndex"></param>
        /// <returns></returns>
        private bool ValidateReportFile(string filepath, int chartIndex = -1)
        {
            // Works in two modes. With a slot index it checks a stored dashboard entry. Without
            // one it checks whether a report may be added. A null or empty path returns false.
            try
            {
                if (!string.IsNullOrEmpty(filepath))
                {
                    string rptFilePath = "";
                    if (chartIndex != -1)
                    {
                        // The stored relative path is joined to the application path with a
                        // backslash before the existence check.
                        rptFilePath = Automation.Common.Routines.GetApplicationPath().Trim() + StringConstants.CHAR_BACKWARD_SLASH + filepath;
                       
                        if (!System.IO.File.Exists(rptFilePath))
                        {
                           
                            // A slot whose file is missing is cleared in configuration and
                            // reported as free. An existing file falls through and returns false,
                            // so the slot is kept.
                            Automation.Common.Configuration.ProductConfiguration.SetValue(Automation.Common.Configuration.ProductComponents.TestAccelerator, StringConstants.REPORT_DASHBOARD_SECTION, "MRLogspeedStatus" + chartIndex, string.Empty);
                            return true;
                        }
                    }
                    else
                    {
                        TAUserChartControl.TAChartUserControl objUserControl = new TAUserChartControl.TAChartUserControl();
                        TAReports.ReportType report = TAReports.ReportType.None;
                        // When IsTimeLineReport returns true, the report is rejected. Timeline
                        // reports get one message and every other type gets a second.
                        if (objUserControl.IsTimeLineReport(filepath, out report))
                        {
                            objUserControl.Dispose();
                            if (report == TAReports.ReportType.Timeline)
                            {
                                System.Windows.Forms.MessageBox.Show(StringConstants.REPORT_LOGSPEED_VALIDATION, AppResources.AppStrings.ProductTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                return false;
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show(StringConstants.REPORT_LOGSPEED_VALIDATION1, AppResources.AppStrings.ProductTitle, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                                return false;
                            }
                        }
                        // The chart control is disposed on each path that returns normally.
                        objUserControl.Dispose();
                        return true;
                    }
                }
                return false;
            }
            catch (Exception ex)
            {
                // Any exception is logged and the report counts as invalid.
                Log.Write(Log.Modules.TAConsole, Log.LogTypes.Error, "PropertiesControl.cs", string.Empty, ex);
                return false;
            }
        }

        /// <summary>
        /// Show notification help after clicking on help icon
        /// </summary>
        /// <param name="e"></param>
        /// <param name="i"></param>
        private void ShowNotificationHelp(object e, EventArgs i)
        {
            // Opens the notification help with a fixed topic number.
            Routines.ShowHelp(5200, false);
        }
        #endregion
    }
}
