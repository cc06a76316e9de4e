using System.Windows.Forms;

namespace TA.CustomControls
{
    /// <summary>
    /// The program's list view, the base of its task and log lists.
    /// </summary>
    public class AAListView : ListView
    {
    }
}
