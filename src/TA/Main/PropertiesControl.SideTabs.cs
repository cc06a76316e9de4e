/*
 * Handles the side tabs of the task properties control: clicks on the left tab strip switch
 * between six section panels, and the password and hotkey settings of the selected task file are
 * applied here. ApplyPasswordChanges checks the password fields, calls Task.ResetPassword, writes
 * audit and ROI entries, may save delete metadata, and then calls RefreshPasswordControls to
 * reread the task metadata and lay out the fields again. A hotkey goes from hotkeyControl through
 * ApplyHotKeyChange into SaveHotKeyTrigger, which replaces the task's HOTKEY triggers in the
 * shared triggers collection that InitializeControls creates. Each tab switch saves the current
 * tab before it sets ActiveTab, and OnPanelResize sizes the section panels to the width left
 * beside the icon and content panels.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using Automation.Common;
using Automation.Common.ROI;
using Automation.Common.SystemLog;
using Automation.Core.Shared.Enums;
using Automation.EventWatcherLibrary.Triggers;
using TA.CustomControls;


namespace TA.Main
{
    public partial class PropertiesControl : UserControl
    {
        #region Events
        /// <summary>
        /// Applies the security-tab fields to the task at _taskFilePath. searchTextBox holds the
        /// text passed to Task.ResetPassword as its first argument, txtCPwd holds the new value,
        /// and txtCRPwd must repeat it. Each failed check shows a message, focuses the field
        /// concerned and returns with nothing saved.
        /// </summary>
        private void ApplyPasswordChanges()
        {

            try
            {
                // If the task already requires a password, searchTextBox must be filled in before
                // anything else is checked.
                if (Task.IsPasswordRequired(PasswordOptions.TaskAppPassword) && string.IsNullOrEmpty(this.searchTextBox.Text))
                {
                    System.Windows.Forms.MessageBox.Show(GetResourceText("EDITORX_TASK_CHANGE_PASSWORD_PASSWORD_MANDATORY_MESSAGE_TEXT"), AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.searchTextBox.Focus();
                    return;
                }
                // The two fields are compared only when txtCPwd is non-empty. An empty new value
                // with a non-empty repeat passes this check.
                if (this.txtCPwd.Text.Length > 0 && (!this.txtCPwd.Text.Equals(this.txtCRPwd.Text)))
                {
                    System.Windows.Forms.MessageBox.Show(GetResourceText("EDITORX_TASK_CHANGE_PASSWORD_PASSWORD_SAME_CHECK_MESSAGE_TEXT"), AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.txtCRPwd.Focus();
                    return;
                }

                // With neither box checked the user is asked to confirm. Answering No leaves every
                // field as it is.
                if (!this.showHiddenCheckBox.Checked && !confirmCheckBox.Checked)
                {
                    DialogResult dResult = System.Windows.Forms.MessageBox.Show(GetResourceText("EDITORX_TASK_CHANGE_PASSWORD_PASSWORD_BOTH_UNCHECKED_MESSAGE_TEXT"), AppResources.AppStrings.ProductTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Information);
                    if (dResult == DialogResult.No)
                    {
                        return;
                    }
                }

                // After a Yes answer the condition still holds, so both boxes are checked again,
                // the new-password fields are cleared and the method returns without calling
                // ResetPassword.
                if (!confirmCheckBox.Checked && !this.showHiddenCheckBox.Checked)
                {
                    confirmCheckBox.Checked = true;
                    this.showHiddenCheckBox.Checked = true;
                    this.txtCPwd.Text = string.Empty;
                    this.txtCRPwd.Text = string.Empty;
                    return;
                }

                // The audit text is picked from which fields are non-blank after trimming:
                // existing only gives the removal text, both give the changed text, new only gives
                // the protect text. When both are blank, auditInfo stays empty.
                LogXml tempLogXml = new LogXml();
                string auditInfo = string.Empty;
                if (this.searchTextBox.Text.Trim() != string.Empty && this.txtCPwd.Text.Trim() == string.Empty)
                {
                    auditInfo = tempLogXml.RemovePasswordC;
                }
                else if (this.searchTextBox.Text.Trim() != string.Empty && this.txtCPwd.Text.Trim() != string.Empty)
                {
                    auditInfo = tempLogXml.PsswordChangedC;
                }
                else if (this.searchTextBox.Text.Trim() == string.Empty && this.txtCPwd.Text.Trim() != string.Empty)
                {
                    auditInfo = tempLogXml.PasswordProtectC;
                }
                // Maps the two check boxes to the protection scope. Both checked gives Both, only
                // confirmCheckBox gives PlayOnly, and only showHiddenCheckBox gives EditOnly. Both
                // unchecked has already returned above.
                PasswordOptions containOptions = PasswordOptions.Both;
                if (showHiddenCheckBox.Checked && confirmCheckBox.Checked)
                {
                    containOptions = PasswordOptions.Both;
                }
                else if (!showHiddenCheckBox.Checked && confirmCheckBox.Checked)
                {
                    containOptions = PasswordOptions.PlayOnly;
                }
                else if (showHiddenCheckBox.Checked && !confirmCheckBox.Checked)
                {
                    containOptions = PasswordOptions.EditOnly;
                }
                else
                {
                    containOptions = PasswordOptions.Both;
                }

                // A whitespace-only new password, such as three spaces, is blanked in both fields.
                // ResetPassword then receives an empty string, and the ROI check below sees no new
                // password.
                if (this.txtCPwd.Text.Trim().Length.Equals(0))
                {
                    this.txtCPwd.Text = "";
                    this.txtCRPwd.Text = "";
                }
                string err = Task.ResetPassword(this.searchTextBox.Text, this.txtCPwd.Text, containOptions);
                // A non-empty string is an error message. Fields keep their contents and the
                // audit and ROI entries, metadata save and refresh below are skipped.
                if (!err.Length.Equals(0))
                {
                    MessageBox.Show(err, AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    this.searchTextBox.Focus();

                    return;
                }
                // Runs only after ResetPassword returned an empty string, so an audit entry is
                // written only for a change that was accepted.
                LogTaskEvent(auditInfo);

                // An ROI entry with status Edited is written only when a new password was set.
                // Removing a password logs the audit entry alone.
                if (this.txtCPwd.Text != string.Empty)
                {
                    string convertedTaskFilePath = Routines.ConvertToRelativePath(_taskFilePath);
                    WriteRoiLog(convertedTaskFilePath, Automation.Common.ROI.TaskStatusEnum.Edited);
                }
                // filterPanel becomes visible in RefreshPasswordControls. Once it is visible, the
                // two check boxes are copied into TaskFile's delete settings and saved along with
                // the task's relative path.
                if (filterPanel.Visible)
                {
                    TaskFile.RemoveExtensionOnDeleteStatus = autoStartCheckBox.Checked;
                    TaskFile.RemoveStatement = repeatCheckBox.Checked;
                    TaskFile.RelativePath = _taskFilePath;
                    TaskFile.IsClearDeleteMetaData = true;
                    TaskFile.SaveDeleteMetaData(TaskFile);

                }

                RefreshPasswordControls();
                this.searchTextBox.Clear();
                this.txtCPwd.Clear();
                this.txtCRPwd.Clear();
            }
            catch (Exception exp)
            {
                // Any exception is logged under the name of the current method and swallowed, so
                // the caller gets no signal that the change failed.
                Log.Write(Log.Modules.TAMain, Log.LogTypes.Error, new System.Diagnostics.StackFrame(0).GetMethod().Name, string.Empty, exp);
            }
        }

        /// <summary>
        /// Rereads the task metadata and rebuilds the security tab for the task's current password
        /// state. It clears all three password fields and loads repeatCheckBox and
        /// autoStartCheckBox from the metadata flags.
        /// </summary>
        private void RefreshPasswordControls()
        {

            try
            {
                TaskFile.ReadMetaData(_taskFilePath);

                this.searchTextBox.Clear();
                this.txtCPwd.Clear();
                this.txtCRPwd.Clear();
                filterPanel.Visible = true;



                this.repeatCheckBox.Checked = TaskFile.ISINFORMATIONMSG;
                this.autoStartCheckBox.Checked = TaskFile.ISPLAYBEGINMSG;
                // When a password already exists, the row for the existing password is shown at y
                // 103. The new-password and repeat rows move down to 127 and 151, and the boxes
                // show the stored edit and play flags.
                if (Task.IsPasswordRequired(PasswordOptions.TaskAppPassword))
                {
                    this.positionLabel.Text = GetResourceText("EDITORX_TASK_CHANGE_PASSWORD_TO_ADD_PASSWORD_TOTASK_TEXT");
                    this.outputLabel.Text = GetResourceText("EDITORX_NAME_CHANGE_PASSWORD_ACCESS_TYPE");
                    this.searchHintLabel.Visible = true;
                    this.searchTextBox.Visible = true;
                    this.searchHintLabel.Location = new System.Drawing.Point(3, 103);
                    this.searchTextBox.Location = new System.Drawing.Point(85, 103);
                    this.showHiddenCheckBox.Checked = Task.IsEditTimePassword;
                    confirmCheckBox.Checked = Task.IsPlayTimePassword;
                    this.confirmLabel.Location = new System.Drawing.Point(3, 127);
                    this.txtCPwd.Location = new System.Drawing.Point(85, 127);
                    noteLabel.Location = new System.Drawing.Point(3, 145);
                    this.txtCRPwd.Location = new System.Drawing.Point(85, 151);
                }
                else
                {
                    // When no password exists, the existing-password row is hidden and the other
                    // rows move up to y 103 and 128. Both boxes start checked, which gives
                    // PasswordOptions.Both when applied.
                    if (Routines.IsTrialVersion())
                    {
                        this.positionLabel.Text = GetResourceText("EDITORX_TASK_CHANGE_PASSWORD_TO_PROTEC_TASK_TEXT");
                    }
                    else
                    {
                        this.positionLabel.Text = GetResourceText("EDITORX_TASK_CHANGE_PASSWORD_TO_PROTEC_TASK_TEXT_IN_TAE");
                    }
                    this.outputLabel.Text = GetResourceText("EDITORX_PWD_ACCESS_SECTION_INFO_REGARDING_PASSWORD");
                    this.searchHintLabel.Visible = false;
                    this.searchTextBox.Visible = false;
                    this.showHiddenCheckBox.Checked = true;
                    confirmCheckBox.Checked = true;
                    this.confirmLabel.Location = new System.Drawing.Point(3, 103);
                    this.txtCPwd.Location = new System.Drawing.Point(85, 103);
                    noteLabel.Location = new System.Drawing.Point(3, 122);
                    this.txtCRPwd.Location = new System.Drawing.Point(85, 128);
                }
            }
            catch (Exception exp)
            {
                Log.Write(Log.Modules.TAMain, Log.LogTypes.Error, new System.Diagnostics.StackFrame(0).GetMethod().Name, string.Empty, exp);
            }
        }

        /// <summary>
        /// Checks an hours, minutes and seconds triple. Hours may be 0–99 and minutes and seconds
        /// 0–59, and an all-zero time is rejected. For example "1","60","0" fails on minutes, while
        /// "0","0","5" passes.
        /// </summary>
        private bool IsValidTime(string HH, string MM, string SS)
        {


            try
            {
                #region Hours
                // Convert.ToInt32 returns 0 for a null string and throws on non-numeric or
                // out-of-range text. A throw is caught below and counts as invalid, so "ab" or
                // "99999999999" both return false.
                if (Convert.ToInt32(HH) < 0 || Convert.ToInt32(HH) > 99)
                {
                    return false;
                }
                #endregion

                #region Minutes
                if (Convert.ToInt32(MM) < 0 || Convert.ToInt32(MM) > 59)
                {
                    return false;
                }
                #endregion

                #region Seconds
                if (Convert.ToInt32(SS) < 0 || Convert.ToInt32(SS) > 59)
                {
                    return false;
                }
                #endregion

                // The ranges alone would accept 00:00:00. This check rejects it, so a valid time
                // is always at least one second.
                if (Convert.ToInt32(HH) == 0 && Convert.ToInt32(MM) == 0 && Convert.ToInt32(SS) == 0)
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Accepts repeat counts from 1 to 32000 inclusive. Zero, negatives, null (which converts
        /// to 0) and text that cannot be parsed all return false.
        /// </summary>
        private bool IsValidCount(string RC)
        {

            try
            {
                #region RepeatCount
                if (Convert.ToInt32(RC) <= 0 || Convert.ToInt32(RC) > 32000)
                {
                    return false;
                }
                #endregion
            }
            catch
            {
                return false;
            }
            return true;
        }
        #endregion

        #region Functions


        /// <summary>
        /// Fetch hotkey for the Selected Task
        /// </summary>
        private string GetHotKey(string taskFilePath)
        {
            // Stays empty when the task has no HOTKEY trigger or when lookup fails, so callers get
            // "" instead of null.
            string hotKey = string.Empty;
            try
            {
                // Triggers are looked up by the relative form of the path, which is the same form
                // SaveHotKeyTrigger stores. Only the first trigger found is used.
                ITrigger[] hotkeys = triggers.GetCollection(TriggerType.HOTKEY, Routines.ConvertToRelativePath(taskFilePath));

                if (hotkeys != null && hotkeys.Length > 0)
                {
                    // If the first trigger is not a HotKeyTrigger, the cast throws, the exception
                    // is logged and the method returns the empty string.
                    HotKeyTrigger hotkey = (HotKeyTrigger)hotkeys[0];
                    return hotkey.Key;
                }
            }
            catch (Exception exp)
            {
                Log.Write(Log.Modules.TAMain, Log.LogTypes.Error, new System.Diagnostics.StackFrame(0).GetMethod().Name, string.Empty, exp);
            }
            return hotKey;
        }

        /// <summary>
        /// Update details for Hotkey Tab
        /// </summary>
        private void ApplyHotKeyChange()
        {
            try
            {
                string key = hotkeyControl.SelectedKey;
                // Nothing happens unless a task is selected and the key differs from the one last
                // applied. OldHotKey is updated only after SaveHotKeyTrigger returns, so if saving
                // throws, the same key is tried again on the next attempt.
                if (_taskFilePath != string.Empty && key != hotkeyControl.OldHotKey && SaveHotKeyTrigger(key))
                {
                    hotkeyControl.OldHotKey = key;
                    // Updates the hotkey column of the selected row in place, before the audit,
                    // ROI and LoadAllTasks steps below.
                    this.ChangeListColumnValueForSelectedTask(GetResourceText("EDITORX_COLUMN_HEADER_HOTKEY"), key);

                    //Log audit
                    string auditInfo = string.Empty;
                    LogXml tempLogXml = new LogXml();
                    // An empty key means the hotkey was removed. Any other key is written into the
                    // audit text between the two resource strings.
                    if (string.IsNullOrEmpty(key))
                    {
                        auditInfo = tempLogXml.HotkeyRemovedC;
                    }
                    else
                    {
                        auditInfo = GetResourceText("EDITORX_LOG_AUDIT_HOTKEY_EXCLAMATION") + key + GetResourceText("EDITORX_LOG_AUDIT_ASSIGNED_EXCLAMATION") + tempLogXml.HotkeyC;
                    }
                    LogTaskEvent(auditInfo);

                    string convertedTaskFilePath = Routines.ConvertToRelativePath(_taskFilePath);

                    // Hotkey changes are recorded in the ROI log with status Recorded, while
                    // password changes use Edited.
                    WriteRoiLog(convertedTaskFilePath, Automation.Common.ROI.TaskStatusEnum.Recorded);

                    LoadAllTasks();
                }
            }
            catch (Exception exp)
            {
                Log.Write(Log.Modules.TAMain, Log.LogTypes.Error, new System.Diagnostics.StackFrame(0).GetMethod().Name, string.Empty, exp);
            }

        }

        /// <summary>
        /// Add trigger to collection
        /// </summary>
        private bool SaveHotKeyTrigger(string key)
        {
            string taskPath = Routines.ConvertToRelativePath(_taskFilePath);

            ITrigger[] hotkeys = triggers.GetCollection(TriggerType.HOTKEY, taskPath);

            if (hotkeys != null && hotkeys.Length > 0)
            {
                for (int index = 0; index < hotkeys.Length; index++)
                {
                    triggers.Delete(hotkeys[index].Id);
                }
            }
            // The resource text is the value used when no hotkey is chosen. In that case, or with
            // an empty key, the deletion above is the whole change.
            if (!(key == GetResourceText("ATTA_HOTKEY_EMPTY_TEXT_STRING_TEXT")) && !(key == string.Empty))
            {
                HotKeyTrigger hTrigger = new HotKeyTrigger();
                hTrigger.Key = key;
                // The trigger records the running executable and the task's relative path together
                // with the key.
                hTrigger.ExePath = Application.ExecutablePath;
                hTrigger.TaskPath = taskPath;
                triggers.Add(hTrigger);


                // StartApplicationProcess runs only after a new trigger has been added, not when a
                // hotkey is only removed.
                ApplicationSetup.ApplicationPathInstaller obj = new ApplicationSetup.ApplicationPathInstaller();
                obj.StartApplicationProcess();
                obj = null;

            }
            // Returns true whenever no exception is thrown. Exceptions reach ApplyHotKeyChange,
            // which logs them.
            return true;
        }
        #endregion

        #region Properties Control Events

        /// <summary>
        /// Both option handlers open frmOptions modally and preselect a section with a Global
        /// button constant. This one selects SECURITY_BUTTON and the next selects
        /// NOTIFICATION_BUTTON.
        /// </summary>
        private void OpenOptionsFromFirstButton(Object sender, EventArgs e)
        {
            frmOptions frmOptionsobj = new frmOptions();
            frmOptionsobj.OptionSetectedfrmPropertyBtn = Global.SECURITY_BUTTON;
            frmOptionsobj.ShowDialog();
        }

        private void OpenOptionsFromSecondButton(Object sender, EventArgs e)
        {
            frmOptions frmOptionsobj = new frmOptions();
            frmOptionsobj.OptionSetectedfrmPropertyBtn = Global.NOTIFICATION_BUTTON;
            frmOptionsobj.ShowDialog();

        }

        /// <summary>
        /// Load-time setup. It must run before any hotkey method, because it creates the triggers
        /// collection that GetHotKey and SaveHotKeyTrigger use.
        /// </summary>
        private void InitializeControls(object sender, EventArgs e)
        {
            this.bottomLabel.Text = "";
            // The cursor is built from embedded resource bytes and shared by the four clickable
            // controls below.
            using (MemoryStream ms = new MemoryStream(TA.Main.Properties.Resources.H_POINT))
            {
                buttonCursor = new Cursor(ms);
            }
            tableLayoutPanel1.Cursor = buttonCursor;
            iconPictureBox.Cursor = buttonCursor;
            closeButton.Cursor = buttonCursor;
            okButton.Cursor = buttonCursor;

            // Demo certificates hide nameLabel, modeComboBox and refreshButton.
            if (Routines.GetCertificateType() == Routines.CertificateTypes.Demo)
            {
                this.nameLabel.Visible = false;
                this.modeComboBox.Visible = false;
                this.refreshButton.Visible = false;
            }

            triggers = new TriggerCollection();
            hotkeyControl.SetSmallButtonImage();
            scheduleUIControl.SetPanelsToDisplay(UserControls.ScheduleUIControl.ParentMode.PropertyTab);
            // All section panels start hidden, and visualLogsPanel is the one shown first.
            HideAllSectionPanels();
            generalTabPanel.Location = new Point(0, 50);
            visualLogsPanel.Location = new Point(0, 25);
            schedulePanel.Location = new Point(0, 50);
            tableLayoutPanel1.BackgroundImage = Global.GetImage("AppearancePropBG");
            visualLogsPanel.Visible = true;
            visualLogsPanel.BringToFront();
            this.taskListView.View = View.Details;
            this.taskListView.FullRowSelect = true;
            generalTabPanel.Dock = DockStyle.Fill;
            visualLogsPanel.Dock = DockStyle.Fill;
            schedulePanel.Dock = DockStyle.Fill;
            closeButton.Text = "";
            okButton.Text = "";
            this.taskListView.ListViewItemSorter = new ListSorting.ColumnSorter();

            // closeButton gets the Ok images and okButton gets the Cancel images. Their Text is
            // cleared above so only the images show.
            closeButton.ButtonBackGroundImage = Routines.GetImage("Ok");
            closeButton.ButtonDisableImage = Routines.GetImage("Ok_disable");
            okButton.ButtonDisableImage = Routines.GetImage("Cancel_disable");
            okButton.ButtonBackGroundImage = Routines.GetImage("Cancel");

            addButton.ButtonBackGroundImage = Routines.GetImage("NOTIFICATION");
            removeButton.ButtonBackGroundImage = Routines.GetImage("SECURITY");

            
        }

        /// <summary>
        /// Sizes detailFillPanel to the width left after the icon and content panels, also removing
        /// detailsPanel when it is shown, with a 10-pixel margin. For example, with widths of 800,
        /// 86, 200 and 150 the result is 354, or 504 when detailsPanel is hidden.
        /// </summary>
        private void OnPanelResize(object sender, EventArgs e)
        {
            if (generalPanel.Visible && detailsPanel.Visible)
            {
                detailFillPanel.Width = generalTabPanel.Width - iconPictureBox.Width - contentPanel.Width - detailsPanel.Width - 10;
            }
            else
            {
                detailFillPanel.Width = generalTabPanel.Width - iconPictureBox.Width - contentPanel.Width - 10;
            }

            // Every section panel is placed and sized to fill detailFillPanel. generalPanel starts
            // at y 20 and is 25 pixels shorter, and the others start at y 25 and are 30 pixels
            // shorter.
            generalPanel.Location = new Point(0, 20);
            editPanel.Location = new Point(0, 25);
            actionPanel.Location = new Point(0, 25);
            conditionPanel.Location = new Point(0, 25);
            buttonPanel.Location = new Point(0, 25);
            footerPanel.Location = new Point(0, 25);
            generalPanel.Size = new Size(detailFillPanel.Width, detailFillPanel.Height - 25);
            editPanel.Size = new Size(detailFillPanel.Width, detailFillPanel.Height - 30); 
            actionPanel.Size = new Size(detailFillPanel.Width, detailFillPanel.Height - 30);
            conditionPanel.Size = new Size(detailFillPanel.Width, detailFillPanel.Height - 30); 
            buttonPanel.Size = new Size(detailFillPanel.Width, detailFillPanel.Height - 30);
            footerPanel.Size = new Size(detailFillPanel.Width, detailFillPanel.Height - 30);
        }

        /// <summary>
        /// Each Show*Tab method first calls SaveCurrentTab with its own tab name and then shows
        /// exactly one of the six section panels. It sets the matching strip image, moves focus and
        /// sets ActiveTab last.
        /// </summary>
        private void ShowGeneralTab()
        {
            SaveCurrentTab(TabPageName.tpGeneral);
            iconPictureBox.BackgroundImage = Global.GetImage("PropertyAppearance_left");
            generalPanel.Visible = true;
            buttonPanel.Visible = false;
            editPanel.Visible = false;
            actionPanel.Visible = false;
            conditionPanel.Visible = false;
            footerPanel.Visible = false;
            generalPanel.BringToFront();
            // Only the general tab shows detailsPanel, and that changes the width OnPanelResize
            // gives detailFillPanel.
            detailsPanel.Visible = true;
            SetTabFocus(TabPageName.tpGeneral);
            ActiveTab = TabPageName.tpGeneral;
        }

        private void ShowRepeatTab()
        {
            SaveCurrentTab(TabPageName.tpRepeat);
            iconPictureBox.BackgroundImage = Global.GetImage("PropertyAppearance_mid");
            editPanel.Visible = true;
            generalPanel.Visible = false;
            buttonPanel.Visible = false;
            actionPanel.Visible = false;
            conditionPanel.Visible = false;
            footerPanel.Visible = false;
            editPanel.BringToFront();
            SetTabFocus(TabPageName.tpRepeat);
            ActiveTab = TabPageName.tpRepeat;
            detailsPanel.Visible = false;
        }

        private void ShowSpeedTab()
        {
            SaveCurrentTab(TabPageName.tpSpeed);
            iconPictureBox.BackgroundImage = Global.GetImage("PropertyAppearance_mid");
            actionPanel.Visible = true;
            generalPanel.Visible = false;
            buttonPanel.Visible = false;
            editPanel.Visible = false;
            conditionPanel.Visible = false;
            footerPanel.Visible = false;
            actionPanel.BringToFront();
            SetTabFocus(TabPageName.tpSpeed);
            ActiveTab = TabPageName.tpSpeed;
            detailsPanel.Visible = false;
        }

        private void ShowNotificationTab()
        {
            SaveCurrentTab(TabPageName.tpNotification);
            iconPictureBox.BackgroundImage = Global.GetImage("PropertyAppearance_right");
            conditionPanel.Visible = true;
            generalPanel.Visible = false;
            buttonPanel.Visible = false;
            editPanel.Visible = false;
            actionPanel.Visible = false;
            footerPanel.Visible = false;
            conditionPanel.BringToFront();
            SetTabFocus(TabPageName.tpNotification);
            ActiveTab = TabPageName.tpNotification;
            detailsPanel.Visible = false;
        }

        private void ShowHotkeyTab()
        {
            SaveCurrentTab(TabPageName.tpHotkey);
            iconPictureBox.BackgroundImage = Global.GetImage("PropertyAppearance_left");
            buttonPanel.Visible = true;
            generalPanel.Visible = false;
            editPanel.Visible = false;
            actionPanel.Visible = false;
            conditionPanel.Visible = false;
            footerPanel.Visible = false;
            buttonPanel.BringToFront();
            SetTabFocus(TabPageName.tpHotkey);
            ActiveTab = TabPageName.tpHotkey;
            detailsPanel.Visible = false;
        }

        private void ShowSecurityTab()
        {
            SaveCurrentTab(TabPageName.tpSecurity);
            iconPictureBox.BackgroundImage = Global.GetImage("PropertyAppearance_mid");
            footerPanel.Visible = true;
            generalPanel.Visible = false;
            buttonPanel.Visible = false;
            editPanel.Visible = false;
            actionPanel.Visible = false;
            conditionPanel.Visible = false;
            footerPanel.BringToFront();
            SetTabFocus(TabPageName.tpSecurity);
            ActiveTab = TabPageName.tpSecurity;
            detailsPanel.Visible = false;
            // moveUpButton is enabled only when at least one of the two password-scope boxes is
            // checked.
            if (this.confirmCheckBox.Checked == false && this.showHiddenCheckBox.Checked == false)
            {
                this.moveUpButton.Enabled = false;

            }
            else
            {
                this.moveUpButton.Enabled = true;
            }
        }

        /// <summary>
        /// Runs only while the repeat tab is active. It clears isDirty and re-runs both validators
        /// with null sender and arguments, so those handlers must accept nulls.
        /// </summary>
        private void RefreshRepeatTabState()
        {
            if (ActiveTab == TabPageName.tpRepeat)
            {
                isDirty = false;
                ValidateSecondsInput(null, null);
                ValidateMinutesInput(null, null);

            }
        }




        /// <summary>
        /// Hit-tests clicks on the left tab strip. Only x up to 86 and y from 18 to 187 count,
        /// split into six bands of about 28 pixels each. For example, a click at (40, 120) falls in
        /// 102–130 and opens the notification tab.
        /// </summary>
        private void OnTabMenuMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                this.SuspendLayout();
                if (e.Location.X <= 86)
                {
                    if (e.Location.Y >= 18 && e.Location.Y <= 187)
                    {
                        // A hotkey still being typed is applied before the switch, so leaving the
                        // hotkey tab does not lose it.
                        if (hotkeyControl.Visible && hotkeyControl.IsTextBoxFocused)
                        {
                            ApplyHotKeyChange();

                        }
                        generalTabPanel.Visible = true;
                        generalTabPanel.BringToFront();
                        // This runs before a Show*Tab call changes ActiveTab, so it refreshes the
                        // repeat tab only when that was the tab active before the click.
                        RefreshRepeatTabState();
                    }
                }

                if (e.Location.X <= 86)
                {
                    if (e.Location.Y >= 18 && e.Location.Y <= 44)
                    {
                        ShowGeneralTab();
                    }
                    else if (e.Location.Y > 44 && e.Location.Y <= 72)
                    {
                        ShowRepeatTab();
                    }
                    else if (e.Location.Y > 72 && e.Location.Y <= 101)
                    {
                        ShowSpeedTab();
                    }
                    else if (e.Location.Y > 101 && e.Location.Y <= 130)
                    {
                        ShowNotificationTab();
                    }
                    else if (e.Location.Y > 130 && e.Location.Y <= 158)
                    {
                        ShowHotkeyTab();
                    }
                    else if (e.Location.Y > 158 && e.Location.Y <= 187)
                    {
                        ShowSecurityTab();
                    }
                }
            }
            finally
            {
                // Layout is resumed in finally so that an exception from a tab switch cannot leave
                // layout suspended. The exception itself still goes to the caller.
                this.ResumeLayout();
            }
        }

        public void clearlableforcreateExe()
        {
            // The flag is set before Savegeneraltab runs, so it is already true during that save.
            clearDetailsPending = true;
            Savegeneraltab();
        }
        #endregion Properties Control Events
    }
}
