/*
 * Draws a pie chart of the selected log entry's run results, lists a task's result files, and
 * moves the repeat, speed and notification settings between the task file and this control's
 * fields. Each save method reloads the settings from _taskFilePath, clears the change flag, and
 * compares each control's value with the stored one. When they differ, it writes the new value,
 * raises the flag and may add a ChangeRecord. If TaskFile then reports a change, the file is
 * saved, the change list is logged and the history is reloaded. Each load method reads the same
 * settings back into the controls, and most exceptions are caught and dropped without a message.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.Data;
using System.IO;
using TA.CustomControls;
using TA.EditorX.UI;
using System.Management;
using TA.Repeat;


using System.Security.Principal;


using Automation.Common;
using Automation.Common.Configuration;

using System.Drawing;
using System.IO;
using TA.EditorX.UI;
using AAConstants = TA.Main.Constants;
using PropertiesEnum = Automation.Common.SystemLog.PropertiesEnum;

using System.Runtime.Serialization.Formatters.Binary;
using System.Linq;


namespace TA.Main
{
    public partial class PropertiesControl : UserControl
    {
        #region pie chart
        private void RefreshStatisticsChart()
        {
            try
            {
                // With no log entries there is nothing to chart, and the labels and chart keep
                // what they last showed.
                if (logEntries.Count == 0)
                {
                    return;
                }
                // Statistics are drawn only for a single task file, so a path with any other
                // ending leaves the chart as it is.
                if (!_taskFilePath.EndsWith(Constants.EXT_TASKFILE))
                {
                    return;
                }
                // Selects the first row when none is selected, so the reads below always have an
                // index. The same index is used for logEntries and for taskListView, so both must
                // list the runs in the same order.
                if (taskListView.SelectedIndices.Count == 0)
                {
                    taskListView.SelectedIndices.Add(0);
                }
                // EvTotalRuns is taken as this iteration's count and is also subtracted from the
                // FAILED total two steps below.
                long lastCount = Convert.ToInt64(logEntries[taskListView.SelectedIndices[0]].EvTotalRuns);
                long totalPassCount, totalFailureCount, totalErrorCount, totalWarningCount;
                // Sub-item 4 holds the result text, which is split on single spaces into a status
                // word followed by labelled counts.
                string results = taskListView.Items[taskListView.SelectedIndices[0]].SubItems[4].Text.ToString();
                string[] resultArray = results.Split(' ');
                // A first token of "scheduled" (in any case) hides actionPanel2 and stops before
                // the labels and chart are touched.
                if (resultArray[0].ToLower().Trim().Equals("scheduled"))
                {
                    actionPanel2.Visible = false;
                    InvokeStatusUpdate("whole task");
                    return;
                }
                else
                {
                    actionPanel2.Visible = true;
                    InvokeStatusUpdate("this iteration");
                }

                // A missing token or a non-numeric count throws here and lands in the catch, which
                // resets the labels to zero. The tokens hold no space ("PASSED:3"), so the labels
                // are stripped without one.
                totalPassCount = Convert.ToInt64(resultArray[1].Replace("PASSED:", ""));
                // Subtracts this iteration's run count from the FAILED total, so "FAILED:5" with
                // EvTotalRuns 2 gives 3. The result goes negative when the run count is the larger
                // number.
                totalFailureCount = Convert.ToInt64(resultArray[2].Replace("FAILED:", "")) - lastCount;
                totalErrorCount = Convert.ToInt64(resultArray[3].Replace("ERRORS:", ""));
                totalWarningCount = Convert.ToInt64(resultArray[4].Replace("WARNINGS:", ""));



                firstLabel.Text = "Passed=" + totalPassCount + "";
                secondLabel.Text = "Failed=" + totalFailureCount + "";
                frequencyLabel.Text = "This Iteration=" + lastCount + "";
                durationLabel.Text = "ERRORS=" + totalErrorCount + "";
                dateLabel.Text = "WARNINGS=" + totalWarningCount + "";
                graphChart.Gallery = ChartFX.WinForms.Gallery.Pie;
                graphChart.Border.Color = Color.FromArgb(238, 238, 230);
                graphChart.Data.Series = 0;
                graphChart.Data.Points = 5;
                // The maths is in long integers, so each slice is its count times 20 and needs no
                // rounding. For example, 3 passes give 60 and 7 failures give 140, so the slices
                // keep the same ratio as the counts.
                graphChart.Data.Y[0, 0] = (double)(totalPassCount * 100 / 5);
                graphChart.Data.Y[0, 1] = (double)(totalFailureCount * 100 / 5);
                graphChart.Data.Y[0, 2] = (double)(lastCount * 100 / 5);
                graphChart.Data.Y[0, 3] = (double)(totalWarningCount * 100 / 5);
                graphChart.Data.Y[0, 4] = (double)(totalErrorCount * 100 / 5);
                graphChart.Left = 0;
                graphChart.Top = 0;
                ChartFX.WinForms.Galleries.Pie pieStyle = (ChartFX.WinForms.Galleries.Pie)graphChart.GalleryAttributes;
                graphChart.View3D.Cluster = true;
                pieStyle.MaximumLabelMargin = 5;
                graphChart.LegendBox.Visible = false;
                // Colours follow the Y order above: 0 pass, 1 fail, 2 this iteration, 3 warnings,
                // 4 errors.
                graphChart.Points[0].Color = Color.FromArgb(102, 153, 0);
                graphChart.Points[1].Color = Color.FromArgb(204, 0, 0);
                graphChart.Points[2].Color = Color.FromArgb(255, 102, 0);
                graphChart.Points[3].Color = Color.FromArgb(51, 102, 153);
                graphChart.Points[4].Color = Color.FromArgb(153, 153, 153);
                graphChart.LegendBox.MarginX = 2;
                graphChart.LegendBox.MarginY = 2;
            }
            catch (System.Exception exc)
            {
                // Any failure while parsing or charting, such as a missing token or non-numeric
                // text, resets all five labels to zero. The chart keeps its last data.
                firstLabel.Text = "Passed=0";
                secondLabel.Text = "Failed=0";
                frequencyLabel.Text = "This Iteration=0";
                durationLabel.Text = "Errors=0";
                dateLabel.Text = "Warnings=0";
                Automation.Common.Log.Write(Automation.Common.Log.Modules.TestingAnywhere, Automation.Common.Log.LogTypes.ERROR, string.Format("Error updating hunt threshold"), string.Empty, exc);
            }
        }
        private void InvokeOnUiThread()
        {
            // Control.Invoke runs RefreshTaskLogs on the thread that owns this control and blocks
            // the caller until it returns, so this can be called from a worker thread.
            this.Invoke(new MethodInvoker(RefreshTaskLogs));
        }
        #endregion
        #region function
        /// <summary>
        /// Returns null when the path does not exist, has neither the task nor the task-list
        /// extension, or has no matching folder, and also after an exception. Otherwise it returns
        /// the matching files, oldest first by last write time.
        /// </summary>
        public string[] GetLogFiles(string path)
        {
            string folder = string.Empty;
            string[] strLogFiles = null;
            try
            {
                if (!System.IO.File.Exists(path))
                {
                    return strLogFiles;
                }
                // The extension is lower-cased before the comparison, but the Replace below
                // matches the extension text exactly as it is written in the path.
                if (System.IO.Path.GetExtension(path).ToLower() == EnvironmentVariables.EXT_TASKFILE)
                {
                    // The result folder is the task path with the extension text removed, so
                    // "C:\t\job" plus the extension maps to "C:\t\job". Replace removes every
                    // occurrence of that text, not only the one at the end.
                    folder = path.Replace(EnvironmentVariables.EXT_TASKFILE, string.Empty);
                    if (Directory.Exists(folder))
                        strLogFiles = Directory.GetFiles(folder, "*result.xml", SearchOption.AllDirectories);
                }
                else if (System.IO.Path.GetExtension(path).ToLower() == Constants.EXT_TASKLIST)
                {
                    // For a task list, only the top level of its folder is searched, for HTML
                    // results. A task file's folder is searched in every subfolder, for XML
                    // results.
                    folder = path.Replace(Constants.EXT_TASKLIST, string.Empty);
                    if (Directory.Exists(folder))
                        strLogFiles = Directory.GetFiles(folder, "*result.html");
                }
                if (strLogFiles != null && strLogFiles.Length > 0)
                {
                    DateTime[] logFilesModified = new DateTime[strLogFiles.Length];
                    for (int counter = 0; counter < strLogFiles.Length; counter++)
                    {
                        logFilesModified[counter] = new FileInfo(strLogFiles[counter]).LastWriteTime;
                    }
                    // Array.Sort reorders the paths together with their timestamp keys, so the
                    // array comes back in ascending write time.
                    Array.Sort(logFilesModified, strLogFiles);
                }
                return strLogFiles;
            }
            catch (System.Exception exc)
            {
                Automation.Common.Log.Write(Automation.Common.Log.Modules.TestingAnywhere, Automation.Common.Log.LogTypes.ERROR, string.Format("Error getting log files."), string.Empty, exc);
                return strLogFiles;
            }
        }
        public void saveRepeatTab()
        {
            try
            {
                // One ChangeRecord instance is reused: its Key and Value are overwritten before
                // each Add.
                List<ChangeRecord> lstPropertiesInfo = new List<ChangeRecord>();
                ChangeRecord _propertiesInfo = new ChangeRecord();
                bool load = false;
                // The change flag is cleared before the settings are reloaded, so only the
                // comparisons below decide whether a save happens.
                TaskFile.SetNew_Task_Settings(false);
                TaskFile.Load_TaskSettings(_taskFilePath);

                // focusIndex holds the repeat option chosen on the tab. A change is written and
                // recorded at once. If the type is unchanged, load is set so that a later count
                // change also records the current type.
                if (TaskFile.Get_Repeat_Type() != focusIndex)
                {
                    TaskFile.Set_Repeat_Type(focusIndex);
                    TaskFile.SetNew_Task_Settings(true);
                    _propertiesInfo.Key = Convert.ToInt32(PropertiesEnum.RepeatType);
                    int repeatCommand = TaskFile.Get_Repeat_Type();
                    _propertiesInfo.Value = repeatCommand.ToString();
                    lstPropertiesInfo.Add(_propertiesInfo);
                }
                else
                {
                    load = true;
                }
                if (TaskFile.Get_Repeat_Type() == (int)RepeatTypes.Infinite)
                {
                    // A blank or invalid count opens the repeat dialog (second argument true)
                    // instead of saving the text box value.
                    if (string.IsNullOrEmpty(fileNameTextBox2.Text.Trim()) || !IsValidCount(this.fileNameTextBox2.Text.Trim()))
                    {

                        frmRepeatOptions frmRepeat = new frmRepeatOptions(System.IO.Path.GetFileName(_taskFilePath), true);
                        frmRepeat.ShowDialog();
                        // OK stores the dialog's RepeatTimes when it differs from the stored
                        // value.
                        if (frmRepeat.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            if (TaskFile.Get_Repeat_Infinite() != frmRepeat.RepeatTimes)
                            {

                                TaskFile.Set_Repeat_Infinite(frmRepeat.RepeatTimes);
                                TaskFile.SetNew_Task_Settings(true);
                                if (load)
                                {
                                    _propertiesInfo.Key = Convert.ToInt32(PropertiesEnum.RepeatType);
                                    int repeatCommand = TaskFile.Get_Repeat_Type();
                                    _propertiesInfo.Value = repeatCommand.ToString();
                                    lstPropertiesInfo.Add(_propertiesInfo);
                                }
                                _propertiesInfo.Key = Convert.ToInt32(PropertiesEnum.RepeatInfinite);
                                _propertiesInfo.Value = TaskFile.Get_Repeat_Infinite().ToString();
                                lstPropertiesInfo.Add(_propertiesInfo);

                            }
                        }
                        else
                        {
                            // Closing the dialog without OK stores repeat type 0 and raises the
                            // change flag, but adds no ChangeRecord for it.
                            TaskFile.Set_Repeat_Type(0);
                            TaskFile.SetNew_Task_Settings(true);
                        }
                    }
                    else
                    {
                        // A valid count from the text box is stored as text in the same setting
                        // that Get_Repeat_Infinite returns.
                        if (TaskFile.Get_Repeat_Infinite() != this.fileNameTextBox2.Text)
                        {
                            TaskFile.Set_Repeat_Infinite(this.fileNameTextBox2.Text);
                            TaskFile.SetNew_Task_Settings(true);
                            if (load)
                            {
                                _propertiesInfo.Key = Convert.ToInt32(PropertiesEnum.RepeatType);
                                int repeatCommand = TaskFile.Get_Repeat_Type();
                                _propertiesInfo.Value = repeatCommand.ToString();
                                lstPropertiesInfo.Add(_propertiesInfo);
                            }
                            _propertiesInfo.Key = Convert.ToInt32(PropertiesEnum.RepeatInfinite);
                            _propertiesInfo.Value = TaskFile.Get_Repeat_Infinite().ToString();
                            lstPropertiesInfo.Add(_propertiesInfo);
                        }
                    }
                }
                else if (TaskFile.Get_Repeat_Type() == (int)RepeatTypes.Maximum)
                {
                    // The three text boxes are joined with colons, so "1", "30" and "0" become
                    // "1:30:0". This is kept in the same setting as the infinite count, and
                    // loadrepeatTab splits it back into three parts.
                    string number = pathTextBox.Text + ":" + commandTextBox.Text + ":" + extraTextBox.Text;
                    // When IsValidTime rejects the fields, the dialog opens with false as its
                    // second argument, and its result is handled as in the infinite branch.
                    if (string.IsNullOrEmpty(number) || !IsValidTime(pathTextBox.Text, commandTextBox.Text, extraTextBox.Text))
                    {
                        frmRepeatOptions frmrepeat = new frmRepeatOptions(System.IO.Path.GetFileName(_taskFilePath), false);
                        frmrepeat.ShowDialog();
                        if (frmrepeat.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            if (TaskFile.Get_Repeat_Infinite() != frmrepeat.RepeatTimes)
                            {

                                TaskFile.Set_Repeat_Infinite(frmrepeat.RepeatTimes);
                                TaskFile.SetNew_Task_Settings(true);
                                if (load)
                                {
                                    _propertiesInfo.Key = Convert.ToInt32(PropertiesEnum.RepeatType);
                                    int repeatCommand = TaskFile.Get_Repeat_Type();
                                    _propertiesInfo.Value = repeatCommand.ToString();
                                    lstPropertiesInfo.Add(_propertiesInfo);
                                }
                                _propertiesInfo.Key = Convert.ToInt32(PropertiesEnum.RepeatInfinite);
                                _propertiesInfo.Value = TaskFile.Get_Repeat_Infinite().ToString();
                                lstPropertiesInfo.Add(_propertiesInfo);
                            }
                        }
                        else
                        {
                            TaskFile.Set_Repeat_Type(0);
                            TaskFile.SetNew_Task_Settings(true);
                        }
                    }
                    else
                    {
                        // Unlike the other branches, a changed valid value here records only
                        // RepeatInfinite, even when load is set.
                        if (TaskFile.Get_Repeat_Infinite() != number)
                        {
                            TaskFile.Set_Repeat_Infinite(number);
                            TaskFile.SetNew_Task_Settings(true);
                            _propertiesInfo.Key = Convert.ToInt32(PropertiesEnum.RepeatInfinite);
                            _propertiesInfo.Value = TaskFile.Get_Repeat_Infinite().ToString();
                            lstPropertiesInfo.Add(_propertiesInfo);
                        }
                    }
                }
                // Blank delay fields are written back to the controls as "0" before joining, so an
                // empty first box with "30" in the second is stored as "0:30".
                if (delayBeforeTextBox.Text == string.Empty)
                {
                    delayBeforeTextBox.Text = "0";
                }
                if (customNameTextBox.Text == string.Empty)
                {
                    customNameTextBox.Text = "0";
                }
                string repeatValues = delayBeforeTextBox.Text + ":" + customNameTextBox.Text;
                if (TaskFile.Get_Repeat_Time_Out() != repeatValues)
                {
                    TaskFile.Set_Repeat_Time_Out(repeatValues);
                    TaskFile.SetNew_Task_Settings(true);
                    _propertiesInfo.Key = Convert.ToInt32(PropertiesEnum.RepeatTimeOut);
                    _propertiesInfo.Value = TaskFile.Get_Repeat_Time_Out().ToString();
                    lstPropertiesInfo.Add(_propertiesInfo);
                }
                // The continue-on-error box maps to the Repeat_Taskist_Save setting, and its
                // record value is 1 or 0 from Convert.ToInt32 on the bool.
                if (TaskFile.Get_Repeat_Taskist_Save() != continueOnErrorCheck.Checked)
                {
                    TaskFile.Set_Repeat_Taskist_Save(continueOnErrorCheck.Checked);
                    TaskFile.SetNew_Task_Settings(true);
                    _propertiesInfo.Key = Convert.ToInt32(PropertiesEnum.RepeatSave);
                    _propertiesInfo.Value = Convert.ToInt32(TaskFile.Get_Repeat_Taskist_Save()).ToString();
                    lstPropertiesInfo.Add(_propertiesInfo);
                }
                // Saves only when TaskFile reports a change. It then refreshes the properties
                // info, logs the collected records, reloads history and reloads this tab, so the
                // controls show what was stored, including a type reset after a cancelled dialog.
                if (TaskFile.HasValue_Changed())
                {
                    TaskFile.Save_Value_To_Task(_taskFilePath);
                    TaskFile.Fill_Properties_Info(TaskFile);
                    WriteTabPropertiesToLog(lstPropertiesInfo);
                    LoadTaskHistory();
                    loadrepeatTab();
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// Returns the checked browsers' enum values, colon-separated (as CheckBrowsers and
        /// FormatBrowserTypes split them) in the order IE, Firefox, Chrome, for example "1:3". The
        /// trailing colon is dropped. Returns an empty string when
        /// none is checked.
        /// </summary>
        private string BuildBrowserTypes()
        {
            StringBuilder sb = new StringBuilder();
            if (ChildOptionCheckBox3.Checked)
            {
                sb.Append((int)Automation.Common.Routines.BrowserType.IE);
                sb.Append(":");
            }
            if (ChildOptionCheckBox2.Checked)
            {
                sb.Append((int)Automation.Common.Routines.BrowserType.Firefox);
                sb.Append(":");
            }
            if (ChildOptionCheckBox1.Checked)
            {
                sb.Append((int)Automation.Common.Routines.BrowserType.Chrome);
                sb.Append(":");
            }
            string value = sb.ToString();
            if (value.EndsWith(":"))
            {
                return value.Substring(0, value.Length - 1);
            }
            return value;
        }
        /// <summary>
        /// Reads the stored repeat settings into the tab. A value that fails to parse throws into
        /// the empty catch, which leaves the controls after that point unchanged.
        /// </summary>
        public void loadrepeatTab()
        {
            try
            {
                TaskFile.Load_TaskSettings(_taskFilePath);
                int set_Repeat_Type = TaskFile.Get_Repeat_Type();
                // Each known type checks its radio button and calls its focus handler with null
                // sender and args, so those handlers must accept nulls. An unknown type leaves the
                // radios as they are.
                switch (set_Repeat_Type)
                {
                    case (int)RepeatTypes.NoRepeat:
                        defaultRadioButton.Checked = true;
                        OnFocusOptionZero(null, null);
                        break;
                    case (int)RepeatTypes.Infinite:
                        monthlyRadio.Checked = true;
                        OnFocusOptionOne(null, null);
                        fileNameTextBox2.Text = TaskFile.Get_Repeat_Infinite();
                        break;
                    case (int)RepeatTypes.Once:
                        weeklyRadio.Checked = true;
                        OnFocusOptionTwo(null, null);
                        break;
                    case (int)RepeatTypes.Maximum:
                        advancedRadioButton.Checked = true;
                        OnFocusOptionThree(null, null);
                        string[] Maxtimerset = TaskFile.Get_Repeat_Infinite().Split(':');
                        // Fills the three boxes only when the stored value splits into exactly
                        // three parts. Otherwise the boxes keep their current text.
                        if (Maxtimerset.Length == 3)
                        {
                            pathTextBox.Text = Maxtimerset[0];
                            commandTextBox.Text = Maxtimerset[1];
                            extraTextBox.Text = Maxtimerset[2];
                        }
                        break;
                    default:
                        break;
                }
                if (string.IsNullOrEmpty(TaskFile.Get_Repeat_Time_Out()))
                {
                    customPathCheckBox.Checked = false;
                    delayBeforeTextBox.Text = string.Empty;
                    customNameTextBox.Text = string.Empty;
                }
                else
                {
                    // A stored value with no colon makes timeOut[1] throw, so continueOnErrorCheck
                    // is then not updated.
                    string[] timeOut = TaskFile.Get_Repeat_Time_Out().Split(':');
                    if (!string.IsNullOrEmpty(timeOut[0]) && !string.IsNullOrEmpty(timeOut[1]))
                    {
                        // The box is checked when either part is above zero: "0:30" checks it,
                        // while "0:0" or "-1:0" clear it. The two conditions cover every pair of
                        // integers, and a non-numeric part throws.
                        if (Convert.ToInt32(timeOut[0]) > 0 || Convert.ToInt32(timeOut[1]) > 0)
                        {
                            customPathCheckBox.Checked = true;
                        }
                        else if (Convert.ToInt32(timeOut[0]) < 1 && Convert.ToInt32(timeOut[1]) < 1)
                        {
                            customPathCheckBox.Checked = false;
                        }
                    }
                    else
                    {
                        customPathCheckBox.Checked = false;
                    }
                    delayBeforeTextBox.Text = (timeOut[0]);
                    customNameTextBox.Text = (timeOut[1]);
                }
                continueOnErrorCheck.Checked = TaskFile.Get_Repeat_Taskist_Save();
            }
            catch
            {
            }
        }
        private void ResetBrowserChecks()
        {
            // All three browser boxes are cleared first. Stored browsers are restored only when
            // the task can be saved and its browser setting converts to true.
            ChildOptionCheckBox3.Checked = ChildOptionCheckBox1.Checked = ChildOptionCheckBox2.Checked = false;
            if (this.canSaveTask && Convert.ToBoolean(TaskFile.Get_Browser_Enabled()))
            {
                GeneralTabRadio.Checked = true;
                // CheckBrowsers receives the stored colon-separated list in the format that
                // BuildBrowserTypes produces.
                CheckBrowsers(TaskFile.Get_Browser_Values());
            }

        }
        #endregion
        #region speed tab events


        public void saveSpeedTab()
        {
            try
            {
                List<ChangeRecord> _lstpropertiesInfo = new List<ChangeRecord>();
                ChangeRecord _propertiesInfo = new ChangeRecord();
                // Here the settings are reloaded before the change flag is cleared, the reverse of
                // the order in saveRepeatTab.
                TaskFile.Load_TaskSettings(_taskFilePath);
                TaskFile.SetNew_Task_Settings(false);
                // modeIndex holds the selected busy option and is compared with the stored
                // integer.
                if (TaskFile.Get_Template_BusyOption() != modeIndex)
                {
                    TaskFile.Set_Template_BusyOption(modeIndex);
                    TaskFile.SetNew_Task_Settings(true);
                    _propertiesInfo.Key = Convert.ToInt32(PropertiesEnum.TemplateBusyOption);
                    _propertiesInfo.Value = TaskFile.Get_Template_BusyOption().ToString();
                    _lstpropertiesInfo.Add(_propertiesInfo);
                }
                // The same save, log and history reload as in the repeat tab, but this tab is not
                // reloaded afterwards.
                if (TaskFile.HasValue_Changed())
                {
                    TaskFile.Save_Value_To_Task(_taskFilePath);
                    TaskFile.Fill_Properties_Info(TaskFile);
                    WriteTabPropertiesToLog(_lstpropertiesInfo);
                    LoadTaskHistory();
                }
            }
            catch
            {
            }
        }
        public void loadspeedtab()
        {
            try
            {
                TaskFile.Load_TaskSettings(_taskFilePath);
                // The stored step pause is shown as the label's text.
                searchLabel.Text = TaskFile.Get_Step_Pause();

                // Busy options 0, 1 and 2 map to the three radios. Any other value leaves the
                // radios unchanged.
                switch (TaskFile.Get_Template_BusyOption())
                {
                    case 0:
                        secondRadio.Checked = true;
                        break;
                    case 1:
                        minuteRadio.Checked = true;
                        break;
                    case 2:
                        hourlyRadio.Checked = true;
                        break;
                }
            }
            catch
            {
            }
        }

        #endregion

        #region notification Tab events

        private void saveNotificationTab()
        {
            try
            {
                List<ChangeRecord> _lstpropertiesInfo = new List<ChangeRecord>();
                ChangeRecord _propertiesInfo = new ChangeRecord();

                TaskFile.Load_TaskSettings(_taskFilePath);

                TaskFile.SetNew_Task_Settings(false);

                // The notification item comes from the first entry of scheduleList, the same list
                // that OpenScheduleEditor hands to the schedule control. A change here is saved
                // but adds no ChangeRecord.
                if (scheduleList.Items.Count > 0)
                {
                    if (TaskFile.Get_NotificationItem() != scheduleList.Items[0].Text)
                    {
                        TaskFile.Set_NotificationItem(scheduleList.Items[0].Text);
                        TaskFile.SetNew_Task_Settings(true);
                    }
                }
                else
                {
                    // An empty list clears a stored item. If the stored item is null, the Length
                    // call throws into the empty catch and nothing is saved.
                    if (TaskFile.Get_NotificationItem().Length > 0)
                    {
                        TaskFile.Set_NotificationItem(string.Empty);
                        TaskFile.SetNew_Task_Settings(true);
                    }
                }

                if (TaskFile.Get_NotificationOption() != emailNotifyCheckBox.Checked)
                {
                    TaskFile.Set_NotificationOption(emailNotifyCheckBox.Checked);
                    TaskFile.SetNew_Task_Settings(true);
                    _propertiesInfo.Key = Convert.ToInt32(PropertiesEnum.NotificationOption);
                    _propertiesInfo.Value = Convert.ToInt32(TaskFile.Get_NotificationOption()).ToString();
                    _lstpropertiesInfo.Add(_propertiesInfo);
                }

                // The address is written only when the box has text, so clearing the box keeps the
                // stored address.
                if (!string.IsNullOrEmpty(argumentsTextBox.Text))
                {
                    if (TaskFile.Get_NotificationAddress() != argumentsTextBox.Text)
                    {
                        TaskFile.Set_NotificationAddress(argumentsTextBox.Text);
                        TaskFile.SetNew_Task_Settings(true);
                        _propertiesInfo.Key = Convert.ToInt32(PropertiesEnum.NotificationAddress);
                        _propertiesInfo.Value = TaskFile.Get_NotificationAddress();
                        _lstpropertiesInfo.Add(_propertiesInfo);
                    }
                }

                if (TaskFile.HasValue_Changed())
                {
                    TaskFile.Save_Value_To_Task(_taskFilePath);
                    TaskFile.Fill_Properties_Info(TaskFile);
                    WriteTabPropertiesToLog(_lstpropertiesInfo);
                    LoadTaskHistory();
                }
            }
            catch
            {
            }
        }

        private void loadNotificationTab()
        {
            try
            {
                TaskFile.Load_TaskSettings(_taskFilePath);
                emailNotifyCheckBox.Checked = TaskFile.Get_NotificationOption();
                // When the product settings hold a Notify "To" address and this task's
                // notification is off, that address is shown. The first call already confirmed the
                // value is not empty, so the "Your email address" default is normally not
                // returned.
                if (ProductConfiguration.GetValue(ProductComponents.Settings, AAConstants.Section.Notify, AAOptionEnums.To.ToString(), string.Empty).Length > 0 && !TaskFile.Get_NotificationOption())
                {
                    argumentsTextBox.Text = ProductConfiguration.GetValue(ProductComponents.Settings, AAConstants.Section.Notify, AAOptionEnums.To.ToString(), "Your email address");
                }
                else
                {
                    argumentsTextBox.Text = TaskFile.Get_NotificationAddress();
                }
            }
            catch { }
        }

        #endregion
        private void SetScheduleContext()
        {
            try
            {
                // Gives the hotkey control the task path and that task's current key. Failures are
                // dropped, leaving the control's previous values in place.
                hotkeyControl.TaskFilePath = _taskFilePath;
                hotkeyControl.SelectedKey = GetHotKey(_taskFilePath);
            }
            catch
            {

            }
        }

        private void OpenScheduleEditor()
        {
            try
            {
                // The hotkey is re-read first so the hotkey control matches the file before the
                // schedule view is refreshed.
                hotkeyControl.SelectedKey = GetHotKey(_taskFilePath);
                scheduleUIControl.TaskPath = _taskFilePath;
                // IsEdit false with the shared scheduleList sets the schedule control up for a new
                // entry. Its list is the one that saveNotificationTab reads item 0 from.
                scheduleUIControl.IsEdit = false;
                scheduleUIControl.ScheduleList = scheduleList;
                scheduleUIControl.RefreshView();
                ToggleDisplayScheduleList();
            }
            catch
            {
            }
        }
        private void SaveCurrentTab(TabPageName tabPageName)
        {
            try
            {
                // Chooses the save method by the ActiveTab field. Hotkey, security, schedule,
                // trigger and visual-logs tabs save nothing here, and every save method relies on
                // _taskFilePath being set.
                switch (ActiveTab)
                {
                    case TabPageName.tpGeneral:
                        Savegeneraltab();
                        break;

                    case TabPageName.tpRepeat:
                        saveRepeatTab();
                        break;

                    case TabPageName.tpSpeed:
                        saveSpeedTab();
                        break;

                    case TabPageName.tpNotification:
                        saveNotificationTab();
                        break;

                    case TabPageName.tpHotkey:
                        break;

                    case TabPageName.tpSecurity:
                        break;

                    case TabPageName.tpSchedule:
                        break;

                    case TabPageName.tpTrigger:
                        break;
                    case TabPageName.tpVisualLogs:
                        break;

                }
            }
            catch
            { }
        }
    }
}
