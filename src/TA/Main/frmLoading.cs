using System.Drawing;
using System.Windows.Forms;

namespace TA.Main
{
    /// <summary>
    /// The small "please wait" window shown while a long load runs; it shows the text it is given.
    /// </summary>
    public class frmLoading : Form
    {
        private readonly Label messageLabel;

        public frmLoading() : this("Loading...")
        {
        }

        public frmLoading(string message)
        {
            FormBorderStyle = FormBorderStyle.FixedSingle;
            ControlBox = false;
            ShowInTaskbar = false;
            TopMost = true;
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(260, 60);
            BackColor = Color.White;
            messageLabel = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter, Text = message };
            Controls.Add(messageLabel);
        }

        public string Message
        {
            get { return messageLabel.Text; }
        }
    }
}
