/*
 * Keeps the properties panel in step with the selected file. EnableDisablepropertiesControls sets
 * which panels, labels and buttons are enabled, visible and worded for the file's extension, and
 * the clear methods reset every field when nothing is selected. EnableDisablePropertyTab then
 * picks the Visual Logs page or the General page from the shared _taskFilePath field and the file
 * name box, so that box must be filled or cleared before it runs. ShowLog maps the same
 * _taskFilePath into the results folder to find a log to open, and small helpers filter keys,
 * check names, raise taskPropertyChanged and toggle the schedule list.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using Automation.Common;


namespace TA.Main
{
    public partial class PropertiesControl : UserControl
    {

        #region UIUpdatingMethods

        /// <summary>
        /// Disable/Enable properties tab control based on the extension
        /// </summary>
        public void EnableDisablepropertiesControls(string Ext)
        {
            // The schedule control updates its own launch label from the extension before any
            // branch below runs.
            scheduleUIControl.SetLaunchScheduldeLabel(Ext);
            // update UI on fresh task selection
            string formatStr = "Launch Schedule (this option is disabled for {0})";
            string show = "Show Log";

            //if ATS file is selected
            if (Ext == EnvironmentVariables.EXT_ATS)
            {
                // ATS case. Every comparison in this chain uses ==, which is ordinal and
                // case-sensitive, so an Ext of "X.ATS" would not match here and would fall to the
                // catch-all branch. EnableDisablePropertyTab lowercases its extension; this method
                // does not.
                generalPanel.Enabled = true;
                helpLinkLabel.Visible = true;

                buttonPanel.Enabled = false;

                editPanel.Enabled = true;
                actionPanel.Enabled = false;
                footerPanel.Enabled = false;

                emailNotifyCheckBox.Text = string.Format(formatStr, "a .ats/.ats Script File");
                conditionPanel.Enabled = true;
                lblScheduleList.Text = "Launch Task";
                schedulePanel.Enabled = true;
                visualLogsPanel.Visible = false;
                modeComboBox.Enabled = false;
                stateLabel.Visible = true;
                helpLabel.Text = "Retry Trace on Error";
                hiddenLabel.Text = "Attach Trace Assistant Failure Report";
                disabledRadio.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(172264);
                disabledRadio.Enabled = true;
                GeneralTabRadio.Enabled = true;
                enabledCheckBox.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(172290);
                enabledCheckBox.Enabled = false;
                cancelButton2.Visible = true;
                cancelButton.Visible = false;
                show = ResourceStrings.MemoryAccessor.DecryptStringBlock(172424);
            }
            else if (Ext == ResourceStrings.MemoryAccessor.DecryptStringBlock(172058))
            {
                // Second case, matched against a string from the resource block. It opens every
                // panel except the footer and enables both radios and enabledCheckBox.
                generalPanel.Enabled = true;
                helpLinkLabel.Visible = false;

                buttonPanel.Enabled = true;

                editPanel.Enabled = true;
                actionPanel.Enabled = true;
                footerPanel.Enabled = false;

                conditionPanel.Enabled = true;
                emailNotifyCheckBox.Text = string.Format(formatStr, ResourceStrings.MemoryAccessor.DecryptStringBlock(172444));
                lblScheduleList.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(172466);
                schedulePanel.Enabled = true;
                visualLogsPanel.Enabled = true;
                modeComboBox.Enabled = false;
                stateLabel.Visible = false;
                helpLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(172530);
                hiddenLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(172568);
                disabledRadio.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(172618);
                disabledRadio.Enabled = true;
                GeneralTabRadio.Enabled = true;
                enabledCheckBox.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(172672);
                enabledCheckBox.Enabled = true;
                cancelButton2.Visible = true;
                cancelButton.Visible = false;
                show = ResourceStrings.MemoryAccessor.DecryptStringBlock(172758);
            }
            else if (Ext == ResourceStrings.MemoryAccessor.DecryptStringBlock(172072))
            {
                // Third case: the edit and action panels stay locked, both radios are disabled,
                // and it is the only branch that shows cancelButton instead of cancelButton2.
                generalPanel.Enabled = true;
                helpLinkLabel.Visible = true;

                buttonPanel.Enabled = false;

                editPanel.Enabled = false;
                actionPanel.Enabled = false;
                footerPanel.Enabled = false;

                conditionPanel.Enabled = true;
                emailNotifyCheckBox.Text = string.Format(formatStr, ResourceStrings.MemoryAccessor.DecryptStringBlock(172780));
                lblScheduleList.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(172796);
                schedulePanel.Enabled = true;
                visualLogsPanel.Visible = false;
                modeComboBox.Enabled = false;
                stateLabel.Visible = true;
                helpLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(172854);
                hiddenLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(172886);
                disabledRadio.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(172926);
                disabledRadio.Enabled = false;
                GeneralTabRadio.Enabled = false;
                enabledCheckBox.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(172952);
                enabledCheckBox.Enabled = true;
                cancelButton.Visible = true;
                cancelButton2.Visible = false;
                show = ResourceStrings.MemoryAccessor.DecryptStringBlock(173020);
            }
            else if (Ext == ResourceStrings.MemoryAccessor.DecryptStringBlock(172086))
            {
                // Fourth case disables everything except the schedule panel. It sets no helpLabel
                // or hiddenLabel text, so those keep whatever wording the previous call left.
                generalPanel.Enabled = false;
                helpLinkLabel.Visible = false;

                buttonPanel.Enabled = false;

                editPanel.Enabled = false;
                actionPanel.Enabled = false;
                footerPanel.Enabled = false;

                conditionPanel.Enabled = false;
                emailNotifyCheckBox.Text = string.Format(formatStr, ResourceStrings.MemoryAccessor.DecryptStringBlock(173036));
                lblScheduleList.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(173046);
                schedulePanel.Enabled = true;
                visualLogsPanel.Enabled = false;
                modeComboBox.Enabled = false;
                stateLabel.Visible = false;
                disabledRadio.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(173098);
                disabledRadio.Enabled = false;
                GeneralTabRadio.Enabled = false;
                enabledCheckBox.Enabled = false;
                cancelButton2.Visible = true;
                cancelButton.Visible = false;
                show = ResourceStrings.MemoryAccessor.DecryptStringBlock(173124);
            }
            //Any other file
            else
            {
                // Catch-all for any Ext not matched above. It does not touch cancelButton,
                // cancelButton2 or enabledCheckBox.Text, so they keep the state from the last
                // call.
                generalPanel.Enabled = true;
                helpLinkLabel.Visible = false;

                buttonPanel.Enabled = false;

                editPanel.Enabled = false;
                actionPanel.Enabled = false;
                footerPanel.Enabled = false;

                conditionPanel.Enabled = false;
                emailNotifyCheckBox.Text = string.Format(formatStr, "an Unknown Script File");
                lblScheduleList.Text = "Launch Task";
                schedulePanel.Enabled = true;
                visualLogsPanel.Enabled = false;
                modeComboBox.Enabled = false;
                stateLabel.Visible = false;
                helpLabel.Text = "Retry Task on Error";
                hiddenLabel.Text = "Attach Trace Assistant Failure Report";
                disabledRadio.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(173266);
                disabledRadio.Enabled = false;
                GeneralTabRadio.Enabled = false;
                enabledCheckBox.Enabled = false;
                show = ResourceStrings.MemoryAccessor.DecryptStringBlock(173292);
            }

            //if TaskFile is selected
            if (Ext == EnvironmentVariables.EXT_TASKFILE)
            {
                // This if is separate from the chain above. For a task file, whichever chain
                // branch matched runs first, and this block then overwrites the same controls with
                // the task-file settings.
                generalPanel.Enabled = true;
                helpLinkLabel.Visible = false;

                buttonPanel.Enabled = true;

                editPanel.Enabled = true;
                actionPanel.Enabled = true;
                if (Routines.IsTrialVersion())
                {
                    // Trial builds keep the footer panel disabled even for a task file.
                    footerPanel.Enabled = false;
                }
                else
                {
                    footerPanel.Enabled = true;
                }

                conditionPanel.Enabled = true;
                emailNotifyCheckBox.Text = string.Format(formatStr, "a Task");
                lblScheduleList.Text = "Launch Task";
                schedulePanel.Enabled = true;
                visualLogsPanel.Enabled = true;
                modeComboBox.Enabled = true;
                stateLabel.Visible = false;
                helpLabel.Text = "Retry Task on Error";
                hiddenLabel.Text = "Attach Trace Assistant Failure Report";
                disabledRadio.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(173438);
                // Both radios follow canSaveTask, so they are enabled only when that field is
                // true.
                disabledRadio.Enabled = canSaveTask;
                GeneralTabRadio.Enabled = canSaveTask;
                enabledCheckBox.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(173464);
                enabledCheckBox.Enabled = true;
                cancelButton2.Visible = true;
                cancelButton.Visible = false;
                show = ResourceStrings.MemoryAccessor.DecryptStringBlock(173598);
                // Only the task-file case calls SaveIfGeneralTab, and only after all of its
                // controls are set.
                SaveIfGeneralTab();
            }

            // `show` holds the text from the last branch that ran, so the task-file block's choice
            // wins over the chain. It is wrapped between two resource strings to form sizeLabel's
            // text.
            sizeLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(173610) + show + ResourceStrings.MemoryAccessor.DecryptStringBlock(173704);
        }

        /// <summary>
        /// Clears the general tab.
        /// </summary>
        public void clearGeneralTab()
        {
            
            // The same resets appear at the start of ClearPropertyTab, so a change here likely
            // belongs there too.
            fileNameTextBox.Text = string.Empty;
            createdLabel.Text = string.Empty;
            commandLabel.Text = string.Empty;
            argumentsLabel.Text = string.Empty;
            // Setting index 0 needs at least one item in modeComboBox; an empty list throws
            // ArgumentOutOfRangeException.
            modeComboBox.SelectedIndex = 0;
            disabledRadio.Checked = true;
            enabledCheckBox.Checked = false;
            lblCreated.Text = string.Empty;
            delayLabel.Text = string.Empty;
            intervalLabel2.Text = string.Empty;
            descriptionBox.Clear();
        }


        /// <summary>
        /// To clear properties tab on unselecting all items on the list or when no item is in a list
        /// </summary>
        public void ClearPropertyTab()
        {
            // To clear general tab controls
            fileNameTextBox.Text = string.Empty;
            createdLabel.Text = string.Empty;
            commandLabel.Text = string.Empty;
            argumentsLabel.Text = string.Empty;
            modeComboBox.SelectedIndex = 0;
            disabledRadio.Checked = true;
            enabledCheckBox.Checked = false;
            lblCreated.Text = string.Empty;
            delayLabel.Text = string.Empty;
            intervalLabel2.Text = string.Empty;
            descriptionBox.Clear();

            // To clear properties tab controls
            defaultRadioButton.Checked = true;
            // Past the general-tab resets, this part resets the properties-tab inputs and puts the
            // default radio option back.
            fileNameTextBox2.Clear();
            continueOnErrorCheck.Checked = false;
            searchLabel.Text = string.Empty;
            emailNotifyCheckBox.Checked = false;
            argumentsTextBox.Clear();
            hotkeyControl.SelectedKey = string.Empty;
            // fileNameTextBox was just emptied, so EnableDisablePropertyTab always takes its
            // General-page path here and disables the whole control.
            EnableDisablePropertyTab(false);
            // This runs after the call, so the general panel is shown even if that call logged an
            // exception before reaching its own visibility steps.
            generalPanel.Visible = true;
        }

        /// <summary>
        ///  Method to enable/disable the controls on tabpages on selecting a task
        /// </summary>
        public void EnableDisablePropertyTab(bool enable)
        {
            try
            {
                // Stays false unless every check below passes, which sends the method to the
                // General page.
                bool isLogFile = false;
                if (_taskFilePath != null)
                {
                    // The Visual Logs page applies only to task files and ATS files. The extension
                    // is lowercased first, so "A.ATS" still matches.
                    if (System.IO.Path.GetExtension(_taskFilePath).ToLower().Equals(EnvironmentVariables.EXT_TASKFILE) ||
                    System.IO.Path.GetExtension(_taskFilePath).ToLower().Equals(EnvironmentVariables.EXT_ATS))
                    {
                        // An empty file name box means no item is loaded, so even a task or ATS
                        // path falls through to the General page.
                        if (!fileNameTextBox.Text.Equals(string.Empty))
                        {
                            tableLayoutPanel1.BackgroundImage = Global.GetImage(ResourceStrings.MemoryAccessor.DecryptStringBlock(173906));
                            visualLogsPanel.Visible = true;
                            visualLogsPanel.BringToFront();
                            ActiveTab = TabPageName.tpVisualLogs;
                            // Both paths apply `enable` to the whole control, which also enables
                            // or disables every child control.
                            this.Enabled = enable;
                            isLogFile = true;
                        }
                    }
                }

                // Fallback when there is no path, a different extension or an empty name. It shows
                // the General page with its own background and icon images.
                if (!isLogFile)
                {
                    tableLayoutPanel1.BackgroundImage = Global.GetImage(ResourceStrings.MemoryAccessor.DecryptStringBlock(173946));
                    generalTabPanel.Visible = true;
                    generalTabPanel.BringToFront();
                    iconPictureBox.BackgroundImage = Global.GetImage(ResourceStrings.MemoryAccessor.DecryptStringBlock(173996));
                    generalPanel.Visible = true;
                    ActiveTab = TabPageName.tpGeneral;
                    generalPanel.BringToFront();
                    detailsPanel.Visible = true;
                    this.Enabled = enable;
                }
            }
            catch (System.Exception ex)
            {
                // Errors are logged under a fixed source name rather than thrown, so the caller
                // continues with the UI partly updated.
                Log.Write(Log.Modules.General, Log.LogTypes.Error, "PropertiesControl:EnableDisablePropertyTab", string.Empty, ex);
            }
        }

        #endregion UIUpdatingMethods

        #region UtilityMethods

        public void ChangeListColumnValueForSelectedTask(string columnName, string value)
        {
            
        }

        /// <summary>
        /// To Show task log on clicking show log 
        /// </summary>
        public void ShowLog()
        {
            try
            {
                // The task path must begin with the application path plus one separator. For an
                // application path of length 6, the relative part starts at index 7; a shorter
                // path throws and is logged below.
                string appPath = Routines.GetApplicationPath();
                string folderFilePath = _taskFilePath.Substring(appPath.Length + 1);
                // The root task folder name in the relative path is swapped for the results folder
                // path, then joined back onto the application path.
                string resultFilePath = folderFilePath.Replace(EnvironmentVariables.TaskFileRootFolder, EnvironmentVariables.ResultsFolderPath);
                resultFilePath = System.IO.Path.Combine(appPath, resultFilePath);

                if (System.IO.Path.GetExtension(resultFilePath).ToLower().Equals(EnvironmentVariables.EXT_TASKFILE))
                {
                    // A task's log is the newest of the run logs in its results folder (the ones
                    // the Visual Logs tab lists). For the three kinds below, the extension text is
                    // just removed, e.g. "x.ats" becomes "x".
                    string[] runLogs = GetLogFiles(_taskFilePath);
                    // GetLogFiles may return null or an empty array. In that case the task
                    // extension is swapped for the log extension instead. OrderBy sorts oldest
                    // first by last write time, so Last picks the most recently written log.
                    resultFilePath = runLogs != null && runLogs.Length > 0 ? System.Linq.Enumerable.Last(System.Linq.Enumerable.OrderBy(runLogs, File.GetLastWriteTime)) : resultFilePath.Replace(EnvironmentVariables.EXT_TASKFILE, EnvironmentVariables.EXT_LOG);
                }

                else if (System.IO.Path.GetExtension(resultFilePath).ToLower().Equals(EnvironmentVariables.EXT_ATS))
                {
                    resultFilePath = resultFilePath.Replace(EnvironmentVariables.EXT_ATS, "");

                }

                else if (System.IO.Path.GetExtension(resultFilePath).ToLower().Equals(EnvironmentVariables.EXT_TASK))
                {
                    resultFilePath = resultFilePath.Replace(EnvironmentVariables.EXT_TASK, "");
                }
                else if (System.IO.Path.GetExtension(resultFilePath).ToLower().Equals(EnvironmentVariables.EXT_TASKLIST))
                {
                    resultFilePath = resultFilePath.Replace(EnvironmentVariables.EXT_TASKLIST, "");
                }
                // Only an existing file opens. A test-log file opens in the modal viewer, which
                // gets the task path as well.
                if (resultFilePath.EndsWith(FileExtensions.TestLogFileExtension) && System.IO.File.Exists(resultFilePath))
                {
                    // A run log opens in the program's test log viewer, as the Visual Logs tab opens it.
                    new TestLogViewer.frmTestLogViewer(resultFilePath) { TaskFilePath = _taskFilePath }.ShowDialog();
                }
                else if (System.IO.File.Exists(resultFilePath))
                {
                    // Any other existing log is handed to Process.Start, which opens it in a
                    // maximized window.
                    ProcessStartInfo s = new ProcessStartInfo();
                    s.FileName = resultFilePath;
                    s.WindowStyle = System.Diagnostics.ProcessWindowStyle.Maximized;
                    Process.Start(s);
                }
                else
                {
                    // Reached when the derived path does not exist, including when no run logs and
                    // no fallback log exist.
                    MessageBox.Show("No log file availabe for this task", ResourceStrings.MemoryAccessor.DecryptStringBlock(174360), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // A new StackFrame reads the current method's name, which becomes the log source.
                Log.Write(Log.Modules.General, Log.LogTypes.Error, new System.Diagnostics.StackFrame().GetMethod().Name, string.Empty, ex);
            }
        }

        /// <summary>
        /// Enable UI controls on preferences Tab.
        /// </summary>
        private void SetCredentialFields(bool enable)
        {
            // Clears the checkboxes and text boxes first, so stale values never carry over into
            // the new mode.
            customPathCheckBox.Checked = false;
            continueOnErrorCheck.Checked = false;
            fileNameTextBox2.Text = string.Empty;
            pathTextBox.Text = string.Empty;
            commandTextBox.Text = string.Empty;
            extraTextBox.Text = string.Empty;
            customPathCheckBox.Enabled = enable;
            continueOnErrorCheck.Enabled = enable;
            continueOnErrorCheck.Checked = false;
            // All four text fields start disabled. Only the radio checks below turn any of them
            // back on.
            fileNameTextBox2.Enabled = pathTextBox.Enabled = commandTextBox.Enabled = extraTextBox.Enabled = false;

            // The early return means a monthly selection enables only fileNameTextBox2 and skips
            // the advanced branch, even if both radios are checked.
            if (monthlyRadio.Checked)
            {
                fileNameTextBox2.Enabled = true;
                return;
            }

            // Advanced mode enables the three command-related fields but leaves fileNameTextBox2
            // disabled.
            if (advancedRadioButton.Checked)
            {
                pathTextBox.Enabled = commandTextBox.Enabled = extraTextBox.Enabled = true;
            }
        }

        private bool IsNumericKey(KeyPressEventArgs e)
        {
            // Char.IsNumber also accepts non-ASCII numeric characters such as Unicode fractions.
            // Code 24 is Ctrl+X, so cut is allowed along with backspace and paste.
            if (Char.IsNumber(e.KeyChar) || e.KeyChar == (char)8 || e.KeyChar == (char)22 || e.KeyChar == (char)24)
            {//8 is key code for backspace, 22 is for CTRl+V
                return true;
            }
            return false;
        }

        private void TaskPropertyUpdatedCallEvent()
        {
            // The null check avoids a NullReferenceException when nothing has subscribed.
            // Subscribers receive the current _taskFilePath.
            if (taskPropertyChanged != null)
            {
                taskPropertyChanged(_taskFilePath);
            }
        }

        private bool IsSafeName(string text)
        {
            // Only '<' and '>' are rejected. An empty string counts as safe, and a null text
            // throws NullReferenceException at IndexOfAny.
            char[] specialCharactor = { '<', '>'};
            if (text.IndexOfAny(specialCharactor) == -1)
            {
                return true;
            }
            return false;
        }

        #endregion UtilityMethods

        #region UIMethods

        /// <summary>
        /// To Display/Hide ScheduleList
        /// </summary>
        public void ToggleDisplayScheduleList()
        {
            try
            {
                // The list, its panel and its label are shown only when the schedule list has at
                // least one item.
                bool _blnAvail = scheduleList.Items.Count > 0 ? true : false;
                scheduleList.Visible = _blnAvail;
                scheduleListPanel.Visible = _blnAvail;
                lblScheduleList.Visible = _blnAvail;
                // An empty list forces edit mode off, because there is no entry left to edit.
                if (!_blnAvail)
                {
                    scheduleUIControl.IsEdit = false;
                }

                // Reached with IsEdit false whenever the list is empty, so the schedule type
                // selection is always reset then. With items present, the reset happens only
                // outside edit mode.
                if (!scheduleUIControl.IsEdit)
                {
                    scheduleUIControl.ResetScheduleTypeSelection(false);
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Error, new System.Diagnostics.StackFrame().GetMethod().Name, string.Empty, ex);
            }
        }
        #endregion UIMethods

    }
}
