using Automation.Common;
using Automation.Core.CommonFiles.Avatar;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TA.EditorX.UI.AvatarRepository
{
    /// <summary>
    /// The folder of the avatar files.
    /// </summary>
    public class AvatarRepository
    {
        /// <summary>
        /// Creates the folder when it is missing; false when it cannot be created.
        /// </summary>
        public bool IsFolderCreated(string folder)
        {
            try
            {
                Directory.CreateDirectory(folder);
                return true;
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, "AvatarRepository.IsFolderCreated", folder, ex);
                return false;
            }
        }

        /// <summary>
        /// Brings the avatar window titled title of process processId to the front (only this
        /// program's windows can be reached).
        /// </summary>
        public static void FocusWindow(string title, int processId)
        {
            if (processId != Process.GetCurrentProcess().Id)
            {
                return;
            }
            foreach (Form form in Application.OpenForms)
            {
                if (form.Text == title)
                {
                    TA.EditorX.UI.Shared.VisibleWindowList.SetForegroundWindow(form.Handle);
                    return;
                }
            }
        }
    }

    internal static class AvatarRepositoryManager
    {
        /// <summary>
        /// Whether the global avatar file can be written: its folder is there (created when
        /// createFolder) and the file, when there, is not read-only. A refusal is shown (over
        /// owner) when showMessage.
        /// </summary>
        public static bool IsGlobalAvatarFileAccessible(bool createFolder, bool readOnly, Form owner, bool showMessage)
        {
            string path = Routines.GetGlobalAvatarFilePath();
            string folder = Path.GetDirectoryName(path);
            if (createFolder && !new AvatarRepository().IsFolderCreated(folder))
            {
                return Refuse("The avatar folder " + folder + " cannot be created.", owner, showMessage);
            }
            if (!readOnly && File.Exists(path) && (File.GetAttributes(path) & FileAttributes.ReadOnly) != 0)
            {
                return Refuse("The avatar file " + path + " is read-only.", owner, showMessage);
            }
            return true;
        }

        private static bool Refuse(string message, Form owner, bool showMessage)
        {
            if (showMessage)
            {
                MessageBox.Show(owner, message, Routines.GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            return false;
        }
    }

    /// <summary>
    /// The avatar manager: the avatars of an avatar file; with create permission they can be
    /// removed, and the file saved.
    /// </summary>
    public class frmAvatarManager : Form
    {
        internal readonly ListView avatarsListView;
        internal readonly Button removeButton;
        internal readonly Button saveButton;
        private readonly AvatarFile avatarFile;

        public frmAvatarManager(AvatarFile avatarFile, bool createPermitted)
        {
            this.avatarFile = avatarFile;
            this.Text = "Avatar Repository";
            this.ClientSize = new Size(480, 320);
            this.avatarsListView = new ListView { View = View.Details, FullRowSelect = true, Dock = DockStyle.Fill };
            this.avatarsListView.Columns.Add("Avatar", 200);
            this.avatarsListView.Columns.Add("Task", 260);
            FlowLayoutPanel buttons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
            this.saveButton = new Button { Text = "Save", Enabled = createPermitted };
            this.removeButton = new Button { Text = "Remove", Enabled = createPermitted };
            this.saveButton.Click += new EventHandler(this.OnSaveClick);
            this.removeButton.Click += new EventHandler(this.OnRemoveClick);
            buttons.Controls.AddRange(new Control[] { this.saveButton, this.removeButton });
            this.Controls.Add(this.avatarsListView);
            this.Controls.Add(buttons);
            foreach (var avatar in avatarFile.Avatars)
            {
                this.avatarsListView.Items.Add(new ListViewItem(new[] { avatar.Key, avatar.Value }));
            }
        }

        /// <summary>
        /// Set when the file shown is the global avatar file all tasks share.
        /// </summary>
        public bool IsGlobalFileObject { get; set; }

        private void OnRemoveClick(object sender, EventArgs e)
        {
            foreach (ListViewItem item in this.avatarsListView.SelectedItems)
            {
                this.avatarFile.Avatars.Remove(item.Text);
                this.avatarsListView.Items.Remove(item);
            }
        }

        private void OnSaveClick(object sender, EventArgs e)
        {
            this.avatarFile.Save();
        }
    }
}
