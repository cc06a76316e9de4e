using System.Windows.Forms;

namespace TA.CustomControls
{
    /// <summary>
    /// The program's folder tree, the base of its directory views.
    /// </summary>
    public class AADirectoryView : TreeView
    {
    }
}
