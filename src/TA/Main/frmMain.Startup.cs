/*
 * Handles the main window's startup and the actions on its task list. On load, InitializeMainForm
 * sets up the list, the columns, the file search patterns, the directory tree, the button cursors
 * and the savings label. It then shows the form and either queues the startup dialogs or hides the
 * window. Task-list handlers look up the entry in taskItems at the list's first selected index and
 * send its path to the editor, an external handler, the shell, the rename dialog or a folder
 * window. The recording actions hide the form and pass control to a recorder window, unregistering
 * the start hotkey and registering the stop hotkey first. Several handlers catch exceptions and
 * log them instead of letting them propagate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using Automation.Common;
using Automation.Common.Configuration;
using TA.CustomControls;
using TA.Main.Properties;
using AAConstants = TA.Main.Constants;
using TA.Main.RunSuiteEditor;
using TA.Main.UserControls;
using TA.Main.WebRecorder;
using TA.Recorder.Standard;
using TA.SMARTRecording;
using Microsoft.Win32;
using System.Linq;
using System.Threading.Tasks;


namespace TA.Main
{
    /// <summary>
    /// Represents the Main View of the Application
    /// </summary>
    public partial class frmMain : Form, IMessageFilter
    {
        #region IMessageFilter Methods

        /// <summary>
        /// Task list selection - passes the selected task file path on
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenSelectedItem(object sender, EventArgs e)
        {
            try
            {
                // Stays empty when nothing is selected or the selected index is past the end of
                // taskItems, so DeleteTaskFile is always called, sometimes with an empty string.
                string taskfilePath = "";

                if (taskListView.Items.Count > 0 && taskListView.SelectedIndices.Count > 0)
                {
                    // taskItems and the list view are separate collections, so the index is
                    // checked against taskItems before it is used.
                    if (this.taskItems.Count > taskListView.SelectedIndices[0])
                    {
                        taskfilePath = this.taskItems[taskListView.SelectedIndices[0]].GetPath();
                    }
                }

                // Despite the handler's name, the selected path goes to DeleteTaskFile.
                this.DeleteTaskFile(taskfilePath);
            }
            catch (Exception exception)
            {
                // Any failure, in the lookup or in DeleteTaskFile, is only logged and the user
                // sees nothing.
                Log.Write(Log.Modules.MainForm, Log.LogTypes.Error, AAConstants.EXCEPTIONSTR, string.Empty, exception);
            }
        }

        /// <summary>
        /// Task list click event - shows the context menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ShowContextMenu(object sender, EventArgs e)
        {
            // The menu opens only for an existing selection, so clicking empty space does nothing.
            if (taskListView.Items.Count > 0 && taskListView.SelectedIndices.Count > 0)
            {
                #region ShowingPermissibleOptionsBasedOnClient
                // Create permission is fetched from the server on every click. Without client
                // info, the item visibility keeps whatever state it had last.
                if (Global.ClientInfo != null)
                {
                    this.createPermitted = Global.svrCommunication.GetCreatePermission();
                    if (this.createPermitted == false)
                    {
                        this.SetPermittedVisibility(false);
                        this.ExportMoreMenuItem.Visible = false;
                        this.EditorMenuSeparatorFour.Visible = false;
                    }
                    else
                    {
                        this.SetPermittedVisibility(true);
                        this.ExportMoreMenuItem.Visible = true;
                        this.EditorMenuSeparatorFour.Visible = true;
                    }

                }
                #endregion ShowingPermissibleOptionsBasedOnClient
                // The menu is placed at a fixed offset from the layout container and the main
                // panel height, not at the mouse position.
                this.EditorContextMenu.Show(this, new Point(LayoutTable.Controls.Container.Right + 70, (40 + LayoutTable.Controls.Container.Location.Y + mainPanel.Height)));
            }
        }

        /// <summary>
        /// Task list double click - opens editor for taskfiles
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OpenSelectedTask(object sender, EventArgs e)
        {
            try
            {
                // With no selection, the else branch below opens an empty editor instead.
                if (this.taskListView.SelectedIndices.Count > 0)
                {
                    // Unlike OpenSelectedItem, this does not check the index against
                    // taskItems.Count first. An out-of-range index lands in the catch, which shows
                    // the open-failed message.
                    string selectedItemInTaskList = this.taskItems[this.taskListView.SelectedIndices[0]].GetPath();

                    // An entry with an empty path cannot be opened, so the user is told to
                    // double-click a task file.
                    if (selectedItemInTaskList.Length <= 0)
                    {
                        MessageBox.Show(Strings.DoubleClickTaskFile, AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }

                    FileInfo selectedFileInfo = new FileInfo(selectedItemInTaskList);

                    // Native task files go to the built-in editor. Every other extension is sent
                    // by the switch to a matching handler.
                    if (selectedFileInfo.Extension == EnvironmentVariables.EXT_TASKFILE)
                    {
                        Global.OpenEditor(selectedItemInTaskList);
                    }
                    else
                    {
                        // The case labels are ordinary string comparisons and so case-sensitive.
                        // For example, ".JS" does not match ".js" and falls through to the default
                        // shell launch.
                        switch (selectedFileInfo.Extension)
                        {
                            case ".exe":
                                MessageBox.Show(
                                    "cannot launch " + selectedItemInTaskList +
                                    ". Support for executable file launch is planned in future releases.", AppResources.AppStrings.ProductTitle,
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                                break;
                            case ".js":
                                Workflow.ArchiveOpenHandler.Open(selectedItemInTaskList);
                                break;
                            case ".py":
                                Orchestration.FileOpenHandler.Open(selectedItemInTaskList);
                                break;
                            case ".cs":
                                ReportRegistry.DocumentOpener.Open(selectedItemInTaskList, false, false);
                                break;
                            case ".url":
                            case ".lnk":
                                // Shortcut and URL files are passed to explorer, which resolves
                                // them.
                                System.Diagnostics.Process.Start("explorer", selectedItemInTaskList);
                                break;
                            case ".aarunsuite":
                                // The shared run-suite dictionary is created lazily, so
                                // RunSuiteManager finds it non-null before it is constructed.
                                if (RunSuiteManager.RunSuites == null)
                                    RunSuiteManager.RunSuites = new Dictionary<string, TA.Main.RunSuiteEditor.frmRunSuiteEditor>();

                                new RunSuiteManager(selectedItemInTaskList);
                                break;
                            default:
                                // Anything unrecognised is started through the shell, which uses
                                // the file type's associated program.
                                System.Diagnostics.Process.Start(selectedItemInTaskList);
                                break;
                        }
                    }
                }
                else
                {
                    Global.OpenEditor("");
                }
            }
            catch (Exception exception)
            {
                // The user sees a generic message while the log keeps the exception details.
                MessageBox.Show(Strings.UnableToOpenFile_ErrorMessage, AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Log.Write(Log.Modules.MainForm, Log.LogTypes.Error, Strings.opeThrowsExceptionErrMsg, string.Empty, exception);
            }

        }

        /// <summary>
        /// Action requested - opens a file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>  
        private void OnActionRequested(object sender, System.EventArgs e)
        {
            // sender and args are not passed on; OnOpenFileClick receives two nulls.
            this.OnOpenFileClick(null, null);
        }

        /// <summary>
        /// Activation button click event. displays dialog to run activation.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ValidateLicense(object sender, EventArgs e)
        {
            try
            {
                // Installing a license needs elevation, so the wizard is not started if the UAC
                // check fails.
                if (Routines.CheckUACStatus(" to open the activation wizard") == false)
                {
                    return;
                }

                // Three outcomes are handled. An empty or null status exits the application, any
                // status other than "success" (case-insensitive) is shown as an error, and
                // "success" needs no further action.
                string liceStatus = CommonMethods.InstallLicense();

                if (string.IsNullOrEmpty(liceStatus))
                {
                    this.ShowMessage(Strings.appExitMsg + Routines.GetProductTitle(), MessageBoxIcon.Asterisk);
                    // The flag is set before Application.Exit so the exit is allowed to go
                    // through.
                    CommonMethods.allowExitApplication = true;
                    Application.Exit();
                }
                else if (liceStatus.ToLower().Equals("success") == false)
                {
                    this.ShowMessage(liceStatus, MessageBoxIcon.Error);
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.MainForm, Log.LogTypes.Error, "Throws Exception in buttonActivate_Click in TA-Main.frmMain.cs", string.Empty, ex);
                // Unlike the other handlers here, this one logs the exception and then rethrows it
                // to the caller.
                throw ex;
            }
        }

        /// <summary>
        /// Shows a message box with the product title
        /// </summary>
        /// <param name="inner">the message</param>
        /// <param name="icon">the message box icon</param>
        private void ShowMessage(string inner, MessageBoxIcon icon)
        {
            // The title comes from Routines.GetProductTitle, while the other message boxes in this
            // class use AppResources.
            MessageBox.
                Show(inner, Routines.GetProductTitle(), MessageBoxButtons.OK, icon);
        }


        /// <summary>
        /// Initialize the display.
        /// </summary>        
        private void InitializeMainForm()
        {
            try
            {
                // The per-user desktop settings key decides which toolbar image is used.
                RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Control Panel\Desktop");

                /* Use the scaled toolbar image when DPI scaling is set.  */
                if (rk != null)
                {
                    // Only an exact "0" keeps the default image. A missing value is null, which is
                    // not equal to "0", so the scaled image is used.
                    if ("0" != (string)rk.GetValue("Win8DpiScaling"))
                    {
                        this.MainMenu.BackgroundImage = Routines.GetImage(Strings.Maintoolbar5);
                    }
                }

                // The list view is prepared before LoadColumns, which adds its columns.
                this.IntializeListView();

                // Invoke runs LoadColumns synchronously on the form's UI thread, and the call
                // returns only when it has finished.
                this.Invoke(new MethodInvoker(this.LoadColumns));

                //supported file extensions

                this.excludedNames = Routines.GetProductExensions();

                // excludedNames is changed in place, so this method should run once per load. A
                // second call would prefix the patterns again.
                for (int i = 0; i < this.excludedNames.Length; i++)
                {
                    // Each extension becomes a search pattern, so ".abc" becomes "*.abc".
                    this.excludedNames[i] = "*" + this.excludedNames[i];
                }

                // The tree context is set up before the tree is reloaded.
                this.Invoke(new MethodInvoker(InitializeTreeContext));

                this.Invoke(new MethodInvoker(ReloadDirectoryTree));

                // A new handler is added on each call, so ShowPermittedButtons runs whenever the
                // server raises ClientStatus.
                Global.svrCommunication.ClientStatus += new ServerCommunicationMethods.delClientOnline(this.ShowPermittedButtons);

                Cursor M_Cursor = null;
                // The cursor is built from an embedded resource. One Cursor instance is shared by
                // all the controls set below.
                using (MemoryStream ms = new MemoryStream(Resources.H_POINT))
                {
                    M_Cursor = new Cursor(ms);
                }

                this.addButton.Cursor = M_Cursor;
                this.actionButton.Cursor = M_Cursor;
                this.exitButton.Cursor = M_Cursor;
                this.PrimaryCommandButton.Cursor = M_Cursor;
                this.SecondaryCommandButton.Cursor = M_Cursor;
                this.ToolbarCommandButton.Cursor = M_Cursor;
                this.LastCommandButton.Cursor = M_Cursor;
                this.PlayButton.Cursor = M_Cursor;
                this.LaunchButton.Cursor = M_Cursor;
                this.VersionLabel.Cursor = M_Cursor;
                this.TitleLabel.Cursor = M_Cursor;
                this.UserLabel.Cursor = M_Cursor;
                this.InfoLabel.Cursor = M_Cursor;
                this.MainButton.Cursor = M_Cursor;
                this.HomeButton.Cursor = M_Cursor;

                Automation.Common.ROI.ROILogClass lobjROILOg = new Automation.Common.ROI.ROILogClass();
                // An empty value means no rate has been stored, and the label then shows the
                // savings-available text.
                string lstrValue = lobjROILOg.GetROIValueFromSettings();

                if (lstrValue == string.Empty)
                {
                    this.InfoLabel.Text = TA.Main.Strings.SavingsAvailble;
                }
                else
                {
                    // The label text is built from the currency prefix, the stored value and the
                    // hourly-rate suffix.
                    this.InfoLabel.Text = TA.Main.Strings.CurrencyInfo + lstrValue + TA.Main.Strings.HourlyRate;
                }

                //CloseSplash is defined as global variable
                Global.CloseSplashScreen = true;
                // The message loop is pumped before and after a short sleep, so pending window
                // messages, including any that respond to the splash flag, are handled before the
                // form becomes opaque.
                Application.DoEvents();
                Application.DoEvents();
                Application.DoEvents();
                Thread.Sleep(10);
                Application.DoEvents();
                Application.DoEvents();
                Application.DoEvents();
                // Form.Opacity ranges from 0.0 to 1.0, and larger values are clamped, so 100 makes
                // the form fully opaque.
                this.Opacity = 100;

                // BeginInvoke queues the startup dialogs to run after this method and the Load
                // event return. Otherwise the window is hidden.
                if (this.CommandLinePending == true)
                {
                    this.BeginInvoke(new MethodInvoker(this.ShowStartupDialogs));
                }
                else
                {
                    this.Hide();
                }

                // Trial builds show the trial-status text on this menu item instead of the
                // activation text.
                this.reportMenuItem.Text = Routines.IsTrialVersion() ? Strings.trialStatus : Strings.activationMenu;
            }
            catch (Exception ex)
            {
                // The message box title joins the product title and the init-display error text.
                MessageBox.Show(ex.Message, AppResources.AppStrings.ProductTitle + Strings.InitDispError, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// Main form load event - initializes the display
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnMainFormLoad(object sender, EventArgs e)
        {
            // All startup work is done in this one call from the Load event.
            this.InitializeMainForm();

        }
        #endregion Other Methods

        #region Helper Methods

        /// <summary>
        /// Method to show the startup dialogs
        /// </summary>
        private void ShowStartupDialogs()
        {
            // While setup is running, the options dialog opens first. Permitted buttons are
            // refreshed afterwards because options may have changed.
            if (ApplicationSetup.ApplicationPathInstaller.isSetupRunning == true)
            {
                //Showing the Options Form
                frmOptions options = new frmOptions();
                options.OptionSetectedfrmPropertyBtn = "btnOptions";
                options.ShowDialog();
                this.ShowPermittedButtons();
            }
            if (taskListView.Items.Count > 0)
            {
                try
                {
                    // The first task is selected and scrolled into view, so keyboard actions have
                    // a target at once.
                    taskListView.SelectedIndices.Add(0);
                    taskListView.EnsureVisible(0);
                    taskListView.Focus();
                }
                catch (Exception Ex)
                {
                    // A failure to select is logged with an empty message and the remaining
                    // startup dialogs still run.
                    Log.Write(Log.Modules.MainForm, Log.LogTypes.Error, "", string.Empty, Ex);
                }
            }


            // Show Getting Started dialog
            if (ProductConfiguration.GetValue(ProductComponents.Studio, ConfigConstants.SettingsSectionName, ConfigConstants.SkipGettingStartedPage, ConfigConstants.ValueFalse).Equals(ConfigConstants.ValueFalse))
            {
                // The setting defaults to false when missing, so the Getting Started dialog
                // appears unless it has been explicitly skipped.
                frmGettingStarted gettingStarted = new frmGettingStarted();
                gettingStarted.ShowDialog();
            }

        }

        /// <summary>
        /// Method to Launch Editor
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="openSelectedFileInEditor"></param>
        /// <param name="startRecording"></param>
        /// <param name="startWebRecording"></param>
        private void HandleStartAction(string filePath, bool openSelectedFileInEditor, bool startRecording, bool startWebRecording)
        {
            // For TAI and Studio products, a connected client without create permission ends the
            // method silently. Without client info, the method goes on.
            if (Routines.GetProductType() == Routines.ProductTypes.TAI || Routines.GetProductType() == Routines.ProductTypes.Studio)
            {
                if (Global.ClientInfo != null)
                {
                    if (Global.ClientInfo.PermissionsGranted.IsCreatePermitted == false)
                    {
                        return;
                    }
                }
            }

            // At most one action runs. A file path comes first, then the editor, native recording
            // and web recording flags in that order.
            if (!string.IsNullOrEmpty(filePath))
            {
                if (File.Exists(filePath))
                {
                    // An existing file only causes the tree to be refreshed for its path.
                    this.RefreshTreeForPath(filePath);
                }
                else
                {
                    MessageBox.Show(Strings.TaskDoesnotExist + filePath, AppResources.AppStrings.ProductTitle + Strings.CannotOpenEditor, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // The missing file is removed from the recent-tasks list, matched by its
                    // relative path, so it is not offered again.
                    UserConfiguration.DeleteEntryInFixedList(ProductComponents.EditorX, RecentlyUsed.TaskFilesListName, Routines.ConvertToRelativePath(filePath));
                }
            }
            else if (openSelectedFileInEditor == true)
            {
                /*
                * launching editor
                * */
                Global.OpenEditor("");
            }
            else if (startRecording == true)
            {
                /*
                * recording with native recorder
                * */
                StartRecording();
            }
            else if (startWebRecording == true)
            {
                /*
                * recording with web recorder
                * */
                TA.Main.WebRecorder.WebRecorder.ObjMainForm = this;
                // The main form reference is given to the web recorder before the form hides, so
                // the recorder can reach the form.
                this.Hide();
                TA.Main.WebRecorder.WebRecorder.StartWebRecorder();
            }
        }

        #endregion Helper Methods

        /// <summary>
        /// Opens the folder of the selected task
        /// </summary>
        public void LocateOnDiskInEditor()
        {
            try
            {
                // The index is checked against both the selection and taskItems before the lookup.
                if (this.taskListView.SelectedIndices.Count > 0 && this.taskListView.SelectedIndices[0] < this.taskItems.Count)
                {
                    // Starting a directory path through the shell opens it in a folder window.
                    System.Diagnostics.Process.Start(Path.GetDirectoryName(this.taskItems[this.taskListView.SelectedIndices[0]].GetPath()));
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.MainForm, Log.LogTypes.Error, "Throws Exception in LocateOnDiskInEditor in frmMain.cs", string.Empty, ex);
            }
        }

        /// <summary>
        /// Method to rename file selected in editor
        /// </summary>
        public void RenameSelectedItemInEditor()
        {
            try
            {
                // The index test is extra, since SelectedIndices holds no negative values.
                if (this.taskListView.SelectedIndices.Count > 0 && this.taskListView.SelectedIndices[0] >= 0)
                {
                    // This checks the first entry of taskItems rather than the selected one.
                    if (this.taskItems[0] != null)
                    {
                        //GET FILE PATH
                        string fileSelected = this.taskItems[this.taskListView.SelectedIndices[0]].GetPath();

                        // The extension runs from the last dot to the end. A path without a dot
                        // makes Substring throw, and the outer catch logs it.
                        string extn = fileSelected.Substring(fileSelected.LastIndexOf('.'));
                        bool allowRename = true;
                        if (extn.Equals(EnvironmentVariables.EXT_TASKFILE) || extn.Equals(EnvironmentVariables.EXT_TEMPLATE))
                        {
                            // The reference check runs only when the task data folder appears
                            // after position zero in the path. Other files are renamed without a
                            // prompt.
                            if (fileSelected.IndexOf(EnvironmentVariables.TaskDataFolder) > 0)
                            {
                                if (extn.Equals(EnvironmentVariables.EXT_TASKFILE))
                                {
                                    // Any file found under the task's derived folder counts as a
                                    // reference to a run suite, and the user must confirm the
                                    // rename.
                                    FileInfo[] fileinfoCollection = this.FindTaskFiles(fileSelected);
                                    if (fileinfoCollection != null && fileinfoCollection.Count() > 0)
                                    {
                                        if (System.Windows.Forms.MessageBox.Show(string.Format("This task is referenced in at least one runsuite. " +
                                                                                "Renaming this task would cause unexpected results when executing the runsuite." + Environment.NewLine +
                                                                                "Are you sure?"), Routines.GetProductTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            allowRename = true;
                                        }
                                        else
                                        {
                                            allowRename = false;
                                        }
                                    }
                                    else
                                    {
                                        allowRename = true;
                                    }
                                }
                                else
                                {
                                    // Templates use the same lookup, and the warning covers tasks
                                    // derived from the template.
                                    FileInfo[] fileinfoCollection = this.FindTaskFiles(fileSelected);
                                    if (fileinfoCollection != null && fileinfoCollection.Count() > 0)
                                    {
                                        if (System.Windows.Forms.MessageBox.Show(string.Format("This template is referenced in a  publicly shared task. " +
                                                                                "Renaming this template would breakup its child tasks from the template." + Environment.NewLine +
                                                                                "Are you sure?"), Routines.GetProductTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.Yes)
                                        {
                                            allowRename = true;
                                        }
                                        else
                                        {
                                            allowRename = false;
                                        }
                                    }
                                    else
                                    {
                                        allowRename = true;
                                    }
                                }
                            }
                        }
                        if (allowRename)
                        {
                            // store task before renaming
                            this.previousReportPath = this.taskItems[this.taskListView.SelectedIndices[0]].GetPath();

                            using (frmRenameTask changeNameForm = new frmRenameTask(this.taskItems[this.taskListView.SelectedIndices[0]].GetPath()))
                            {
                                changeNameForm.ShowDialog();

                                // Cleanup and the panel update happen only when the dialog closes
                                // with OK.
                                if (changeNameForm.DialogResult.Equals(System.Windows.Forms.DialogResult.OK))
                                {
                                    try
                                    {
                                        // The build folder path is the old path with the task
                                        // extension replaced. Replace changes every occurrence in
                                        // the path, not only the suffix.
                                        string rlBuildDir = this.previousReportPath.Replace(EnvironmentVariables.EXT_TASKFILE, EnvironmentVariables.ExtBuild);

                                        // Failures while deleting the build folder are ignored, so
                                        // the rename counts as done even if old build files
                                        // remain.
                                        if (Directory.Exists(rlBuildDir))
                                        {
                                            Directory.Delete(rlBuildDir, true);
                                        }
                                    }
                                    catch
                                    {
                                    }

                                    if (this.taskListView.SelectedIndices.Count > 0)
                                    {
                                        // The properties panel gets the path currently held by the
                                        // selected taskItems entry.
                                        this.propertiesPanel._taskFilePath = this.taskItems[this.taskListView.SelectedIndices[0]].GetPath();
                                    }
                                }
                            }
                        }

                    }
                }
            }
            catch (Exception exception)
            {
                Log.Write(Log.Modules.MainForm, Log.LogTypes.Error, AAConstants.FileRenameMainFrm, string.Empty, exception);
            }
            finally
            {
                // The cursor is reset even when the rename fails.
                this.Cursor = Cursors.Default;
            }
        }


        /// <summary>
        /// Looks for files under a folder derived from the selected file's path. It returns null
        /// when the folder is missing or an error occurs, and the callers test for null.
        /// </summary>
        private FileInfo[] FindTaskFiles(string selectedFile)
        {
            FileInfo[] fileinfoCollection = null;
            string taskExPattern = "*" + EnvironmentVariables.EXT_BIN_TASKFILE;
            string templateExPattern = "*" + EnvironmentVariables.EXT_BIN_TEMPLATE;
            string extToBeSearched = string.Empty;
            string replaceTaskToSearch = string.Empty;
            try
            {
                // The extension is lowercased before the comparisons. If it matches neither
                // branch, both patterns stay empty.
                string extn = System.IO.Path.GetExtension(selectedFile);
                if (extn.ToLower() == EnvironmentVariables.EXT_TASKFILE)
                {
                    // Task files use the backslash pattern with the binary task folder name, and
                    // templates use "_" with the binary template folder name.
                    extToBeSearched = AAConstants.BackSlashString;
                    replaceTaskToSearch = taskExPattern;
                }
                else if (extn.ToLower() == AAConstants.TemplateExtension)
                {
                    extToBeSearched = "_";
                    replaceTaskToSearch = templateExPattern;
                }

                // The folder path is made by replacing ".ext" with "." and the pattern. The result
                // is also kept in the directoryPath field, which other code can read.
                this.directoryPath = selectedFile.Replace(EnvironmentVariables.DOTSTRING + extn, EnvironmentVariables.DOTSTRING + replaceTaskToSearch);

                if (System.IO.Directory.Exists(this.directoryPath))
                {
                    DirectoryInfo directoryinfo = new DirectoryInfo(this.directoryPath);
                    // The search covers every subdirectory, and the caller only uses how many
                    // files it finds.
                    fileinfoCollection = directoryinfo.GetFiles("*" + extToBeSearched, System.IO.SearchOption.AllDirectories);
                }
                return fileinfoCollection;
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.MainForm, Log.LogTypes.Error, "Throws Exception in GetChildFilesForSelectedTask - TAMain - FrmMain.cs", string.Empty, ex);
                return fileinfoCollection;
            }
            }
        /// <summary>
        /// Reload requested - shows the new test dialog
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReloadRequested(object sender, System.EventArgs e)
        {
            // true is passed to ShowNewTestDialog on every reload.
            this.ShowNewTestDialog(true);
        }

        /// <summary>
        /// Method to Launch Recorder
        /// </summary>
        private void StartRecording()
        {
            // A new recorder is made for each run, and nothing changes if it declines to start.
            StandardRecorder recorder = new StandardRecorder();

            if (recorder.IsRecordingStart() == false)
            {
                return;
            }

            // UnRegistering the previous Hot Keys.
            this.UnregisterStartRecordingHotkey();

            //RegisteringStopRecordingHotKeys
            this.RegisterHotkeyForStopRecording();

            // The main form is hidden so it is not part of the recorded screen activity.
            this.Hide();

            // Showing Recordingform
            this.recording = new Recording(recorder, this);

            // End Delegate subscription
            this.recording.delStopRecording += new Recording.stopRecordingEvent(this.UnregisterStopRecordingHotkey);

            // Showing Recordingform
            this.recording.Show();
            // The recording form stays on top of the windows being recorded.
            this.recording.TopMost = true;

            // Start Recording Operation
            recorder.StartRecording(this.recording.Handle, this.recording.Handle);
        }

        /// <summary>
        /// Method to Launch SMART Recorder
        /// </summary>
        private void StartSmartRecorder()
        {
            try
            {
                //Create object of SMARTRecorder and Launces it.
                this.smartRecorder = new SMARTRecorder();
                // The main form is set before OpenSMARTRecorder so the recorder can refer back to
                // it once open.
                this.smartRecorder.mainForm = this;
                this.smartRecorder.OpenSMARTRecorder();
            }
            catch (Exception ex)
            {
                // A launch failure is only logged, and the main form stays as it was.
                Log.Write(Log.Modules.MainForm, Log.LogTypes.Error, "Throws Exception in OpenSMARTRecorder in frmMain.cs", string.Empty, ex);
            }

        }

        /// <summary>
        /// New editor click - opens an empty editor
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnNewEditorClick(object sender, System.EventArgs e)
        {
            // The empty path opens the editor with no file, as in OpenSelectedTask with no
            // selection.
            Global.OpenEditor("");
        }

        /// <summary>
        /// Task list click - minimizes to tray
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnTaskListClick(object sender, System.EventArgs e)
        {
           // A click on the task list moves the window to the tray.
           this.MinimizeToTray();
        }

        /// <summary>
        /// Saves the current column widths of the task list
        /// </summary>
        private void SaveColumnSettings()
        {
            try
            {

                // The stored list is read, the widths are updated in place and the whole list is
                // written back.
                List<string> colList = new List<string>();
                DisplayColumns dCol = new DisplayColumns();
                colList = dCol.GetColurmList();
                for (int i = 0; i < colList.Count; i++)
                {
                    // The header text before the first pipe is matched against column headers. An
                    // entry without a pipe throws here, and the catch below then skips saving
                    // every column.
                    this.CurrentColumnIndex = colList[i].Substring(0, colList[i].IndexOf("|"));
                    // A stored entry with no matching column header keeps its old width.
                    for (int j = 0; j < taskListView.Columns.Count; j++)
                    {
                        if (this.taskListView.Columns[j].Text.Equals(this.CurrentColumnIndex))
                        {
                            // Entries have the form "header|width@rest", and only the width
                            // between '|' and '@' is replaced. For example, "Name|120@0" with
                            // the column now 150 px wide becomes "Name|150@0".
                            string[] strOne = colList[i].Trim().Split('|');
                            // An entry without '@' has no pos[1], so the rebuild below throws and
                            // the catch skips the save.
                            string[] pos = strOne[1].Trim().Split('@');
                            pos[0] = this.taskListView.Columns[j].Width.ToString();
                            colList[i] = strOne[0] + "|" + pos[0] + "@" + pos[1];
                            break;
                        }
                    }
                }
                // Nothing is written if any entry failed to parse above.
                dCol.AddColumnSetting(colList);

            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.MainForm, Log.LogTypes.Error, "Throws Exception in DisplayCustomizeColdetails in frmMain.cs", string.Empty, ex);

            }

        }

        /// <summary>
        /// Reload list click - launches the web recorder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnReloadListClick(object sender, System.EventArgs e)
        {
            // The handler for reloading the list starts the web recorder.
            this.LaunchWebRecorder();
        }

        /// <summary>
        /// Locate click - shows the object recorder
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnLocateClick(object sender, System.EventArgs e)
        {
            // The locate action opens the object recorder.
            this.ShowObjectRecorder();
        }

    }
}
