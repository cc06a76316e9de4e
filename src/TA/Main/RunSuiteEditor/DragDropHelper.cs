using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Automation.Core.CommonFiles.RunSuite;
using TA.CustomControls;

namespace TA.Main.RunSuiteEditor
{
    /// <summary>
    /// Does the dragging for the run suite editor. A tree node is dragged as the TreeNode itself
    /// and dropped as a test (or, for a folder, its task files) at the row under the pointer, or at
    /// the end. List rows are dragged as the list of their indices and dropped before the row under
    /// the pointer, or at the end. Drops change rnst, which the editor keeps pointing at its
    /// current suite, and the list's size follows it.
    /// </summary>
    public class DragDropHelper : IDragDropHelper
    {
        /// <summary>
        /// The suite that drops go into.
        /// </summary>
        public TARunSuite rnst;

        public DragDropHelper()
        {
        }

        public string ItemDrag(AADirectoryView aadirectoryview, ItemDragEventArgs e)
        {
            aadirectoryview.DoDragDrop(e.Item, DragDropEffects.Copy);
            return string.Empty;
        }

        public string ItemDrag(AAListView aalistview, ItemDragEventArgs e, object data)
        {
            aalistview.DoDragDrop(new List<int>((IEnumerable<int>)data), DragDropEffects.Move);
            return string.Empty;
        }

        /// <summary>
        /// A tree node is copied in, list rows are moved; anything else is refused.
        /// </summary>
        public string DragOver(DragEventArgs e, AAListView aalistview)
        {
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                e.Effect = DragDropEffects.Copy;
            }
            else if (e.Data.GetDataPresent(typeof(List<int>)))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
            return string.Empty;
        }

        /// <summary>
        /// Items and Property are the suite's test and repeat-label lists, kept in step with the
        /// suite's own entries.
        /// </summary>
        public string DragDrop(DragEventArgs e, AAListView aalistview, List<TestInfo> Items, List<string> Property)
        {
            int index = DropIndex(e, aalistview, Items.Count);
            string result;
            if (e.Data.GetDataPresent(typeof(TreeNode)))
            {
                TreeNode node = (TreeNode)e.Data.GetData(typeof(TreeNode));
                TestInfo ti = rnst.GetTestInfo(node.FullPath, true);
                result = index < Items.Count ? rnst.Insert(index, ti) : rnst.Add(ti);
            }
            else if (e.Data.GetDataPresent(typeof(List<int>)))
            {
                result = MoveRows((List<int>)e.Data.GetData(typeof(List<int>)), index, Items, Property);
            }
            else
            {
                result = "Nothing to drop.";
            }
            aalistview.VirtualListSize = rnst.TestList.Count;
            return result;
        }

        /// <summary>
        /// The row under the drop point (screen coordinates), or count when there is none.
        /// </summary>
        private static int DropIndex(DragEventArgs e, AAListView aalistview, int count)
        {
            Point point = aalistview.PointToClient(new Point(e.X, e.Y));
            ListViewItem item = count > 0 ? aalistview.GetItemAt(point.X, point.Y) : null;
            return item == null ? count : item.Index;
        }

        /// <summary>
        /// Moves the rows, in their order, to stand before the row at index (at the end when index
        /// is the count). Dropping rows onto one of themselves changes nothing.
        /// </summary>
        private string MoveRows(List<int> rows, int index, List<TestInfo> Items, List<string> Property)
        {
            rows.Sort();
            if (rows.Count == 0 || rows.Contains(index))
            {
                return "Nothing to move.";
            }
            List<TestInfo> tests = new List<TestInfo>();
            List<string> labels = new List<string>();
            foreach (int row in rows)
            {
                tests.Add(Items[row]);
                labels.Add(Property[row]);
            }
            for (int i = rows.Count - 1; i >= 0; i--)
            {
                Items.RemoveAt(rows[i]);
                Property.RemoveAt(rows[i]);
                rnst.Suite.RemoveAt(rows[i]);
            }
            int target = index - rows.FindAll(row => row < index).Count;
            for (int i = 0; i < tests.Count; i++)
            {
                Items.Insert(target + i, tests[i]);
                Property.Insert(target + i, labels[i]);
                rnst.Suite.InsertTestEntry(tests[i], target + i);
            }
            return string.Empty;
        }
    }
}
