using System.Collections.Generic;
using System.Windows.Forms;
using Automation.Core.CommonFiles.RunSuite;
using TA.CustomControls;

namespace TA.Main.RunSuiteEditor
{
    /// <summary>
    /// Dragging tests from the Contents tree onto the test list, and rows within the list. Each
    /// method returns string.Empty on success, else the error text.
    /// </summary>
    public interface IDragDropHelper
    {
        string ItemDrag(AADirectoryView aadirectoryview, ItemDragEventArgs e);

        string ItemDrag(AAListView aalistview, ItemDragEventArgs e, object data);

        string DragOver(DragEventArgs e, AAListView aalistview);

        string DragDrop(DragEventArgs e, AAListView aalistview, List<TestInfo> Items, List<string> Property);
    }
}
