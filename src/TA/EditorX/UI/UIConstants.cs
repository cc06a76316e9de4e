using System.Drawing;
using System.Windows.Forms;

namespace TA.EditorX.UI
{
    /// <summary>
    /// Shared pieces of the program's windows.
    /// </summary>
    internal static class UIConstants
    {
        /// <summary>
        /// Shows a picture at full size in a window of its own, scrolling when it is larger than
        /// the screen; the window closes with Esc or its close box.
        /// </summary>
        public static void ShowImage(Image image)
        {
            if (image == null)
            {
                return;
            }
            using (Form viewer = new Form())
            {
                viewer.Text = AppResources.AppStrings.ProductTitle;
                viewer.StartPosition = FormStartPosition.CenterScreen;
                viewer.KeyPreview = true;
                viewer.AutoScroll = true;
                Rectangle screen = Screen.PrimaryScreen.WorkingArea;
                viewer.ClientSize = new Size(System.Math.Min(image.Width, screen.Width - 40), System.Math.Min(image.Height, screen.Height - 60));
                viewer.Controls.Add(new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.AutoSize });
                viewer.KeyDown += (sender, e) =>
                {
                    if (e.KeyCode == Keys.Escape)
                    {
                        viewer.Close();
                    }
                };
                viewer.ShowDialog();
            }
        }
    }
}
