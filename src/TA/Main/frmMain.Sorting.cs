/*
 * Sorts the main form's virtual task list when a column header is clicked, switching between
 * ascending and descending on each click. The handler empties the ListView's virtual size and
 * reorders taskItems by a key chosen from the clicked column's name. It then flips the shared
 * sortingOrder field, restores the virtual size from the new list, selects the first row and calls
 * LoadSelectedTask. Each name it compares against comes from
 * ResourceStrings.MemoryAccessor.DecryptStringBlock with a numeric id, and any exception is
 * written to the log rather than passed on.
 */
namespace TA.Main
{
    using Automation.Common;
    using System;
    using System.Linq;
    using System.Windows.Forms;

    public partial class frmMain : Form, IMessageFilter
    {
        /// <summary>
        /// Runs for a ColumnClick event: e.Column indexes taskListView.Columns, and that column's
        /// Name, not its header text, decides which key the list is sorted by.
        /// </summary>
        private void OnColumnClick(object sender, ColumnClickEventArgs e)
        {
            try
            {
                // With the virtual size at zero, the ListView has no rows to request while
                // taskItems is being replaced; the size is set again from the reordered list once
                // sorting is done.
                this.taskListView.VirtualListSize = 0;
                // sortingOrder is a single field for the whole list, not one per column: 0 means
                // this click sorts ascending, and any other value means descending. For example,
                // clicking one column sorts it ascending and sets 1, and then clicking a different
                // column sorts that one descending and sets 0.
                if (this.sortingOrder == 0)
                {
                    // Each branch compares against a name looked up by its own id, and the
                    // descending chain uses different ids and selectors. A column handled in one
                    // chain therefore needs its own entry in the other chain to sort both ways.
                    if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93216))
                    {
                        // OrderBy followed by ToList builds a new list rather than sorting in
                        // place, so taskItems refers to a fresh list afterwards. OrderBy is
                        // stable, so rows with equal keys keep their previous relative order.
                        this.taskItems = this.taskItems.OrderBy<TaskFileInfo, string>(SelectTaskPathKey).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93238))
                    {
                        this.taskItems = this.taskItems.OrderBy<TaskFileInfo, string>(SelectTaskName).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93274))
                    {
                        this.taskItems = this.taskItems.OrderBy<TaskFileInfo, string>(SelectTaskTitle).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93302))
                    {
                        this.taskItems = this.taskItems.OrderBy<TaskFileInfo, string>(SelectTaskOwner).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93314))
                    {
                        this.taskItems = this.taskItems.OrderBy<TaskFileInfo, string>(SelectTaskStatus).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93338))
                    {
                        this.taskItems = this.taskItems.OrderBy<TaskFileInfo, string>(SelectTaskKind).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93364))
                    {
                        this.taskItems = this.taskItems.OrderBy<TaskFileInfo, string>(SelectTaskSummary).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93380))
                    {
                        this.taskItems = this.taskItems.OrderBy<TaskFileInfo, string>(SelectTaskDetail).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93410))
                    {
                        this.taskItems = this.taskItems.OrderBy<TaskFileInfo, string>(SelectTaskNote).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93426))
                    {
                        this.taskItems = this.taskItems.OrderBy<TaskFileInfo, string>(SelectTaskLabel).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93438))
                    {
                        this.taskItems = this.taskItems.OrderBy<TaskFileInfo, string>(SelectTaskGroup).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93454))
                    {
                        this.taskItems = this.taskItems.OrderBy<TaskFileInfo, string>(SelectTaskRegion).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93474))
                    {
                        // The index column sorts on an int key, so 2 comes before 10; a string key
                        // would put "10" before "2".
                        this.taskItems = this.taskItems.OrderBy<TaskFileInfo, int>(SelectTaskIndex).ToList<TaskFileInfo>();
                    }
                    // The flip happens even when no column name matched and taskItems was left
                    // unchanged, so the next click on any column takes the other branch.
                    this.sortingOrder = 1;
                }
                else
                {
                    if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93502))
                    {
                        // The descending chain calls its own selector methods, the ones ending in
                        // Value, rather than the ones used by the ascending chain.
                        this.taskItems = this.taskItems.OrderByDescending<TaskFileInfo, string>(SelectTaskPathValue).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93524))
                    {
                        this.taskItems = this.taskItems.OrderByDescending<TaskFileInfo, string>(SelectTaskNameValue).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93560))
                    {
                        this.taskItems = this.taskItems.OrderByDescending<TaskFileInfo, string>(SelectTaskTitleValue).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93588))
                    {
                        this.taskItems = this.taskItems.OrderByDescending<TaskFileInfo, string>(SelectTaskOwnerValue).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93600))
                    {
                        this.taskItems = this.taskItems.OrderByDescending<TaskFileInfo, string>(SelectTaskStatusValue).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93624))
                    {
                        this.taskItems = this.taskItems.OrderByDescending<TaskFileInfo, string>(SelectTaskKindValue).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93650))
                    {
                        this.taskItems = this.taskItems.OrderByDescending<TaskFileInfo, string>(SelectTaskSummaryValue).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93666))
                    {
                        this.taskItems = this.taskItems.OrderByDescending<TaskFileInfo, string>(SelectTaskDetailValue).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93696))
                    {
                        this.taskItems = this.taskItems.OrderByDescending<TaskFileInfo, string>(SelectTaskNoteValue).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93712))
                    {
                        this.taskItems = this.taskItems.OrderByDescending<TaskFileInfo, string>(SelectTaskLabelValue).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93724))
                    {
                        this.taskItems = this.taskItems.OrderByDescending<TaskFileInfo, string>(SelectTaskGroupValue).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93740))
                    {
                        this.taskItems = this.taskItems.OrderByDescending<TaskFileInfo, string>(SelectTaskRegionValue).ToList<TaskFileInfo>();
                    }
                    else if (this.taskListView.Columns[e.Column].Name == ResourceStrings.MemoryAccessor.DecryptStringBlock(93760))
                    {
                        // Same int key as the ascending chain, so descending order puts 10 before
                        // 2.
                        this.taskItems = this.taskItems.OrderByDescending<TaskFileInfo, int>(SelectTaskIndexValue).ToList<TaskFileInfo>();
                    }
                    this.sortingOrder = 0;
                }
                // Setting the virtual size from the count of the reordered list lets the ListView
                // request rows again, now in the new order.
                this.taskListView.VirtualListSize = this.taskItems.Count;
                // Selecting index 0 and then calling LoadSelectedTask makes the first row of the
                // new order the task that gets loaded after a sort.
                this.taskListView.SelectedIndices.Add(0);
                this.LoadSelectedTask();
            }
            catch (Exception exception)
            {
                // A failure anywhere in sorting, selecting or loading is logged as an error under
                // the Main module, with an empty second text argument and the exception. It is not
                // rethrown, so the click handler simply returns.
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(93788), string.Empty, exception);
            }
        }
    }
}
