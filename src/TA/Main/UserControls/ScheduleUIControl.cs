using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Automation.EventWatcherLibrary.Schedules;
using TA.Main.EventWatcher;

namespace TA.Main.UserControls
{
    /// <summary>
    /// The schedules of one task, over the schedule store: it fills the list it is given with the
    /// task's schedules (text the description, then the kind and the first run; Tag the
    /// schedule's name), and adds, changes and deletes them through the schedule dialog and the
    /// store. Picking a kind in its combo starts a new schedule of that kind.
    /// </summary>
    public class ScheduleUIControl : UserControl
    {
        /// <summary>
        /// The window the control sits in.
        /// </summary>
        public enum ParentMode
        {
            PropertyTab,
            ScheduleManager
        }

        private static readonly string[] TypeNames = { "Select a schedule", "Run once", "Daily", "Weekly", "Monthly" };

        private readonly Schedule schedule = new Schedule();
        private Label launchLabel;
        private ComboBox typeComboBox;
        private bool resetting;
        private ParentMode parentMode = ParentMode.PropertyTab;

        public ScheduleUIControl()
        {
            launchLabel = new Label();
            typeComboBox = new ComboBox();
            SuspendLayout();
            launchLabel.AutoSize = true;
            launchLabel.Location = new Point(0, 4);
            launchLabel.Name = "launchLabel";
            launchLabel.Text = "Launch Schedule";
            typeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            typeComboBox.Items.AddRange(TypeNames);
            typeComboBox.Location = new Point(0, 24);
            typeComboBox.Name = "typeComboBox";
            typeComboBox.Size = new Size(200, 21);
            typeComboBox.SelectedIndex = 0;
            typeComboBox.SelectedIndexChanged += OnTypeSelected;
            Controls.Add(launchLabel);
            Controls.Add(typeComboBox);
            Name = "ScheduleUIControl";
            Size = new Size(260, 50);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// The list the task's schedules are shown in.
        /// </summary>
        public ListView ScheduleList { get; set; }

        /// <summary>
        /// True while the selected schedule is being changed rather than a new one added.
        /// </summary>
        public bool IsEdit { get; set; }

        /// <summary>
        /// The task (absolute path) whose schedules are shown.
        /// </summary>
        public string TaskPath { get; set; } = string.Empty;

        /// <summary>
        /// Fills ScheduleList with the task's schedules.
        /// </summary>
        public void RefreshView()
        {
            if (ScheduleList == null)
            {
                return;
            }
            ScheduleList.BeginUpdate();
            ScheduleList.Items.Clear();
            if (!string.IsNullOrEmpty(TaskPath))
            {
                foreach (string name in schedule.GetScheduleListByTask(Path.GetFullPath(TaskPath)))
                {
                    string[] fields = schedule.GetScheduleData(name).Split('|');
                    Trigger trigger = schedule.getScheduleDataByName(name);
                    ListViewItem item = new ListViewItem(fields.Length > Schedule.DescriptionField ? fields[Schedule.DescriptionField] : name);
                    item.SubItems.Add(trigger == null ? string.Empty : trigger.Kind);
                    item.SubItems.Add(fields[0]);
                    item.Tag = name;
                    ScheduleList.Items.Add(item);
                }
            }
            ScheduleList.EndUpdate();
        }

        /// <summary>
        /// Puts the kind combo back to its first entry; with newSchedule a new schedule of the
        /// task is started in the schedule dialog.
        /// </summary>
        public void ResetScheduleTypeSelection(bool newSchedule)
        {
            resetting = true;
            typeComboBox.SelectedIndex = 0;
            resetting = false;
            if (newSchedule)
            {
                OpenScheduleDialog(string.Empty, 0);
            }
        }

        /// <summary>
        /// Deletes the schedules selected in ScheduleList from the store and shows the rest.
        /// </summary>
        public void DeleteSchedule()
        {
            if (ScheduleList == null)
            {
                return;
            }
            foreach (ListViewItem item in ScheduleList.SelectedItems)
            {
                schedule.DeleteScheduleByName(item.Tag.ToString());
            }
            RefreshView();
        }

        /// <summary>
        /// Changes the schedule selected in ScheduleList in the schedule dialog.
        /// </summary>
        public void OnEdit()
        {
            if (ScheduleList != null && ScheduleList.SelectedItems.Count > 0)
            {
                OpenScheduleDialog(ScheduleList.SelectedItems[0].Tag.ToString(), 0);
            }
            IsEdit = false;
        }

        /// <summary>
        /// Names the kind of file the schedule launches, from its extension.
        /// </summary>
        public void SetLaunchScheduldeLabel(string extension)
        {
            string type = string.IsNullOrEmpty(extension) ? "file" : new Formatting.FileDetailFormatter().GetFileType("x" + extension);
            launchLabel.Text = "Launch Schedule for this " + type;
        }

        /// <summary>
        /// Gives the kind combo the focus, ready for a new schedule.
        /// </summary>
        public void SelectScheduleTypeCombo()
        {
            typeComboBox.Focus();
        }

        /// <summary>
        /// Shows the parts the window the control sits in uses: in the properties panel the list
        /// and its buttons belong to the panel, so only the combo is shown.
        /// </summary>
        public void SetPanelsToDisplay(ParentMode mode)
        {
            parentMode = mode;
            launchLabel.Visible = true;
            typeComboBox.Visible = true;
        }

        private void OnTypeSelected(object sender, EventArgs e)
        {
            if (!resetting && typeComboBox.SelectedIndex > 0)
            {
                int kind = typeComboBox.SelectedIndex - 1;
                resetting = true;
                typeComboBox.SelectedIndex = 0;
                resetting = false;
                OpenScheduleDialog(string.Empty, kind);
            }
        }

        private void OpenScheduleDialog(string scheduleName, int kind)
        {
            using (frmAddUpdateSchedule dialog = new frmAddUpdateSchedule())
            {
                dialog.ScheduleName = scheduleName;
                dialog.DefaultTaskPath = TaskPath;
                if (string.IsNullOrEmpty(scheduleName))
                {
                    dialog.Load += (sender, e) => dialog.typeComboBox.SelectedIndex = kind;
                }
                if (dialog.ShowDialog() == DialogResult.Yes)
                {
                    RefreshView();
                }
            }
        }
    }
}
