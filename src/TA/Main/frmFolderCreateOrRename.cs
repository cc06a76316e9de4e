using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TA.Main
{
    /// <summary>
    /// Asks the name of a folder to create in, or to give to, the folder at the path it is given.
    /// OK closes it only with a name a folder can have.
    /// </summary>
    public class frmFolderCreateOrRename : Form
    {
        internal TextBox folderNameTextBox;
        internal Button okButton;
        internal Button cancelButton;
        private readonly string folderPath;

        public frmFolderCreateOrRename(string folderPath)
        {
            this.folderPath = folderPath;
            InitializeComponent();
        }

        /// <summary>
        /// The folder name shown and typed.
        /// </summary>
        public string FolderName
        {
            get { return this.folderNameTextBox.Text.Trim(); }
            set { this.folderNameTextBox.Text = value; }
        }

        private void InitializeComponent()
        {
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(330, 95);
            Label nameLabel = new Label { Text = "Folder name:", Location = new Point(10, 14), AutoSize = true };
            this.folderNameTextBox = new TextBox { Location = new Point(95, 10), Size = new Size(225, 20) };
            this.okButton = new Button { Text = "OK", Location = new Point(164, 58), Size = new Size(75, 25) };
            this.cancelButton = new Button { Text = "Cancel", Location = new Point(245, 58), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            this.okButton.Click += new EventHandler(this.OnOkClick);
            this.Controls.AddRange(new Control[] { nameLabel, this.folderNameTextBox, this.okButton, this.cancelButton });
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            string name = this.FolderName;
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0 || name == "." || name == "..")
            {
                MessageBox.Show(this, "Enter a valid folder name.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
