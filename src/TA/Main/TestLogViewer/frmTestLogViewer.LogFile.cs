/*
 * Loads a test log file into a virtual-mode list view, filters its entries and draws status flags
 * beside them. The constructor stores the log path, and OnFormLoad keeps the form hidden while
 * CheckTaskAccess opens the owning task and, if a password is needed, shows a login dialog. If
 * access is granted, OnFormLoad sets up cursors, columns and flag images and calls
 * StartBackgroundLoad. StartBackgroundLoad stops any load still running through closeRequested,
 * isBusy and loadThread, passes a freshly opened TestLogFile to LogFileLoader.Apply on the UI
 * thread, then starts a new thread on ReloadLogFile. LoadLogFileData copies each TestLog record
 * into allEntries and, when ShouldIncludeEntry accepts it, into entries, sending list-size updates
 * through Invoke. OnRetrieveVirtualItem and OnDrawSubItem read entries by row index, while
 * FilterEntries rebuilds entries from a given list under the current display flags.
 */
using Automation.Common;
using Automation.Core.CommonFiles.TestLog;
using Automation.Core.CommonFiles.VisualLog;
using Automation.Core.Shared;
using Automation.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using TA.CustomControls;
using TA.EditorX.UI;
using Automation.Core.TaskModel;

namespace TA.Main.TestLogViewer

{
    public partial class frmTestLogViewer : Form
    {
        /// <summary>
        /// Reads and writes the redFlagImage field. OnDrawSubItem draws it for failed checkpoints
        /// and sizes every flag it draws from this image's width and height.
        /// </summary>
        public Image RedFlageImage
        {
            get { return redFlagImage; }
            set { redFlagImage = value; }
        }

        /// <summary>
        /// Reads and writes the errorIcon field; OnDrawSubItem draws it for passed checkpoints.
        /// </summary>
        public Image GreenFlageImage
        {
            get { return errorIcon; }
            set { errorIcon = value; }
        }

        /// <summary>
        /// Reads and writes the infoIcon field; OnDrawSubItem draws it for non-checkpoint entries
        /// that carry error text.
        /// </summary>
        public Image YellowFlageImage
        {
            get { return infoIcon; }
            set { infoIcon = value; }
        }

        /// <summary>
        /// Reads and writes the verboseIcon field; OnDrawSubItem draws it for entries whose only
        /// mark is a warning.
        /// </summary>
        public Image WarningImage
        {
            get { return verboseIcon; }
            set { verboseIcon = value; }
        }

        /// <summary>
        /// Path of the task file that the test log belongs to.
        /// </summary>
        public string TaskFilePath
        {
            // Backed by the searchText field, which CheckTaskAccess also passes straight to the
            // login dialog, so both read the same path.
            get { return searchText; }
            set { searchText = value; }
        }

        /// <summary>
        /// Initializing Form and locating test log file as per Class Property
        /// </summary>
        public frmTestLogViewer(string FilePath)
        {
            // The index fields start at -1 to mean no row yet; a selectedIndex of -1 makes the
            // first real selection count as a change in OnSelectionChanged. All four filter flags
            // start on, so ShouldIncludeEntry accepts every kind of entry at first.
            logFilePath = String.Empty;
            selectedIndex = -1;
            includeWarnings = true;
            includeCheckpointPass = true;
            showErrors = true;
            showWarnings = true;
            editCellColumn = -1;
            editCellRow = -1;
            lastRowIndex = -1;
            entryIndex = -1;
            maxPreviewEntries = 10;
            TaskFilePath = string.Empty;


            this.InitializeComponent();
            // The path is stored only after InitializeComponent, so designer setup runs with the
            // empty logFilePath set above; StartBackgroundLoad later opens this path.
            logFilePath = FilePath;
        }

        private void OnFormLoad(object sender, EventArgs e)
        {
            try
            {
                // The form stays invisible while CheckTaskAccess may show a login dialog, and it
                // is closed without ever being shown if access is refused.
                Opacity = 0;
                if (CheckTaskAccess() == false)
                {
                    Close();
                    return;
                }
                Opacity = 100;

                refreshButton.ButtonBackGroundImage = Routines.GetImage("Close_Button");
                Icon = Routines.GetWindowIcon();
                Cursor _olderHandCursor = null;
                // One cursor is built from the embedded resource and shared by the four clickable
                // controls below; the stream is disposed as soon as the cursor exists.
                using (MemoryStream handCursorStream = new MemoryStream(TA.Main.Properties.Resources.H_POINT))
                {
                    _olderHandCursor = new Cursor(handCursorStream);
                }

                this.previewViewer.Cursor = _olderHandCursor;
                this.nextImageViewer.Cursor = _olderHandCursor;
                this.clearButton.Cursor = _olderHandCursor;
                this.refreshButton.Cursor = _olderHandCursor;

                // Both preview viewers are pinned to fixed pixel positions at the same height, 267
                // pixels apart horizontally.
                previewViewer.Location = new Point(17, 315);
                nextImageViewer.Location = new Point(284, 315);

                // Columns are created before any rows can arrive, because OnDrawSubItem finds the
                // line-number column by its header text.
                InitializeColumns();
                this.headerPanel.HelpIndexRounded = 5300;

                // Flag images are loaded before StartBackgroundLoad so they exist when the first
                // rows are drawn; OnDrawSubItem reads RedFlageImage.Width, which needs that image
                // set.
                RedFlageImage = Routines.GetImage("Flage_Red");
                GreenFlageImage = Routines.GetImage("Flage_Green");
                YellowFlageImage = Routines.GetImage("Flage_Yellow");
                WarningImage = Routines.GetImage("Exclamation");

                // The detail area starts hidden. Calling OnSelectionChanged with null arguments
                // then forces one UpdateDetails pass, since its null branch skips the index
                // comparison.
                HideDetailControls();
                StartBackgroundLoad();
                OnSelectionChanged(null, null);
            }
            catch (Exception ex)
            {
                // Any setup failure is only logged, so the form stays open in whatever state it
                // had reached.
                Log.Write(Log.Modules.UI, Log.LogTypes.ErrorLog, TViewerConstants.TESTLOG_LOADING_ERROR, string.Empty, ex);
            }
        }

        /// <summary>
        /// Returns true when the task at TaskFilePath may be viewed. That holds when the task needs
        /// no password for opening test logs, or when the login dialog returns OK and the task it
        /// hands back has no error message. Each normal path closes the task before returning, and
        /// an exception is logged and counts as a refusal.
        /// </summary>
        private bool CheckTaskAccess()
        {
            try
            {
                Task taskFile = new Task(TaskFilePath, TaskOpenModes.CheckOutIncremential);
                if (taskFile.IsPasswordRequired(PasswordOptions.InvokeTestLog))
                {
                    DialogResult result = DialogResult.Cancel;
                    frmLoginBoxUI loginBox = new frmLoginBoxUI(taskFile, TaskOpenModes.CheckOut);
                    loginBox.FilePath = searchText;
                    loginBox.TopMost = true;
                    loginBox.ShowInTaskbar = false;

                    result = loginBox.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        // The dialog may hand back a different task instance. The first instance
                        // is closed only when it is not the same object, so this method does not
                        // close one instance twice.
                        Task openedTask = taskFile;
                        taskFile = ((frmLoginBoxUI)loginBox).Task;
                        if (!ReferenceEquals(openedTask, taskFile))
                        {
                            openedTask.Close();
                        }
                        // A non-blank error message on the returned task means the login did not
                        // yield a usable task, so the message is shown and access is refused.
                        if (taskFile.LastErrorMessage.Trim().Length > 0)
                        {
                            MessageBox.Show(taskFile.LastErrorMessage, TViewerConstants.FILE_LOAD_ERROR_, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            taskFile.Close();
                            return false;
                        }
                        taskFile.Close();
                        return true;
                    }
                    else
                    {
                        // Cancelling or closing the login dialog refuses access.
                        taskFile.Close();
                        return false;
                    }
                }
                else
                {
                    taskFile.Close();
                    return true;
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.UI, Log.LogTypes.ErrorLog, TViewerConstants.INTIALIZE_CORPORATE_BRAND, string.Empty, ex);
                return false;
            }
        }

        /// <summary>
        /// Decides from the four display flags whether an entry appears in the filtered list.
        /// Checkpoint passes follow includeCheckpointPass, checkpoint failures follow showErrors,
        /// and any other entry without a warning follows showWarnings. An entry with a warning that
        /// has not been accepted yet gets a second chance through includeWarnings. For example, a
        /// non-checkpoint entry with a warning matches none of the first three branches and takes
        /// includeWarnings, and a passed checkpoint with a warning still shows when
        /// includeCheckpointPass is off but includeWarnings is on.
        /// </summary>
        private bool ShouldIncludeEntry(TestLogEntry tempLogEntry)
        {
            bool blnIsDisplayable = false;
            // The group name and status are lower-cased before comparison, so their letter case in
            // the log does not affect the match.
            if (tempLogEntry.Groupname.ToLower().Contains(TViewerConstants.CHECKPOINT_) && tempLogEntry.Status.ToLower() == Constants.PASSED_TEXT)
            {
                blnIsDisplayable = includeCheckpointPass;
            }
            else if (tempLogEntry.Groupname.ToLower().Contains(TViewerConstants.CHECKPOINT_) && tempLogEntry.Status.ToLower() == Constants.FAILED_TEXT)
            {
                blnIsDisplayable = showErrors;
            }
            else if (string.IsNullOrEmpty(tempLogEntry.Warning))
            {
                blnIsDisplayable = showWarnings;
            }
            if (!string.IsNullOrEmpty(tempLogEntry.Warning) && !blnIsDisplayable)
            {
                blnIsDisplayable = includeWarnings;
            }
            return blnIsDisplayable;
        }

        /// <summary>
        /// Rebuilds entries from testLogList with ShouldIncludeEntry while a loading form is shown,
        /// and a null list leaves entries empty. The list size is refreshed through Invoke after
        /// every accepted entry, and RefreshListAndSelectFirst runs once at the end. Because Invoke
        /// runs the call on the UI thread, this also works from another thread. Exceptions are
        /// swallowed, and the loading form is closed in every case.
        /// </summary>
        private void FilterEntries(List<TestLogEntry> testLogList)
        {
            MethodInvoker oInvoker = null;
            MethodInvoker oMethodInvoker = null;
            try
            {
                loadingForm = new frmLoading();
                loadingForm.Show();
                // DoEvents lets the loading form paint before the filtering loop keeps the thread
                // busy.
                Application.DoEvents();

                // An existing list is cleared in place rather than replaced, so anything holding
                // the same list object sees the new contents.
                if (entries == null)
                {
                    entries = new List<TestLogEntry>();
                }
                else
                {
                    entries.Clear();
                }
                if (testLogList != null)
                {
                    foreach (TestLogEntry tempLogEntry in testLogList)
                    {
                        if (this.ShouldIncludeEntry(tempLogEntry))
                        {
                            this.entries.Add(tempLogEntry);
                            oInvoker = new MethodInvoker(UpdateListSize);
                            this.logListView.Invoke(oInvoker);
                        }
                    }
                }

                oMethodInvoker = new MethodInvoker(RefreshListAndSelectFirst);
                this.Invoke(oMethodInvoker);
            }
            catch (Exception)
            {
            }
            finally
            {
                loadingForm.Close();
                loadingForm.Dispose();
            }
        }

        /// <summary>
        /// This method will hide all status & image controls
        /// </summary>
        private void HideDetailControls()
        {
            errorCaptionLabel.Visible = false;
            errorLabel.Visible = false;
            descriptionTextBox.Visible = false;
            detailsButton.Visible = false;
            screenshotViewer.Visible = false;
            detailsGrid.Visible = false;
            countLabel.Visible = false;
            labelMessage.Visible = false;
            labelCheckpoint.Visible = false;
            previewViewer.Visible = false;
            nextImageViewer.Visible = false;

        }

        /// <summary>
        /// Reads the test log at filePath into allEntries and the filtered entries list, and
        /// returns true on success. It works with StartBackgroundLoad and OnOpenFileClick through
        /// isBusy and closeRequested: the record loop stops early when closeRequested is set. The
        /// finally block always re-enables controls, clears isBusy and closes the log file. UI work
        /// goes through Invoke, so the method can run on the load thread.
        /// </summary>
        public bool LoadLogFileData(string filePath)
        {
            TestLogFile log = null;
            MethodInvoker oInvoker = null;
            MethodInvoker oMethodInvoker = null;
            log = null;
            try
            {
                // Set first so StartBackgroundLoad and OnOpenFileClick can tell that a load is in
                // progress.
                isBusy = true;

                loadingForm = new frmLoading();
                loadingForm.Show();
                Application.DoEvents();

                log = new TestLogFile(filePath);

                this.entries = new List<TestLogEntry>();
                // The visual log path is derived from logFilePath, not from filePath: its test-log
                // folder part and file extension are replaced with the visual-log ones.
                string visualLogFile = this.logFilePath.Replace(FileExtensions.ProjectTestLogPath, FileExtensions.ProjectVisualLogPath);
                visualLogFile = visualLogFile.Replace(FileExtensions.TestLogFileExtension, FileExtensions.VisualLogFileExtenstion);
                try
                {
                    // The previous visual log is closed first, and a new one is opened only when
                    // the derived file exists. A failure here is logged, and loading goes on
                    // without the visual log.
                    if (visualLog != null)
                    {
                        visualLog.Close();
                    }
                    if (System.IO.File.Exists(visualLogFile))
                    {
                        visualLog = new VisualLogFile(visualLogFile);
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(Log.Modules.UI, Log.LogTypes.ErrorLog, TViewerConstants.VISUAL_LOG_UPDATE_FAILED, string.Empty, ex);
                }
                // isBusy was set above, so controls are disabled unless OnOpenFileClick cleared
                // the flag in the meantime.
                if (isBusy)
                {
                    SetControlsEnabled(false);
                }
                this.allEntries = new List<TestLogEntry>();
                TestLogs logs = log.Logs;
                foreach (TestLog log2 in logs)
                {
                    // StartBackgroundLoad or OnOpenFileClick sets closeRequested to end this load.
                    // Breaking out lets the finally block clear isBusy, which the wait loop in
                    // StartBackgroundLoad watches.
                    if (closeRequested)
                    {
                        break;
                    }
                    TestLogEntry temp = new TestLogEntry();
                    temp.StartTime = log2.StartTime;
                    temp.EndTime = log2.EndTime;
                    // Fixed trailing phrases are removed from the error and event texts before
                    // they are shown.
                    temp.Error = log2.Error.Replace(System.Environment.NewLine + "Problem in finding object", "");
                    temp.RunImageId = log2.TestRunImage;
                    temp.RecordImageId = log2.RecordedImage;
                    temp.LineNo = log2.Line;
                    temp.EventData = log2.EventData.Replace(":Problem in using object", "");
                    temp.Groupname = log2.GroupName;
                    temp.CommandName = log2.CommandName;
                    temp.Warning = log2.Warning;
                    temp.SMARTTip = log2.SMARTTip;

                    // Status is kept only for checkpoint groups, and other entries get an empty
                    // status, which is what the list shows in their last cell.
                    if (log2.GroupName.ToLower().Contains(TViewerConstants.CHECKPOINT))
                    {
                        temp.Status = log2.Status;
                    }
                    else
                    {
                        temp.Status = string.Empty;
                    }
                    temp.ObjectProperties = log2.ObjectProperty;
                    allEntries.Add(temp);
                    if (ShouldIncludeEntry(temp))
                    {
                        this.entries.Add(temp);
                    }
                    // Only the first ten entries each trigger a size update, so early rows appear
                    // without one cross-thread call per record. For example, with 500 records
                    // UpdateVirtualListSize runs 10 times and RefreshListSizeOnChange runs once
                    // after the loop.
                    if (allEntries.Count <= 10)
                    {
                        oInvoker = new MethodInvoker(UpdateVirtualListSize);
                        this.logListView.Invoke(oInvoker);
                    }
                }
                oMethodInvoker = new MethodInvoker(RefreshListSizeOnChange);
                this.logListView.Invoke(oMethodInvoker);
                // filteredEntries now refers to the same list object as allEntries; the list is
                // not copied.
                filteredEntries = allEntries;

                // SelectFirstEntry runs on the UI thread only after the final size refresh above.
                MethodInvoker delconstruct = new MethodInvoker(this.SelectFirstEntry);
                this.Invoke(delconstruct);
                return true;
            }
            catch (ThreadAbortException)
            {
                // An aborted load thread clears the list size on the UI thread and reports
                // failure.
                oInvoker = new MethodInvoker(ClearListSize);
                logListView.Invoke(oInvoker);
                return false;
            }
            catch (InvalidOperationException)
            {
                // Control.Invoke throws InvalidOperationException when the control has no window
                // handle, for example after the form has closed during a load; that case returns
                // false without logging.
                return false;
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.UI, Log.LogTypes.ErrorLog, TViewerConstants.ERROR_RECORDS_NOT_LOADED, string.Empty, ex);
                return false;
            }
            finally
            {
                // Runs on every exit, including a closeRequested break, so the controls are
                // enabled again and a caller waiting on isBusy is released.
                loadingForm.Close();
                loadingForm.Dispose();
                SetControlsEnabled(true);
                isBusy = false;
                if (log != null)
                {
                    log.Close();
                }
            }
        }

        /// <summary>
        /// Starts a fresh load of logFilePath. Any load still running is first told to stop and
        /// waited for. The file is then opened once for LogFileLoader.Apply on the UI thread and
        /// closed, and a new thread is started on ReloadLogFile.
        /// </summary>
        private void StartBackgroundLoad()
        {
            LogFileLoader loader = null;
            MethodInvoker oMethodInvoker = null;

            try
            {
                loader = new LogFileLoader();
                loader.owner = this;

                oMethodInvoker = new MethodInvoker(ShowLogFileName);
                this.Invoke(oMethodInvoker);

                // closeRequested makes a running LoadLogFileData leave its record loop. The wait
                // pumps messages with DoEvents instead of blocking, because the load thread's
                // Invoke calls need the UI thread to run them; a blocked UI thread would leave
                // both threads waiting on each other.
                if (isBusy || (loadThread != null && loadThread.IsAlive))
                {
                    closeRequested = true;
                    while (isBusy || (loadThread != null && loadThread.IsAlive))
                    {
                        Application.DoEvents();
                    }
                }

                // This TestLogFile is opened for the loader alone and is closed as soon as Apply
                // has returned.
                loader.tLogFile = new Automation.Core.CommonFiles.TestLog.TestLogFile(logFilePath, 0);
                this.Invoke(new MethodInvoker(loader.Apply));

                loader.tLogFile.Close();

                Application.DoEvents();

                loadThread = new Thread(new ThreadStart(ReloadLogFile));
                // closeRequested is reset only after the old thread has finished and before the
                // new one starts, so the new load is not stopped at its first record.
                closeRequested = false;

                loadThread.Start();
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.UI, Log.LogTypes.ErrorLog, TViewerConstants.LOG_RELOADED_FAILED, string.Empty, ex);
            }
        }

        /// <summary>
        /// This will return the action type of the log entry at the given index of the Log Grid.
        /// </summary>
        private TestLogActionType GetActionType(int LogGridSelectedIndex)
        {
            // Classifies the entry at the given index in entries. A checkpoint group is
            // CheckpointPass when its lower-cased status equals the pass text, and CheckpointFail
            // for any other status, including an empty one. A non-checkpoint entry is NormalFail
            // if it has error text, else Warning if it has a warning, else NormalPass, so error
            // text outranks a warning. The index must lie within entries.
            TestLogActionType actionType;
            if (entries[LogGridSelectedIndex].Groupname.ToLower().Contains(TViewerConstants.CHECKPOINT))
            {
                if (entries[LogGridSelectedIndex].Status.ToLower().Equals(TViewerConstants.PASSED_TEXT))
                {
                    actionType = TestLogActionType.CheckpointPass;
                }
                else
                {
                    actionType = TestLogActionType.CheckpointFail;
                }
            }
            else if (!string.IsNullOrEmpty(entries[LogGridSelectedIndex].Error))
            {
                actionType = TestLogActionType.NormalFail;
            }
            else if (!string.IsNullOrEmpty(entries[LogGridSelectedIndex].Warning))
            {
                actionType = TestLogActionType.Warning;
            }
            else
            {
                actionType = TestLogActionType.NormalPass;
            }
            return actionType;
        }

        /// <summary>
        /// Reset static labels
        /// </summary>
        private void ClearDetails()
        {
            // Caption labels get their constant texts back, value labels are blanked, and then
            // every detail control is hidden.
            StatusLabel.Text = "";
            ProjectLabel.Text = TViewerConstants.SUB_ACTION_NO;
            SnapshotLabel.Text = TViewerConstants.COMMAND_NO;
            ScreenshotLabel.Text = TViewerConstants.ACTION;
            MachineLabel.Text = "";
            OperatorLabel.Text = "";
            HideDetailControls();

        }

        /// <summary>
        /// Initializing List view with Column headers and setting Fulllrow selection property on
        /// </summary>
        private void InitializeColumns()
        {
            // The columns are rebuilt from scratch, so calling this again still gives the same
            // five columns.
            logListView.Columns.Clear();
            logListView.Columns.Add(TViewerConstants.LINE_NO_COL_HEADER, TViewerConstants.LINE_NO_COL_TITLE, 50);
            logListView.Columns.Add(TViewerConstants.EVENT_NAME_COL_HEADER, TViewerConstants.EVENT_NAME_COL_TITLE, 455);
            logListView.Columns.Add(TViewerConstants.START_TIME_COL_HEADER, TViewerConstants.START_TIME_COL_TITLE, 142);
            logListView.Columns.Add(TViewerConstants.END_TIME_COL_HEADER, TViewerConstants.END_TIME_COL_TITLE, 142);
            // This fifth column is only 1 pixel wide, which keeps it in place but out of sight;
            // OnRetrieveVirtualItem fills its cell with the entry's status.
            logListView.Columns.Add(TViewerConstants.PLAYBACK_INDEX_COL_HEADER, TViewerConstants.PLAYBACK_INDEX_COL_TITLE, 1);
            logListView.View = View.Details;
            logListView.FullRowSelect = true;
        }

        /// <summary>
        /// Lets the user pick another test log and loads it only if it lies under the product
        /// folder, its task file exists and CheckTaskAccess allows it.
        /// </summary>
        private void OnOpenFileClick(object sender, EventArgs e)
        {
            // A running load is told to stop here; StartBackgroundLoad waits for it to end before
            // the new load begins.
            if (isBusy)
            {
                isBusy = false;
                closeRequested = true;
                Application.DoEvents();
            }
            using (OpenFileDialog oFileDialog = new OpenFileDialog())
            {
                oFileDialog.Title = TViewerConstants.OPEN_TEST_LOG_TITLE;
                oFileDialog.Filter = TViewerConstants.OPEN_TEST_LOG_EXT_FILTER;
                oFileDialog.CheckFileExists = true;
                if (File.Exists(logFilePath))
                {
                    oFileDialog.InitialDirectory = Path.GetDirectoryName(logFilePath);
                }

                if (oFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string _path = "";
                    // When the marker is not in the chosen path, _path stays empty. When the text
                    // before the marker has no separator, LastIndexOf gives -1, Math.Max turns it
                    // into 0 and _path also becomes empty. In both cases the empty _path goes to
                    // the StartsWith check below, which rejects it for any non-empty product
                    // folder path.
                    int projectFilesIndex = oFileDialog.FileName.LastIndexOf(FileExtensions.ProjectFilesPath);
                    if (projectFilesIndex >= 0)
                    {
                        _path = oFileDialog.FileName.Substring(0, projectFilesIndex);
                        _path = _path.Substring(0, Math.Max(0, _path.LastIndexOf(Path.DirectorySeparatorChar)));
                    }
                    // Only logs whose results folder lies under the application path combined with
                    // the product name are accepted.
                    if (!_path.StartsWith(Path.Combine(Routines.GetApplicationPath(), Routines.GetProductName(false))))
                    {
                        MessageBox.Show(TViewerConstants.TEST_LOG_OUTSIDE_MAGIC_ALERT_MESSAGE + Routines.GetApplicationPath() + " of " + Routines.GetProductName(false) + " product", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // The text before the marker, cut back to its last separator, is the task's
                    // results folder; the task file is that folder with the task extension.
                    _path = _path + EnvironmentVariables.EXT_TASKFILE;
                    if (!File.Exists(_path))
                    {
                        MessageBox.Show(TViewerConstants.TASK_FILE_NOT_FOUND, AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }
                    // TaskFilePath is updated before the access check so that CheckTaskAccess
                    // opens the newly found task.
                    TaskFilePath = _path;

                    if (CheckTaskAccess())
                    {
                        // The current visual log is closed before the new load opens its own.
                        if (visualLog != null)
                        {
                            visualLog.Close();
                        }
                        // logFilePath changes only after access is granted, so a refusal keeps the
                        // current log loaded under its old path.
                        logFilePath = oFileDialog.FileName;

                        this.StartBackgroundLoad();
                    }
                }
            }
        }

        private void OnCancelClick(object sender, EventArgs e)
        {
            closeRequested = false;
            Close();
        }

        private void OnFormKeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the form the same way the cancel button does, and F1 opens help
            // through F2Support.
            if (e.KeyCode == Keys.Escape)
            {
                closeRequested = false;
                Close();
            }
            else if(e.KeyCode == Keys.F1)
            {
                F2Support.ShowHelpOnKeyDown(sender, e);
            }
        }

        /// <summary>
        /// Drawing Column on List View
        /// </summary>
        private void OnDrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            try
            {
                // Draws each header itself: a 20-pixel band in a fixed RGB color, a raised 3D
                // border, and the text 5 pixels in from the left edge. The text's y of 4 is an
                // absolute position, not an offset from e.Bounds.Top. Drawing errors are ignored.
                e.DrawDefault = false;
                Rectangle rectangle = new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width, 20);
                e.Graphics.FillRectangle(new System.Drawing.SolidBrush(Color.FromArgb(210, 163, 119)), rectangle);
                ControlPaint.DrawBorder3D(e.Graphics, rectangle, Border3DStyle.Raised);
                e.Graphics.DrawString(e.Header.Text, this.Font, Brushes.Black, e.Bounds.Left + 5, 4);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Drawing SubItems on List View
        /// </summary>
        private void OnDrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Default drawing stays on for every cell, and only the line-number column also gets a
            // flag image. The count checks keep GetActionType from indexing past entries while the
            // list size and entries are out of step during a load.
            e.DrawDefault = true;
            if (entries == null || entries.Count == 0)
            {
                return;
            }
            if (entries.Count <= e.ItemIndex)
            {
                return;
            }
            if (e.Header.Text == TViewerConstants.LINE_NO_COL_HEADER)
            {
                Image objFlagImageType = null;
                switch (GetActionType(e.ItemIndex))
                {
                    case TestLogActionType.NormalPass:
                        objFlagImageType = null;
                        break;
                    case TestLogActionType.NormalFail:
                        objFlagImageType = YellowFlageImage;
                        break;
                    case TestLogActionType.CheckpointPass:
                        objFlagImageType = GreenFlageImage;
                        break;
                    case TestLogActionType.CheckpointFail:
                        objFlagImageType = RedFlageImage;
                        break;
                    case TestLogActionType.Warning:
                        objFlagImageType = WarningImage;
                        break;
                }
                // NormalPass draws no flag. Every other flag is drawn at the cell's top-left
                // corner at RedFlageImage's size, whichever image is chosen.
                if (objFlagImageType != null)
                {
                    e.Graphics.DrawImage(objFlagImageType, e.Item.SubItems[0].Bounds.X, e.Item.SubItems[0].Bounds.Y, RedFlageImage.Width, RedFlageImage.Height);
                }
            }
        }

        /// <summary>
        /// Supplies rows to the virtual list from entries, each with five cells: line number, event
        /// text, start time, end time and status. An index past the end of entries, an empty list
        /// or any exception yields a blank row from CreateEmptyItem, so each non-negative index
        /// gets an item. The lock is taken on whichever list object entries holds when the call
        /// starts.
        /// </summary>
        private void OnRetrieveVirtualItem(object sender, RetrieveVirtualItemEventArgs e)
        {
            lock (this.entries)
            {
                try
                {
                    if (e.ItemIndex >= 0)
                    {
                        if (this.entries == null || entries.Count == 0)
                        {
                            e.Item = CreateEmptyItem();
                        }
                        else
                        {
                            if (e.Item == null)
                            {
                                if (this.entries.Count > e.ItemIndex)
                                {
                                    e.Item = new ListViewItem(this.entries[e.ItemIndex].LineNo);
                                    e.Item.SubItems.Add(this.entries[e.ItemIndex].EventData);
                                    e.Item.SubItems.Add(this.entries[e.ItemIndex].StartTime);
                                    e.Item.SubItems.Add(this.entries[e.ItemIndex].EndTime);
                                    e.Item.SubItems.Add(this.entries[e.ItemIndex].Status);
                                }
                                else
                                {
                                    e.Item = CreateEmptyItem();
                                }
                            }
                            else
                            {
                                // When an item is already present, only its line-number text is
                                // refreshed. An out-of-range index here throws and falls through
                                // to the blank row in the catch block.
                                e.Item.Text = this.entries[e.ItemIndex].LineNo;
                            }
                        }
                    }
                }
                catch (Exception)
                {
                    e.Item = CreateEmptyItem();
                }
            }
        }

        /// <summary>
        /// Builds a row of five blank cells to match the five columns, so drawing code that reads
        /// SubItems[0] always finds a cell.
        /// </summary>
        private ListViewItem CreateEmptyItem()
        {
            ListViewItem temp = new System.Windows.Forms.ListViewItem(string.Empty);
            temp.SubItems.Add(string.Empty);
            temp.SubItems.Add(string.Empty);
            temp.SubItems.Add(string.Empty);
            temp.SubItems.Add(string.Empty);
            return temp;
        }

        /// <summary>
        /// List view index change handler, This will push details of selected test log entry on playback information Pane.
        /// </summary>
        private void OnSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // Updates the detail pane only when a row other than the last recorded one becomes
            // selected. For example, with row 3 recorded, a deselect event for row 3 is ignored,
            // while selecting row 5 calls UpdateDetails and records 5. Because selectedIndex is
            // also recorded on deselect events, selecting the recorded row again does not refresh
            // the pane.
            if (e != null)
            {
                if (selectedIndex != e.ItemIndex)
                {
                    if (e.IsSelected)
                    {
                        UpdateDetails();
                    }
                    selectedIndex = e.ItemIndex;
                }
            }
            else
            {
                // A null argument, as OnFormLoad passes, always refreshes the details.
                UpdateDetails();
            }
        }
    }
}
