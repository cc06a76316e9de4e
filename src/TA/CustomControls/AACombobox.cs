using System.Windows.Forms;

namespace TA.CustomControls
{
    /// <summary>
    /// The program's combo box. EnableF2Support tells its form that F2 in this box opens the
    /// variable list.
    /// </summary>
    public class AACombobox : ComboBox
    {
        private System.Windows.Forms.ToolTip toolTip;
        private string toolTipText = string.Empty;

        /// <summary>
        /// Asks code that sets the fonts of a window's controls to leave this one's font alone.
        /// </summary>
        public bool DoNotChangeFont { get; set; }

        public bool EnableF2Support { get; set; }

        /// <summary>
        /// The form that F2 opens for this box, if any.
        /// </summary>
        public Form F2Form { get; set; }

        /// <summary>
        /// The text shown when the mouse rests on the box; empty shows none.
        /// </summary>
        public string ToolTip
        {
            get
            {
                return toolTipText;
            }
            set
            {
                toolTipText = value ?? string.Empty;
                if (toolTip == null)
                {
                    toolTip = new System.Windows.Forms.ToolTip();
                }
                toolTip.SetToolTip(this, toolTipText);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && toolTip != null)
            {
                toolTip.Dispose();
                toolTip = null;
            }
            base.Dispose(disposing);
        }
    }
}
