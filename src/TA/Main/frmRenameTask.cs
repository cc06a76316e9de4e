/*
 * Lets the user rename one file in place. The constructor fills the box with the current name
 * without its extension. OnOkClick checks that name and builds the new path in the same folder
 * with the old extension. It then moves the file and, for a task file, has
 * ApplicationPathInstaller rename the task's companion data. The caller reads NewFilePath once the
 * dialog returns OK.
 */
using ApplicationSetup;
using Automation.Common;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TA.Main
{
    /// <summary>
    /// Renames the task (or other file) at the path it is given within its folder, keeping its
    /// extension; the triggers, schedules and companion file of a task follow the new name.
    /// DialogResult is OK once the file was renamed.
    /// </summary>
    public class frmRenameTask : Form
    {
        internal TextBox nameTextBox;
        internal Button okButton;
        internal Button cancelButton;
        private readonly string filePath;

        public frmRenameTask(string filePath)
        {
            // Must be set before InitializeComponent, which copies filePath into NewFilePath.
            this.filePath = filePath;
            InitializeComponent();
            this.nameTextBox.Text = Path.GetFileNameWithoutExtension(filePath);
        }

        /// <summary>
        /// The path of the file after the rename (the path it was given until then).
        /// </summary>
        public string NewFilePath { get; private set; }

        private void InitializeComponent()
        {
            this.Text = "Rename";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(330, 95);
            Label nameLabel = new Label { Text = "New name:", Location = new Point(10, 14), AutoSize = true };
            this.nameTextBox = new TextBox { Location = new Point(95, 10), Size = new Size(225, 20) };
            this.okButton = new Button { Text = "OK", Location = new Point(164, 58), Size = new Size(75, 25) };
            this.cancelButton = new Button { Text = "Cancel", Location = new Point(245, 58), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            this.okButton.Click += new EventHandler(this.OnOkClick);
            this.Controls.AddRange(new Control[] { nameLabel, this.nameTextBox, this.okButton, this.cancelButton });
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.NewFilePath = this.filePath;
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            string name = this.nameTextBox.Text.Trim();
            // The name is trimmed first, so a name of only spaces is empty and rejected, as is any
            // character that Path.GetInvalidFileNameChars lists.
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show(this, "Enter a valid name.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            string newPath = Path.Combine(Path.GetDirectoryName(this.filePath), name + Path.GetExtension(this.filePath));
            // Keeping the same name, e.g. "a" for C:\T\a.x, gives the same path, so the dialog
            // closes as Cancel without touching the file.
            if (newPath == this.filePath)
            {
                this.DialogResult = DialogResult.Cancel;
                this.Close();
                return;
            }
            // An existing target keeps the dialog open so another name can be entered.
            if (File.Exists(newPath))
            {
                MessageBox.Show(this, "A file named " + Path.GetFileName(newPath) + " already exists.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            File.Move(this.filePath, newPath);
            // The extension is lowercased before the comparison, so an upper-case extension on
            // disk is still recognised.
            if (Path.GetExtension(this.filePath).ToLower() == EnvironmentVariables.EXT_TASKFILE)
            {
                // Runs only after File.Move succeeded; if the move throws, the companion data is
                // left alone.
                new ApplicationPathInstaller().RenameTaskFile(this.filePath, newPath);
            }
            this.NewFilePath = newPath;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
