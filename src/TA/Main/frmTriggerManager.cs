/*
 * Shows the hotkey triggers that start one task and lets the user delete the chosen one.
 * DefaultTaskPath must be set after construction and before the form loads, because FillTriggers
 * runs on Load. The store is queried by the task's path relative to the application data folder.
 * Each row keeps its trigger's id in Tag so that a deletion can refill the list.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Automation.Common;
using Automation.EventWatcherLibrary.Triggers;

namespace TA.Main
{
    /// <summary>
    /// The triggers of the trigger store that start a task (DefaultTaskPath), with the command to
    /// delete the chosen one.
    /// </summary>
    public class frmTriggerManager : Form
    {
        /// <summary>
        /// The task whose triggers are shown (an absolute path).
        /// </summary>
        public string DefaultTaskPath = string.Empty;

        internal Label taskLabel;
        internal ListView triggerListView;
        internal Button deleteButton;
        internal Button closeButton;
        private TriggerCollection triggers = new TriggerCollection();

        public frmTriggerManager()
        {
            Text = "Trigger Manager";
            Font = new Font("Arial", 8.25F);
            ClientSize = new Size(560, 320);
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;

            taskLabel = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft, AutoEllipsis = true };
            triggerListView = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            triggerListView.Columns.Add("Trigger", 100);
            triggerListView.Columns.Add("Key", 140);
            triggerListView.Columns.Add("Task", 300);
            // Delete stays enabled only while a row is selected.
            triggerListView.SelectedIndexChanged += delegate { deleteButton.Enabled = triggerListView.SelectedItems.Count > 0; };

            FlowLayoutPanel buttonPanel = new FlowLayoutPanel { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 34 };
            closeButton = new Button { Text = "Close", DialogResult = DialogResult.Cancel };
            deleteButton = new Button { Text = "Delete", Enabled = false };
            deleteButton.Click += new EventHandler(deleteButton_Click);
            // With right-to-left flow, the first button added sits rightmost, so Close ends up to
            // the right of Delete.
            buttonPanel.Controls.Add(closeButton);
            buttonPanel.Controls.Add(deleteButton);

            // Docking follows the reverse order of adding. The bottom panel and the top label take
            // their space first, and the list fills what is left.
            Controls.Add(triggerListView);
            Controls.Add(taskLabel);
            Controls.Add(buttonPanel);
            CancelButton = closeButton;
            Load += delegate { FillTriggers(); };
        }

        /// <summary>
        /// Lists the task's triggers; the store keeps tasks by their path relative to the
        /// application data folder.
        /// </summary>
        internal void FillTriggers()
        {
            triggerListView.Items.Clear();
            taskLabel.Text = "Task: " + DefaultTaskPath;
            if (string.IsNullOrEmpty(DefaultTaskPath))
            {
                // With no task path nothing is queried, so the list stays empty.
                return;
            }
            foreach (ITrigger trigger in triggers.GetCollection(TriggerType.HOTKEY, Routines.ConvertToRelativePath(DefaultTaskPath)))
            {
                // The cast relies on the query asking for HOTKEY triggers only.
                ListViewItem item = new ListViewItem(new string[] { TriggerType.HOTKEY.ToString(), ((HotKeyTrigger)trigger).Key, trigger.TaskPath });
                item.Tag = trigger.Id;
                triggerListView.Items.Add(item);
            }
            // The refilled list has no selected row, so Delete waits for a new choice.
            deleteButton.Enabled = false;
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            if (triggerListView.SelectedItems.Count == 0)
            {
                return;
            }
            triggers.Delete((string)triggerListView.SelectedItems[0].Tag);
            // The list is read again from the store, so the deleted row disappears.
            FillTriggers();
        }
    }
}
