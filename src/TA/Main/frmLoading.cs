using System.Drawing;
using System.Windows.Forms;

namespace TA.Main
{
    /// <summary>
    /// A small borderless window that says the program is loading while a long task runs.
    /// </summary>
    public class frmLoading : Form
    {
        public frmLoading()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(200, 50);
            Controls.Add(new Label { Text = "Loading...", Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
