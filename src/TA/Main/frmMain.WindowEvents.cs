/*
 * Handles the main window's events: the ROI dialog, startup arguments, keyboard and list view
 * events, form closing, tray hiding and the import of an encrypted credential file. Startup
 * arguments are routed by file extension to a task run, bot task editing or run-suite loading, and
 * anything not handled falls back to OnStepClick. Closing goes through SaveAndCheckEditorOpen,
 * which saves the selected node and column settings and cancels the close while an editor process
 * is running; the autologin start path calls the same method. The lastColumnStretched flag is
 * shared by OnColumnWidthChanging and ResizeLastColumn, and CommonMethods.LogOfforLocked is set by
 * TryAutologin and passed to the logoff calls in OnStartupArguments.
 */
#pragma warning disable 436
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.XPath;

using Automation.Common;
using CommonMethods = Automation.Common.CommonMethods;
using Automation.Common.ROI;
using SessionServices;
using TA.EditorX.UI;

namespace TA.Main
{
    public partial class frmMain : Form, IMessageFilter
    {
        #region Public Methods

        /// <summary>
        /// Shows the ROI dialog, then reads the stored ROI value back and shows it in the info
        /// label, so the label matches whatever the dialog saved.
        /// </summary>
        private void OnRoiMenuClick(object sender, EventArgs e)
        {
            frmROI frm = new frmROI();
            // ShowDialog blocks until the dialog closes, so the settings read below sees the value
            // the dialog has just stored.
            frm.ShowDialog();
            ROILogClass roi = new ROILogClass();
            string strROIData = roi.GetROIValueFromSettings();

            // Example: a stored value of "120" gives CURRENT_ROI + "120" + ROI_DISPLAY_FORMAT,
            // while an empty value shows the prefix alone.
            if (strROIData == string.Empty)
            {
                this.InfoLabel.Text = ApplicationConstants.CURRENT_ROI;
            }
            else
            {
                this.InfoLabel.Text = ApplicationConstants.CURRENT_ROI + strROIData + ApplicationConstants.ROI_DISPLAY_FORMAT;
            }
        }

        /// <summary>
        /// Writes a START_TASK record with an ROI of 0 for the given task, with its path converted
        /// to a relative one. Errors are logged and not rethrown, so a failed ROI write never stops
        /// the caller.
        /// </summary>
        private void LogRoiEntry(string taskName)
        {

            try
            {
                ROILogClass roiLog = new ROILogClass(new TaskROIProperty
                {
                    taskName = Routines.ConvertToRelativePath(taskName),
                    taskStatus = TaskStatusEnum.START_TASK,
                    taskRoi = 0
                });

                roiLog.WriteToRoiLogFile();
            }
            catch (Exception ex1)
            {
                Log.Write(Log.Modules.TestingAnywhere, Log.LogTypes.Error, "ROI Print Error", string.Empty, ex1);
            }

        }

        /// <summary>
        /// Same behaviour as OnRoiMenuClick: the dialog is shown first, then the label is refreshed
        /// from the stored value.
        /// </summary>
        private void OnRoiToolClick(object sender, EventArgs e)
        {
            frmROI frm = new frmROI();
            frm.ShowDialog();
            ROILogClass roi = new ROILogClass();
            string strROIData = roi.GetROIValueFromSettings();

            if (strROIData == string.Empty)
            {
                this.InfoLabel.Text = ApplicationConstants.CURRENT_ROI;
            }
            else
            {
                this.InfoLabel.Text = ApplicationConstants.CURRENT_ROI + strROIData + ApplicationConstants.ROI_DISPLAY_FORMAT;
            }
        }
        /// <summary>
        /// Returns true only when the bot agent is matched from the details file, and in that case
        /// sets LogOfforLocked to 1 for the later logoff calls. On XP Professional it logs and
        /// returns false without any check.
        /// </summary>
        private static bool TryAutologin()
        {
            if (TA.Player.GetOSInfo.GetOSName() == TA.Player.GetOSInfo.OSName.XPProffesional)
            {
                Log.Write(Log.Modules.TestingAnywhere, Log.LogTypes.Info, ApplicationConstants.APPLICATION_NAME, ApplicationConstants.OS_VERSION);
                return false;
            }
        
            AutologinChecker objBOTAgentDetails = new AutologinChecker();
         
            // The details file is written only when the agent name is found for the locked
            // station, but the match check below runs whether or not that write happened.
            if (objBOTAgentDetails.BOTAgentNameExistInLockedStation())
            {
                objBOTAgentDetails.BOTAgentDetailFile();
            }
            if (objBOTAgentDetails.BOTAgentMatchFromDetailsFile())
            {
                Log.Write(Log.Modules.TestingAnywhere, Log.LogTypes.Info, ApplicationConstants.APPLICATION_NAME, ApplicationConstants.BOTAGENT_IDENTIFIED_SINCE_RUNNING_FROM_LOCKED_STATION);
                CommonMethods.LogOfforLocked = 1;
                return true;
            }
        else
            {
                Log.Write(Log.Modules.TestingAnywhere, Log.LogTypes.Info, ApplicationConstants.APPLICATION_NAME, ApplicationConstants.BOTAGENT_NOT_IDENTIFIED_SINCE_RUNNING_FROM_LOCKED_STATION);
                return false;
            }

        }
        #endregion

        #region Private Methods
       
        /// <summary>
        /// Reads args[1] as the file to open and args[2], if present, as a mode switch; args[0] is
        /// only logged. In runtime mode it returns before the try, so the finally block (closing
        /// the loading form and opening the step view) does not run.
        /// </summary>
        private void OnStartupArguments(object sender, string[] args)
        {
            if(ApplicationConstants.IsRuntimeMode)
            {
                return;
            }
            // Stays true unless a branch handles the file. The finally block then calls
            // OnStepClick for unknown extensions, for task files with no switch or an unknown
            // switch, and after an exception thrown before a branch set it false.
            bool isEditorCalled = true;
            try
            {
                if (args != null && args.Length > 1)
                {
                    // Path.GetExtension keeps the leading dot, and lower-casing it means files
                    // such as "x.ATMX" and "x.atmx" take the same case.
                    string extension = Path.GetExtension(args[1]).ToLower();
                    switch (extension)
                    {
                        case ApplicationConstants.TA_TASK_EXTENSION:
                            // With only two arguments the switch value is null and matches no
                            // case, so the task falls through to the editor fallback.
                            switch (args.Length > 2 ? args[2] : null)
                            {
                                // Both no-GUI switches open the task through OpenEditor with the
                                // second flag set; only the multimonitor switch also sets the
                                // third flag.
                                case "-nogui":
                                    ReportRegistry.DocumentOpener.OpenEditor(args[1], true, false);
                                    isEditorCalled = false;
                                    break;
                                case "-nogui-multimonitor":
                                    ReportRegistry.DocumentOpener.OpenEditor(args[1], true, true);
                                    isEditorCalled = false;
                                    break;
                                case "-silent":
                                case "-conference":
                                    // The autologin attempt runs only when the configured
                                    // Autologin value is not CPP_TRUE; a missing setting reads as
                                    // "false" and so also runs it.
                                    if (Automation.Common.Configuration.ProductConfiguration.GetValue(Automation.Common.Configuration.ProductComponents.TestingAnywhere, ApplicationConstants.AUTOLOGIN_SECTION, AAOptionEnums.Autologin.ToString(), "false") != ApplicationConstants.CPP_TRUE)
                                    {
                                        if (TryAutologin())
                                        {
                                            Log.Write(Log.Modules.TestingAnywhere, Log.LogTypes.Info, ApplicationConstants.APPLICATION_NAME,  ApplicationConstants.LOGOFF_BOTAGENT_IS_LOCKED_OR_UNLOCKED + args.Length + ApplicationConstants.LOGOFF_ARGUMENT + args[0]);
                                            // The logoff and editor check run only while the
                                            // CPP_PROCESS_NAME process is running. A path that
                                            // contains MERGED_PROCEDURE skips the logoff but still
                                            // reaches SaveAndCheckEditorOpen.
                                            if (CommonMethods.GetProcesses(ApplicationConstants.CPP_PROCESS_NAME))
                                            {
                                                if (args.Length != 0)
                                                {
                                                    if (!args[1].Contains(ApplicationConstants.MERGED_PROCEDURE))
                                                    {
                                                        SessionController.CallLogOff(args[1], CommonMethods.LogOfforLocked);
                                                    }
                                                }
                                                Log.Write(Log.Modules.TestingAnywhere, Log.LogTypes.Info, ApplicationConstants.APPLICATION_NAME,  ApplicationConstants.CPP_PROCESS_RUNNING);
                                               SaveAndCheckEditorOpen();
                                            }
                                        }
                                    }
                                    // Runs for both -silent and -conference whether or not the
                                    // autologin block ran, and the isFromAutologin flag read next
                                    // depends on it.
                                    ApplyAutologinArgument(args[1]);

                                    if (CommonMethods.isFromAutologin == false)
                                    {
                                        Log.Write(Log.Modules.TestingAnywhere, Log.LogTypes.Info, ApplicationConstants.APPLICATION_NAME, ApplicationConstants.IN_NON_AUTOLOGIN_TASK_RUN_INVOLVED);

                                        // Takes the non-autologin route: the reports form is built
                                        // with the full task argument as its first parameter.
                                        frmReports reportsForm = new frmReports(args[1], true, false);
                                    }
                                    else
                                    {
                                        // Takes the text after "/User:". Example: "task /User:abc"
                                        // gives "abc", because IndexOf finds the marker and adding
                                        // 6 skips its six characters.
                                        string str = args[1].Substring(args[1].IndexOf("/User:") + 6);
                                        Log.Write(Log.Modules.TestingAnywhere, Log.LogTypes.Info, ApplicationConstants.APPLICATION_NAME, ApplicationConstants.CHECK_WORKING_ON_AUTOLOGIN_OR_REMOTE + str);

                                        frmReports reportsForm = new frmReports(str, true, false);

                                        Log.Write(Log.Modules.TestingAnywhere, Log.LogTypes.Info, ApplicationConstants.APPLICATION_NAME, ApplicationConstants.LOGOUT_AFTER_TASK_COMPLETION_IN_AUTOLOGIN);

                                        // Logs off after the run and passes the LogOfforLocked
                                        // value that TryAutologin may have set.
                                        SessionController.CallLogOff(CommonMethods.LogOfforLocked);

                                        // Resets the flag so a later start without autologin takes
                                        // the non-autologin branch.
                                        CommonMethods.isFromAutologin = false;

                                    }
                                    isEditorCalled = false;

                                    break;
                            }
                            break;
                        case ApplicationConstants.TA_IQTASK_EXTENSION:
                            Workflow.ArchiveOpenHandler.EditIQBotTask(args[1]);
                            isEditorCalled = false;
                            break;
                        case ApplicationConstants.TA_RUNSUITE_EXTENSION:
                            Orchestration.FileOpenHandler.LoadRunSuite(args[1]);
                            isEditorCalled = false;
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The error is logged and also written to the console; the finally block still
                // runs, so the loading form is closed and the fallback can still open.
                Log.Write(Log.Modules.TestingAnywhere, Log.LogTypes.Error, ApplicationConstants.APPLICATION_ERROR, string.Empty, ex);
                Console.WriteLine(ApplicationConstants.APP_ERROR_MESSAGE + ex.Message);
            }
            finally
            {
               // The loading form is closed on every path through the try, including handled files
               // and errors.
               if (CommonMethods.loadingForm != null)
                {
                    CommonMethods.loadingForm.Close();
                }

                if (isEditorCalled)
                    OnStepClick(null, null);
            }
        }
       
        /// <summary>
        /// Skips all shortcuts while the hotkey tab's text box has focus, so F4 or F5 typed there
        /// as a hotkey does not open anything.
        /// </summary>
        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            if (propertiesPanel.ActiveTab == PropertiesControl.TabPageName.tpHotkey && propertiesPanel.IsHotKeyTextBoxFocused)
            {
                return;
            }

            // F4 opens the selected task only when createPermitted is set; F5 has no such check.
            if (e.KeyCode == Keys.F4 && createPermitted)
            {
                OpenSelectedTask(null, null);
            }
            if (e.KeyCode == Keys.F5)
            {
                OpenSelectedFile(null, null);
            }
        }

        private void OnNewTaskClick(object sender, EventArgs e)
        {
            ReportRegistry.DocumentOpener.CreateNewTask("", false, false);
        }      

        private void OnListKeyPress(object sender, KeyPressEventArgs e)
        {
            JumpToItemByChar(e.KeyChar);
        }

        /// <summary>
        /// Runs only in bot-agent lite mode. It looks for the next item whose trimmed text starts
        /// with the typed character, comparing in lower case, first after the current selection and
        /// then from the top up to it.
        /// </summary>
        private void JumpToItemByChar(char capturedKey)
        {
            if ((ApplicationConstants.IS_BOT_AGENT_LITE_MODE))
            {
                try
                {
                    // With no selection the index stays -1, so the forward loop starts at item 0
                    // and the wrap-around loop is skipped.
                    int CurrentSelectedIndex = -1;
                    if (this.taskListView.SelectedIndices.Count > 0)
                        CurrentSelectedIndex = Convert.ToInt32(this.taskListView.SelectedIndices[0]);

                    // Example: items "alpha", "beta", "apple" with index 0 selected and key 'a'
                    // pick index 2; with index 2 selected the forward loop finds nothing and the
                    // second loop picks index 0.
                    for (int itr = CurrentSelectedIndex + 1; itr < this.taskListView.Items.Count; itr++)
                    {
                        if (this.taskListView.Items[itr].Text.Trim().ToLower().StartsWith(capturedKey.ToString().ToLower()))
                        {
                            this.taskListView.HotTracking = false;
                            this.taskListView.SelectedIndices.Add(itr);
                            this.taskListView.EnsureVisible(itr);
                            return;
                        }
                    }

                    //if nothing found in this path then move upward
                    if (CurrentSelectedIndex < 0)
                        return;

                    // Stops before CurrentSelectedIndex, so the current item is never chosen again
                    // by the wrap-around search.
                    for (int itr = 0; itr < CurrentSelectedIndex; itr++)
                    {
                        if (this.taskListView.Items[itr].Text.Trim().ToLower().StartsWith(capturedKey.ToString().ToLower()))
                        {
                            this.taskListView.HotTracking = false;
                            this.taskListView.SelectedIndices.Clear();
                            this.taskListView.SelectedIndices.Add(itr);
                            this.taskListView.EnsureVisible(itr);
                            return;
                        }
                    }
                }
                catch (Exception e)
                {
                    // Errors during selection are logged and the key press is otherwise ignored.
                    Log.Write(Log.Modules.TestingAnywhere, Log.LogTypes.Error, ApplicationConstants.ERROR_WHILE_SELECTING_NEARBY_FILE, string.Empty, e);
                }
            }
        }

        /// <summary>
        /// Outside lite mode, paints each column header with its own fill, a raised 3D border and
        /// black text at left + 5, y 4, over a fixed 20-pixel height; any exception while painting
        /// is ignored.
        /// </summary>
        private void OnDrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            if (!(ApplicationConstants.IS_BOT_AGENT_LITE_MODE))
            {
                try
                {
                    e.DrawDefault = false;

                    //header back color and border
                    Rectangle hdrBounds = new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, 20);
                    e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(210, 163, 119)), hdrBounds);
                    ControlPaint.DrawBorder3D(e.Graphics, hdrBounds, Border3DStyle.Raised);

                    //header text                
                    e.Graphics.DrawString(e.Header.Text, HeaderFont, Brushes.Black, e.Bounds.Left + 5, 4);
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Sub-items keep the system's default drawing; only the headers are painted by hand.
        /// </summary>
        private void OnDrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            e.DrawDefault = true;
        }

        /// <summary>
        /// Keeps the last column filling the list, using the ListView width value -2, which
        /// stretches the last column over the remaining space. Does nothing in Mac mode.
        /// </summary>
        private void OnColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            if(ApplicationConstants.IsMacMode)
            {
                return;
            }
            //for last column always full width
            if (e.ColumnIndex == this.taskListView.Columns.Count - 1 && !lastColumnStretched)
            {
                // First change on the last column while the flag is false: the width becomes -2,
                // the change is allowed and the flag is set, so the next change on that column
                // takes the branch that cancels.
                if (this.taskListView.Columns[e.ColumnIndex].Width != -2)
                    e.NewWidth = -2;
                lastColumnStretched = true;
                return;
            }
            else if (e.ColumnIndex == this.taskListView.Columns.Count - 1 && lastColumnStretched)
            {
                // Second change: the width is forced back to -2, the flag is cleared and the
                // resize is cancelled, so both branches take turns.
                e.NewWidth = -2;
                lastColumnStretched = false;
                e.Cancel = true;
            }
            else
            {
                // Resizing any other column re-stretches the last column so no gap or scroll
                // appears at the right.
                ResizeLastColumn();
            }
        }
     
        #endregion

        /// <summary>
        /// Sets the last column to -2 (fill) and clears the flag, so the next change on the last
        /// column takes the first branch in OnColumnWidthChanging. An empty column list is skipped.
        /// </summary>
        private void ResizeLastColumn()
        {
            if (this.taskListView.Columns.Count > 0)
            {
                this.taskListView.Columns[this.taskListView.Columns.Count - 1].Width = -2;
                lastColumnStretched = false;
            }
        }

        /// <summary>
        /// Cancels the close in two cases: when allowExitApplication is false (the window is hidden
        /// to the tray), and when SaveAndCheckEditorOpen finds an editor process. ExitConfirmed
        /// allows the close without saving anything.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            if (CommonMethods.allowExitApplication == false)
            {
                e.Cancel = true;
                MinimizeToTray();
                return;
            }
            

            if (ExitConfirmed)
            {
                e.Cancel = false;
                return;
            }


            e.Cancel = SaveAndCheckEditorOpen();
        }

            
        /// <summary>
        /// Saves the selected tree node path and the column settings, then returns true if any
        /// EDITOR_PROCESS_NAME process is running, after calling Global.OpenEditor with
        /// EDITOR_ARGUMENT. Only when none is running are the run suites cleared and false
        /// returned.
        /// </summary>
        private bool SaveAndCheckEditorOpen()
        {

            // The node path is saved only when a node is selected and its path is not empty, so a
            // stored value is not overwritten with nothing.
            if (this.directoryView.SelectedNode != null && this.directoryView.SelectedNode.FullPath.Length > 0)
                Automation.Common.UserConfiguration.SetValue(Automation.Common.Configuration.ProductComponents.TestingAnywhere, ApplicationConstants.TA_UI_SECTION, ApplicationConstants.TA_UI_SELECTED_NODE, this.directoryView.SelectedNode.FullPath);

            SaveColumnSettings();
            Process[] colLocalByName = Process.GetProcessesByName(ApplicationConstants.EDITOR_PROCESS_NAME);
            //close the Editor
            if (colLocalByName.Length > 0)
            {
                Global.OpenEditor(ApplicationConstants.EDITOR_ARGUMENT);
                return true;
            }
            RunSuiteEditor.RunSuiteManager.RunSuites = null;
            return false;

        }
        
        # region show in Tray Icon Methods

        /// <summary>
        /// Shows the tray icon and hides the form; the form stays alive, so RestoreWindow can show
        /// it again.
        /// </summary>
        private void MinimizeToTray()
        {
            this.ShowInTaskbar = true;
            this.TrayIcon.Visible = true;

            this.Hide();
        }

        /// <summary>
        /// Shows the form again, maximized and in the taskbar.
        /// </summary>
        private void RestoreWindow()
        {
            this.ShowInTaskbar = true;
            this.WindowState = FormWindowState.Maximized;
            this.Show();
        }

        /// <summary>
        /// Stops when the UAC check for password management returns false; otherwise starts the
        /// import.
        /// </summary>
        private void OnImportClick(object sender, EventArgs e)
        {
            if (Routines.CheckUACStatus("Password(s) Management") == false)
            {
                return;
            }
            ImportFile();
        }

        /// <summary>
        /// Copies a chosen encrypted credential file into the AUTOLOGON_FILES folder under the
        /// startup path, replacing any earlier encrypted files there. Does nothing in runtime mode.
        /// Trial and full versions differ in the prompt text, the default file pattern and which
        /// file names they accept.
        /// </summary>
        private void ImportFile()
        {
            if(ApplicationConstants.IsRuntimeMode)
            {
                return;
            }
            try
            {
                DialogResult dialogResult = System.Windows.Forms.DialogResult.None;

                if (Routines.IsTrialVersion())
                {
                    dialogResult = MessageBox.Show("This feature is only supported in the full version of Lumen Studio.\nDo you still want to proceed?", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                }
                else
                {
                    dialogResult = MessageBox.Show("This feature helps you set \"Logon Type\" from 'None' to 'Another user'.\n\nSelecting 'Another user' opens \"Windows Logon\" dialog and enables you to input login credentials which can be used to run Task (Through Settings or RunSuite).\n\n*Please be aware of 15 character limit if the Administrator, 'BotUser-BUILTIN' and 'WDAGUtilityAccount' accounts are selected. \n\nDo you still want to proceed?", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk);
                }

                if (dialogResult == System.Windows.Forms.DialogResult.OK)
                {
                    OpenFileDialog dialog = new OpenFileDialog();
                    if (Routines.IsTrialVersion())
                    {
                        dialog.FileName = "*" + ApplicationConstants.FILE_EXE_EXTENSION;
                    }
                    else
                    {
                        dialog.FileName = "*" + ApplicationConstants.ENCYPTED_FILE_EXTENSION;
                    }

                    dialog.Filter = "Encrypted Files" + " (" +
                                    UIConstants.ENCRYPTED_FILTER + ")|" + UIConstants.ENCRYPTED_FILTER;
                    // Cancelling the file dialog ends the import without a message.
                    if (dialog.ShowDialog() == DialogResult.Cancel)
                    {
                        return;
                    }

                    // Checks run in order: the name is set and ends with the encrypted extension,
                    // the file exists, and the file name is one of the allowed names. Each failure
                    // shows an error and stops.
                    if (string.IsNullOrEmpty(dialog.FileName) || !dialog.FileName.EndsWith(FileExtentions.EncFileExtension))
                    {
                        MessageBox.Show("Please select encrypted credential file with enc extension from the window or run aalight.exe.cfg EncryptExe to create an .enc file", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    if (!File.Exists(dialog.FileName))
                    {
                        MessageBox.Show("Please select valid file.", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    if (Routines.IsTrialVersion())
                    {
                        // A trial version accepts only the CHECK_IF_TESTINGANYWHERE_EXE name; the
                        // full version below also accepts CHECK_IF_BOTAGENT_EXE. Both compare the
                        // lower-cased file name.
                        if (!dialog.SafeFileName.ToLower().Equals(ApplicationConstants.CHECK_IF_TESTINGANYWHERE_EXE))
                        {
                            MessageBox.Show("Selected file must be 'aalight.exe.enc', which is an encrypted credential file that will allow you to login to the machine.", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }
                    else
                    {
                        if (!dialog.SafeFileName.ToLower().Equals(ApplicationConstants.CHECK_IF_BOTAGENT_EXE) && !dialog.SafeFileName.ToLower().Equals(ApplicationConstants.CHECK_IF_TESTINGANYWHERE_EXE))
                        {
                            MessageBox.Show("Selected file must be either 'aalight.exe.enc' or 'botagent.exe.enc', which is an encrypted credential file that will allow you to login to the machine.", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                        }
                    }

                    dialog.CheckPathExists = true;
                    try
                    {
                        string myPath = Path.Combine(Application.StartupPath, ApplicationConstants.AUTOLOGON_FILES);
                        if (!String.IsNullOrEmpty(dialog.FileName))
                        {
                            string openPath = dialog.FileName;
                            // The target folder is created on first import, so the file search and
                            // copy below have a folder to work in.
                            if (!Directory.Exists(myPath))
                            {
                                Directory.CreateDirectory(myPath);
                            }
                            // The destination is the autologon folder plus the selected file name.
                            string savePath = Path.Combine(myPath, dialog.SafeFileName);
                            // Picking the file that already sits in the target folder is refused:
                            // the delete loop below would remove it before it could be copied. The
                            // paths are compared without regard to case.
                            if (openPath.ToLower().Equals(savePath.ToLower()))
                            {
                                MessageBox.Show("EncryptedCredentialaag.enc file is already copied in path. Please select encrypted credential file with custom name with enc extension from another location and try again.", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            // Deletes every top-level file matching ENCRYPTED_FILES_EXTENSION, so
                            // after the copy the imported file is the only one left.
                            string[] allPasswordFiles = Directory.GetFiles(myPath + ApplicationConstants.FORMAT_BACKSLASH, ApplicationConstants.ENCRYPTED_FILES_EXTENSION, SearchOption.TopDirectoryOnly);
                            foreach (string wholeFile in allPasswordFiles)
                            {
                                File.Delete(wholeFile);
                            }

                            // Copies with overwrite allowed; the existence check after it decides
                            // between the success and the error message.
                            File.Copy(openPath, savePath, true);
                            try
                            {
                                if (File.Exists(savePath))
                                {
                                    if (Routines.IsTrialVersion())
                                    {
                                        MessageBox.Show("Encrypted Credential file applied successfully. Please restart the application.", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);                                        
                                    }
                                    else
                                    {
                                        MessageBox.Show("Encrypted Credential file applied successfully. Please restart the application.", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }
                                }
                                else
                                {
                                    MessageBox.Show("Error occured while saving selected credential file.", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                }
                            }
                            catch (Exception exc)
                            {
                                // A failure after the copy is only logged; the user sees no
                                // message from this handler.
                                Log.Write(Log.Modules.TestingAnywhere, Log.LogTypes.Error, "Error occured while saving selected credential file."
                                   , string.Empty, exc);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.Write(Log.Modules.TestingAnywhere, Log.LogTypes.Error, "Error occured while saving selected credential file."
                                   , string.Empty, ex);
                    }
                }

            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.TestingAnywhere, Log.LogTypes.Error, "Error occured while opening credential file."
                                  , string.Empty, ex);
            }
        }


        /// <summary>
        /// Opens the run dialog through the orchestration handler.
        /// </summary>
        private void OnRunClick(object sender, EventArgs e)
        {
            Orchestration.FileOpenHandler.ShowRunDialog();
        }

        /// <summary>
        /// When a click leaves nothing selected in a non-empty list, selects PendingSelectionIndex
        /// again, so a click on empty space does not lose the current item; a negative index is
        /// skipped and errors are logged.
        /// </summary>
        private void OnListMouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                if (this.taskListView.SelectedIndices.Count == 0 && this.taskListView.Items.Count > 0 && this.PendingSelectionIndex >= 0)
                {
                    this.taskListView.SelectedIndices.Add(this.PendingSelectionIndex);
                }

            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.TestingAnywhere, Log.LogTypes.Error, "Error occured while selecting files from directory view.", string.Empty, ex);
            }
        }


        /// <summary>
        /// Handles virtual-mode search in the task list. Only text longer than one character is
        /// searched; it is stored in CurrentColumnIndex before FindIndex runs with MatchesFilter,
        /// and FindIndex gives -1 when no item matches.
        /// </summary>
        private void OnSearchVirtualItem(object sender, SearchForVirtualItemEventArgs e)
        {
            try
            {
                if (e.Text.Length > 1)
                {
                    this.CurrentColumnIndex = e.Text;
                    int indx = this.taskItems.FindIndex(MatchesFilter);
                    e.Index = indx;
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.TestingAnywhere, Log.LogTypes.Error, "Error occured while searching file in directory", string.Empty, ex);
            }
        }

        /// <summary>
        /// The reload action opens the object recorder.
        /// </summary>
        private void OnReloadClick(object sender, EventArgs e)
        {
            ShowObjectRecorder();
        }

        /// <summary>
        /// Opens the avatar manager.
        /// </summary>
        private void OnAvatarManagerClick(object sender, EventArgs e)
        {
            ShowAvatarManager();
        }
         
        # endregion
    }
}
