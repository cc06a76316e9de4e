using System.Windows.Forms;

namespace TA.CustomControls
{
    /// <summary>
    /// The program's list view, the base of its task and log lists.
    /// </summary>
    public class AAListView : ListView
    {
        /// <summary>
        /// Removes the columns and rows. A list in virtual mode holds no items of its own: its
        /// row count drops to none.
        /// </summary>
        public new void Clear()
        {
            if (this.VirtualMode)
            {
                this.VirtualListSize = 0;
                this.Columns.Clear();
            }
            else
            {
                base.Clear();
            }
        }
    }
}
