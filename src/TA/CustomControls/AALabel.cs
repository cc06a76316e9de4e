using System.Windows.Forms;

namespace TA.CustomControls
{
    /// <summary>
    /// The program's label.
    /// </summary>
    public class AALabel : Label
    {
        /// <summary>
        /// Asks code that sets the fonts of a window's controls to leave this one's font alone.
        /// </summary>
        public bool DoNotChangeFont { get; set; }
    }
}
