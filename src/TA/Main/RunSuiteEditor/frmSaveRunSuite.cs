/*
 * Collects a folder and a file name for saving a run suite, prefilled from the SaveFile passed in.
 * Browse only replaces the folder text. OK checks the trimmed name, then the trimmed folder. If a
 * check fails, it shows a message naming the field and returns with the dialog still open. The
 * SaveFile is written only after both checks pass and the folder exists, so Cancel, Escape or
 * closing the window leave it as it was.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using AppResources;
using Automation.Common;
using TA.CustomControls;
using TA.EditorX.UI;

namespace TA.Main.RunSuiteEditor
{
    /// <summary>
    /// The save dialog of a run suite: the folder (from the SaveFile's DefaultPath) and the name.
    /// OK fills the SaveFile's DefaultPath and Filename (given the run-suite extension when the
    /// name has none) and creates the folder.
    /// </summary>
    internal class frmSaveRunSuite : Form
    {
        private readonly SaveFile savefile;

        internal TextBox txtFolder;
        internal Button btnBrowse;
        internal TextBox txtFileName;
        internal Button btnOK;
        internal Button btnCancel;

        public frmSaveRunSuite(SaveFile savefile)
        {
            this.savefile = savefile;
            Text = "Save Run Suite";
            Icon = Routines.GetWindowIcon();
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(470, 110);

            txtFolder = new TextBox { Location = new Point(90, 12), Width = 290, Text = savefile.DefaultPath };
            btnBrowse = new Button { Location = new Point(385, 11), Width = 75, Text = "Browse..." };
            txtFileName = new TextBox { Location = new Point(90, 42), Width = 370, Text = savefile.Filename };
            btnOK = new Button { Location = new Point(300, 76), Width = 75, Text = "OK" };
            // Its DialogResult closes the modal dialog with Cancel without any handler running.
            btnCancel = new Button { Location = new Point(385, 76), Width = 75, Text = "Cancel", DialogResult = DialogResult.Cancel };
            Controls.Add(new AALabel { Location = new Point(12, 15), AutoSize = true, Text = "Folder" });
            Controls.Add(new AALabel { Location = new Point(12, 45), AutoSize = true, Text = "Name" });
            Controls.AddRange(new Control[] { txtFolder, btnBrowse, txtFileName, btnOK, btnCancel });
            // Enter runs the OK handler and Escape the Cancel button.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            btnBrowse.Click += new EventHandler(btnBrowse_Click);
            btnOK.Click += new EventHandler(btnOK_Click);
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            // The browser opens at the folder typed so far.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = txtFolder.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    txtFolder.Text = dialog.SelectedPath;
                }
            }
        }

        /// <summary>
        /// A file name and a folder are needed.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            string name = txtFileName.Text.Trim();
            string folder = txtFolder.Text.Trim();
            // The name must be non-empty and free of characters invalid in a file name, so "a/b"
            // is refused; the folder is only checked for being non-empty.
            if (name.Length == 0 || name.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
            {
                MessageBox.Show(this, string.Format(AppStrings.DefaultTitle, "Name"), Routines.GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (folder.Length == 0)
            {
                MessageBox.Show(this, string.Format(AppStrings.DefaultTitle, "Folder"), Routines.GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Path.GetExtension decides: "Nightly" becomes "Nightly" plus the run-suite extension,
            // while "v1.2" already has the extension ".2" and is kept as typed.
            if (Path.GetExtension(name).Length == 0)
            {
                name += EnvironmentVariables.EXT_TASKLIST;
            }
            // Does nothing when the folder already exists; an exception here leaves the SaveFile
            // untouched because it is assigned only afterwards.
            Directory.CreateDirectory(folder);
            savefile.DefaultPath = folder;
            savefile.Filename = name;
            // Setting DialogResult closes a dialog shown with ShowDialog, which then returns OK to
            // the caller.
            DialogResult = DialogResult.OK;
        }
    }
}
