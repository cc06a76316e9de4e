/*
 * Manages schedules through two tabs. One holds a grid of date and time schedules with a list
 * below it; the other lists the schedules that fire on system events. The constructor only builds
 * the controls; the owner must call LoadForm to read the schedules. Filters and the selected tab
 * are kept in static members of ScheduleMethods, which IsFilteredTask reads. FillScheduleLists
 * therefore switches the selected tab for each list and then restores it. The isLoading flag
 * silences change handlers while values are set from code. Add, Edit and Delete refresh the views
 * afterwards. Closing resets the helper controls and raises OnScheduleManagerFormClosed.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Automation.Common;
using Automation.EventWatcherLibrary.Schedules;
using TA.Main.EventWatcher;

namespace TA.Main
{
    /// <summary>
    /// The schedule manager: the week (or one-day) grid of the date and time schedules, the list
    /// of schedules that fire on system events, each with its task filter, and the commands to
    /// add, change and delete schedules.
    /// </summary>
    public class frmScheduleManager : Form
    {
        public delegate void OnScheduleManagerFormClosedHandler();
        /// <summary>
        /// Raised from FormClosed, after ScheduleMethods has reset its controls.
        /// </summary>
        public event OnScheduleManagerFormClosedHandler OnScheduleManagerFormClosed;

        internal TabControl scheduleTabControl;
        internal TabPage tpDateTime;
        internal TabPage tpSystem;
        internal WeeklyScheduleControl weeklyScheduleControl;
        internal RadioButton weekRadioButton;
        internal RadioButton dayRadioButton;
        internal DateTimePicker datePicker;
        internal ListView dateTimeListView;
        internal ListView systemListView;
        internal ComboBox dateTimeFilterComboBox;
        internal TextBox dateTimeFilterTextBox;
        internal ComboBox systemFilterComboBox;
        internal TextBox systemFilterTextBox;
        internal Button addButton;
        internal Button editButton;
        internal Button deleteButton;
        internal Button refreshButton;
        /// <summary>
        /// Holds the system-event schedules (SystemSchedules) read by GetAllSchedulesFromSystem;
        /// the date and time schedules are read through the static DateTimeSchedules.
        /// </summary>
        private ScheduleMethods scheduleMethods = new ScheduleMethods();
        /// <summary>
        /// True while values are set from code, so the filter, view and date handlers skip their
        /// refresh.
        /// </summary>
        private bool isLoading;

        public frmScheduleManager()
        {
            InitializeComponent();
            FormClosed += new FormClosedEventHandler(frmScheduleManager_FormClosed);
        }

        /// <summary>
        /// The Fill-docked controls are added before the Top and Bottom ones. WinForms docks
        /// later-added controls first, so the Fill control takes only the space left over.
        /// </summary>
        private void InitializeComponent()
        {
            Text = "Schedule Manager";
            Font = new Font("Arial", 8.25F);
            ClientSize = new Size(900, 640);
            StartPosition = FormStartPosition.CenterScreen;

            FlowLayoutPanel commandPanel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 32 };
            addButton = new Button { Text = "Add" };
            editButton = new Button { Text = "Edit" };
            deleteButton = new Button { Text = "Delete" };
            refreshButton = new Button { Text = "Refresh" };
            addButton.Click += new EventHandler(addButton_Click);
            editButton.Click += new EventHandler(editButton_Click);
            deleteButton.Click += new EventHandler(deleteButton_Click);
            refreshButton.Click += delegate { RefreshSchedules(); };
            commandPanel.Controls.AddRange(new Control[] { addButton, editButton, deleteButton, refreshButton });

            scheduleTabControl = new TabControl { Dock = DockStyle.Fill };
            tpDateTime = new TabPage("Date and time");
            tpSystem = new TabPage("System events");
            scheduleTabControl.TabPages.Add(tpDateTime);
            scheduleTabControl.TabPages.Add(tpSystem);
            scheduleTabControl.SelectedIndexChanged += new EventHandler(scheduleTabControl_SelectedIndexChanged);

            FlowLayoutPanel viewPanel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            weekRadioButton = new RadioButton { Text = "Week", Checked = true, AutoSize = true };
            dayRadioButton = new RadioButton { Text = "Day", AutoSize = true };
            datePicker = new DateTimePicker { Format = DateTimePickerFormat.Short, Width = 110 };
            weekRadioButton.CheckedChanged += new EventHandler(viewRadioButton_CheckedChanged);
            datePicker.ValueChanged += new EventHandler(datePicker_ValueChanged);
            viewPanel.Controls.AddRange(new Control[] { weekRadioButton, dayRadioButton, datePicker });

            weeklyScheduleControl = new WeeklyScheduleControl { Dock = DockStyle.Fill };
            weeklyScheduleControl.OnSchedulesModified += new WeeklyScheduleControl.OnSchedulesModifiedHandler(RefreshSchedules);
            weeklyScheduleControl.OnNewDateTimeSelected += new WeeklyScheduleControl.OnNewDateTimeSelectedHandler(weeklyScheduleControl_OnNewDateTimeSelected);

            dateTimeListView = CreateScheduleList("Type", "Time", "Start", "End");
            dateTimeListView.Dock = DockStyle.Bottom;
            dateTimeListView.Height = 150;
            tpDateTime.Controls.Add(weeklyScheduleControl);
            tpDateTime.Controls.Add(dateTimeListView);
            tpDateTime.Controls.Add(viewPanel);
            tpDateTime.Controls.Add(CreateFilterPanel(out dateTimeFilterComboBox, out dateTimeFilterTextBox));

            systemListView = CreateScheduleList("Event", "Status");
            systemListView.Dock = DockStyle.Fill;
            tpSystem.Controls.Add(systemListView);
            tpSystem.Controls.Add(CreateFilterPanel(out systemFilterComboBox, out systemFilterTextBox));

            Controls.Add(scheduleTabControl);
            Controls.Add(commandPanel);
        }

        /// <summary>
        /// Columns are Task, then the given ones, then Description. For the date and time list that
        /// gives Task, Type, Time, Start, End and Description, matching the six strings
        /// FillScheduleLists adds. Double-clicking a row edits it like the Edit button.
        /// </summary>
        private ListView CreateScheduleList(params string[] columns)
        {
            ListView list = new ListView { View = View.Details, FullRowSelect = true, MultiSelect = false, HideSelection = false };
            list.Columns.Add("Task", 200);
            foreach (string column in columns)
            {
                list.Columns.Add(column, 120);
            }
            list.Columns.Add("Description", 260);
            list.DoubleClick += new EventHandler(editButton_Click);
            return list;
        }

        /// <summary>
        /// The filter row of a tab: all schedules, those of the listed files (';'-separated) or
        /// those of the tasks in a folder.
        /// </summary>
        private Panel CreateFilterPanel(out ComboBox filterComboBox, out TextBox filterTextBox)
        {
            FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            ComboBox comboBox = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 80 };
            // The items are the TaskFilterType names in value order. The code elsewhere casts
            // SelectedIndex straight to TaskFilterType, so those values must match their positions
            // from 0.
            comboBox.Items.AddRange(Enum.GetNames(typeof(ScheduleMethods.TaskFilterType)));
            comboBox.SelectedIndex = 0;
            TextBox textBox = new TextBox { Width = 420 };
            Button browseButton = new Button { Text = "...", Width = 30 };
            Button applyButton = new Button { Text = "Filter" };
            browseButton.Click += delegate { BrowseFilter(comboBox, textBox); };
            // Filter applies both tabs' filters at once and then reloads the schedules.
            applyButton.Click += delegate { ApplyFilters(); RefreshSchedules(); };
            comboBox.SelectedIndexChanged += delegate
            {
                // Choosing All takes effect at once, since it needs no text; Files and Folder wait
                // for the Filter button.
                if (!isLoading && comboBox.SelectedIndex == (int)ScheduleMethods.TaskFilterType.All)
                {
                    ApplyFilters();
                    RefreshSchedules();
                }
            };
            panel.Controls.AddRange(new Control[] { new Label { Text = "Show", AutoSize = true, Margin = new Padding(3, 7, 3, 0) }, comboBox, textBox, browseButton, applyButton });
            filterComboBox = comboBox;
            filterTextBox = textBox;
            return panel;
        }

        private void BrowseFilter(ComboBox comboBox, TextBox textBox)
        {
            // Folder mode picks one folder; any other mode picks task files.
            if (comboBox.SelectedIndex == (int)ScheduleMethods.TaskFilterType.Folder)
            {
                using (FolderBrowserDialog dialog = new FolderBrowserDialog { SelectedPath = Routines.GetApplicationPath() })
                {
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        textBox.Text = dialog.SelectedPath;
                    }
                }
            }
            else
            {
                using (OpenFileDialog dialog = new OpenFileDialog { Multiselect = true, InitialDirectory = Routines.GetApplicationPath() })
                {
                    dialog.Filter = "Tasks (*" + EnvironmentVariables.EXT_TASKFILE + ")|*" + EnvironmentVariables.EXT_TASKFILE;
                    if (dialog.ShowDialog(this) == DialogResult.OK)
                    {
                        // Switches to Files before filling the text; the SelectedIndexChanged
                        // handler acts only on All, so this does not refresh.
                        comboBox.SelectedIndex = (int)ScheduleMethods.TaskFilterType.Files;
                        // Paths are joined with ';', the separator the Files filter expects.
                        textBox.Text = string.Join(";", dialog.FileNames);
                    }
                }
            }
        }

        /// <summary>
        /// Hands both tabs' filters to ScheduleMethods, which applies them by the selected tab.
        /// </summary>
        internal void ApplyFilters()
        {
            // Math.Max turns an index of -1 (nothing selected) into 0.
            ScheduleMethods.FilterTypeDateTime = (ScheduleMethods.TaskFilterType)Math.Max(dateTimeFilterComboBox.SelectedIndex, 0);
            // The text is kept only for the matching filter type, so a leftover path is ignored
            // under another choice.
            ScheduleMethods.FilterFilesDateTime = ScheduleMethods.FilterTypeDateTime == ScheduleMethods.TaskFilterType.Files ? dateTimeFilterTextBox.Text : string.Empty;
            // Trailing separators are trimmed, e.g. "C:\Tasks\" becomes "C:\Tasks".
            ScheduleMethods.FilterFolderDateTime = ScheduleMethods.FilterTypeDateTime == ScheduleMethods.TaskFilterType.Folder ? dateTimeFilterTextBox.Text.TrimEnd('\\', '/') : string.Empty;
            ScheduleMethods.FilterTypeSystem = (ScheduleMethods.TaskFilterType)Math.Max(systemFilterComboBox.SelectedIndex, 0);
            ScheduleMethods.FilterFilesSystem = ScheduleMethods.FilterTypeSystem == ScheduleMethods.TaskFilterType.Files ? systemFilterTextBox.Text : string.Empty;
            ScheduleMethods.FilterFolderSystem = ScheduleMethods.FilterTypeSystem == ScheduleMethods.TaskFilterType.Folder ? systemFilterTextBox.Text.TrimEnd('\\', '/') : string.Empty;
        }

        /// <summary>
        /// Reads the schedules from the task scheduler and shows the week from today.
        /// </summary>
        public void LoadForm()
        {
            // Blocks the handlers for the date picker, view and filters while the grid is set up.
            isLoading = true;
            try
            {
                scheduleMethods.ResetControls();
                scheduleMethods.InitToolTip();
                // Schedules must be read before the grid cells and lists are filled from them.
                scheduleMethods.GetAllSchedulesFromSystem();
                weeklyScheduleControl.SelectedDate = DateTime.Today;
                // Selects the start of the current hour today; at 14:37 that is today 14:00.
                weeklyScheduleControl.SelectedTime = DateTime.Today.AddHours(DateTime.Now.Hour);
                datePicker.Value = DateTime.Today;
                // False builds the week layout, matching the Week button checked at start.
                weeklyScheduleControl.AddControlsInTableCells(false);
                weeklyScheduleControl.IsUpdateControl = true;
                weeklyScheduleControl.FillScheduleDetailsInCells();
                weeklyScheduleControl.SelectNewTime(weeklyScheduleControl.SelectedTime);
                FillScheduleLists();
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Anywhere, Log.LogTypes.Error, ex.Message, string.Empty, ex);
            }
            // Reset after the catch, so a failure does not leave the handlers silenced.
            isLoading = false;
        }

        /// <summary>
        /// Reads the schedules again and redraws the grid and the lists.
        /// </summary>
        internal void RefreshSchedules()
        {
            // Unlike a view change, this does not rebuild the cells; it only refills them.
            scheduleMethods.GetAllSchedulesFromSystem();
            weeklyScheduleControl.IsUpdateControl = true;
            weeklyScheduleControl.FillScheduleDetailsInCells();
            FillScheduleLists();
        }

        private void FillScheduleLists()
        {
            // IsFilteredTask reads the selected tab's filter, so each list is filled with its own
            // tab selected.
            TpScheduleTypeScope(ScheduleMethods.TpScheduleType.tpDateTime, () =>
            {
                dateTimeListView.Items.Clear();
                // A null schedule array gives an empty list.
                foreach (ScheduleMethods.ScheduleInfo info in (ScheduleMethods.DateTimeSchedules ?? new ScheduleMethods.ScheduleInfo[0]).Where(s => scheduleMethods.IsFilteredTask(s.relativeTaskPath)))
                {
                    ListViewItem item = new ListViewItem(new string[]
                    {
                        info.taskName, info.scheduleType.ToString(), info.scheduleTime.ToString("HH:mm"), info.startDate.ToShortDateString(),
                        info.endDate == DateTime.MaxValue ? string.Empty : info.endDate.ToShortDateString(), info.description
                    });
                    // Tag holds the schedule name that SelectedScheduleName returns for Edit and
                    // Delete.
                    item.Tag = info.scheduleName;
                    dateTimeListView.Items.Add(item);
                }
            });
            TpScheduleTypeScope(ScheduleMethods.TpScheduleType.tpSystem, () =>
            {
                systemListView.Items.Clear();
                foreach (ScheduleMethods.ScheduleInfo info in (scheduleMethods.SystemSchedules ?? new ScheduleMethods.ScheduleInfo[0]).Where(s => scheduleMethods.IsFilteredTask(s.relativeTaskPath)))
                {
                    ListViewItem item = new ListViewItem(new string[] { info.taskName, info.systemScheduleType, info.status, info.description });
                    item.Tag = info.scheduleName;
                    systemListView.Items.Add(item);
                }
            });
        }

        /// <summary>
        /// Runs fill with the filter of the given tab in force, then puts the selected tab's back.
        /// </summary>
        private void TpScheduleTypeScope(ScheduleMethods.TpScheduleType tab, Action fill)
        {
            ScheduleMethods.TpScheduleType selected = ScheduleMethods.SelectedTabScheduleType;
            ScheduleMethods.SelectedTabScheduleType = tab;
            try
            {
                fill();
            }
            finally
            {
                // Restored in finally, so an exception in fill still puts the selected tab back.
                ScheduleMethods.SelectedTabScheduleType = selected;
            }
        }

        private void scheduleTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Keeps the static selected tab in step, so later filtering uses the visible tab.
            ScheduleMethods.SelectedTabScheduleType = scheduleTabControl.SelectedTab == tpSystem ? ScheduleMethods.TpScheduleType.tpSystem : ScheduleMethods.TpScheduleType.tpDateTime;
        }

        private void viewRadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // Only the Week button is wired: both buttons share viewPanel, so checking either one
            // changes Week as well.
            if (isLoading)
            {
                return;
            }
            // True builds the one-day layout, false the week layout; the cells are then filled
            // again.
            weeklyScheduleControl.AddControlsInTableCells(dayRadioButton.Checked);
            weeklyScheduleControl.IsUpdateControl = true;
            weeklyScheduleControl.FillScheduleDetailsInCells();
        }

        private void datePicker_ValueChanged(object sender, EventArgs e)
        {
            // Skips a refill when only the time changed or the grid itself set the date.
            if (isLoading || datePicker.Value.Date == weeklyScheduleControl.SelectedDate)
            {
                return;
            }
            weeklyScheduleControl.SelectedDate = datePicker.Value.Date;
            weeklyScheduleControl.FillScheduleDetailsInCells();
        }

        private void weeklyScheduleControl_OnNewDateTimeSelected(bool isStripClicked)
        {
            // The flag stops datePicker_ValueChanged from sending the date back to the grid.
            isLoading = true;
            datePicker.Value = weeklyScheduleControl.SelectedDate;
            isLoading = false;
        }

        /// <summary>
        /// The schedule chosen on the selected tab: the selected strip of the grid, else the
        /// selected row of the list; empty when none is.
        /// </summary>
        internal string SelectedScheduleName
        {
            get
            {
                // A selected list row wins over the grid's selected strip.
                ListView list = scheduleTabControl.SelectedTab == tpSystem ? systemListView : dateTimeListView;
                if (list.SelectedItems.Count > 0)
                {
                    return (string)list.SelectedItems[0].Tag;
                }
                // Only the date and time tab has a grid strip to fall back on.
                if (list == dateTimeListView && weeklyScheduleControl.SelectedStrip != null)
                {
                    return weeklyScheduleControl.SelectedStrip.DateTimeSchedule.scheduleName;
                }
                return string.Empty;
            }
        }

        private void addButton_Click(object sender, EventArgs e)
        {
            // An empty name opens the schedule form for a new schedule.
            OpenSchedule(string.Empty);
        }

        private void editButton_Click(object sender, EventArgs e)
        {
            string name = SelectedScheduleName;
            if (!string.IsNullOrEmpty(name))
            {
                OpenSchedule(name);
            }
        }

        private void OpenSchedule(string name)
        {
            using (frmAddUpdateSchedule frmSchedule = new frmAddUpdateSchedule())
            {
                frmSchedule.ScheduleName = name;
                frmSchedule.SelectedDate = weeklyScheduleControl.SelectedDate;
                frmSchedule.SelectedTime = weeklyScheduleControl.SelectedTime;
                frmSchedule.ParentModeForControl = scheduleTabControl.SelectedTab == tpSystem ? frmAddUpdateSchedule.ParentMode.SystemSchedule : frmAddUpdateSchedule.ParentMode.DateTimeSchedule;
                // The views are reloaded only when the schedule form returns Yes.
                if (frmSchedule.ShowDialog(this) == DialogResult.Yes)
                {
                    RefreshSchedules();
                }
            }
        }

        private void deleteButton_Click(object sender, EventArgs e)
        {
            string name = SelectedScheduleName;
            if (string.IsNullOrEmpty(name))
            {
                return;
            }
            // Nothing is deleted unless the user answers Yes.
            if (MessageBox.Show(this, "Delete the schedule " + name + "?", Routines.GetProductTitle(), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                new Schedule().DeleteScheduleByName(name);
                // The selected strip is cleared before the refresh because its schedule no longer
                // exists.
                weeklyScheduleControl.SelectedStrip = null;
                RefreshSchedules();
            }
        }

        private void frmScheduleManager_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Runs before the event, so listeners see ScheduleMethods already reset.
            scheduleMethods.ResetControls();
            if (OnScheduleManagerFormClosed != null)
            {
                OnScheduleManagerFormClosed();
            }
        }
    }
}
