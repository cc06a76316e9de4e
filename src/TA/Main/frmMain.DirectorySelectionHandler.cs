using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Automation.Common;
using TA.AATMSIntegration;

namespace TA.Main
{
    /// <summary>
    /// Main form which acts as the container for the other forms.
    /// </summary>
    public partial class frmMain : Form, IMessageFilter
    {
        /// <summary>
        /// Loads dirs.
        /// </summary>
        public delegate void loaddir();

        /// <summary>
        /// Updates the tree view and the task list when a task file in the watched folder has changed.
        /// </summary>
        private sealed partial class DirectorySelectionHandler
        {
            /// <summary>
            /// Selects the node, makes sure the changed task is in the sorted task list and selects its row.
            /// </summary>
            public void HandleFileChanged()
            {
                try
                {
                    // With no selected node nothing is changed, not even the task list.
                    if (selectedNode != null)
                    {
                        Owner.directoryView.SelectedNode = selectedNode;

                        // A file deleted from disk only moves the tree selection; the task list
                        // stays as it is.
                        if (!File.Exists(changedPath))
                            return;

                        // Creates the list on first use so the lookup and add below also work when
                        // no tasks are loaded yet.
                        if (Owner.taskItems == null)
                            Owner.taskItems = new List<TaskFileInfo>();

                        //Update the virtual Size to 0. 
                        Owner.taskListView.VirtualListSize = 0;
                        // Zeroing the virtual size first means the list view never asks for rows
                        // while the list is replaced.
                        Owner.taskItems = Owner.taskItems.OrderBy(x => x.GetName()).ToList();
                        //Update the task list in the list view.
                        Owner.taskListView.VirtualListSize = Owner.taskItems.Count;

                        Owner.taskListView.Refresh();

                        //Pick up the newly added row and select it.
                        int i = -1;

                        // Find stops at the first match, so i ends at that row's index; when
                        // nothing matches, i ends at Count - 1.
                        TaskFileInfo newTask = Owner.taskItems.Find(
                            e =>
                            {
                                i++;
                                // Paths are compared case-insensitively, as Windows paths are.
                                if (e.GetFilePath().ToLower().Equals(changedPath.ToLower()))
                                    return true;
                                else
                                    return false;
                            });

                        //if we did not find the task, then add it to the list and look it up again.
                        if (newTask == null)
                        {
                            // add it to model (internal representation of current state)
                            var newTask1 = new TaskFileInfo(changedPath);
                            newTask1.SetName(Path.GetFileNameWithoutExtension(changedPath));
                            newTask1.SetFilePath(changedPath);
                            newTask1.SetIsItemDeleted(false);
                            Owner.taskItems.Add(newTask1);
                            Owner.propertiesPanel._taskFilePath = changedPath;

                            //Update the virtual Size to the task count. 
                            Owner.taskListView.VirtualListSize = Owner.taskItems.Count;
                            // The list is re-sorted after adding, so the index must come from the
                            // second lookup below.
                            Owner.taskItems = Owner.taskItems.OrderBy(x => x.GetName()).ToList();
                            //Update the task list in the list view.
                            Owner.taskListView.Refresh();

                            //Pick up the newly added row and select it.
                            i = -1;
                            newTask = Owner.taskItems.Find(
                                e =>
                                {
                                    i++;
                                    if (e.GetFilePath().ToLower().Equals(changedPath.ToLower()))
                                        return true;
                                    else
                                        return false;
                                });
                        }

                        // In virtual mode Items.Count is the virtual size; an index past it is not
                        // selected.
                        if (i < Owner.taskListView.Items.Count)
                        {
                            Owner.taskListView.SelectedIndices.Add(i);
                            Owner.taskListView.EnsureVisible(i);
                            // The properties panel shows the selected task, as after a click.
                            Owner.LoadSelectedTask();
                        }

                        Owner.taskListView.Sort();
                    }
                }
                catch (Exception ex)
                {
                    // All failures are logged and swallowed, so this method never throws.
                    Log.Write(Log.Modules.AATM, Log.LogTypes.Error, "Exception when trying to Load.", string.Empty, ex);
                    Console.WriteLine("Exception when trying to Load." + ex.Message);
                }
            }
        }
    }
}
