/*
 * Provides frmMain's menu, selection and resize handlers, plus small helper classes that react to
 * file-system events against the task list, directory tree and properties panel. Menu handlers
 * open the avatar manager, the report dashboard, the run-suite editor or the user guide.
 * Selection, key and resize handlers keep helpMenu visibility and the loaded task in step with
 * taskListView. Static selector methods each return a single TaskFileInfo member. The nested
 * classes carry an owning frmMain and event data in public fields, which must be set before their
 * methods run; those methods read and write the form's taskItems, taskListView, directoryView,
 * propertiesPanel and outputFolder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Automation.Common;
using Automation.Core.CommonFiles.Avatar;

using TA.CustomControls;
using TA.EditorX.UI;
using TA.EditorX.UI.AvatarRepository;
using TA.Main.RunSuiteEditor;
using System.Linq;




namespace TA.Main
{
    public partial class frmMain : System.Windows.Forms.Form, IMessageFilter
    {
        #region Private Methods             ////////////////////////////////


        /// <summary>
        /// Opens the global avatar file in a modal frmAvatarManager, at most one at a time. The
        /// named mutex is never waited on; exclusivity comes only from createdNew. While this
        /// method holds its handle, the mutex exists, so a second call sees createdNew false and
        /// instead focuses the window of the first process named AvatarRepository. If no such
        /// process exists, nothing happens.
        /// </summary>
        private void ShowAvatarManager()
        {
            bool v_appCreatedNew;
            Mutex v_appMutex = new Mutex(false, "TA_AvatarManagerShown", out v_appCreatedNew);
            try
            {
                if (v_appCreatedNew == true)
                {
                    System.Windows.Forms.Application.DoEvents();

                    // Check if global avatar file is accessible
                    if (!AvatarRepositoryManager.IsGlobalAvatarFileAccessible(true, false, this, true))
                    {
                        // An inaccessible global file ends the method without a dialog; the
                        // finally block still closes the mutex handle.
                        return;
                    }

                    AvatarFile v_avtFile = null;

                    string v_strFilePath = Automation.Common.Routines.GetGlobalAvatarFilePath();
                    AvatarRepository v_avtRepository = new AvatarRepository();
                    // A missing folder also ends the method silently. An existing file is loaded,
                    // and a missing file yields an empty AvatarFile whose FilePath is set to the
                    // global path.
                    if (v_avtRepository.IsFolderCreated(System.IO.Path.GetDirectoryName(v_strFilePath)))
                    {
                        if (File.Exists(v_strFilePath))
                        {
                            v_avtFile = new Automation.Core.CommonFiles.Avatar.AvatarFile(v_strFilePath);
                        }

                        else
                        {
                           v_avtFile = new Automation.Core.CommonFiles.Avatar.AvatarFile();
                           v_avtFile.FilePath = Automation.Common.Routines.GetGlobalAvatarFilePath();
                        }
                    }
                    else
                    {
                        return;
                    }

                    // The create permission from the server connection is passed in, and the Tag
                    // and IsGlobalFileObject mark this editor as the global-file instance.
                    frmAvatarManager v_avtMgr = new frmAvatarManager(v_avtFile,Global.svrCommunication.GetCreatePermission());
                    v_avtMgr.StartPosition = FormStartPosition.CenterParent;
                    v_avtMgr.ShowInTaskbar = false;
                    v_avtMgr.Tag = "GlobalAvatarFileEditor";
                    v_avtMgr.IsGlobalFileObject = true;
                    // ShowDialog blocks until the manager closes, so the mutex handle stays open
                    // for the whole editing session.
                    v_avtMgr.ShowDialog(this);
                }
                else
                {
                    Process[] v_applicationProcesses = System.Diagnostics.Process.GetProcessesByName("AvatarRepository");
                    if (v_applicationProcesses.Length > 0)
                    {
                        AvatarRepository.FocusWindow("Avatar Repository", v_applicationProcesses[0].Id);
                    }
                }
            }
            finally
            {
                // Closing the handle lets the named mutex disappear once no other handle holds it,
                // so the next call gets createdNew true again.
                v_appMutex.SafeWaitHandle.Dispose();
            }
        }


        /// <summary>
        /// helpMenu is shown only when the first selected item's path ends with the task-file or
        /// task-executable extension. No selection or any other extension hides it. EndsWith here
        /// is case-sensitive.
        /// </summary>
        private void UpdatePreviewMenuVisibility(object sender, EventArgs e)
        {
            try
            {
                if (taskListView.SelectedIndices.Count > 0)
                {
                    string filePath = this.taskItems[taskListView.SelectedIndices[0]].FilePath();
                    if (filePath.EndsWith(Automation.Common.EnvironmentVariables.EXT_TASKFILE) || filePath.EndsWith(Automation.Common.EnvironmentVariables.EXT_TSKEXE_FILE))
                    {
                        helpMenu.Visible = true;
                    }
                    else
                    {
                        helpMenu.Visible = false;
                    }
                }
                else
                {
                    helpMenu.Visible = false;
                }
            }
            catch (Exception v_objEx)
            {
                // Any failure, such as a selected index beyond taskItems, is logged and leaves
                // helpMenu unchanged.
                Log.Write(Log.Modules.Main, Log.LogTypes.ERROR, ResourceStrings.MemoryAccessor.DecryptStringBlock(98656), string.Empty, v_objEx);
            }
        }

        private void OnTaskSelectionChanged(object sender, EventArgs e)
        {
            UpdatePreviewMenuVisibility(null, null);
        }

        private void OnNewTestDialogClick(object sender, EventArgs e)
        {
            ShowNewTestDialog(false);
        }

        private void OnRunSuiteEditorClick(object sender, EventArgs e)
        {
            // The shared editor dictionary is created lazily on first use, and an existing
            // dictionary, with any editors in it, is kept. Only the RunSuiteManager constructor
            // runs here, because the reference is not stored.
            if (RunSuiteManager.RunSuites == null)
            {
                RunSuiteManager.RunSuites = new Dictionary<string, frmRunSuiteEditor>();
            }
            RunSuiteManager v_objManager = new RunSuiteManager();
        }

        private void OnViewDetailsClick(object sender, EventArgs e)
        {
            StartSmartRecorder();
        }
        private void OnReportDashboardClick(object sender, EventArgs e)
        {
            frmReportDashboard v_objReportDashboardForm = new frmReportDashboard();

            // Any exception thrown while the dashboard is shown is discarded, so control returns
            // to the main form.
            try
            {
                v_objReportDashboardForm.ShowDialog(this);
            }
            catch
            {
            }

        }

        private void OnResizeRefreshLayout(object sender, EventArgs e)
        {
            try
            {
                // A minimized window skips the reload; only Maximized or Normal states reload the
                // selected task.
                if ((this.WindowState == FormWindowState.Maximized) || (this.WindowState == FormWindowState.Normal))
                {
                    LoadSelectedTask();
                }
            }
            catch (Exception v_objE)
            {
                Log.Write(Log.Modules.Main, Log.LogTypes.ERROR, "frmMain.DockMonitor_ResolutionChange", string.Empty, v_objE);
            }
        }

        private void OnUserGuideClick(object sender, EventArgs e)
        {
            Process.Start(Automation.Common.EnvironmentVariables.HelpPDFFilePath);
        }

        private void OnKeyUpCheckChord(object sender, KeyEventArgs e)
        {
            // The reload happens only when both flags are set, and clearing both makes later
            // key-ups do nothing until both are true again.
            if (ctrlHeld && isFiltering)
            {
                ctrlHeld = false;
                isFiltering = false;
                LoadSelectedTask();
            }
        }

        /// <summary>
        /// Each selector returns one TaskFileInfo member. The ...Value variants below repeat exactly
        /// the same mapping as the ones above.
        /// </summary>
        private static string SelectTaskPath(TaskFileInfo e)
        {
            return e.FileName();
        }

        /// <summary>
        /// Rebuilds the file list for the selected tree node. It stores the node's path segments in
        /// ignoredPatterns, for example "Root\Tests\Smoke" becomes {"Root","Tests","Smoke"}, and
        /// the node's Tag string in changedDirectory. Afterwards it either loads the still-selected
        /// task or clears the properties tab and hasSelectedTask. A null SelectedNode or Tag throws
        /// before anything is refreshed, and the error is logged.
        /// </summary>
        private void RefreshTaskView()
        {
            try
            {
                ignoredPatterns = directoryView.SelectedNode.FullPath.Split(new char[] { '\\' });
                changedDirectory = directoryView.SelectedNode.Tag.ToString();
                RefreshFileList();
                if (taskListView.SelectedIndices.Count > 0)
                {
                    LoadSelectedTask();
                }
                else
                {
                    hasSelectedTask = false;
                    propertiesPanel.ClearPropertyTab();
                }
                UpdateItemCount();
            }
            catch (System.Exception v_objEx)
            {
                Log.Write(Log.Modules.Main, Log.LogTypes.ERROR, "Error while loading task", string.Empty, v_objEx);
            }
        }

        private void RemoveImageNodeSafely()
        {
            try
            {
                directoryView.RemoveImageNode();
            }
            catch (System.Exception v_objEx)
            {
                Log.Write(Log.Modules.Main, Log.LogTypes.ERROR, "frmMain-DirectoryView_AfterSelect", string.Empty, v_objEx);
            }
        }

        /// <summary>
        /// The image node is removed before the task is reloaded; if the removal throws,
        /// LoadSelectedTask is skipped and only the error is logged.
        /// </summary>
        private void RemoveImageNodeAndRefresh()
        {
            try
            {
                directoryView.RemoveImageNode();
                LoadSelectedTask();
            }
            catch (System.Exception v_objEx)
            {
                Log.Write(Log.Modules.Main, Log.LogTypes.ERROR, "frmMain-ReLoadTaskFile", string.Empty, v_objEx);
            }
        }

        private void RefreshDirectoryTree()
        {
            SelectChangedTask();
        }

        private static string SelectTaskPathKey(TaskFileInfo e)
        {
            return e.FileName();
        }

        /// <summary>
        /// Returns TesterName, and the selectors below each return the TaskFileInfo member in their
        /// body, whatever their own name says. For example, SelectTaskTitle yields ThreadCount and
        /// SelectTaskOwner yields RepetitionCount.
        /// </summary>
        private static string SelectTaskName(TaskFileInfo e)
        {
            return e.TesterName();
        }

        private static string SelectTaskTitle(TaskFileInfo e)
        {
            return e.ThreadCount();
        }

        private static string SelectTaskOwner(TaskFileInfo e)
        {
            return e.RepetitionCount();
        }

        private static string SelectTaskStatus(TaskFileInfo e)
        {
            return e.Label();
        }

        private static string SelectTaskKind(TaskFileInfo e)
        {
            return e.LastExecutionTimeFilterVersion();
        }

        private static string SelectTaskSummary(TaskFileInfo e)
        {
            return e.Description;
        }

        private static string SelectTaskDetail(TaskFileInfo e)
        {
            return e.LoadTestTagFilter();
        }

        private static string SelectTaskNote(TaskFileInfo e)
        {
            return e.Importance();
        }

        private static string SelectTaskLabel(TaskFileInfo e)
        {
            return e.TaskStatus();
        }

        private static string SelectTaskGroup(TaskFileInfo e)
        {
            return e.ExecutionCompeleteCount();
        }

        private static string SelectTaskRegion(TaskFileInfo e)
        {
            return e.Region();
        }

        /// <summary>
        /// The only int selector; it returns LastExecutionTime, so it fits
        /// Func&lt;TaskFileInfo,int&gt; rather than a string delegate.
        /// </summary>
        private static int SelectTaskIndex(TaskFileInfo e)
        {
            return e.LastExecutionTime();
        }

        private static string SelectTaskPathValue(TaskFileInfo e)
        {
            return e.FileName();
        }

        private static string SelectTaskNameValue(TaskFileInfo e)
        {
            return e.TesterName();
        }

        private static string SelectTaskTitleValue(TaskFileInfo e)
        {
            return e.ThreadCount();
        }

        private static string SelectTaskOwnerValue(TaskFileInfo e)
        {
            return e.RepetitionCount();
        }

        private static string SelectTaskStatusValue(TaskFileInfo e)
        {
            return e.Label();
        }

        private static string SelectTaskKindValue(TaskFileInfo e)
        {
            return e.LastExecutionTimeFilterVersion();
        }

        private static string SelectTaskSummaryValue(TaskFileInfo e)
        {
            return e.Description;
        }

        private static string SelectTaskDetailValue(TaskFileInfo e)
        {
            return e.LoadTestTagFilter();
        }

        private static string SelectTaskNoteValue(TaskFileInfo e)
        {
            return e.Importance();
        }

        private static string SelectTaskLabelValue(TaskFileInfo e)
        {
            return e.TaskStatus();
        }

        private static string SelectTaskGroupValue(TaskFileInfo e)
        {
            return e.ExecutionCompeleteCount();
        }

        private static string SelectTaskRegionValue(TaskFileInfo e)
        {
            return e.Region();
        }

        private static int SelectTaskIndexValue(TaskFileInfo e)
        {
            return e.LastExecutionTime();
        }

        #endregion [End Of Private Methods]

        private sealed class ConfigChangeInvoker
        {
            public frmMain Owner;
            public FileSystemEventArgs Args;

            /// <summary>
            /// Refreshes the view when the selected task file changes on disk. It does nothing
            /// while SmartRecordingFlag is set, and any exception, including one from a null Owner,
            /// is swallowed.
            /// </summary>
            public void HandleFileChanged()
            {
                try
                {
                    if (CommonMethods.SmartRecordingFlag)
                    {
                        return;
                    }

                    if (Owner.taskListView.SelectedIndices.Count > 0)
                    {
                        // Only the task, task-executable and task-pack extensions qualify. The ==
                        // comparison is case-sensitive, so the extension must match the constant
                        // exactly.
                        if (Path.GetExtension(Owner.taskItems[Owner.taskListView.SelectedIndices[0]].FilePath()) == EnvironmentVariables.EXT_TASKFILE
                            || Path.GetExtension(Owner.taskItems[Owner.taskListView.SelectedIndices[0]].FilePath()) == EnvironmentVariables.EXT_TSKEXE_FILE
                            || Path.GetExtension(Owner.taskItems[Owner.taskListView.SelectedIndices[0]].FilePath()) == EnvironmentVariables.EXT_TASKPACK_FILE)
                        {
                            int index = Owner.taskListView.Items[Owner.taskListView.SelectedIndices[0]].Index;

                            if (Owner.taskListView.SelectedIndices.Count > 0)
                            {
                                // The item is unchecked, and a task pack also gets the pack image
                                // index as its label, before the virtual list is resized and
                                // repainted.
                                Owner.taskItems[index].SetChecked(false);

                                if (Path.GetExtension(Owner.taskItems[Owner.taskListView.SelectedIndices[0]].FilePath()) == Automation.Common.EnvironmentVariables.EXT_TASKPACK_FILE)
                                {
                                    Owner.taskItems[index].SetLabel(Automation.Common.EnvironmentVariables.EXT_TASKPACK_FILE_IMG_IDX);
                                }

                                // Resetting VirtualListSize to taskItems.Count keeps the virtual
                                // list view's item count in step with the backing list before
                                // Refresh repaints it.
                                Owner.taskListView.VirtualListSize = Owner.taskItems.Count;
                                Owner.taskListView.Refresh();

                                Owner.propertiesPanel.SetPropertyTab();
                                Owner.LoadSelectedTask();
                            }
                        }
                    }

                    // Runs whether or not the selected item qualified, but not on the
                    // smart-recording early return.
                    Owner.UpdateItemCount();
                }
                catch
                {
                }
            }
        }

        private sealed class FileChangeInvoker
        {
            public string Extension;
            public string fullpath;
            public frmMain Owner;

            /// <summary>
            /// Handles a created file. It first maps some generated extensions back to their source
            /// extension, then skips paths that match outputFolder or a fixed marker. It unchecks
            /// and refreshes a matching item, and finally selects the file in the tree when it lies
            /// outside the current folder. Exceptions end the method after writing a blank console
            /// line, which also skips UpdateItemCount.
            /// </summary>
            public void HandleFileCreated()
            {
                try
                {
                    if (!Path.GetDirectoryName(fullpath).Contains(ResourceStrings.MemoryAccessor.DecryptStringBlock(398130)))
                    {
                        if (Extension == EnvironmentVariables.EXT_TASK_RES_FILE)
                        {
                            // Replace changes every occurrence of the result extension in the
                            // path, not only the final one, and Extension is recomputed from the
                            // rewritten path so the checks below use the mapped extension.
                            fullpath = fullpath.Replace(EnvironmentVariables.EXT_TASK_RES_FILE, EnvironmentVariables.EXT_TASKFILE);
                            Extension = Path.GetExtension(fullpath);
                        }
                        else if (Extension == ResourceStrings.MemoryAccessor.DecryptStringBlock(398182))
                        {
                            fullpath = fullpath.Replace(ResourceStrings.MemoryAccessor.DecryptStringBlock(398196), ResourceStrings.MemoryAccessor.DecryptStringBlock(398210));
                            Extension = Path.GetExtension(fullpath);
                        }
                        else if (Extension == ResourceStrings.MemoryAccessor.DecryptStringBlock(398224))
                        {
                            fullpath = fullpath.Replace(ResourceStrings.MemoryAccessor.DecryptStringBlock(398238), ResourceStrings.MemoryAccessor.DecryptStringBlock(398252));
                            Extension = Path.GetExtension(fullpath);
                        }
                        else if (Extension == ResourceStrings.MemoryAccessor.DecryptStringBlock(398266))
                        {
                            fullpath = fullpath.Replace(ResourceStrings.MemoryAccessor.DecryptStringBlock(398280), ResourceStrings.MemoryAccessor.DecryptStringBlock(398294));
                            Extension = Path.GetExtension(fullpath);
                        }
                    }

                    if (fullpath.Equals(Owner.outputFolder))
                    {
                        Owner.outputFolder = string.Empty;
                        return;
                    }

                    // The test runs on the upper-cased path, so the marker match ignores the
                    // path's case.
                    if (fullpath.ToUpper().Contains(ResourceStrings.MemoryAccessor.DecryptStringBlock(398308)))
                    {
                        return;
                    }

                    if (Routines.GetProductExensions().Contains(Extension) && File.Exists(fullpath) && Owner.taskListView.SelectedIndices.Count > 0)
                    {
                        // Paths are compared case-insensitively, and only the first matching item
                        // is updated before break.
                        for (int v_intIndex = 0; v_intIndex < Owner.taskItems.Count; v_intIndex++)
                        {
                            if (Owner.taskItems[v_intIndex].FilePath().ToLower().Equals(fullpath.ToLower()))
                            {
                                Owner.taskItems[v_intIndex].SetChecked(false);
                                Owner.taskListView.VirtualListSize = Owner.taskItems.Count;
                                Owner.taskListView.Refresh();

                                // Both handled tabs get the same SetPropertyTab call, and any
                                // other active tab is left as it is.
                                if (Owner.propertiesPanel.ActiveTab == PropertiesControl.TabPageName.tpVisualLogs)
                                {
                                    Owner.propertiesPanel.SetPropertyTab();
                                }
                                else if (Owner.propertiesPanel.ActiveTab == PropertiesControl.TabPageName.tpProperties)
                                {
                                    Owner.propertiesPanel.SetPropertyTab();
                                }

                                Owner.outputFolder = fullpath;
                                break;
                            }
                        }
                    }

                    // A null SelectedNode or Tag throws here and ends the handler through the
                    // catch.
                    if (Owner.directoryView.SelectedNode.Tag.ToString() != Path.GetDirectoryName(fullpath) && Extension.Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(398380)))
                    {
                        // The tree is refreshed for the new path first, so the search below runs
                        // over the current taskItems. It adds the first case-insensitive path
                        // match to the selection without clearing earlier selected indices.
                        Owner.RefreshTreeForPath(fullpath);

                        for (int v_intIndex = 0; v_intIndex < Owner.taskItems.Count; v_intIndex++)
                        {
                            if (Owner.taskItems[v_intIndex].FilePath().ToLower().Equals(fullpath.ToLower()))
                            {
                                Owner.taskListView.SelectedIndices.Add(v_intIndex);
                                break;
                            }
                        }
                    }

                    Owner.UpdateItemCount();
                }
                catch (Exception)
                {
                    Console.WriteLine();
                }
            }
        }

        private sealed class FileDeleteInvoker
        {
            public string Extension;
            public string fullpath;
            public frmMain Owner;

            /// <summary>
            /// Updates the folder buttons when the deleted path's directory equals the selected
            /// node's Name, compared case-insensitively. A null SelectedNode skips the update, and
            /// exceptions are swallowed.
            /// </summary>
            public void RefreshIfSelected()
            {
                try
                {
                    if (Owner.directoryView.SelectedNode != null && Owner.directoryView.SelectedNode.Name.ToLower().Equals(Path.GetDirectoryName(fullpath).ToLower()))
                    {
                        Owner.UpdateFolderButtons(null, null);
                    }
                }
                catch (Exception)
                {
                }
            }

            /// <summary>
            /// An Extension of length zero, as for a folder name, triggers a full tree rebuild and
            /// removal of the image node. Extension must be non-null, and because this method has
            /// no catch, exceptions reach the caller.
            /// </summary>
            public void RefreshOnEmptyExtension()
            {
                if (Extension.Length == 0)
                {
                    Owner.RefreshTreeForPath(fullpath);
                    Owner.directoryView.FillTreeView();
                    Owner.directoryView.RemoveImageNode();
                }
            }
        }

        /// <summary>
        /// Pairs the owning form with the rename event so that ItemMatchContext can read the old
        /// path.
        /// </summary>
        private sealed class FileRenameState
        {
            public frmMain Owner;
            public RenamedEventArgs Args;
        }

        private sealed class ItemMatchContext
        {
            public FileRenameState RenameState;
            public int newItemIndex;

            /// <summary>
            /// newItemIndex grows on every call, before the test, whether or not the item matches.
            /// If it starts at 0 and items are tested in order until the first true, it ends one
            /// past the match; a match at index 2 leaves it at 3. The path comparison is ordinal
            /// and case-sensitive.
            /// </summary>
            public bool MatchesRenamedTask(TaskFileInfo taskInfo)
            {
                newItemIndex++;

                if (taskInfo.FilePath().Equals(RenameState.Args.OldFullPath))
                {
                    return true;
                }

                return false;
            }
        }

        private sealed partial class DirectorySelectionHandler
        {
            public string dirPath;
            public TreeNode selectedNode;
            public frmMain Owner;
            public string changedPath;
            private static Func<TaskFileInfo, string> pathSelector;
            private static Func<TaskFileInfo, string> nameSelector;

            /// <summary>
            /// Finds the tree node for dirPath starting at the root node. When the node is missing,
            /// it rebuilds the tree and looks again, and it falls back to the parent directory's
            /// node if dirPath no longer exists. A node that is found for an existing directory is
            /// kept without any rebuild.
            /// </summary>
            public void SelectDirectoryNode()
            {
                try
                {
                    selectedNode = Owner.FindTreeNodeByName(Owner.directoryView.Nodes[0], dirPath);
                    if (selectedNode == null)
                    {
                        //Fix for UAT 259, 30-July-2015, Tester not visible in the directory tree by default (when TC is open). 
                        // Adding a BP duration to ensure that the process has completed.

                        System.Threading.Thread.Sleep(1000);

                        // DoEvents lets the rebuilt tree process pending messages before the image
                        // node is removed and the search repeats.
                        Owner.directoryView.FillTreeView();
                        System.Windows.Forms.Application.DoEvents();
                        Owner.directoryView.RemoveImageNode();
                        if (Directory.Exists(dirPath))
                        {
                            selectedNode = Owner.FindTreeNodeByName(Owner.directoryView.Nodes[0], dirPath);
                            // If the second search still finds nothing, EnsureVisible throws on
                            // null, and the error is logged by the catch below.
                            selectedNode.EnsureVisible();
                        }
                        else
                        {
                            Owner.directoryView.FillTreeView();
                            Owner.directoryView.RemoveImageNode();
                            // Directory.GetParent turns for example C:\A\B into C:\A, so the
                            // nearest surviving folder is selected instead.
                            selectedNode = Owner.FindTreeNodeByName(Owner.directoryView.Nodes[0], Directory.GetParent(dirPath).ToString());
                            selectedNode.EnsureVisible();
                        }
                    }
                    else if (Directory.Exists(dirPath) == false)
                    {
                        // Here a node exists but its directory is gone, so the tree is rebuilt and
                        // the parent's node is selected. The image node is removed after
                        // EnsureVisible.
                        Owner.directoryView.FillTreeView();
                        selectedNode = Owner.FindTreeNodeByName(Owner.directoryView.Nodes[0], Directory.GetParent(dirPath).ToString());
                        selectedNode.EnsureVisible();
                        Owner.directoryView.RemoveImageNode();
                    }
                }
                catch (Exception ex)
                {
                    Log.Write(Log.Modules.Main, Log.LogTypes.ERROR, "frmMain.cs / DirectoryViewControl_FolderCreated", string.Empty, ex);
                }
            }
        }
    }
}
