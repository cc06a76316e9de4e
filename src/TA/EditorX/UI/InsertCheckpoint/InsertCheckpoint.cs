using Automation.Core.TaskModel.CommandModel;
using System;
using System.Drawing;
using System.Windows.Forms;
using TA.CustomControls;

namespace TA.EditorX.UI.InsertCheckpoint
{
    /// <summary>
    /// What a recorder offers the Insert Checkpoint dialog: the checkpoint command to start from,
    /// pausing and resuming its recording while the dialog is open, and its command list.
    /// </summary>
    public interface IInsertCheckpointContract
    {
        IntPtr FormHandle { get; }

        ICommand GetDefaultInsertCheckpoint(object checkpintInfoObject);

        void PauseObjectRecorder();

        void ResumeObjectRecorder();

        bool AddCommandInQueue(ICommand iCmd);

        bool GetCommandInQueue(ICommand iCmd);
    }

    /// <summary>
    /// The Insert Checkpoint dialog: the window a checkpoint checks, whether it must exist or not,
    /// and how long to wait for that.
    /// </summary>
    public class InsertCheckpoint
    {
        public const string WindowTitleParameter = "WindowTitle";
        public const string ConditionParameter = "Condition";
        public const string WaitParameter = "WaitSeconds";
        public static readonly string[] Conditions = { "Exists", "Does not exist" };

        private readonly IInsertCheckpointContract contract;

        public InsertCheckpoint(IInsertCheckpointContract contract)
        {
            this.contract = contract;
        }

        /// <summary>
        /// The window that owns the dialog.
        /// </summary>
        public Form CheckpointUIOwner { get; set; }

        /// <summary>
        /// Shows the dialog for the command while recording is paused. Returns the command with
        /// the checkpoint's parameters, or null when the user cancels.
        /// </summary>
        public ICommand ShowInsertCheckpointUI(ICommand command)
        {
            contract.PauseObjectRecorder();
            try
            {
                using (CheckpointForm form = new CheckpointForm())
                {
                    if (form.ShowDialog(CheckpointUIOwner) != DialogResult.OK)
                    {
                        return null;
                    }
                    command.SetParameter(WindowTitleParameter, form.WindowTitle.Text);
                    command.SetParameter(ConditionParameter, form.Condition.Text);
                    command.SetParameter(WaitParameter, form.Wait.Value);
                    return command;
                }
            }
            finally
            {
                contract.ResumeObjectRecorder();
            }
        }

        internal class CheckpointForm : Form
        {
            internal TextBox WindowTitle = new TextBox { Location = new Point(110, 12), Width = 220 };
            internal ComboBox Condition = new ComboBox { Location = new Point(110, 42), Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
            internal NumericUpDown Wait = new NumericUpDown { Location = new Point(110, 72), Width = 80, Maximum = 3600, Value = 15 };
            internal Button Ok = new Button { Location = new Point(170, 110), Text = "OK" };
            internal Button Cancel = new Button { Location = new Point(255, 110), Text = "Cancel", DialogResult = DialogResult.Cancel };

            public CheckpointForm()
            {
                Text = "Insert Checkpoint";
                FormBorderStyle = FormBorderStyle.FixedDialog;
                StartPosition = FormStartPosition.CenterScreen;
                TopMost = true;
                ClientSize = new Size(345, 145);
                Condition.Items.AddRange(Conditions);
                Condition.SelectedIndex = 0;
                Controls.Add(new AALabel { Location = new Point(12, 15), AutoSize = true, Text = "Window title" });
                Controls.Add(new AALabel { Location = new Point(12, 45), AutoSize = true, Text = "Condition" });
                Controls.Add(new AALabel { Location = new Point(12, 75), AutoSize = true, Text = "Wait (seconds)" });
                Controls.AddRange(new Control[] { WindowTitle, Condition, Wait, Ok, Cancel });
                AcceptButton = Ok;
                CancelButton = Cancel;
                Ok.Click += OnOkClick;
            }

            private void OnOkClick(object sender, EventArgs e)
            {
                if (WindowTitle.Text.Trim().Length == 0)
                {
                    MessageBox.Show("Please enter the window title.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                DialogResult = DialogResult.OK;
            }
        }
    }
}
