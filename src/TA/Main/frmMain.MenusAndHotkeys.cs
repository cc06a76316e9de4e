/*
 * Handles the main form's menus, toolbar, tray icon, keys and mouse, copies a task file under a
 * new name, and drives the global recording hotkeys. OpenTaskAsCopy opens the source task, asks
 * for a password when one is needed, shows a save dialog and writes the copy. It then carries the
 * source's description over to the copy, can add a desktop shortcut, and records the new file
 * through WriteSystemLogEntry. The start and stop hotkeys are registered on the form's Handle
 * under ids columnCount and rowCount, and the form adds itself as a message filter so that
 * PreFilterMessage receives them. The tray handlers share the isBusy flag through SuspendTrayMenu
 * and ResumeTrayMenu, so a tray action that arrives while another one is running is ignored.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TA.EditorX.UI;
using Automation.Common;
using Automation.Core.TaskModel;
using Automation.ObjectModel;
using TA.Recorder.Standard;
using Automation.Common.SystemLog;
using Automation.Common.Configuration;
using System.Diagnostics;
using Automation;

namespace TA.Main
{
	public partial class frmMain : Form, IMessageFilter
	{
		#region Task actions
        /// <summary>
        /// Builds a copy of the task at filePath under a name the user picks. The source is opened
        /// as a process-type task for the process extension and in normal mode otherwise.
        /// </summary>
        private void OpenTaskAsCopy(string filePath, string fileExtension)
       {
            try
            {
                Task task = new Task(filePath, Automation.Core.Shared.Enums.TaskOpenModes.Normal);

                if (fileExtension == AA_CONSTANTS.FILE_EXTENSION_TAPROC)
                {
                    task = new Task(filePath, Automation.Core.Shared.Enums.TaskTypes.Process);
                }
                else
                {
                    task = new Task(filePath, Automation.Core.Shared.Enums.TaskOpenModes.Normal);
                }
                Task sourceTask;
                frmLoginBoxUI loginBox;
                // For task files, a load error is shown and ends the copy unless its text equals
                // one specific constant. A modify password opens the login box: cancelling leaves
                // without copying, and OK replaces task with the unlocked task the box holds.
                if (fileExtension == EnvironmentVariables.EXT_TASKFILE)
                {
                    if (!string.IsNullOrEmpty(task.LastErrorMessage) && !task.LastErrorMessage.Equals(AA_MAIN_STRING_CONSTANTS.DTBOXCONENTS_OF_TSK_FILE))
                    {
                        MessageBox.Show(task.LastErrorMessage, AA_MAIN_STRING_CONSTANTS.DTBOXCONENTS_OF_TSK_FILE_a, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    if (task.IsPasswordRequired(Automation.Core.Shared.Enums.PasswordOptions.Modify))
                    {
                        loginBox = new TA.EditorX.UI.frmLoginBoxUI(task, Automation.Core.Shared.Enums.TaskOpenModes.Normal);
                        loginBox.FilePath = filePath;
                        loginBox.ShowDialog();
                        if (loginBox.DialogResult != DialogResult.OK)
                        {
                            return;
                        }
                        task = loginBox.Task;
                    }
                }
                // The dialog starts with the source file name behind a constant prefix, in a
                // folder under currentFolder. IsCopy marks the save as a copy, and the extension
                // chooses between the TaskProc and Task file types.
                EditorX.UI.SaveFile saveFile = new EditorX.UI.SaveFile();
                saveFile.Filename = AA_MAIN_STRING_CONSTANTS.DTBOXCONENTS_OF_TSK_FILE_ac + Path.GetFileName(filePath);
                saveFile.DefaultPath = currentFolder + AA_MAIN_STRING_CONSTANTS.DTBOXCONENTS_OF_TSK_FILE_ad;
                saveFile.IsCopy = true;
                if (fileExtension == AA_MAIN_STRING_CONSTANTS.ENHANCED_ACT_TyPE)
                {
                    saveFile.FileType = EditorX.UI.SaveFile.FileTypes.TaskProc;
                }
                else
                {
                    saveFile.FileType = EditorX.UI.SaveFile.FileTypes.Task;
                }

                BaseCommandUI commandUI = new BaseCommandUI(saveFile);
                DialogResult dialogResult = commandUI.ShowSaveDialog(string.Empty);
                // Everything that writes happens only on OK. The source is reopened forcibly
                // read-only, so its properties can still be read after the working task is closed.
                if (dialogResult.Equals(DialogResult.OK))
                {
                    saveFile = commandUI.SaveFileAfterDialog;
                    sourceTask = new Task(filePath, Automation.Core.Shared.Enums.TaskOpenModes.ReadOnlyForcibly);
                    if (fileExtension == AA_MAIN_STRING_CONSTANTS.CNVRT_TO_STAND_TSK)
                    {
                        sourceTask =
                        new Task(filePath, string.Empty, Automation.Core.Shared.Enums.TaskTypes.Process,
                                 Automation.Core.Shared.Enums.TaskOpenModes.ReadOnlyForcibly);
                    }
                    else
                    {
                        sourceTask =
                        new Task(filePath, string.Empty, Automation.Core.Shared.Enums.TaskTypes.Standard,
                                 Automation.Core.Shared.Enums.TaskOpenModes.ReadOnlyForcibly);
                    }
                    // SaveAs returns an error text, or an empty string on success, which is
                    // checked further down. The working task is closed and the new file is
                    // reopened read-only. Its description is then replaced with the source's, and
                    // SaveProperties stores it in the copy.
                    string saveError = task.SaveAs(Path.Combine(saveFile.DefaultPath, saveFile.Filename), saveFile.Password, saveFile.WhileEditingTask, saveFile.WhileRunningTask);
                    task.Close();
                    task = new Task(Path.Combine(saveFile.DefaultPath, saveFile.Filename), Automation.Core.Shared.Enums.TaskOpenModes.ReadOnlyForcibly);
                    if (fileExtension == AA_MAIN_STRING_CONSTANTS.GT_EXT_TYPE)
                    {
                        task =
                        new Task(Path.Combine(saveFile.DefaultPath, saveFile.Filename), string.Empty,
                                 Automation.Core.Shared.Enums.TaskTypes.Process,
                                 Automation.Core.Shared.Enums.TaskOpenModes.ReadOnlyForcibly);
                    }
                    else
                    {
                        task =
                        new Task(Path.Combine(saveFile.DefaultPath, saveFile.Filename), string.Empty,
                                 Automation.Core.Shared.Enums.TaskTypes.Standard,
                                 Automation.Core.Shared.Enums.TaskOpenModes.ReadOnlyForcibly);
                    }
                    task.Properties.Description = sourceTask.Properties.Description;
                    task.SaveProperties();
                    sourceTask.Close();
                    task.Close();
                    // The shortcut is made only when a file exists at the destination. Its path is
                    // the desktop folder, a constant, the copy's file name and a second constant,
                    // joined as plain strings.
                    if (saveFile.CreateDesktopShortcut && File.Exists(Path.Combine(saveFile.DefaultPath, saveFile.Filename)))
                    {
                        AACommandExClass shortcutHelper = new AACommandExClass();
                        string desktopPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory);
                        string fullPath = desktopPath + AA_MAIN_STRING_CONSTANTS.DTBOXCONENTS_OF_TSK_FILE_ag + Path.GetFileName(saveFile.Filename) + AA_MAIN_STRING_CONSTANTS.DTBOXCONENTS_OF_TSK_FILE_ah;
                        shortcutHelper.CreateShortcut(Path.Combine(saveFile.DefaultPath, saveFile.Filename), fullPath);
                    }

                    // A save error is shown to the user. Only a save without error is written to
                    // the system log, with the new file's full path.
                    if (!saveError.Equals(string.Empty))
                    {
                        MessageBox.Show(saveError, AA_MAIN_STRING_CONSTANTS.DTBOXCONENTS_OF_TSK_FILE_ai, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    else
                    {
                        WriteSystemLogEntry(Path.Combine(saveFile.DefaultPath, saveFile.Filename), string.Empty, string.Empty);
                    }
                }

                // This line also runs when the save dialog is cancelled, so the task opened at the
                // start is closed on that path as well.
                task.Close();
            }
            catch (Exception ex)
            {
                // Any failure in the whole copy is logged and shown with the exception's message
                // and source. Nothing is rethrown to the menu handler.
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, AA_MAIN_STRING_CONSTANTS.DTBOXCONENTS_OF_TSK_FILE_aj, string.Empty,
                          ex);
                MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

		/// <summary>
		/// Writes one system-log record for a created file. The record gets the current time and
		/// the OMain sub-category. Its description joins the main type, the CreatedC and CommaC
		/// texts, and the file name and path that SetFileNameAndPath returns. Failures are logged
		/// and never thrown.
		/// </summary>
		private void WriteSystemLogEntry(string filePath, string fileDetail, string extraInfo)
		{
			try
			{
					LogXml logXml = new LogXml();
					string description = string.Empty;
					logXml.SetDateTime();
					logXml.SysLogSubC = Convert.ToInt32(Automation.Common.SystemLog.SysLogSubCat.OMain);
					string fileNameAndPath = logXml.SetFileNameAndPath(filePath, fileDetail);
					// The extension of the relative path is trimmed and lowercased before the
					// lookup, so its letter case does not change the main type.
					string mainType = logXml.SetSysLogMainType(Path.GetExtension(logXml.FileRelPath).Trim().ToLower());
					description = mainType + logXml.CreatedC + logXml.CommaC + fileNameAndPath;
					logXml.Description = description;
					logXml.WriteToSystemLog();

            }
            catch (Exception ex)
			{
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, AA_MAIN_STRING_CONSTANTS.DTBOXCONENTS_OF_TSK_FILE_ak, string.Empty, ex);
			}
		}

		private void OnRenameClick(object sender, EventArgs e)
		{
			this.RenameSelectedItemInEditor();
		}

		private void OnLaunchClick(object sender, EventArgs e)
		{
            Workflow.ArchiveOpenHandler.Launch();
		}

        /// <summary>
        /// Returning true consumes the message. Every hotkey message is consumed, even when it
        /// matches neither configured key or when handling it throws. All other messages return
        /// false and pass on to normal dispatch.
        /// </summary>
        public bool PreFilterMessage(ref Message message)
        {
            
            if (message.Msg == HotKeyMessage)
            {
                try
                {
                    if (message.Msg == HotKeyMessage)
                    {
                        // processMessage turns the message into a hotkey string; a null or empty
                        // result means there is nothing to act on.
                        string hotkey = GlobalVars.processMessage(message);
                        if (!string.IsNullOrEmpty(hotkey))
                        {
                            // Both configured hotkey strings are read on every press and compared
                            // with the pressed one as exact strings.
                            string startHotkey = ProductConfiguration.GetValue(ProductComponents.Recorder, AA_MAIN_STRING_CONSTANTS.ENHANCED_ACT_CAPTION, AAOptionEnums.Start.ToString(), AA_MAIN_STRING_CONSTANTS.ENHANCED_ACTIVITY);
                            string stopHotkey = ProductConfiguration.GetValue(ProductComponents.Recorder, AA_MAIN_STRING_CONSTANTS.IMG_PNG, AAOptionEnums.Stop.ToString(), AA_MAIN_STRING_CONSTANTS.PFMSG_ENHANCED_ACTIVITY_CAPTION);

                            // Recording starts only when the server grants create permission.
                            // Without it, a start-key press falls through to the stop comparison,
                            // which matches only if the two configured strings are equal.
                            if (startHotkey.Equals(hotkey) && Global.svrCommunication.GetCreatePermission())
                            {
                                StartRecording();
                            }
                            else if (stopHotkey.Equals(hotkey))
                            {
                                // Stop goes to smartRecorder while it records, else to the standard
                                // recording object.
                                if (smartRecorder != null && smartRecorder.IsRecording)
                                {
                                    smartRecorder.StopRecording(false);
                                }
                                else
                                {
                                    recording.stopRecording();
                                }
                            }
                        }
                    }
                }

                catch (Exception ex)
                {
                    Log.Write(Log.Modules.Main, Log.LogTypes.Error, string.Empty, string.Empty, ex);
                }
                return true;
            }

            return false;
        }

		/// <summary>
		/// Reads the start hotkey from the recorder configuration, splits it into modifiers and a
		/// key, and registers it under id columnCount. If registering fails, for example because
		/// the combination is already taken, it tries once more with a second key string under the
		/// same id. The result of that second try is not acted on. Exceptions are logged.
		/// </summary>
		private void RegisterStartRecordingHotkey()
		{
            string hotkey = ProductConfiguration.GetValue(ProductComponents.Recorder, ResourceStrings.MemoryAccessor.DecryptStringBlock(89980), AAOptionEnums.Start.ToString(), ResourceStrings.MemoryAccessor.DecryptStringBlock(90012));
            try
            {
                KeyModifiers modifiers;
                Keys key;
                CommonMethods.GetHotkeyModifier(hotkey, out modifiers, out key);
                // The form is added as a message filter before registering, so PreFilterMessage
                // receives the hotkey messages. DoEvents then processes any messages already
                // waiting.
                Application.AddMessageFilter(this);
                // The start hotkey uses id columnCount and the stop hotkey uses rowCount; the
                // unregister methods must pass the same ids.
                bool registered = CommonMethods.RegisterHotKey(Handle, columnCount, modifiers, key);
                Application.DoEvents();
                if (!registered)
                {
                    CommonMethods.GetHotkeyModifier(ResourceStrings.MemoryAccessor.DecryptStringBlock(90044), out modifiers, out key);
                    Application.AddMessageFilter(this);
                    registered = CommonMethods.RegisterHotKey(Handle, columnCount, modifiers, key);
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(90076), string.Empty, ex);
            }
		}

		/// <summary>
		/// Mirrors RegisterStartRecordingHotkey for the stop key: it uses the Stop option, its own
		/// second key string and id rowCount, and it is public.
		/// </summary>
		public void RegisterHotkeyForStopRecording()
		{
            string hotkey = ProductConfiguration.GetValue(ProductComponents.Recorder, ResourceStrings.MemoryAccessor.DecryptStringBlock(90140), AAOptionEnums.Stop.ToString(), ResourceStrings.MemoryAccessor.DecryptStringBlock(90172));
            try
            {
                KeyModifiers modifiers;
                Keys key;
                CommonMethods.GetHotkeyModifier(hotkey, out modifiers, out key);
                Application.AddMessageFilter(this);
                bool registered = CommonMethods.RegisterHotKey(Handle, rowCount, modifiers, key);
                Application.DoEvents();
                if (!registered)
                {
                    CommonMethods.GetHotkeyModifier(ResourceStrings.MemoryAccessor.DecryptStringBlock(90204), out modifiers, out key);
                    Application.AddMessageFilter(this);
                    registered = CommonMethods.RegisterHotKey(Handle, rowCount, modifiers, key);
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(90236), string.Empty, ex);
            }

		}

		/// <summary>
		/// Frees the start hotkey under the same id it was registered with; the stop key's id is
		/// left alone.
		/// </summary>
		public void UnregisterStartRecordingHotkey()
		{
			CommonMethods.UnregisterHotKey(Handle, columnCount);
		}

		/// <summary>
		/// After the stop key is freed, the start key is registered again. Unregistering stop
		/// therefore leaves the start combination active once more.
		/// </summary>
		public void UnregisterStopRecordingHotkey()
		{
			CommonMethods.UnregisterHotKey(Handle, rowCount);
			RegisterStartRecordingHotkey();
		}

		private void OnSystemLogReportClick(object sender, EventArgs e)
		{
			var logReport = new frmSystemLogReport();
			logReport.ShowDialog();
		}

		/// <summary>
		/// Copies the task files picked in a multi-select dialog into the folder of the selected
		/// tree node. A missing selection throws, and the exception is caught and logged below.
		/// </summary>
		private void OnAddFilesClick(object sender, EventArgs e)
		{
            try
            {
                openFileDialog.Filter = AA_CONSTANTS.COMPONENT_TASKS_TSK_FILE_FILTER;
                if (openFileDialog.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                string[] fileNames = openFileDialog.FileNames;

                for (int index = 0; index < fileNames.Length; index++)
                {
                    // Files go into the folder stored in the selected node's Tag, overwriting
                    // same-named files. A cancelled dialog copies nothing. A failure stops the
                    // loop, and files already copied stay.
                    File.Copy(fileNames[index], Path.Combine(directoryView.SelectedNode.Tag.ToString(), Path.GetFileName(fileNames[index])), true);
                    Application.DoEvents();
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, AA_MAIN_STRING_CONSTANTS.DTBOXCONENTS_OF_TSK_FILE_ak, string.Empty, ex);
            }
		}

		private void OnHomePageClick(object sender, EventArgs e)
		{
            Process.Start(AA_MAIN_STRING_CONSTANTS.GOOGLE_HOME_PAGE);
        }

		private void OnAboutClick(object sender, EventArgs e)
		{
		    var about = new frmAboutUS();
		    about.ShowDialog();
		}

		private void OnCheckUpdateClick(object sender, EventArgs e)
		{
			var checkupdate = new frmCheckForUpdate();
			checkupdate.ShowDialog();
			}

		private void OnToolbarItemClick(object sender, ToolStripItemClickedEventArgs e)
		{
			RestoreWindow();
		}

		private void OnRefreshMouseClick(object sender, MouseEventArgs e)
		{
			RestoreWindow();
		}

		/// <summary>
		/// A right-click first selects the node under the cursor, so the context-menu handler acts
		/// on the clicked node and not on the earlier selection. Clicking empty space selects null.
		/// </summary>
		private void OnDirectoryMouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Right)
			{
				directoryView.SelectedNode = directoryView.GetNodeAt(e.X, e.Y);
				OnTreeContextMenuOpening(null, null);
			}
		}

		private void OnTaskListMouseDown(object sender, MouseEventArgs e)
		{
            try
            {
                // A right-click with a selection opens the editor menu at a fixed offset from the
                // click point. Any other click reloads the properties panel only when the selected
                // item's path differs from the task already loaded, so the same task is not loaded
                // twice.
                if (e.Button == MouseButtons.Right && taskListView.SelectedIndices.Count > 0)
                {

                    EditorContextMenu.Show(this, new Point(e.X + 240, e.Y + 140));
                }
                else 
                {
                    if (taskListView.SelectedIndices.Count > 0 && taskListView.Items.Count > 0 && propertiesPanel.Task != null)
                    {
                        if (propertiesPanel.Task.FilePath != this.taskItems[taskListView.SelectedIndices[0]].GetFilePath())
                        {
                            LoadSelectedTask();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, AA_MAIN_STRING_CONSTANTS.DTBOXCONENTS_OF_TSK_FILE_al, string.Empty, ex);
            }
        }

		/// <summary>
		/// Restoring from the tray shows the window maximized and puts it back on the taskbar.
		/// </summary>
		private void OnTrayRestore(object sender, EventArgs e)
		{
			Show();
			WindowState = FormWindowState.Maximized;
			ShowInTaskbar = true;
		}

		/// <summary>
		/// The log opens only when the list has at least one task; an empty list shows an
		/// information message instead.
		/// </summary>
		private void OnShowLogClick(object sender, EventArgs e)
		{
			if (taskListView.Items.Count > 0)
			{
                propertiesPanel.ShowLog();
			}
			else
			{
				MessageBox.Show(AA_MAIN_STRING_CONSTANTS.AUTOMATION_LOG_MESSAGE, AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
		}

		private void OnLinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
            Process.Start(AA_MAIN_STRING_CONSTANTS.AA_URL);
		}

		#endregion
		#region Keyboard and recent files

		private void OnTaskListKeyDown(object sender, KeyEventArgs e)
		{
		    if (e.KeyCode == Keys.Delete)
		    {
		        DeleteSelectedTask(null, null);
		    }
		    else if (e.Control && e.KeyCode == Keys.C)
		    {
		        OnOpenSelectedTask(null, null);
		    }
		    else if (e.KeyCode == Keys.Down || e.KeyCode == Keys.Up)
		    {
		        ctrlHeld = true;
		    }
		}

		/// <summary>
		/// Delete does nothing without a selection or on the first root node. A node one level
		/// deep, whose FullPath splits on backslashes into two parts, is deleted only if its name
		/// is not in protectedFolders, compared as exact strings. For example, "Root\Sub\Deep"
		/// splits into three parts and is passed to OnDeleteFolderClick without that check.
		/// </summary>
		private void OnDirectoryKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Delete)
			{
				bool canDelete = true;
				if (directoryView.SelectedNode == null)
				{
					return;
				}
				if (directoryView.SelectedNode == directoryView.Nodes[0])
				{
					return;
				}
				string[] pathParts = directoryView.SelectedNode.FullPath.Split('\\');
				if (pathParts.Length == 2)
				{
					foreach (string protectedFolder in protectedFolders)
					{
						if (pathParts[1] == protectedFolder)
						{
							canDelete = false;
							break;
						}
					}
					if (canDelete)
					{
						OnDeleteFolderClick(null, null);
					}
				}
				else
				{
					OnDeleteFolderClick(null, null);
				}
			}
		}

		/// <summary>
		/// Rebuilds the file menu each time it opens. It adds the fixed items, applies shortcut
		/// keys and visibility for createPermitted, then lists one numbered item per stored recent
		/// file and puts the closing item last.
		/// </summary>
		private void OnRecentFilesDropDownOpening(object sender, EventArgs e)
		{
            fileMenu.DropDownItems.Clear();

            fileMenu.DropDownItems.AddRange(new ToolStripItem[]
            {
                ProjectMenuItem,
                RunMenuItem,
                MainSeparator,
                saveMenuItem2,
                findMenuItem,
                editSeparator,
                closeMenuItem,
                StopMenuItem,
                menuSeparator2
            });

            ApplyShortcutKeys(true);
            SetPermittedVisibility(createPermitted);

            string[] recentFiles = UserConfiguration.GetValue(ProductComponents.TestAutomation, AA_MAIN_STRING_CONSTANTS.MENUITEM_FILE_MRUFILE);

            int index = 0;
            if (recentFiles != null)
            {
                foreach (string recentFile in recentFiles)
                {
                    index++;
                    // Stored entries are relative to the application path. Each item's Tag holds
                    // the full path, which OnRecentFileClick converts back to the relative form to
                    // remove a stale entry.
                    string fullPath = Path.Combine(Routines.GetApplicationPath(), recentFile);
                    // Numbering starts at 1, so the second stored file reads as 2, then a
                    // constant, then its file name.
                    var recentItem = new ToolStripMenuItem(index + AA_MAIN_STRING_CONSTANTS.COM_NAME + Path.GetFileName(fullPath),
                                                                  null, OnRecentFileClick) {Tag = fullPath};

                    fileMenu.DropDownItems.Add(recentItem);
                }
                // The separator goes in only when at least one recent file was listed, so an empty
                // list adds no separator of its own.
                if (index > 0)
                {
                    fileMenu.DropDownItems.Add(printSeparator);
                }
            }
            fileMenu.DropDownItems.Add(CloseMenuItem2);
		}

		/// <summary>
		/// An existing file refreshes the tree to its path. A missing file shows a message and is
		/// removed from the stored recent list. The name in the message is the second
		/// space-separated word of the item text.
		/// </summary>
		private void OnRecentFileClick(object sender, EventArgs e)
		{
	        var menuItem = sender as ToolStripMenuItem;
	        if (File.Exists(menuItem.Tag.ToString()))
	        {
	            RefreshTreeForPath(menuItem.Tag.ToString());
	        }
	        else
	        {
	            string itemText = menuItem.Text.ToString();
	            string[] textParts = itemText.Split(' ');

	            MessageBox.Show("The file " + textParts[1] + " does not exist.", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
	            Automation.Common.UserConfiguration.DeleteEntryInFixedList(Automation.Common.Configuration.ProductComponents.TestAutomation, AA_MAIN_STRING_CONSTANTS.MENUITEM_FILE_MRUFILE, Routines.ConvertToRelativePath(menuItem.Tag.ToString()));
	        }
		}
		#endregion

		#region Context menus
		private void OnContextMenuOpening(object sender, CancelEventArgs e)
		{
			// The editor's Open item is disabled only when ignoredPatterns has exactly two entries
			// and the second one equals " (64)".
			if (ignoredPatterns.Length == 2 && ignoredPatterns[1] == " (64)")
			{
				EditorOpenMenuItem.Enabled = false;
			}
			else
			{
				EditorOpenMenuItem.Enabled = true;
			}
		}

		/// <summary>
		/// Once the drop-down closes, works out which task the panel should show. With no
		/// selection, the first task is used, or an empty path if the list is empty. A selected
		/// index past the end of taskItems also falls back to the first task: index 5 with three
		/// items uses taskItems[0].
		/// </summary>
		private void OnDropDownClosed(object sender, ToolStripDropDownClosedEventArgs e)
		{
			try
			{
				string selectedPath = "";
				if (taskListView.SelectedIndices.Count == 0)
				{
					if (taskListView.Items.Count > 0)
					{
						selectedPath = taskItems[0].GetFilePath();
					}
				}
				else
				{
					if (taskListView.SelectedIndices[0] < taskItems.Count)
					{
						selectedPath = taskItems[taskListView.SelectedIndices[0]].GetFilePath();
					}
					else
					{
						selectedPath = taskItems[0].GetFilePath();
					}
				}

				// The task is reloaded only when the panel has a loaded path that differs from the
				// one chosen; a null path means no reload.
				if (propertiesPanel._taskFilePath != null)
				{
					if (!propertiesPanel._taskFilePath.Equals(selectedPath))
					{
						LoadSelectedTask();
					}
				}
            }
            catch (Exception ex)
			{
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, AA_MAIN_STRING_CONSTANTS.RD_SELECTION_ERR_MSG, string.Empty, ex);
			}
		}
		#endregion
		#region Managers

		/// <summary>
		/// The schedule manager is created once and kept in ScheduleManagerForm. On the first call
		/// it stays hidden while LoadForm runs behind a loading form, and DoEvents lets that
		/// loading form paint first. The close handler is added only at creation, so repeated calls
		/// do not add it again. Every call then restores the window, shows it and brings it to the
		/// front.
		/// </summary>
		private void ShowScheduleManager()
		{
			try
			{
				if (ScheduleManagerForm == null)
				{
				    ScheduleManagerForm = new frmScheduleManager { Visible = false };
				    var loadingForm = new frmLoading();
					loadingForm.Show();
					Application.DoEvents();
					ScheduleManagerForm.LoadForm();
					loadingForm.Hide();
					loadingForm.Dispose();
				    ScheduleManagerForm.Visible = true;

				    ScheduleManagerForm.OnScheduleManagerFormClosed += HandleScheduleManagerHasClosed;
				}
				if (ScheduleManagerForm != null)
				{
				    ScheduleManagerForm.WindowState = FormWindowState.Normal;
				    ScheduleManagerForm.Show();
				    ScheduleManagerForm.BringToFront();
				    ScheduleManagerForm.Focus();
				}
			}
			catch (Exception ex)
			{
				Log.Write(Log.Modules.Main, Log.LogTypes.Error, AA_MAIN_STRING_CONSTANTS.LoadScheduleMgrErrMsg, string.Empty, ex);
			}
		}

		/// <summary>
		/// Opens the trigger manager as a modal dialog, filled with the selected task's path when
		/// there is one, and disposes it once it closes. The panel is then reloaded for the
		/// selection, or cleared and disabled when nothing is selected.
		/// </summary>
		private void ShowTriggerManager()
		{
		    var triggermanager = new frmTriggerManager();

		    if (taskListView.SelectedIndices.Count > 0)
		    {
		        triggermanager.DefaultTaskPath = taskItems[taskListView.SelectedIndices[0]].GetFilePath();
		    }
		    triggermanager.ShowDialog();
		    triggermanager.Dispose();

			if (taskListView.SelectedIndices.Count > 0)
			{
				LoadSelectedTask();
			}
			else
			{
				propertiesPanel.ClearPropertyTab();
				propertiesPanel.EnableDisablePropertyTab(false);
			}
		}

		/// <summary>
		/// Sets isBusy before removing the tray context menu, so tray events that arrive in between
		/// see the busy state. ResumeTrayMenu restores the menu first and clears the flag last.
		/// </summary>
		private void SuspendTrayMenu()
		{
			isBusy = true;
			TrayIcon.ContextMenuStrip = null;
		}

		private void ResumeTrayMenu()
		{
			TrayIcon.ContextMenuStrip = trayContextMenu;
			isBusy = false;
		}

		#endregion

		#region Tray menu
		/// <summary>
		/// The handlers run synchronously on the UI thread. A second tray event can only get in
		/// while messages are processed inside the handler, and isBusy makes that event do nothing.
		/// </summary>
		private void OnTrayMenuOpening(object sender, EventArgs e)
		{
		    if (!isBusy)
		    {
		        SuspendTrayMenu();
				OnNewTestMenuClick(null, null);
				ResumeTrayMenu();
			}
		}

		/// <summary>
		/// Same guard as the menu-opening handler, around the reload action.
		/// </summary>
		private void OnTrayItemClick(object sender, EventArgs e)
		{
		    if (!isBusy)
		    {
		        SuspendTrayMenu();
				HandleReloadClick(null, null);
				ResumeTrayMenu();
			}
		}
		#endregion
	}
}
