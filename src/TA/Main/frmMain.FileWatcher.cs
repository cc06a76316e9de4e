/*
 * Handles file-system events for the main form's watched folders and keeps the directory tree,
 * task list and properties panel in step with them. A change or rename is dropped while smart
 * recording is on, or when its path contains RUNTIME_LOGS. A change is also dropped when it lies
 * under the external process folder. Outside the original folder, a result companion file is
 * mapped to the file it belongs to. A path that is a directory, has a product extension or lies
 * under the original folder is stored in changedDirectory and changedFileName, and
 * RefreshTreeForPath then runs the tree updates on the UI thread through Invoke. The rest of the
 * file loads the selected list item into the properties panel, selects the changed item, and
 * handles menu commands, server login and a startup file check.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Security.Cryptography.X509Certificates;
using System.ServiceModel;
using System.Windows.Forms;
using Automation.Common;
using Automation.Core;
using Automation.Core.CommonFiles;
using Automation.Core.CommonFiles.Report;
using Automation.Core.Shared.Enums;
using Automation.Core.TaskModel;
using Automation.ObjectAccessibility;
using Automation.ObjectModel;
using Control = System.Windows.Forms.Control;
using File = System.IO.File;
using MessageBox = System.Windows.Forms.MessageBox;
using System.Diagnostics.Eventing.Reader;

namespace TA.Main
{
    public partial class frmMain : Form, IMessageFilter
    {
        #region "fileWatcher"

        /// <summary>
        /// Form updates in this handler go through Invoke. Any exception is logged, so a bad path
        /// never escapes into the event source.
        /// </summary>
        private void OnFileChanged(object source, FileSystemEventArgs e)
        {
            try
            {
                // No change is processed while smart recording is active.
                if (CommonMethods.SmartRecordingFlag == true)
                    return;

                string exts = Path.GetExtension(e.FullPath);
                string tmpPath = e.FullPath;
                // Both sides are lower-cased before the prefix test, so the external process
                // folder is matched without regard to case.
                string stp = Path.Combine(Routines.GetApplicationPath(), AutomationResources.EXTERNAL_PROCESS_FOLDER);
                if (tmpPath.ToLower().StartsWith(stp.ToLower()))
                    return;

                // Inside the original folder a file keeps its own extension, and it passes the
                // later test through the folder condition instead.
                if (!Path.GetDirectoryName(e.FullPath).Contains(AutomationResources.ORIGINAL_FOLDER))
                {
                    if (exts == EnvironmentVariables.EXT_TASK_RES_FILE)
                    {
                        // For example, a change to a task result file is treated as a change to
                        // the task file. The extension is reset so the product extension test sees
                        // the task type.
                        tmpPath = e.FullPath.Replace(EnvironmentVariables.EXT_TASK_RES_FILE, EnvironmentVariables.EXT_TASKFILE);
                        exts = Path.GetExtension(tmpPath);
                    }
                    else if (exts == ".rptres")
                    {
                        // For example, a change to x.rptres becomes a change to x.rpt, and exts
                        // becomes ".rpt".
                        tmpPath = (e.FullPath).Replace(".rptres", ".rpt");
                        exts = Path.GetExtension(tmpPath);
                    }
                    else if (exts == ".exenddres")
                    {
                        tmpPath = e.FullPath.Replace(".exenddres", ".exend");
                        exts = Path.GetExtension(tmpPath);
                    }
                }


                // This test runs after mapping and on the upper-cased path, so a runtime logs
                // folder in any casing is skipped.
                if (tmpPath.ToUpper().Contains(@"RUNTIME_LOGS"))
                    return;


                // A path passes if it is an existing directory, if its mapped extension is one of
                // the product's, or if it lies under the original folder.
                if ((Directory.Exists(tmpPath)
                     || Routines.GetProductExensions().Contains(exts))
                    || Path.GetDirectoryName(tmpPath).Contains(AutomationResources.ORIGINAL_FOLDER))
                {
                    changedDirectory = Path.GetDirectoryName(tmpPath);
                    // This keeps the name as the event reports it, not the mapped name.
                    // SelectChangedTask later compares list item names against it.
                    changedFileName = e.Name;
                    RefreshTreeForPath(tmpPath);
                    Invoke(new MethodInvoker(RemoveImageNodeSafely));
                }

                // The item count is refreshed for every event that was not dropped earlier, even
                // one that failed the filter above.
                UpdateItemCount();
            }
            catch (Exception ex)
            {

                Log.Write(Log.Modules.Main, Log.LogTypes.Error, "OnChanged(object source, FileSystemEventArgs e)",
                    string.Empty, ex);
            }


        }

        /// <summary>
        /// Same filtering and companion mapping as OnFileChanged, plus updating the list entry
        /// that carried the old name.
        /// </summary>
        private void OnFileRenamed(object source, RenamedEventArgs e)
        {
            try
            {
                // Unlike changes, renames are not checked against the external process folder.
                if (CommonMethods.SmartRecordingFlag == true)
                    return;

                String exts = Path.GetExtension(e.FullPath);
                string tmpPath = e.FullPath;


                if (!Path.GetDirectoryName(e.FullPath).Contains(AutomationResources.ORIGINAL_FOLDER))
                {
                    if (exts == EnvironmentVariables.EXT_TASK_RES_FILE)
                    {
                        tmpPath = e.FullPath.Replace(EnvironmentVariables.EXT_TASK_RES_FILE, EnvironmentVariables.EXT_TASKFILE);
                        exts = Path.GetExtension(tmpPath);
                    }
                    else if (exts == ".rptres")
                    {
                        tmpPath = (e.FullPath).Replace(".rptres", ".rpt");
                        exts = Path.GetExtension(tmpPath);
                    }
                    else if (exts == ".exenddres")
                    {
                        tmpPath = e.FullPath.Replace(".exenddres", ".exend");
                        exts = Path.GetExtension(tmpPath);
                    }
                }

                if (tmpPath.ToUpper().Contains(@"RUNTIME_LOGS"))
                    return;


                if ((Directory.Exists(tmpPath)
                     || Routines.GetProductExensions().Contains(exts))
                    || Path.GetDirectoryName(tmpPath).Contains(AutomationResources.ORIGINAL_FOLDER))
                {
                    changedDirectory = Path.GetDirectoryName(tmpPath);
                    changedFileName = e.Name;

                    // Only the first item whose stored name equals the old name is updated. It is
                    // pointed at the mapped new path and marked not deleted, so the list keeps the
                    // row.
                    var nameOldItem = taskItems.Find(item => item.GetNameOfFile() == e.OldName);
                    if (nameOldItem != null)
                    {
                        nameOldItem.SetFilePath(tmpPath);
                        nameOldItem.SetNameOfFile(Path.GetFileName(tmpPath));
                        nameOldItem.SetIsItemDeleted(false);
                    }

                    RefreshTreeForPath(tmpPath);

                    // If it is a report file then update open logs for the renamed file
                    if (Path.GetExtension(tmpPath) == ".rpt")
                    {
                        UpdateReportDashboard(tmpPath);
                    }

                    Invoke(new MethodInvoker(RemoveImageNodeAndRefresh));
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, "OnRenamed(object source, RenamedEventArgs e)",
                    string.Empty, ex);
            }
        }

        /// <summary>
        /// Opens the renamed report and clears its dashboard flag: "yes" in any casing is saved as
        /// "No". The file is closed whether or not it was saved. Then, if an earlier report path is
        /// recorded and differs from this one, that report's logs file is removed from the
        /// dashboard. Any failure, including a missing flag value, is logged.
        /// </summary>
        private void UpdateReportDashboard(string filepath)
        {
            try
            {
                ReportFile reportfile = new ReportFile(filepath);
                if (reportfile.Properties.OnReportDashBoard.ToLower() == "yes")
                {
                    reportfile.Properties.OnReportDashBoard = "No";
                    reportfile.Save();
                }
                reportfile.Close();

                if (!string.IsNullOrEmpty(previousReportPath) && previousReportPath != filepath)
                    RemoveLogsFileFromReportsDashBoard(previousReportPath);
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, "UpdateOpenLogsForRenamedFiles(string filepath)",
                    string.Empty, ex);
            }
        }

        /// <summary>
        /// Depth-first, pre-order search that compares each node's Name key (not its Text)
        /// case-sensitively. It returns the first match, the parent itself included, or null when
        /// no node in the subtree matches.
        /// </summary>
        private TreeNode FindTreeNodeByName(TreeNode parentNode, string nodeName)
        {
            if (parentNode.Name.Equals(nodeName))
                return parentNode;
            if (parentNode.Nodes.Count > 0)
                foreach (TreeNode childNode in parentNode.Nodes)
                {
                    var tn = FindTreeNodeByName(childNode, nodeName);
                    if (tn != null)
                        return tn;
                }

            return null;
        }

        #endregion

        #region "methods for fileWatcher"

        /// <summary>
        /// Builds a handler for one changed path and runs its two steps on the UI thread.
        /// SelectDirectoryNode runs first, then HandleFileChanged. Invoke waits for each step, so
        /// the order is kept.
        /// </summary>
        private void RefreshTreeForPath(string changedPath)
        {

            DirectorySelectionHandler handler = new DirectorySelectionHandler();
            handler.changedPath = changedPath;
            handler.Owner = this;

            // dirPath stays the full path unless it names an existing file. A directory, or a file
            // that no longer exists, is used as is. For example, an existing C:\w\a.task gives
            // dirPath C:\w.
            handler.dirPath = handler.changedPath;
            if (File.Exists(handler.changedPath))
                handler.dirPath = Path.GetDirectoryName(handler.changedPath);

            handler.selectedNode = null;

            this.Invoke(new MethodInvoker(handler.SelectDirectoryNode));
            this.Invoke(new MethodInvoker(handler.HandleFileChanged));
        }

        #endregion

        #region "Methods for Watchers(called from Invoke() only)"

        /// <summary>
        /// Picks the file to show: the first list item when nothing is selected, the selected item
        /// when its index is within taskItems (scrolled into view), and otherwise the first item.
        /// The file is then shown in the properties panel according to its extension.
        /// </summary>
        private void LoadSelectedTask()
        {
            try
            {
                string filePath = "";
                if (taskListView.SelectedIndices.Count == 0)
                {
                    if (taskListView.Items.Count > 0)
                        filePath = taskItems[0].GetFilePath();
                }
                else if (taskListView.SelectedIndices[0] < taskItems.Count)
                {
                    filePath = taskItems[taskListView.SelectedIndices[0]].GetFilePath();
                    taskListView.EnsureVisible(taskListView.SelectedIndices[0]);
                }
                else
                {
                    filePath = taskItems[0].GetFilePath();
                }

                // Showing a different file than before clears the panel's last task path.
                if (propertiesPanel._taskFilePath != null && !propertiesPanel._taskFilePath.Equals(filePath))
                    propertiesPanel._lastTaskFilePath = "";

                if (filePath.Length > 0)
                {
                    // hasSelectedTask is a one-shot request: the next load switches to the visual
                    // logs tab and resets the flag.
                    if (hasSelectedTask)
                    {
                        propertiesPanel.ActiveTab = PropertiesControl.TabPageName.tpVisualLogs;
                        hasSelectedTask = false;
                    }

                    // The lower-cased extension is compared case-sensitively, so the task branch
                    // matches only when EXT_TASKFILE is lower case.
                    string extension = Path.GetExtension(filePath).ToLower();
                    if (extension == EnvironmentVariables.EXT_TASKFILE)
                    {
                        if (extension.Equals(""))
                            ReloadPropertiesIfLogsTab();
                        propertiesPanel.clearGeneralTab();
                        propertiesPanel.Task = new Automation.Core.TaskModel.Task(filePath, TaskOpenModes.ReadOnly);
                        propertiesPanel._taskFilePath = filePath;
                        propertiesPanel.SetPropertyTab();
                    }
                    else if (extension == "" || extension == "")
                    {
                        if (extension.Equals(""))
                            ReloadPropertiesIfLogsTab();
                        propertiesPanel.clearGeneralTab();
                        propertiesPanel.Task = new Automation.Core.TaskModel.Task(filePath, TaskOpenModes.ReadOnly);
                        propertiesPanel._taskFilePath = filePath;
                        propertiesPanel.SetPropertyTab();
                    }
                    else if (extension == "" || extension == "" || extension == "" || extension == "")
                    {
                        ReloadPropertiesIfLogsTab();
                        propertiesPanel.clearGeneralTab();
                        propertiesPanel._taskFilePath = filePath;
                        propertiesPanel.SetPropertyTab();
                    }
                    else
                    {
                        // Any other file type gets no Task object. Only its path is passed to the
                        // panel.
                        ReloadPropertiesIfLogsTab();
                        propertiesPanel.clearGeneralTab();
                        propertiesPanel.Task = null;
                        propertiesPanel._taskFilePath = filePath;
                        propertiesPanel.SetPropertyTab();
                    }
                }
                else
                {
                    // An empty path, such as from an empty list, clears the property tab and
                    // disables it.
                    propertiesPanel.ClearPropertyTab();
                    propertiesPanel.EnableDisablePropertyTab(false);
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, "GeneralHandler",
                    string.Empty, ex);
            }
        }

        /// <summary>
        /// When the visual logs tab is active, reloads the properties tab and moves focus to the
        /// general tab before new content is loaded.
        /// </summary>
        private void ReloadPropertiesIfLogsTab()
        {
            if (propertiesPanel.ActiveTab == PropertiesControl.TabPageName.tpVisualLogs)
            {
                propertiesPanel.loadpropertiesTab();
                propertiesPanel.SetTabFocus(PropertiesControl.TabPageName.tpGeneral);
            }
        }

        /// <summary>
        /// When called off the UI thread, this only invokes RefreshDirectoryTree and returns false,
        /// without selecting anything. On the UI thread it selects, focuses and scrolls to the
        /// first item named changedFileName and returns true. If no item has that name, it selects
        /// item 0 when the list has items and returns false.
        /// </summary>
        private bool SelectChangedTask()
        {
            bool bret = false;
            if (InvokeRequired == true)
            {
                MethodInvoker methodInvoker = RefreshDirectoryTree;
                Invoke(methodInvoker);
                return bret;
            }

            for (int i = 0; i < taskItems.Count; i++)
            {
                if (taskItems[i].GetNameOfFile() == changedFileName)
                {
                    try
                    {
                        taskListView.Focus();
                        taskListView.SelectedIndices.Add(i);
                        taskListView.EnsureVisible(i);
                    }
                    catch (Exception ex)
                    {
                        Log.Write(Log.Modules.Main, Log.LogTypes.Error, "SelectNewFileDuringSearch",
                            string.Empty, ex);
                    }


                    bret = true;
                    return bret;
                }
            }

            if (taskListView.Items.Count > 0)
            {
                try
                {
                    taskListView.Focus();
                    taskListView.SelectedIndices.Add(0);
                    taskListView.EnsureVisible(0);
                }
                catch (Exception ex)
                {
                    Log.Write(Log.Modules.Main, Log.LogTypes.Error, "SelectNewFileDuringSearch",
                        string.Empty, ex);
                }
            }

            bret = false;
            return bret;
        }

        /// <summary>
        /// Running a task from the menu uses the same path as opening it, with null sender and
        /// arguments.
        /// </summary>
        private void OnRunTaskMenuClick(object sender, EventArgs e)
        {
            this.OnOpenTaskClick(null, null);
        }

        /// <summary>
        /// Removes the task from the properties panel and redraws its tab.
        /// </summary>
        private void ClearPropertiesTask()
        {
            propertiesPanel.Task = null;
            propertiesPanel.SetPropertyTab();
        }

        /// <summary>
        /// Marks the first selected item not deleted. It then resets VirtualListSize to the backing
        /// list's count, so the virtual list view and taskItems agree before the redraw. The
        /// selected index is used directly as a taskItems index.
        /// </summary>
        private void RefreshSelectedItem(string filePath)
        {
            if (taskListView.Items.Count > 0 && taskListView.SelectedIndices.Count > 0)
            {
                taskItems[taskListView.SelectedIndices[0]].SetIsItemDeleted(false);
                taskListView.VirtualListSize = taskItems.Count;
                taskListView.Refresh();
            }
        }

        /// <summary>
        /// Linear scan over the list view's item texts. It returns the first exact, case-sensitive
        /// match, or -1 when none matches.
        /// </summary>
        private int FindItemIndexByName(string name)
        {
            for (var i = 0; i < taskListView.Items.Count; i++)
            {
                if (taskListView.Items[i].Text == name)
                    return i;
            }

            return -1;
        }

        #endregion "Methods for Watchers(called from Invoke() only)"

        private void OnCommandOneClick(object sender, EventArgs e)
        {
            // Opens the trigger manager from the first command button.
            ShowTriggerManager();
        }

        private void OnCommandTwoClick(object sender, EventArgs e)
        {
            // Zooms out the selected item from the second command button.
            ZoomOutSelectedItem();
        }


        private void OnDocumentationWebsiteClick(object sender, EventArgs e)
        {
            // Opens the documentation website resource with Process.Start.
            Process.Start(AutomationResources.DOCUMENTATION_WEBSITE);
        }

        private void OnListItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            try
            {
                // Every selection event records its index, even when the index matches the
                // previous one.
                if (e.IsSelected == true)
                    PendingSelectionIndex = e.ItemIndex;


                // Only a change of index goes further, so selecting the same item again does not
                // reload the properties panel.
                if (e != null && previousItemIndex != e.ItemIndex)
                {
                    if (e.IsSelected == true)
                    {
                        // While Ctrl is held, a new selection sets isFiltering instead of loading
                        // the item.
                        if (ctrlHeld)
                        {
                            isFiltering = true;
                        }
                        else
                        {
                            LoadSelectedTask();
                        }
                    }

                    // previousItemIndex is updated on deselection events too, not only on
                    // selection.
                    previousItemIndex = e.ItemIndex;
                }
                else if (e == null)
                {
                    LoadSelectedTask();
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, "ListOfItem_SelectedIndexChanged",
                    string.Empty, ex);
            }
        }


        /// <summary>
        /// The communication type is set before any check. When offline, the user must complete a
        /// login; when online, the client must pass validation. If either fails, the method returns
        /// before the buttons are updated or the dialog opens. On success the permitted buttons are
        /// shown and the server communication form opens modally.
        /// </summary>
        private void OnServerCommunicationClick(object sender, EventArgs e)
        {
            Global.commType = CommunicationType.ServerCommunication;

            if (Global.IsOnline == false)
            {
                if (Global.svrCommunication.ProcessUserLogin(false) == false)
                    return;
            }
            else
            {
                if (Global.svrCommunication.IsValidClient(null, ServerCommunication.CommunicationOperartion.None, true) == false)
                    return;
            }


            ShowPermittedButtons();
            var frm = new frmServerCommunication();
            frm.ShowDialog();
        }

        /// <summary>
        /// Returns false if any file the build needs is missing or if a check throws: the
        /// program's assembly (its Automation libraries, packed with the player) and a player of
        /// this edition beside it.
        /// </summary>
        private bool CheckRequiredFilesExist()
        {
            var ch = false;
            try
            {
                // The result starts as true inside the try, so a check that throws still makes the
                // method return false through the catch.
                ch = true;
                if (!File.Exists(Application.ExecutablePath))
                    ch = false;
                // The trial edition needs its single player file. Other editions pass if either of
                // the two players is present in the startup folder.
                string[] players = Routines.IsTrialVersion() ? new[] { "AATrial.EXE" } : new[] { "AA.exe", "AALh.exe" };
                if (!Array.Exists(players, player => File.Exists(Path.Combine(Application.StartupPath, player))))
                    ch = false;
            }
            catch
            {
                return false;
            }

            return ch;
        }
    }
}
