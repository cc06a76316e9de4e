// Stand-in for the separate designer programs (workflow, orchestra and report designers) that
// the program starts. Each is a plain window named after its designer that shows the file it
// was started with (its name and size), or an empty new document.
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace DesignerPrograms
{
    internal class DesignerWindow : Form
    {
        private readonly Label documentLabel = new Label();

        public DesignerWindow(string designerName, string filePath)
        {
            DesignerName = designerName;
            FilePath = filePath ?? string.Empty;
            Text = designerName + " - " + (FilePath.Length == 0 ? "New document" : Path.GetFileName(FilePath));
            Size = new Size(480, 320);
            documentLabel.Dock = DockStyle.Fill;
            documentLabel.TextAlign = ContentAlignment.MiddleCenter;
            documentLabel.Text = FilePath.Length == 0 ? "New document" :
                File.Exists(FilePath) ? FilePath + " (" + new FileInfo(FilePath).Length + " bytes)" : FilePath + " (new)";
            Controls.Add(documentLabel);
        }

        public string DesignerName { get; }

        public string FilePath { get; }

        /// <summary>
        /// Starts the designer on a file (or a new document) as its own window.
        /// </summary>
        public static DesignerWindow Start(string designerName, string filePath)
        {
            DesignerWindow window = new DesignerWindow(designerName, filePath);
            window.Show();
            return window;
        }
    }
}
