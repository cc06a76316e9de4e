using AppResources;
using System.Drawing;
using System.Windows.Forms;

namespace TA.Main.TestLogViewer
{
    /// <summary>
    /// A small window that shows a longer hint (a step's SMART tip, a warning) in full.
    /// </summary>
    public class ToolTipForm : Form
    {
        internal TextBox tipTextBox;
        internal Button closeButton;

        public ToolTipForm(string text)
        {
            Text = AppStrings.ProductTitle;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            StartPosition = FormStartPosition.CenterParent;
            ShowInTaskbar = false;
            ClientSize = new Size(380, 200);
            tipTextBox = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Text = text, Location = new Point(8, 8), Size = new Size(364, 150) };
            closeButton = new Button { Text = "Close", Location = new Point(297, 166), DialogResult = DialogResult.OK };
            Controls.AddRange(new Control[] { tipTextBox, closeButton });
            AcceptButton = closeButton;
            CancelButton = closeButton;
        }

        /// <summary>
        /// The hint is a warning: it is shown in the warning colour.
        /// </summary>
        public bool ShowWarning
        {
            get { return tipTextBox.ForeColor == Color.DarkRed; }
            set { tipTextBox.ForeColor = value ? Color.DarkRed : SystemColors.WindowText; }
        }
    }
}
