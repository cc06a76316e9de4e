using System.Windows.Forms;

namespace TA.Main.UserControls
{
    /// <summary>
    /// A table layout panel drawn double-buffered, so a grid of many cells does not flicker.
    /// </summary>
    public class DBTableLayoutPanel : TableLayoutPanel
    {
        public DBTableLayoutPanel()
        {
            DoubleBuffered = true;
        }
    }
}
