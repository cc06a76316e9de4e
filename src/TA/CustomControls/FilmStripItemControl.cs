using System.Drawing;
using System.Windows.Forms;

namespace TA.CustomControls
{
    /// <summary>
    /// One picture of a film strip: the picture with its line number below it. The children are
    /// named after their types ("PictureBox", "Label") so a form can reach them by name.
    /// </summary>
    public class FilmStripItemControl : UserControl
    {
        private readonly PictureBox pictureBox;
        private readonly Label lineLabel;
        private readonly ToolTip toolTip = new ToolTip();
        private Image visualizeImage;

        public FilmStripItemControl()
        {
            BackColor = Color.White;
            Padding = new Padding(4);
            lineLabel = new Label { Name = typeof(Label).Name, Dock = DockStyle.Bottom, Height = 18, TextAlign = ContentAlignment.MiddleCenter };
            pictureBox = new PictureBox { Name = typeof(PictureBox).Name, Dock = DockStyle.Fill, SizeMode = PictureBoxSizeMode.Zoom };
            Controls.Add(pictureBox);
            Controls.Add(lineLabel);
            SetStyle(ControlStyles.Selectable, true);
        }

        /// <summary>
        /// The picture shown.
        /// </summary>
        public Image VisualizeImage
        {
            get
            {
                return visualizeImage;
            }
            set
            {
                visualizeImage = value;
                pictureBox.Image = value;
            }
        }

        /// <summary>
        /// The line number shown under the picture.
        /// </summary>
        public string LineNo
        {
            get { return lineLabel.Text; }
            set { lineLabel.Text = value; }
        }

        public string ToolTipText
        {
            get
            {
                return toolTip.GetToolTip(this);
            }
            set
            {
                toolTip.SetToolTip(this, value);
                toolTip.SetToolTip(pictureBox, value);
                toolTip.SetToolTip(lineLabel, value);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                toolTip.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
