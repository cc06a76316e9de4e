using System.Windows.Forms;

namespace TA.EditorX.UI.Shared
{
    /// <summary>
    /// Shows the wait cursor from its creation until SetDefaultCursor.
    /// </summary>
    public class HourGlass
    {
        public HourGlass()
        {
            Cursor.Current = Cursors.WaitCursor;
        }

        public void SetDefaultCursor()
        {
            Cursor.Current = Cursors.Default;
        }
    }

    /// <summary>
    /// A window's edges in screen coordinates.
    /// </summary>
    public struct RECT
    {
        public int Left;
        public int Top;
        public int Right;
        public int Bottom;
    }
}
