/*
 * Part of PropertiesControl that writes the panel's control values into a Property entry stored
 * under the task file's relative path, and that fills the panel for the file in _taskFilePath.
 * SaveProperties either builds a new entry from the controls or compares each stored field with
 * its control, updating only the ones that differ and queuing a ChangeRecord through LogChange
 * into pendingChanges for the fields it logs. UpdateEntry and _savePropertyLog are called only
 * when at least one field differed. The two validators reset a bad minutes or seconds value to "0"
 * and set isDirty. SetPropertyTabForReports and SetPropertyTab push the path into the hotkey and
 * schedule controls and set the panel's state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Automation;
using Automation.Common;
using Automation.Common.Configuration;
using Automation.Core.CommonFiles.Report;
using Automation.Core.TaskModel;
using TA.Main.UserControls;
using LogTypes = Automation.Common.Log.LogTypes;
using Modules = Automation.Common.Log.Modules;

namespace TA.Main
{
    public partial class PropertiesControl : UserControl
    {
        private void SaveProperties()
        {
            // Every failure inside the save, whether from LoadEntry, parsing or persisting, ends
            // in the single catch below, so the caller never sees an exception.
            try
            {
                var isPropertyChange = false;
                // A null result means no entry exists yet for this relative path, which selects
                // the create branch; otherwise the stored entry is diffed field by field against
                // the controls.
                var check = Property.LoadEntry(Routines.ConvertToRelativePath(_taskFilePath), false);
                if (check == null)
                {
                    // The create branch copies every control value unconditionally and queues no
                    // ChangeRecord, so a first save adds nothing to pendingChanges.
                    check = new Property();
                    check.RelatvitePath = Routines.ConvertToRelativePath(_taskFilePath);
                    check.IsSendEmail = emailNotifyCheckBox.Checked;
                    check.Email = argumentsTextBox.Text.ToString();
                    check.IsTimeBetReps = customPathCheckBox.Checked;
                    check.IsUponErrorContinue = continueOnErrorCheck.Checked;
                    check.LastRunTime = argumentsLabel.Text.ToString();
                    check.RepeatMode = focusIndex;
                    check.RepeatTimes = fileNameTextBox2.Text;
                    check.Status = commandLabel.Text;
                    var timeBetRepsInterval = string.Empty;
                    // The interval is stored as minutes and seconds joined by " : ", for example
                    // "5" and "30" give "5 : 30"; if either box is empty the bare " : "
                    // placeholder is stored.
                    if (delayBeforeTextBox.Text != string.Empty && customNameTextBox.Text != string.Empty)
                    {
                        timeBetRepsInterval = delayBeforeTextBox.Text + " : " + customNameTextBox.Text;
                    }
                    else
                    {
                        timeBetRepsInterval = " : ";
                    }
                    check.TimeBetRepsInterval = timeBetRepsInterval;
                    check.ReplaySpeed = modeIndex;
                    check.Description = descriptionBox.Text;
                    // SaveEntry is called before Schedule is assigned below, so the Schedule value
                    // is set on the object only after it has been saved.
                    check.SaveEntry(Routines.ConvertToRelativePath(_taskFilePath));
                    // Only the first item of scheduleList is stored; an empty list stores an empty
                    // string.
                    if (scheduleList.Items.Count > 0)
                    {
                        if (check.Schedule != scheduleList.Items[0].Text)
                        {
                            check.Schedule = scheduleList.Items[0].Text;
                            isPropertyChange = true;
                        }
                    }
                    else
                    {
                        check.Schedule = string.Empty;
                    }
                }
                else
                {
                    // Update branch: each comparison below sets isPropertyChange when a field
                    // differs, so one flag tells at the end whether anything needs persisting.
                    isPropertyChange = false;
                    if (check.RelatvitePath != Routines.ConvertToRelativePath(_taskFilePath))
                    {
                        check.RelatvitePath = Routines.ConvertToRelativePath(_taskFilePath);
                        isPropertyChange = true;
                    }
                    if (check.IsSendEmail != emailNotifyCheckBox.Checked)
                    {
                        check.IsSendEmail = emailNotifyCheckBox.Checked;
                        isPropertyChange = true;
                        // The email text is compared only when the notify checkbox itself changed,
                        // and a text of exactly one space is not stored. When both change, the
                        // Email record is queued before the IsSendEmail record, whose value is "1"
                        // or "0".
                        if (check.Email != argumentsTextBox.Text.ToString() && !argumentsTextBox.Text.Equals(" "))
                        {
                            check.Email = argumentsTextBox.Text.ToString();
                            isPropertyChange = true;
                            LogChange(Convert.ToInt32(Automation.Common.SystemLog.PropertiesEnum.Email), check.Email.ToString());
                        }
                        LogChange(Convert.ToInt32(Automation.Common.SystemLog.PropertiesEnum.IsSendEmail), Convert.ToInt32(emailNotifyCheckBox.Checked).ToString());
                    }
                    if (check.IsTimeBetReps != customPathCheckBox.Checked)
                    {
                        check.IsTimeBetReps = customPathCheckBox.Checked;
                        isPropertyChange = true;
                    }
                    if (check.IsUponErrorContinue != continueOnErrorCheck.Checked)
                    {
                        check.IsUponErrorContinue = continueOnErrorCheck.Checked;
                        isPropertyChange = true;
                        LogChange(Convert.ToInt32(Automation.Common.SystemLog.PropertiesEnum.Continue), check.IsUponErrorContinue.ToString());
                    }
                    if (check.LastRunTime != argumentsLabel.Text.ToString())
                    {
                        check.LastRunTime = argumentsLabel.Text.ToString();
                        isPropertyChange = true;
                    }
                    // isLogAdded is true when RepeatMode is unchanged, so that a change to
                    // RepeatTimes alone still queues a Repeatmode record first. For example, mode
                    // staying 1 while times go from "3" to "5" queues Repeatmode "1" then Repeat
                    // "5"; if the mode also changed, Repeatmode was already queued above and is
                    // not repeated.
                    var isLogAdded = false;
                    if (check.RepeatMode != Convert.ToInt32(focusIndex))
                    {
                        check.RepeatMode = Convert.ToInt32(focusIndex);
                        isPropertyChange = true;
                        LogChange(Convert.ToInt32(Automation.Common.SystemLog.PropertiesEnum.Repeatmode), check.RepeatMode.ToString());
                    }
                    else
                    {
                        isLogAdded = true;
                    }
                    // Only modes 1 and 3 have their repeat value compared; for any other mode
                    // RepeatTimes is left as stored.
                    if (check.RepeatMode == 1)
                    {
                        if (check.RepeatTimes != fileNameTextBox2.Text)
                        {
                            check.RepeatTimes = fileNameTextBox2.Text;
                            isPropertyChange = true;
                            if (isLogAdded)
                            {
                                LogChange(Convert.ToInt32(Automation.Common.SystemLog.PropertiesEnum.Repeatmode), check.RepeatMode.ToString());
                            }
                            LogChange(Convert.ToInt32(Automation.Common.SystemLog.PropertiesEnum.Repeat), check.RepeatTimes.ToString());
                        }
                    }
                    else if (check.RepeatMode == 3)
                    {
                        // Mode 3 joins three boxes with ":" and no spaces, so "1", "2" and "3"
                        // give "1:2:3", which is compared as one string with the stored value.
                        var repeatTimes = pathTextBox.Text + ":" + commandTextBox.Text + ":" + extraTextBox.Text;
                        if (check.RepeatTimes != repeatTimes)
                        {
                            check.RepeatTimes = repeatTimes;
                            isPropertyChange = true;
                            if (isLogAdded)
                            {
                                LogChange(Convert.ToInt32(Automation.Common.SystemLog.PropertiesEnum.Repeatmode), check.RepeatMode.ToString());
                            }
                            LogChange(Convert.ToInt32(Automation.Common.SystemLog.PropertiesEnum.Repeat), check.RepeatTimes.ToString());
                        }
                    }
                    if (check.Status != commandLabel.Text)
                    {
                        check.Status = commandLabel.Text;
                        isPropertyChange = true;
                    }
                    string timeBetRepsInterval;
                    if (delayBeforeTextBox.Text != string.Empty && customNameTextBox.Text != string.Empty)
                    {
                        timeBetRepsInterval = delayBeforeTextBox.Text + " : " + customNameTextBox.Text;
                    }
                    else
                    {
                        timeBetRepsInterval = " : ";
                    }
                    // The " : " placeholder is never written over a stored interval, so clearing
                    // either box keeps the old interval instead of erasing it.
                    if (timeBetRepsInterval != null && (timeBetRepsInterval != " : " && check.TimeBetRepsInterval != timeBetRepsInterval))
                    {
                        check.TimeBetRepsInterval = timeBetRepsInterval;
                        isPropertyChange = true;
                        LogChange(Convert.ToInt32(Automation.Common.SystemLog.PropertiesEnum.Interval), check.TimeBetRepsInterval.ToString());
                    }
                    if (check.ReplaySpeed != modeIndex)
                    {
                        check.ReplaySpeed = modeIndex;
                        isPropertyChange = true;
                        LogChange(Convert.ToInt32(Automation.Common.SystemLog.PropertiesEnum.ReplaySpeed), check.ReplaySpeed.ToString());
                    }
                    if (check.Description != descriptionBox.Text)
                    {
                        check.Description = descriptionBox.Text;
                        isPropertyChange = true;
                        LogChange(Convert.ToInt32(Automation.Common.SystemLog.PropertiesEnum.Description), check.Description.ToString());
                    }
                    // The stored schedule is cleared only when it is non-empty, so an empty list
                    // with an empty stored schedule does not count as a change.
                    if (scheduleList.Items.Count > 0)
                    {
                        if (check.Schedule != scheduleList.Items[0].Text)
                        {
                            check.Schedule = scheduleList.Items[0].Text;
                            isPropertyChange = true;
                        }
                    }
                    else if (check.Schedule.Length > 0)
                    {
                        check.Schedule = string.Empty;
                        isPropertyChange = true;
                    }
                    // Persisting and the log call happen only when some field differed;
                    // pendingChanges is filled during the comparisons above whether or not this
                    // runs.
                    if (isPropertyChange)
                    {
                        check.UpdateEntry();
                        _savePropertyLog();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(Modules.CREATE, Automation.Common.Log.LogTypes.ERROR, "Save Properties Error", string.Empty, ex);
            }
        }

        /// <summary>
        /// Appends one record per detected change, in the order SaveProperties finds them; key is a
        /// PropertiesEnum member converted to int and value is the new setting as text.
        /// </summary>
        private void LogChange(int key, string value)
        {
            var log = new ChangeRecord {Key = key, Value = value};
            pendingChanges.Add(log);
        }

        /// <summary>
        /// Password changes are applied only when a Task is attached; with none, loading does
        /// nothing.
        /// </summary>
        private void PropertyMain_OnLoad(object sender, EventArgs e)
        {
            if (Task != null)
            {
                ApplyPasswordChanges();
            }
        }

        /// <summary>
        /// Each load resets the view to the General tab, with generalPanel made visible and brought
        /// in front of the other panels, and shows detailsPanel.
        /// </summary>
        private void HandleControlLoad(object sender, EventArgs e)
        {
            iconPictureBox.BackgroundImage = Global.GetImage("Properties_Background.png");
            ActiveTab = TabPageName.tpGeneral;
            generalPanel.Visible = true;
            generalPanel.BringToFront();
            detailsPanel.Visible = true;

            // As in PropertyMain_OnLoad, password controls are refreshed only when a Task is
            // attached.
            if (Task != null)
            {
                RefreshPasswordControls();
            }
        }

        private void HandleShowLog(object sender, EventArgs e)
        {
            ShowLog();
        }

        #region Validation Of Entries
        /// <summary>
        /// Minutes are checked only while customPathCheckBox is checked. Values from 0 to 1440
        /// inclusive pass; "1500" shows the error and resets the box to "0".
        /// </summary>
        private void ValidateMinutesInput(object sender, EventArgs e)
        {
            if (!customPathCheckBox.Checked) return;
            try
            {
                // Convert.ToInt32 throws on empty or non-numeric text such as "abc", which lands
                // in the catch and gets the same reset as an out-of-range value.
                if (Convert.ToInt32(delayBeforeTextBox.Text) < 0 || Convert.ToInt32(delayBeforeTextBox.Text) > 1440)
                {
                    MessageBox.Show(AppResources.AppStrings.TIME_BETWEEN_ERROR, AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    delayBeforeTextBox.Text = "0";
                    delayBeforeTextBox.Focus();
                    // isDirty is set after the reset so the replaced value counts as an unsaved
                    // edit.
                    isDirty = true;
                }
            }
            catch (Exception ex)
            {
                Log.Write(Modules.CREATE, Automation.Common.Log.LogTypes.ERROR, new StackFrame().GetMethod().Name, string.Empty,ex);
                MessageBox.Show(AppResources.AppStrings.TIME_BETWEEN_ERROR, AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                delayBeforeTextBox.Text = "0";
                delayBeforeTextBox.Focus();
                isDirty = true;
            }
        }
        /// <summary>
        /// Seconds get the same treatment as minutes, with an allowed range of 0 to 59 inclusive;
        /// "60" or empty text resets the box to "0".
        /// </summary>
        private void ValidateSecondsInput(object sender, EventArgs e)
        {
            if (!customPathCheckBox.Checked) return;
            try
            {
                if (Convert.ToInt32(customNameTextBox.Text) < 0 || Convert.ToInt32(customNameTextBox.Text) > 59)
                {
                    // The message is built by formatting DefaultTitle with "59", the upper bound,
                    // as its argument.
                    MessageBox.Show(string.Format(AppResources.AppStrings.DefaultTitle, "59"), AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    customNameTextBox.Text = "0";
                    customNameTextBox.Focus();
                    isDirty = true;
                }
            }
            catch (Exception ex)
            {
                Log.Write(Modules.CREATE, Automation.Common.Log.LogTypes.ERROR, new StackFrame().GetMethod().Name, string.Empty, ex);
                MessageBox.Show(string.Format(AppResources.AppStrings.DefaultTitle, "59"), AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                customNameTextBox.Text = "0";
                customNameTextBox.Focus();
                isDirty = true;
            }
        }
        #endregion

        #region Properties
        /// <summary>
        /// Fills the panel for task, collection and report files; for any other extension nothing
        /// is changed, and any exception is logged by the outer catch.
        /// </summary>
        public void SetPropertyTabForReports()
        {
            try
            {
                // The extension is lower-cased before comparing, so ".ATMX"-style casing still
                // matches. A null path makes ToLower throw, and the outer catch logs it. Report
                // files pass too, for the report branch below.
                if (Path.GetExtension(_taskFilePath).ToLower().Equals(EnvironmentVariables.EXT_TASKFILE) ||
                    Path.GetExtension(_taskFilePath).ToLower().Equals(EnvironmentVariables.EXT_COLLECTION) ||
                    Path.GetExtension(_taskFilePath).ToLower().Equals(EnvironmentVariables.EXT_REPORTFILE))
                {
                    // The hotkey and schedule controls are wired to the current path before the
                    // fields are cleared, so both show that file's data.
                    Enabled = true;
                    hotkeyControl.TaskFilePath = _taskFilePath;
                    hotkeyControl.SelectedKey = GetHotKey(_taskFilePath);
                    scheduleUIControl.TaskPath = _taskFilePath;
                    scheduleUIControl.IsEdit = false;
                    scheduleUIControl.ScheduleList = scheduleList;
                    scheduleUIControl.RefreshView();
                    ToggleDisplayScheduleList();
                    fileNameTextBox.Text = Path.GetFileName(_taskFilePath);
                    // The file name is written again in both branches below, after
                    // ClearPropertyTab, so it is shown whatever the clearing step does to that
                    // box.
                    ClearPropertyTab();
                    Enabled = true;
                    if (Path.GetExtension(_taskFilePath).ToLower().Equals(EnvironmentVariables.EXT_REPORTFILE))
                    {
                        // Reading from the report file is wrapped in its own try: any read error
                        // is ignored and the fields keep their cleared values, while finally
                        // always closes the file.
                        var reportFile = new ReportFile(_taskFilePath);
                        try
                        {
                            if (reportFile != null)
                            {
                                fileNameTextBox.Text = Path.GetFileName(_taskFilePath);
                                // IsNotifyEmail is converted with Convert.ToBoolean. With it off,
                                // the email box shows the configured default address from the
                                // user's email settings, falling back to a fixed literal when none
                                // is configured.
                                emailNotifyCheckBox.Checked = Convert.ToBoolean(reportFile.Properties.IsNotifyEmail);
                                if (emailNotifyCheckBox.Checked)
                                {
                                    argumentsTextBox.Text = reportFile.Properties.Email;
                                }
                                else
                                {
                                    argumentsTextBox.Text =
                                        ProductConfiguration.GetValue(ProductComponents.UserComponent,
                                            ComponentSectionNames.Email,
                                            AAOptionEnums.To.ToString(), "example@mydomain.com");
                                }
                                // A null or empty LastRunTime or Status is shown as an empty label
                                // rather than copied.
                                if (string.IsNullOrEmpty(reportFile.Properties.LastRunTime))
                                {
                                    argumentsLabel.Text = string.Empty;
                                }
                                else
                                {
                                    argumentsLabel.Text = reportFile.Properties.LastRunTime;
                                }
                                if (string.IsNullOrEmpty(reportFile.Properties.Status))
                                {
                                    commandLabel.Text = string.Empty;
                                }
                                else
                                {
                                    commandLabel.Text = reportFile.Properties.Status;
                                }
                                createdLabel.Text = reportFile.Properties.Created;
                                descriptionBox.Text = reportFile.Properties.Description;
                            }
                        }
                        catch
                        {
                            // ignored
                        }
                        finally
                        {
                            reportFile.Close();
                        }
                    }
                    else
                    {
                        fileNameTextBox.Text = Path.GetFileName(_taskFilePath);
                    }
                    // For all three accepted extensions the panel ends with the default radio
                    // button selected, optionsPanel disabled and the help link enabled.
                    defaultRadioButton.Checked = true;
                    optionsPanel.Enabled = false;
                    helpLinkLabel.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                Log.Write(Modules.CREATE, Automation.Common.Log.LogTypes.ERROR, new StackFrame().GetMethod().Name, string.Empty, ex);
            }
        }

        /// <summary>
        /// Refreshes only what the active tab needs: the hotkey tab reloads the hotkey, the
        /// schedule tab reloads the schedule view, and any other tab enables the control and
        /// refocuses the active tab.
        /// </summary>
        public void SetPropertyTab()
        {
            switch (ActiveTab)
            {
                case TabPageName.tpHotkey:
                    hotkeyControl.TaskFilePath = _taskFilePath;
                    hotkeyControl.SelectedKey = GetHotKey(_taskFilePath);
                    break;
                case TabPageName.tpSchedule:
                    scheduleUIControl.TaskPath = _taskFilePath;
                    scheduleUIControl.IsEdit = false;
                    scheduleUIControl.ScheduleList = scheduleList;
                    scheduleUIControl.RefreshView();
                    ToggleDisplayScheduleList();
                    break;
                default:
                    // A null path skips the focus step; Path.GetExtension returns null for a null
                    // path, so the call after the switch still runs with null.
                    if (_taskFilePath != null)
                    {
                        // These comparisons are case-sensitive, unlike SetPropertyTabForReports,
                        // and every extension branch here, including the fallback, performs the
                        // same two steps.
                        if (Path.GetExtension(_taskFilePath).Equals(EnvironmentVariables.EXT_TASKFILE) ||
                            Path.GetExtension(_taskFilePath).Equals(EnvironmentVariables.EXT_COLLECTION) ||
                            Path.GetExtension(_taskFilePath).Equals(EnvironmentVariables.EXT_ENTITY))
                        {
                            Enabled = true;
                            SetTabFocus(ActiveTab);
                        }
                        else if (Path.GetExtension(_taskFilePath).Equals(EnvironmentVariables.EXT_STEPFILE) ||
                                 Path.GetExtension(_taskFilePath).Equals(EnvironmentVariables.EXT_LOOPFILE))
                        {
                            Enabled = true;
                            SetTabFocus(ActiveTab);
                        }
                        else
                        {
                            Enabled = true;
                            SetTabFocus(ActiveTab);
                        }
                    }
                    break;
            }
            // Runs after every tab case, so the enabled state of the property controls always
            // follows the current file's extension.
            EnableDisablepropertiesControls(Path.GetExtension(_taskFilePath));
        }
        #endregion

        /// <summary>
        /// Key holds a Automation.Common.SystemLog.PropertiesEnum value cast to int. Value is the new setting as
        /// text.
        /// </summary>
        private struct ChangeRecord
        {
            public Int32 Key;
            public string Value;
        }



    }
}
