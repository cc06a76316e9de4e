using AppResources;
using Automation.Core.Shared.Enums;
using Automation.Core.TaskModel;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TA.EditorX.UI
{
    /// <summary>
    /// Asks for a task's password and opens the task with it. On OK, Task is the task opened
    /// with the password given; its LastErrorMessage says whether the password was right.
    /// </summary>
    public class frmLoginBoxUI : Form
    {
        private readonly TaskOpenModes openMode;
        internal TextBox passwordTextBox;
        internal Button okButton;
        internal Button cancelButton;

        public frmLoginBoxUI(Task task, TaskOpenModes openMode)
        {
            Task = task;
            this.openMode = openMode;
            FilePath = task == null ? string.Empty : task.FilePath;
            Text = AppStrings.ProductTitle;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MinimizeBox = false;
            MaximizeBox = false;
            ClientSize = new Size(300, 95);
            Label label = new Label { Text = "Password:", Location = new Point(10, 15), AutoSize = true };
            passwordTextBox = new TextBox { Location = new Point(80, 12), Width = 205, UseSystemPasswordChar = true };
            okButton = new Button { Text = "OK", Location = new Point(130, 55), DialogResult = DialogResult.OK };
            cancelButton = new Button { Text = "Cancel", Location = new Point(210, 55), DialogResult = DialogResult.Cancel };
            okButton.Click += OnOkClick;
            Controls.AddRange(new Control[] { label, passwordTextBox, okButton, cancelButton });
            AcceptButton = okButton;
            CancelButton = cancelButton;
        }

        /// <summary>
        /// The task file the password opens.
        /// </summary>
        public string FilePath { get; set; }

        public Task Task { get; private set; }

        private void OnOkClick(object sender, EventArgs e)
        {
            Task = new Task(FilePath, passwordTextBox.Text, Task == null ? TaskTypes.Normal : Task.TaskType, openMode);
        }
    }
}
