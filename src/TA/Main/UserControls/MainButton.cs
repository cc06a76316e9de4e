using System.Drawing;
using System.Windows.Forms;

namespace TA.Main.UserControls
{
    /// <summary>
    /// A flat button of the main window's tool bar: its Text over its BackgroundImage, with the
    /// pointer it is given.
    /// </summary>
    public class MainButton : Button
    {
        public MainButton()
        {
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.TextAlign = ContentAlignment.BottomCenter;
        }
    }
}
