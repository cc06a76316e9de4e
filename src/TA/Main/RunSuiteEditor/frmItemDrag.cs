using System.Drawing;
using System.Windows.Forms;

namespace TA.Main.RunSuiteEditor
{
    /// <summary>
    /// The small borderless label that follows the pointer while tests are dragged, naming what is
    /// dragged. It never takes the focus or a taskbar button.
    /// </summary>
    public class frmItemDrag : Form
    {
        private Label lblItem;

        public frmItemDrag()
        {
            lblItem = new Label();
            lblItem.AutoSize = true;
            lblItem.Location = new Point(2, 2);
            lblItem.BackColor = SystemColors.Info;
            lblItem.ForeColor = SystemColors.InfoText;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            TopMost = true;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = SystemColors.Info;
            Controls.Add(lblItem);
        }

        /// <summary>
        /// The text shown: a tree node's name, or the dragged rows' text.
        /// </summary>
        public string LabelText
        {
            get { return lblItem.Text; }
            set { lblItem.Text = value; }
        }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }
    }
}
