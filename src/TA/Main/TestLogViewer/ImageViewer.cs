using System.Windows.Forms;

namespace TA.Main.TestLogViewer
{
    /// <summary>
    /// A picture area of the test log viewer: shows its BackgroundImage scaled to fit and keeps
    /// what the picture is (a path or a line number) in Tag.
    /// </summary>
    public class ImageViewer : Panel
    {
        public ImageViewer()
        {
            BackgroundImageLayout = ImageLayout.Zoom;
            BorderStyle = BorderStyle.FixedSingle;
        }
    }
}
