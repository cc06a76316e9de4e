using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Automation.Common;

namespace TA.Main
{
    public partial class frmMain : Form, IMessageFilter
    {
        /// <summary>
        /// The task list: details view, owner-drawn header, rows given on demand.
        /// </summary>
        private void IntializeListView()
        {
            this.taskListView.View = View.Details;
            this.taskListView.FullRowSelect = true;
            this.taskListView.MultiSelect = false;
            this.taskListView.OwnerDraw = true;
            this.taskListView.VirtualMode = true;
            this.taskListView.VirtualListSize = 0;
        }

        /// <summary>
        /// Builds the folder tree's and the task list's context menus; the tree shows its own.
        /// </summary>
        private void InitializeTreeContext()
        {
            this.BuildTreeContextMenu();
            this.BuildEditorContextMenu();
            this.directoryView.ContextMenuStrip = this.TreeContextMenu;
        }

        /// <summary>
        /// Fills the folder tree from the product's folder of the application data folder, selects
        /// the folder selected at the last exit (or the first) and starts watching the folder for
        /// changes made on disk.
        /// </summary>
        private void ReloadDirectoryTree()
        {
            string root = Path.Combine(Routines.GetApplicationPath(), Routines.GetProductName(false));
            if (!Directory.Exists(root))
            {
                root = Routines.GetApplicationPath();
            }
            this.directoryView.DefaultDirectory = root;
            this.directoryView.FillTreeView();
            this.directoryView.RemoveImageNode();
            if (this.directoryView.Nodes.Count == 0)
            {
                return;
            }
            string selectedPath = UserConfiguration.GetValue(Automation.Common.Configuration.ProductComponents.TestingAnywhere, ApplicationConstants.TA_UI_SECTION, ApplicationConstants.TA_UI_SELECTED_NODE, string.Empty);
            TreeNode selected = FindNodeByFullPath(this.directoryView.Nodes, selectedPath) ?? this.directoryView.Nodes[0];
            this.directoryView.SelectedNode = selected;
            selected.EnsureVisible();
            if (this.appWatcher == null)
            {
                this.StartWatchers(root);
            }
        }

        private static TreeNode FindNodeByFullPath(TreeNodeCollection nodes, string fullPath)
        {
            foreach (TreeNode node in nodes)
            {
                if (node.FullPath == fullPath)
                {
                    return node;
                }
                TreeNode found = FindNodeByFullPath(node.Nodes, fullPath);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        /// <summary>
        /// Watches the folder shown: files and folders created, deleted and renamed (appWatcher),
        /// and files written (configWatcher).
        /// </summary>
        private void StartWatchers(string folder)
        {
            this.appWatcher = new FileSystemWatcher(folder) { IncludeSubdirectories = true };
            this.appWatcher.NotifyFilter = NotifyFilters.FileName | NotifyFilters.DirectoryName;
            this.appWatcher.Created += new FileSystemEventHandler(this.OnAppFileCreated);
            this.appWatcher.Deleted += new FileSystemEventHandler(this.OnAppFileDeleted);
            this.appWatcher.Renamed += new RenamedEventHandler(this.OnAppFileRenamed);
            this.appWatcher.EnableRaisingEvents = true;
            this.configWatcher = new FileSystemWatcher(folder) { IncludeSubdirectories = true };
            this.configWatcher.NotifyFilter = NotifyFilters.LastWrite;
            this.configWatcher.Changed += new FileSystemEventHandler(this.OnConfigFileChanged);
            this.configWatcher.EnableRaisingEvents = true;
        }

        private void StopWatchers()
        {
            foreach (FileSystemWatcher watcher in new[] { this.appWatcher, this.configWatcher })
            {
                if (watcher != null)
                {
                    watcher.EnableRaisingEvents = false;
                    watcher.Dispose();
                }
            }
            this.appWatcher = null;
            this.configWatcher = null;
        }

        /// <summary>
        /// A file or folder was created: the tree and list show it (selected).
        /// </summary>
        private void OnAppFileCreated(object sender, FileSystemEventArgs e)
        {
            this.OnFileChanged(sender, e);
            FileChangeInvoker invoker = new FileChangeInvoker { Owner = this, fullpath = e.FullPath, Extension = Path.GetExtension(e.FullPath) };
            this.Invoke(new MethodInvoker(invoker.HandleFileCreated));
        }

        /// <summary>
        /// A file or folder was deleted: the list of its folder, or the tree, is read again.
        /// </summary>
        private void OnAppFileDeleted(object sender, FileSystemEventArgs e)
        {
            FileDeleteInvoker invoker = new FileDeleteInvoker { Owner = this, fullpath = e.FullPath, Extension = Path.GetExtension(e.FullPath) };
            this.Invoke(new MethodInvoker(invoker.RefreshIfSelected));
            this.Invoke(new MethodInvoker(invoker.RefreshOnEmptyExtension));
        }

        /// <summary>
        /// A file or folder was renamed: its row follows the new name and stays selected.
        /// </summary>
        private void OnAppFileRenamed(object sender, RenamedEventArgs e)
        {
            ItemMatchContext match = new ItemMatchContext { RenameState = new FileRenameState { Owner = this, Args = e }, newItemIndex = -1 };
            bool listed = this.taskItems != null && this.taskItems.Find(new Predicate<TaskFileInfo>(match.MatchesRenamedTask)) != null;
            this.OnFileRenamed(sender, e);
            if (listed)
            {
                this.Invoke(new MethodInvoker(() =>
                {
                    if (match.newItemIndex < this.taskListView.VirtualListSize)
                    {
                        this.taskListView.SelectedIndices.Clear();
                        this.taskListView.SelectedIndices.Add(match.newItemIndex);
                    }
                }));
            }
        }

        /// <summary>
        /// A file was written: the selected task's details are read again.
        /// </summary>
        private void OnConfigFileChanged(object sender, FileSystemEventArgs e)
        {
            ConfigChangeInvoker invoker = new ConfigChangeInvoker { Owner = this, Args = e };
            this.Invoke(new MethodInvoker(invoker.HandleFileChanged));
        }

        /// <summary>
        /// Shows the commands the product server permits this client (all while not logged in).
        /// </summary>
        private void ShowPermittedButtons()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.ShowPermittedButtons));
                return;
            }
            this.createPermitted = Global.svrCommunication.GetCreatePermission();
            this.SetPermittedVisibility(this.createPermitted);
            this.HomeButton.Visible = this.createPermitted;
            this.UserStatusLabel.Text = Global.IsOnline && Global.ClientInfo != null ? "Logged in to " + Global.ClientInfo.ServerName : string.Empty;
        }

        /// <summary>
        /// Shows or hides the commands that make or change tasks.
        /// </summary>
        private void SetPermittedVisibility(bool permitted)
        {
            foreach (ToolStripItem item in new ToolStripItem[] { this.ProjectMenuItem, this.RunMenuItem, this.EditorRefreshMenuItem, this.EditorCloseMenuItem, this.RenameMenuItem })
            {
                if (item != null)
                {
                    item.Visible = permitted;
                }
            }
        }

        /// <summary>
        /// Gives the File menu's commands their shortcut keys, or takes them away.
        /// </summary>
        private void ApplyShortcutKeys(bool apply)
        {
            this.ProjectMenuItem.ShortcutKeys = apply ? Keys.Control | Keys.N : Keys.None;
            this.RunMenuItem.ShortcutKeys = apply ? Keys.Control | Keys.O : Keys.None;
        }

        /// <summary>
        /// The number of files the task list shows, in the status bar.
        /// </summary>
        private void UpdateItemCount()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(this.UpdateItemCount));
                return;
            }
            int count = this.taskItems == null ? 0 : this.taskItems.Count;
            this.ItemCountLabel.Text = count == 1 ? "1 item" : count + " items";
        }

        /// <summary>
        /// Reads the folder tree and the selected folder's files again.
        /// </summary>
        private void HandleReloadClick(object sender, EventArgs e)
        {
            this.ReloadDirectoryTree();
            this.RefreshTaskView();
        }

        /// <summary>
        /// Widens the task list's columns to their contents and brings the selected row into view.
        /// </summary>
        private void ZoomOutSelectedItem()
        {
            if (this.taskListView.Columns.Count > 0)
            {
                this.taskListView.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            }
            if (this.taskListView.SelectedIndices.Count > 0)
            {
                this.taskListView.EnsureVisible(this.taskListView.SelectedIndices[0]);
            }
        }

        /// <summary>
        /// Takes the report at reportPath (renamed since) off the dashboard: its slot is emptied.
        /// </summary>
        private void RemoveLogsFileFromReportsDashBoard(string reportPath)
        {
            string relativePath = Routines.ConvertToRelativePath(reportPath);
            for (int slot = 1; slot < 4; slot++)
            {
                string key = TAConstants.ReportsConstants.KEY_REPORTS_TO_SHOW_ON_DASHBOARD + slot;
                string shown = Automation.Common.Configuration.ProductConfiguration.GetValue(Automation.Common.Configuration.ProductComponents.Gateway, Constants.CLIENT_CONFIG_SECTION, key, string.Empty);
                if (string.Equals(shown, relativePath, StringComparison.OrdinalIgnoreCase))
                {
                    Automation.Common.Configuration.ProductConfiguration.SetValue(Automation.Common.Configuration.ProductComponents.Gateway, Constants.CLIENT_CONFIG_SECTION, key, string.Empty);
                }
            }
        }

        /// <summary>
        /// Handles the command line a later start of the program handed over (the program's path
        /// first), on the window's thread.
        /// </summary>
        internal void ReceiveCommandLine(string[] commandLine)
        {
            this.BeginInvoke(new MethodInvoker(() => this.OnStartupArguments(this, commandLine)));
        }
    }
}
