/*
 * Drives the folder tree and the task file list of the main form, and writes folder and run
 * entries to the system log. A tree selection leads to RefreshFileList, which gathers file paths
 * from changedDirectory into extensionFilters. LoadFileItems turns those paths into sorted
 * TaskFileInfo rows in taskItems, and the list view shows them in virtual mode by index. Creating,
 * renaming and deleting folders change the disk first, then refill the tree and write a system log
 * entry. Most handlers catch their own exceptions and report them through Log.Write, so a failure
 * leaves the form running with whatever state was reached.
 */
using System;
using System.IO;
using System.Threading;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using Log = Automation.Common.Log;
using Automation.Common;

namespace TA.Main
{
    public partial class frmMain : Form, IMessageFilter
    {
        #region Private Methods

        /// <summary>
        /// Keeps the list and footer 25 pixels narrower than the content panel, keeps the
        /// properties panel as wide as the list, and ends the list 55 pixels above the properties
        /// panel. For example, an 800-wide content panel with the properties panel at top 600 gives
        /// a 775-wide list that is 545 high. The properties panel's Top must already be final when
        /// this runs, because the list height is taken from it.
        /// </summary>
        private void OnLayoutResize(object sender, EventArgs e)
        {
			this.taskListView.Width = this.contentPanel.Width -25;
            this.footerPanel.Width = this.contentPanel.Width - 25;
			this.propertiesPanel.Width = this.taskListView.Width;
			this.taskListView.Height = (this.propertiesPanel.Top - 55);
		}

        /// <summary>
        /// Does nothing without a selected tree node. Otherwise it opens changedDirectory rather
        /// than the node's Tag, so it relies on changedDirectory already following the selection.
        /// </summary>
        private void OpenFolderInExplorer(object sender, EventArgs e)
        {
            if (this.directoryView.SelectedNode == null)
            {
                return;
            }
            else
            {
                try
                {
                    // Process.Start with a folder path hands the path to the shell. A missing or
                    // inaccessible folder ends in the catch below.
                    Process.Start(this.changedDirectory);
                }
                catch (Exception ex)
                {
                    Log.Write(Log.Modules.General, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(78504), string.Empty, ex);
                    return;
                }
            }
        }

        /// <summary>
        /// Fills extensionFilters from changedDirectory and rebuilds the list. Nothing changes if
        /// the folder does not exist.
        /// </summary>
        private void RefreshFileList()
        {
            try
            {
                if (System.IO.Directory.Exists(changedDirectory))
                {
                    // A path containing "LIBRARY" lists every file and shows the exit button in
                    // place of the add button. Any other folder lists only the files that match
                    // the patterns in excludedNames.
                    if (changedDirectory.Contains("LIBRARY"))
                    {
                        this.extensionFilters = Directory.GetFiles(changedDirectory);
                        this.exitButton.Visible = true;
                        this.addButton.Visible = false;
                        this.LayoutTable.SetColumn(this.exitButton, 1);
                    }
                    else
                    {
                        this.exitButton.Visible = false;
                        this.addButton.Visible = true;       
                        //there may be multiple type of file in home folder  which needs to be executed on this screen.
                        ArrayList arr = new ArrayList();
                        // Each entry is used as a search pattern for Directory.GetFiles. A file
                        // that matches two patterns is added twice, and an empty excludedNames
                        // gives an empty list.
                        foreach (string extentionname in this.excludedNames)
                        { 
                            arr.AddRange((ICollection)Directory.GetFiles(changedDirectory, extentionname));
                        }
                        this.extensionFilters = arr.ToArray(Type.GetType("System.String")) as string[];
                    }
                    // LoadFileItems must run before VirtualListSize is set, because the virtual
                    // list reads rows from taskItems by index. The size comes from
                    // extensionFilters, which has one entry per path.
                    this.LoadFileItems();
                    this.taskListView.VirtualListSize = this.extensionFilters.Length;
                    // When the list has rows, the first one is selected and scrolled into view, so
                    // the selection handlers always start with row 0.
                    if (this.taskListView.Items.Count > 0)
                    {
                        this.taskListView.SelectedIndices.Add(0);
                        this.taskListView.EnsureVisible(0);
                    }
                    this.taskListView.Refresh();
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(78470), string.Empty, ex);
            }
        }

        /// <summary>
        /// Builds one TaskFileInfo per path in extensionFilters, with its name, path, size text and
        /// sort type. It then reorders taskItems by SelectTaskPath, so row indices follow that
        /// order and not the order on disk.
        /// </summary>
        private void LoadFileItems()
        {
            try
            {
                // The list is reused and cleared instead of replaced, so the index i of each new
                // item matches i in extensionFilters until the sort at the end.
                if (this.taskItems == null)
                {
                    this.taskItems = new List<TaskFileInfo>();
                }
                else
                {
                    this.taskItems.Clear();
                }
                for (int i = 0; i < extensionFilters.Length; i++)
                {
                    this.taskItems.Add(new TaskFileInfo(extensionFilters[i]));
                    this.taskItems[i].SetName(Path.GetFileName(this.extensionFilters[i]));
                    this.taskItems[i].SetFileInfo(this.extensionFilters[i]);
                    FileInfo info;
                    if (File.Exists(this.taskItems[i].GetFileInfo()))
                    {
                        info = new FileInfo(this.taskItems[i].GetFileInfo());
                        // A zero-length file gets no size text, and the length is left as
                        // TaskFileInfo holds it. Otherwise the size is shown in kilobytes, for
                        // example 2560 bytes / 1024 = 2.5, formatted with the resource format
                        // string and followed by " KB".
                        if (info.Length > 0L)
                        {
                            decimal num = ((decimal)info.Length) / new decimal(0x400);
                            this.taskItems[i].SetLength(num.ToString(ResourceStrings.MemoryAccessor.DecryptStringBlock(78038)) + " KB");
                        }
                    }
                    else
                    {
                        // A path that no longer exists on disk gets a fixed resource text in place
                        // of a size.
                        this.taskItems[i].SetLength(ResourceStrings.MemoryAccessor.DecryptStringBlock(78062));
                    }

                    // The extension is lower-cased before the comparisons, so the match does not
                    // depend on the case of the file name. The first matching branch sets the sort
                    // type.
                    string extension = Path.GetExtension(this.extensionFilters[i]).ToLower();
                    if (extension == ResourceStrings.MemoryAccessor.DecryptStringBlock(78074))
                    {
                        this.taskItems[i].SetSortType(ResourceStrings.MemoryAccessor.DecryptStringBlock(78142));
                    }
                    else if (extension == ResourceStrings.MemoryAccessor.DecryptStringBlock(78088))
                    {
                        this.taskItems[i].SetSortType(ResourceStrings.MemoryAccessor.DecryptStringBlock(78172));
                    }
                    else if (extension == ResourceStrings.MemoryAccessor.DecryptStringBlock(78100))
                    {
                        this.taskItems[i].SetSortType(ResourceStrings.MemoryAccessor.DecryptStringBlock(78192));
                    }
                    else if (extension == ResourceStrings.MemoryAccessor.DecryptStringBlock(78114))
                    {
                        this.taskItems[i].SetSortType(ResourceStrings.MemoryAccessor.DecryptStringBlock(78218));
                    }
                    else if (extension == ResourceStrings.MemoryAccessor.DecryptStringBlock(78128))
                    {
                        this.taskItems[i].SetSortType(ResourceStrings.MemoryAccessor.DecryptStringBlock(78240));
                    }
                    else
                    {
                        // Any other extension gets its sort type from
                        // FileDetailFormatter.IsMainSubTask, which is given the file path.
                        Formatting.FileDetailFormatter fi = new Formatting.FileDetailFormatter();
                        this.taskItems[i].SetSortType(fi.IsMainSubTask(this.taskItems[i].GetFileInfo()));
                    }
                    // The task file extension check runs after the chain above and replaces
                    // whatever sort type was set there.
                    if (System.IO.Path.GetExtension(this.extensionFilters[i]).ToLower() == Automation.Common.EnvironmentVariables.EXT_TASKFILE)
                    {
                        this.taskItems[i].SetSortType(ResourceStrings.MemoryAccessor.DecryptStringBlock(78272));
                    }
                }
                // The key selector is created once and cached in nameSelector for later refreshes.
                // OrderBy is a stable sort, so items with equal keys keep their order on disk.
                if (nameSelector == null)
                {
                    nameSelector = new Func<TaskFileInfo, string>(SelectTaskPath);
                }
                this.taskItems = this.taskItems.OrderBy(nameSelector).ToList();
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(78294), string.Empty, ex);
            }
        }


        /// <summary>
        /// Runs RefreshTaskView on the form's UI thread through Invoke, then sets the action button
        /// and editor refresh menu item. The action button and menu item change only when
        /// createPermitted is false.
        /// </summary>
        private void UpdateFolderButtons(object sender, TreeViewEventArgs e)
        {
            try
            {
                MethodInvoker method = new MethodInvoker(this.RefreshTaskView);
                this.Invoke(method);
                if (!this.createPermitted)
                {
                    // Both are shown only when the selected node's full path contains the resource
                    // text. Setting column 2 to width 0 collapses the button's column in
                    // LayoutTable, and 73 restores it.
                    if (directoryView.SelectedNode.FullPath.Contains(ResourceStrings.MemoryAccessor.DecryptStringBlock(78322)))
                    {
                        this.actionButton.Visible = true;
                        this.LayoutTable.ColumnStyles[2].Width = 73;
                        this.EditorRefreshMenuItem.Visible = true;
                    }
                    else
                    {
                        this.actionButton.Visible = false;
                        this.LayoutTable.ColumnStyles[2].Width = 0;
                        this.EditorRefreshMenuItem.Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(78352), string.Empty, ex);
            }
        }

        /// <summary>
        /// Sets the tree menu items by the depth of the selected node. With no selection, the root
        /// node is selected first.
        /// </summary>
        private void OnTreeContextMenuOpening(object sender, CancelEventArgs e)
        {
            bool isEditable = true;
            if (directoryView.SelectedNode == null)
            {
                directoryView.SelectedNode = directoryView.Nodes[0];
            }
            // The root node has reopen, refresh and close disabled.
            if (directoryView.SelectedNode == directoryView.Nodes[0])
            {
                ReopenMenuItem.Enabled = false;
                RefreshMenuItem.Enabled = false;
                CloseMenuItem.Enabled = false;
                return;
            }
            ReopenMenuItem.Enabled = true;
            // Splitting the tree path on the backslash, the default tree separator, gives two
            // parts for a direct child of the root, for example "Root\Folder". A name in
            // protectedFolders then disables refresh and close while leaving reopen enabled.
            string[] foldernames = directoryView.SelectedNode.FullPath.Split(new char[] { '\\' });
            if (foldernames.Length == 2)
            {
                foreach (string i in this.protectedFolders)
                {
                    if (foldernames[1] == i)
                    {
                        isEditable = false;
                        break;
                    }
                }
                if (isEditable)
                {
                    RefreshMenuItem.Enabled = true; 
                    CloseMenuItem.Enabled = true;
                    return;
                }
                RefreshMenuItem.Enabled = false; 
                CloseMenuItem.Enabled = false;
                return;
            }
            // Nodes deeper than a direct child of the root always get all three items enabled.
            ReopenMenuItem.Enabled = true;
            RefreshMenuItem.Enabled = true;
            CloseMenuItem.Enabled = true;
        }

        /// <summary>
        /// Asks for a folder name, creates it inside changedDirectory, refills the tree, and
        /// selects the new node. A dialog closed without OK changes nothing.
        /// </summary>
        private void OnCreateFolderClick(object sender, EventArgs e)
        {
            try
            {
                string m_SelectedPath = this.changedDirectory;
                TA.Main.frmFolderCreateOrRename newFolderDialog = new TA.Main.frmFolderCreateOrRename(m_SelectedPath);
                newFolderDialog.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(78556);
                newFolderDialog.ShowDialog();
                if (newFolderDialog.DialogResult == DialogResult.OK)
                {
                    // The new folder is placed under changedDirectory, so a base path "Tasks" with
                    // the name "New" gives "Tasks\New". Directory.CreateDirectory does nothing if
                    // the folder already exists.
                    m_SelectedPath = Path.Combine(this.changedDirectory, newFolderDialog.FolderName);
                    Directory.CreateDirectory(m_SelectedPath);
                    directoryView.FillTreeView();
                    directoryView.RemoveImageNode();
                    // The tree is refilled before the search, so the new folder has a node to
                    // find. The match needs both the folder name and the full path in the node's
                    // Tag.
                    this.SelectTreeNodeByNameAndPath(directoryView.Nodes, newFolderDialog.FolderName, m_SelectedPath);
                    WriteFolderSystemLog(m_SelectedPath, Convert.ToInt32(Automation.Common.SystemLog.SysLogSubCat.NewFolder), string.Empty);
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(78592), string.Empty, ex);
            }
        }

        /// <summary>
        /// Does a depth-first search for the node whose Text and Tag both equal the given name and
        /// path, ignoring case. It selects and expands the match. Branches that do not contain the
        /// match are expanded during the search and collapsed again. The isTopMost field carries
        /// the result out of each recursive call, so a found node stops the search at every level.
        /// Every node must have a non-null Tag, or Tag.ToString throws.
        /// </summary>
        private void SelectTreeNodeByNameAndPath(TreeNodeCollection tnc, string FolderName, string sFullPath)
        {

            for(int i = 0;i < tnc.Count;i++)
			{
				if(tnc[i].Text.ToUpper()== FolderName.ToUpper() && tnc[i].Tag.ToString().ToUpper() ==sFullPath.ToUpper())
				{	
					this.directoryView.SelectedNode = tnc[i];
					this.directoryView.Select();		
					isTopMost=true;
					tnc[i].Expand();
					return;
				}
				else
				{
					// The flag is cleared before descending, so it is true after the recursive
					// call only if this subtree held the match.
					isTopMost=false;
					tnc[i].Expand();
					SelectTreeNodeByNameAndPath(tnc[i].Nodes,FolderName,sFullPath);
					if(isTopMost==true)
					{
						return;
					}
					else if(isTopMost == false)
					{
						tnc[i].Collapse();
					}
				}
			}
		}
       
        /// <summary>
        /// Renames the selected tree folder after a yes/no confirmation and a name dialog that
        /// starts with the current name. A name unchanged from the current one does nothing.
        /// </summary>
        private void OnRenameFolderClick(object sender, EventArgs e)
        {
            try
            {
                if (this.directoryView.SelectedNode == null)
                {
                    return;
                }
                DialogResult dg = MessageBox.Show(ResourceStrings.MemoryAccessor.DecryptStringBlock(78642), AppResources.AppStrings.ProductTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
 
                if (((DialogResult)dg).Equals(DialogResult.No))
                {
                    return;
                }

                TA.Main.frmFolderCreateOrRename renameFolderDialog = new TA.Main.frmFolderCreateOrRename(this.changedDirectory);
                renameFolderDialog.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(78802);
                renameFolderDialog.FolderName = this.directoryView.SelectedNode.Text;
                renameFolderDialog.ShowDialog();
                string parentFullPath;
                if (renameFolderDialog.DialogResult == DialogResult.OK)
                {
                    // The selected folder is the one renamed (changedDirectory can meanwhile hold
                    // the parent of a change the file watchers saw). The new name is placed beside
                    // it in the same parent.
                    string fullPath = this.directoryView.SelectedNode.Tag.ToString();
                    parentFullPath = Path.GetDirectoryName(fullPath);   
                    string replaceFolder = Path.Combine(parentFullPath, renameFolderDialog.FolderName);
                    string oldPathSytemlog = string.Empty;
                    // A folder with the new name already beside this one is refused with a message
                    // when the name differs. When the name is unchanged, nothing is done.
                    if (Directory.Exists(replaceFolder))
                    {
                        if (this.directoryView.SelectedNode.Text != renameFolderDialog.FolderName)
                        {
                            MessageBox.Show(ResourceStrings.MemoryAccessor.DecryptStringBlock(78838), AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                            return;
                        }
 
                    }
                    else
                    {
                        if (this.directoryView.SelectedNode.Text != renameFolderDialog.FolderName)
                        {
                            // Only the top-level files with the task extension or the second
                            // resource extension are passed to RenameTaskFile, using their old and
                            // new paths. This happens before the folder itself is moved. Files in
                            // subfolders are not passed.
                            string[] strFiles= Directory.GetFiles(fullPath);
                            ApplicationSetup.ApplicationPathInstaller move = new ApplicationSetup.ApplicationPathInstaller();
                            for (int i = 0; i < strFiles.Length;i++)
                            {
                                if (System.IO.Path.GetExtension(strFiles[i]).ToLower().Equals(Automation.Common.EnvironmentVariables.EXT_TASKFILE) || System.IO.Path.GetExtension(strFiles[i]).ToLower().Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(78940)))
                                {
                                    move.RenameTaskFile(Path.Combine(fullPath, Path.GetFileName(strFiles[i])), Path.Combine(replaceFolder, Path.GetFileName(strFiles[i])));
                                }
                            }
                            
                            // Directory.Move throws if the target exists, or if the source is in
                            // use, and the outer catch then logs it.
                            Directory.Move(fullPath, replaceFolder);

                            try
                            {
                                // The related folder's path is made by replacing one resource text
                                // segment in the old path. It is removed if it exists, and any
                                // failure there is ignored so the rename still completes.
                                oldPathSytemlog = fullPath.Replace(ResourceStrings.MemoryAccessor.DecryptStringBlock(78954), ResourceStrings.MemoryAccessor.DecryptStringBlock(79002));
                                if (Directory.Exists(oldPathSytemlog))
                                {
                                    Directory.Delete(oldPathSytemlog, true);
                                }
                            }
                            catch
                            {
                            }
                            // The log text is the old name, a resource separator, and the new
                            // name, and it is written against the new folder path.
                            string systemLog = this.directoryView.SelectedNode.Text + ResourceStrings.MemoryAccessor.DecryptStringBlock(79074) + renameFolderDialog.FolderName;
                            WriteFolderSystemLog(replaceFolder, Convert.ToInt32(Automation.Common.SystemLog.SysLogSubCat.EditFolder), systemLog);
                            directoryView.FillTreeView();
                            directoryView.RemoveImageNode();
                        }
                    }

                }
            }
            catch(Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(79086), string.Empty, ex);
            }
        }

        /// <summary>
        /// Deletes the selected tree folder after confirmation. It first lets DeleteTask handle
        /// each top-level file with a task-related extension, then removes the whole folder tree.
        /// </summary>
        private void OnDeleteFolderClick(object sender, EventArgs e)
        {
            try
            {
                if (this.directoryView.SelectedNode == null)
                {
                    return;
                }

                // Parent is read before any check, so selecting the root node, which has no
                // parent, throws and is only logged.
                string parentFullPath = this.directoryView.SelectedNode.Parent.Text;
                string parentFullPath1 = this.directoryView.SelectedNode.Parent.Tag.ToString();

                // The selected folder is the one deleted: changedDirectory can meanwhile hold the
                // parent of a change the file watchers saw. Deletion happens only for an existing
                // folder, and only after a Yes answer.
                string fullPath = this.directoryView.SelectedNode.Tag.ToString();
                // A folder already gone from disk shows no prompt and deletes nothing.
                if (Directory.Exists(fullPath))
                {
                    DialogResult result = MessageBox.Show(ResourceStrings.MemoryAccessor.DecryptStringBlock(79142) + fullPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(79212), AppResources.AppStrings.ProductTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            
                    if (result == DialogResult.Yes)
                    {
                        string[] strFiles = Directory.GetFiles(fullPath);
                        ApplicationSetup.ApplicationPathInstaller move = new ApplicationSetup.ApplicationPathInstaller();
                        for (int i = 0; i < strFiles.Length;i++)
                        {
                            if (System.IO.Path.GetExtension(strFiles[i]).ToLower().Equals(Automation.Common.EnvironmentVariables.EXT_TASKFILE) || System.IO.Path.GetExtension(strFiles[i]).ToLower().Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(79234)) || System.IO.Path.GetExtension(strFiles[i]).ToLower().Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(79248)) || System.IO.Path.GetExtension(strFiles[i]).ToLower().Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(79262)))
                            {
                                // DeleteTask receives each matching file's own path while the file
                                // is still in place. DeleteDirectory then removes what is left.
                                move.DeleteTask(strFiles[i]);
                            }
                        
                        }
                        // The result of DeleteDirectory is ignored. The log entry and tree refresh
                        // below run whether or not the folder was removed.
                        DeleteDirectory(fullPath);

                        try
                        {
                            // As with rename, a related folder is found by replacing a resource
                            // text segment in the path. It is deleted recursively if present, and
                            // failures are ignored.
                            string oldPathSytemlog = fullPath.Replace(ResourceStrings.MemoryAccessor.DecryptStringBlock(79276), ResourceStrings.MemoryAccessor.DecryptStringBlock(79324));
                            if (Directory.Exists(oldPathSytemlog))
                            {
                                Directory.Delete(oldPathSytemlog, true);
                            }
                        }
                        catch
                        {
                        }

                        WriteFolderSystemLog(fullPath, Convert.ToInt32(Automation.Common.SystemLog.SysLogSubCat.DelFolder), string.Empty);
                        directoryView.FillTreeView();
                        directoryView.RemoveImageNode();
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(79396), string.Empty, ex);
            }
        }
         

        /// <summary>
        /// Deletes the files in target_dir first and stops at the first file that cannot be
        /// deleted. It then recurses into each subfolder, ignoring their results, waits 50 ms, and
        /// finally calls a recursive Directory.Delete that also removes anything left. Every path,
        /// including a missing folder that throws in GetFiles, returns false.
        /// </summary>
        public bool DeleteDirectory(string target_dir)
        {
            try
            {
                bool result = false;

                string[] files = Directory.GetFiles(target_dir);
                string[] dirs = Directory.GetDirectories(target_dir);

                foreach (string file in files)
                {
                    try
                    {
                        File.Delete(file);
                    }
                    catch
                    {
                        return result;
                    }
                }

                foreach (string dir in dirs)
                {
                    DeleteDirectory(dir);
                }

                Thread.Sleep(50);
                try
                {
                    Directory.Delete(target_dir, true);
                }
                catch
                {
                    return result;
                }

                return result;
            }
            catch
            {
                return false;
            }
        }
         

        /// <summary>
        /// Writes one system log entry for a folder action. The description is the resource prefix
        /// for the subcategory, then CommaC, then the path.
        /// </summary>
        private void WriteFolderSystemLog(string Filename, int subLogType, string extendDesc)
        {
            Automation.Common.SystemLog.LogXml setSyslogVal = new Automation.Common.SystemLog.LogXml();
            string mainDescription = string.Empty;

            setSyslogVal.SetDateTime();

            // Only the three folder subcategories are handled. Any other value leaves the prefix
            // empty and SysLogSubC unset, but the entry is still written.
            if (subLogType == Convert.ToInt32(Automation.Common.SystemLog.SysLogSubCat.NewFolder))
            {
                mainDescription = ResourceStrings.MemoryAccessor.DecryptStringBlock(79452);
                setSyslogVal.SysLogSubC = Convert.ToInt32(Automation.Common.SystemLog.SysLogSubCat.NewFolder);
            }
            else if (subLogType == Convert.ToInt32(Automation.Common.SystemLog.SysLogSubCat.EditFolder))
            {
                // For an edit, the old-and-new name text from the caller follows the prefix. For
                // create and delete, extendDesc is not used.
                mainDescription = ResourceStrings.MemoryAccessor.DecryptStringBlock(79484) + extendDesc;
                setSyslogVal.SysLogSubC = Convert.ToInt32(Automation.Common.SystemLog.SysLogSubCat.EditFolder);
            }
            else if (subLogType == Convert.ToInt32(Automation.Common.SystemLog.SysLogSubCat.DelFolder))
            {
                mainDescription = ResourceStrings.MemoryAccessor.DecryptStringBlock(79520);
                setSyslogVal.SysLogSubC = Convert.ToInt32(Automation.Common.SystemLog.SysLogSubCat.DelFolder);
            }

            setSyslogVal.SysLogMainC = Convert.ToInt32(Automation.Common.SystemLog.SysLogMainCat.TestServices);
            setSyslogVal.Description = mainDescription + setSyslogVal.CommaC + Filename;
            setSyslogVal.WriteToSystemLog();
        }

        /// <summary>
        /// Opens the first selected row according to its file extension. With no selection it does
        /// nothing. sender and e are not read, so the open button can call it with nulls.
        /// </summary>
        private void OpenSelectedFile(object sender, EventArgs e)
        {
            try
            {
                string selectedFile = string.Empty;
                if (this.taskListView.SelectedIndices.Count > 0)
                {
                    selectedFile = taskItems[this.taskListView.SelectedIndices[0]].GetFileInfo();
                    // A row with an empty path shows an error and stops before FileInfo is built.
                    if (selectedFile.Length <= 0)
                    {
                        MessageBox.Show(ResourceStrings.MemoryAccessor.DecryptStringBlock(77716), AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        return;
                    }
                    FileInfo info = new FileInfo(selectedFile);
                    // Several branches test with Contains, so an extension that holds one of these
                    // texts as a substring also matches. The order of the branches decides which
                    // one wins.
                    if (info.Extension.Contains(Automation.Common.EnvironmentVariables.EXT_TASKFILE) || info.Extension.Contains(ResourceStrings.MemoryAccessor.DecryptStringBlock(77788)) || info.Extension.Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(77802)) || info.Extension.Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(77812)) || info.Extension.Contains(ResourceStrings.MemoryAccessor.DecryptStringBlock(77824)))
                    {
                        CommonMethods.PlayTask(selectedFile);
                    }
                    else if (info.Extension.Contains(ResourceStrings.MemoryAccessor.DecryptStringBlock(77838)))
                    {
                        // The Property instance is created and discarded before the file is
                        // started through the shell.
                        new Property();
                        Process.Start(selectedFile);
                    }
                    else if (info.Extension.Contains(ResourceStrings.MemoryAccessor.DecryptStringBlock(77850)))
                    {
                        CommonMethods.PlayTask(selectedFile);
                    }
                    else if (info.Extension.Contains(ResourceStrings.MemoryAccessor.DecryptStringBlock(77864)))
                    {
                        // These files go to DocumentOpener.OpenDocument with the flags false and
                        // true. Any other extension falls through to Process.Start.
                        ReportRegistry.DocumentOpener.OpenDocument(selectedFile, false, true);
                    }
                    else
                    {
                        Process.Start(selectedFile);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(77878), string.Empty, ex);
            }
        }

        private void OnOpenButtonClick(object sender, EventArgs e)
        {

            this.OpenSelectedFile(null , null);
        }



        /// <summary>
        /// Writes a TestRun entry to the system log for a script run at FullPath, with the caller's
        /// description and status. The description is the file type, RunC, CommaC, Desc, CommaC,
        /// and the file name and path text.
        /// </summary>
        public void SetValuesToWriteSysLogScriptRun(string FullPath, string Desc, int status)
        {
            try
            {

                Automation.Common.SystemLog.LogXml setSyslogVal = new Automation.Common.SystemLog.LogXml();

                string scriptRunDesc = string.Empty;
                setSyslogVal.SetDateTime();
                setSyslogVal.SysLogSubC = Convert.ToInt32(Automation.Common.SystemLog.SysLogSubCat.TestRun);
                string fileNameAndPath = setSyslogVal.SetFileNameAndPath(FullPath, string.Empty);
                // FileRelPath is read only after SetFileNameAndPath has been called on the same
                // LogXml. The type is then taken from its extension, trimmed and lower-cased.
                string fileType = setSyslogVal.SetSysLogMainType(System.IO.Path.GetExtension(setSyslogVal.FileRelPath).Trim().ToLower());
                scriptRunDesc = fileType + setSyslogVal.RunC + setSyslogVal.CommaC + Desc + setSyslogVal.CommaC + fileNameAndPath;

                setSyslogVal.Description = scriptRunDesc;
                setSyslogVal.Status = status;
                setSyslogVal.WriteToSystemLog();
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(77922), string.Empty, ex);
            }
        }

        /// <summary>
        /// Passes the selected row's path to DeleteTaskFile, or an empty string when nothing valid
        /// is selected.
        /// </summary>
        private void OnFileListSelectionChanged(object sender, EventArgs e)
        {
            try
            {
            string m_SelectedPath = string.Empty;
            // The extra check against taskItems.Count guards against a virtual list size larger
            // than taskItems, which happens when LoadFileItems stops partway.
            if (this.taskListView.Items.Count > 0 && this.taskListView.SelectedIndices.Count > 0 && this.taskItems.Count > this.taskListView.SelectedIndices[0])
            {
                m_SelectedPath = taskItems[this.taskListView.SelectedIndices[0]].GetFileInfo();
            }
            DeleteTaskFile(m_SelectedPath);
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(77988), string.Empty, ex);
            }
        }

        #endregion
      
    }
}
