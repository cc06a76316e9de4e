/*
 * A Windows Forms user control for editing a task's properties: a general tab, a schedule list,
 * numeric-only input boxes and option check boxes. Schedule buttons hand their work to
 * scheduleUIControl, which is bound to this control's scheduleList the first time any of them is
 * clicked. SaveGenralTab reads the general tab's labels and controls into a new TaskRecord and
 * stores it in TaskFile. Callers listen for changes through the OnTaskPropertyUpdated and
 * OnMouseClick events, whose handlers are kept in private delegate fields.
 */
using Automation.Common;
using Automation.Core;
using Automation.Core.TaskModel;
using Automation.EventWatcherLibrary;
using Automation.EventWatcherLibrary.Triggers;
using ChartFX.WinForms;
using ChartFX.WinForms.Adornments;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TA.CustomControls;
using TA.Main.UserControls;
using TaskRecording;

namespace TA.Main
{
    public partial class PropertiesControl : UserControl
    {
        /// <summary>
        /// Reads and writes currentLogIndex directly, with no range check, so any int, including
        /// negatives, is stored as given.
        /// </summary>
        public int ToLoop
        {
            get
            {
                return currentLogIndex;
            }

            set
            {
                currentLogIndex = value;
            }
        }

        #region Variables
        private bool isLoading;
        private bool cancelRequested;

        private System.Threading.Thread loadThread;

        private short focusIndex;
        private short modeIndex;
        internal PropertiesControl.TabPageName ActiveTab;

        /// <summary>
        /// Starts as an empty TaskRecord from the constructor, so it is not null before a save;
        /// SaveGenralTab replaces it with a new instance rather than changing this one.
        /// </summary>
        internal TaskRecord TaskFile;
        private bool isDirty;
        private bool isEditingSchedule;
        private bool clearDetailsPending;
        private bool canSaveTask;

        private ITask currentTask;
        private AAListView activeTasksListView;
        public string _taskFilePath;
        public int TotalMouseClick;
        public int TotalKeystrock;
        public int TotalClick;
        public string LastRunTime;
        private TriggerCollection triggers;
        private bool isPreviewEnabled;
        private Font labelFont;
        private string displayText;
        private int selectedRow;
        private int selectedIndex;
        /// <summary>
        /// Backing field for ToLoop; nothing in this class assigns it except that property's
        /// setter.
        /// </summary>
        private int currentLogIndex;
        private System.Windows.Forms.Cursor buttonCursor;
        public string _lastTaskFilePath;
        public bool ScriptFlag;
        public string msg_HybridCbs;

        private string pendingMessage;

        private List<LogEntry> logEntries;
        private int pageCount;
        private bool isReady;
        private string[] commandArgs;

        private bool isExpanded;
        private bool isSelectionChanged;

        private int currentBrowserCode;
        /// <summary>
        /// Created when the field is declared, so the list exists before the constructor body or
        /// InitializeComponent runs.
        /// </summary>
        private List<ChangeRecord> pendingChanges = new List<ChangeRecord>();

        /// <summary>
        /// Holds every handler added through OnTaskPropertyUpdated; it stays null until the first
        /// handler is added, so whatever invokes it must check for null.
        /// </summary>
        private TaskPropertyUpdated taskPropertyChanged;

        /// <summary>
        /// Holds the handlers added through OnMouseClick, and is null while none are attached.
        /// </summary>
        private MouseEventHandler mouseClickHandler;
        private int resizeCount;

        private IContainer components;
        private Panel generalTabPanel;
        private AALabel titleLabel;
        private AALabel nameLabel;
        private AALabel valueLabel;
        private AALabel descriptionLabel;
        private AALabel statusLabel;
        private AALabel timeLabel;
        private AALabel countLabel;
        private AACheckBox enabledCheckBox;
        private AACombobox typeComboBox;
        private AACommandButton applyButton;
        private AACommandButton cancelButton2;
        private LinkLabel helpLinkLabel;
        private Panel headerPanel;
        private AALabel pathLabel;
        private AALabel hintLabel;
        private AALabel separatorLabel;
        private TextBox fileNameTextBox;
        private AALabel createdLabel;
        private AALabel commandLabel;
        private AALabel argumentsLabel;
        private AALabel mouseClicksLabel;
        private AALabel intervalLabel2;
        private AALabel delayLabel;
        private AATextBox fileNameTextBox2;
        private AALabel colonLabel;
        private AATextBox pathTextBox;
        private AATextBox extraTextBox;
        private AATextBox commandTextBox;
        private AALabel triggerLabel;
        private AALabel conditionLabel;
        private AALabel startLabel;
        private AALabel endLabel;
        private AALabel intervalLabel;
        private AALabel repeatLabel;
        private AACheckBox customPathCheckBox;
        private AATextBox delayBeforeTextBox;
        private AALabel customPathLabel;
        private AATextBox customNameTextBox;
        private AALabel optionLabel;
        private AACheckBox continueOnErrorCheck;
        private AALabel logLabel;
        private AALabel logPathLabel;
        private AACheckBox emailNotifyCheckBox;
        private AALabel limitLabel;
        private AACommandButton browseButton;
        private AATextBox argumentsTextBox;
        private AACommandButton addButton;
        private AACommandButton removeButton;
        private AALabel sizeLabel;
        private AALabel positionLabel;
        private AALabel outputLabel;
        private AACheckBox showHiddenCheckBox;
        private AACheckBox confirmCheckBox;
        private AALabel confirmLabel;
        private AALabel noteLabel;
        private AATextBox inputTextBox;
        private AATextBox inputTextBox2;
        private AACommandButton moveUpButton;
        private AACommandButton moveDownButton;
        private Panel detailsPanel;
        private AALabel listLabel;
        private AATextBox descriptionBox;
        private AALabel searchLabel;
        private AALabel searchHintLabel;
        private AATextBox searchTextBox;
        private ListView scheduleList;
        private ColumnHeader scheduleNameHeader;
        private ColumnHeader scheduleTypeHeader;
        private ColumnHeader scheduleTimeHeader;
        private ScheduleUIControl scheduleUIControl;
        private HotkeyControl hotkeyControl;
        private AALabel hotkeyLabel;
        private AALabel hotkeyHintLabel;
        private Panel generalPanel;
        private Panel editPanel;
        private Panel actionPanel;
        private Panel conditionPanel;
        private Panel buttonPanel;
        private Panel footerPanel;
        private Panel contentPanel;
        private Panel detailFillPanel;
        private PictureBox iconPictureBox;
        private Panel visualLogsPanel;
        private Panel schedulePanel;
        public TableLayoutPanel tableLayoutPanel1;
        private Panel scheduleListPanel;
        private AACommandButton runButton;
        private AACommandButton stopButton;
        private Panel statusPanel;
        private Label lastRunLabel;
        private Label totalLabel;
        private Label averageLabel;
        private AALabel summaryLabel;
        private AALabel maxLabel;
        private Panel optionsPanel;
        private RadioButton advancedRadioButton;
        private RadioButton weeklyRadio;
        private RadioButton monthlyRadio;
        private RadioButton defaultRadioButton;
        private RadioButton hourlyRadio;
        private RadioButton minuteRadio;
        private RadioButton secondRadio;
        private Panel gridPanel;
        private AALineControl separatorLine;
        private AALabel dividerLabel;
        private AACheckBox repeatCheckBox;
        private AACheckBox autoStartCheckBox;
        private Panel filterPanel;
        private AALabel detailsLabel;
        private AACommandButton clearButton;
        private AALabel dayLabel;
        private AACommandButton refreshButton;
        private AACombobox modeComboBox;
        private AACommandButton cancelButton;
        private TableLayoutPanel layoutPanel;
        private AAPanel actionPanel2;
        private AALabel secondLabel;
        private AALabel dateLabel;
        private AALabel durationLabel;
        private AALabel frequencyLabel;
        private AALabel firstLabel;
        private PictureBox chartIconPictureBox;
        private Chart graphChart;
        private PictureBox footerIcon;
        private TableLayoutPanel chartLayoutPanel;
        private Panel chartPanel;
        private TableLayoutPanel bottomLayoutPanel;
        private Panel bottomPanel;
        private AALabel bottomLabel;
        private Panel linkPanel;
        private LinkLabel detailsLinkLabel;
        private AACommandButton okButton;
        private AACommandButton closeButton;
        private Panel taskPanel;
        private TaskListViewControl taskListView;
        private ColumnHeader taskNameHeader;
        private ColumnHeader taskPathHeader;
        private ColumnHeader taskStatusHeader;
        private ColumnHeader taskLastRunHeader;
        private ColumnHeader taskNextRunHeader;
        private ColumnHeader taskTriggerHeader;
        private ColumnHeader taskCountHeader;
        private AALabel taskSummaryLabel;
        private AACommandButton taskRunButton;
        private AALabel taskDetailLabel;
        private AACheckBox ChildOptionCheckBox1;
        private AACheckBox ChildOptionCheckBox2;
        private AACheckBox ChildOptionCheckBox3;
        private AALabel helpLabel;
        private AALabel hiddenLabel;
        private RadioButton GeneralTabRadio;
        private RadioButton disabledRadio;
        private AALabel stateLabel;
        #endregion


        public PropertiesControl()
        {
            // Defaults are set before InitializeComponent so the designer code and any handlers it
            // triggers see them. selectedRow and selectedIndex start at -1 rather than 0, so row 0
            // does not count as already selected.
            ActiveTab = PropertiesControl.TabPageName.tpVisualLogs;
            TaskFile = new TaskRecord();
            labelFont = new Font("Arial", 8.0f);
            displayText = string.Empty;
            selectedRow = -1;
            selectedIndex = -1;
            pendingMessage = string.Empty;
            logEntries = new List<LogEntry>();
            pageCount = 1;
            msg_HybridCbs = "CBS data hybrid";
            InitializeComponent();
            // Set only after InitializeComponent returns, so it stays false for the whole designer
            // setup.
            isReady = true;
        }



        /// <summary>
        /// Plain accessor for currentTask; setting it refreshes no controls.
        /// </summary>
        public ITask Task
        {
            get
            {
                return currentTask;
            }

            set
            {
                currentTask = value;
            }
        }

        /// <summary>
        /// Stores the list view reference as given; null is accepted.
        /// </summary>
        public AAListView ActiveTasksListView
        {
            get
            {
                return activeTasksListView;
            }

            set
            {
                activeTasksListView = value;
            }
        }


        /// <summary>
        /// How we can know which tab page is selected in tabpage
        /// </summary>
        int selectedTabIndex = 0;
        /// <summary>
        /// Only reads and writes the backing field, which starts at 0; setting it does not change
        /// which tab page is shown.
        /// </summary>
        public int SelectedTabIndex
        {
            get { return this.selectedTabIndex; }
            set { this.selectedTabIndex = value; }
        }

        /// <summary>
        /// Status wheater hotkey text box is focused in the form
        /// </summary>
        public bool IsHotKeyTextBoxFocused
        {
            get
            {
                // Reads straight from hotkeyControl, so it only works once InitializeComponent has
                // created that control.
                return hotkeyControl.IsTextBoxFocused;
            }
        }

        /// <summary>
        /// Custom accessors keep subscribers in taskPropertyChanged, so the event is raised through
        /// that field. Adding the same handler twice makes it run twice, and each remove takes off
        /// one copy.
        /// </summary>
        public event TaskPropertyUpdated OnTaskPropertyUpdated
        {
            add
            {
                taskPropertyChanged += value;
            }
            remove
            {
                taskPropertyChanged -= value;
            }
        }

        /// <summary>
        /// The name hides Control.OnMouseClick; handlers are kept in mouseClickHandler, not in the
        /// base MouseClick event.
        /// </summary>
        public event MouseEventHandler OnMouseClick
        {
            add
            {
                mouseClickHandler += value;
            }
            remove
            {
                mouseClickHandler -= value;
            }
        }

        #region event procedures of form
        private void OnListPanelResize(object e, EventArgs i)
        {
            // Fills the details panel below the separator line and leaves a 20-pixel margin.
            // Example: panel height 300 and separator top 120 give 300 - 120 - 20 = 160.
            descriptionBox.Height = ((this.detailsPanel.Height - this.separatorLine.Top) - 20);
        }

        private void OnOwnerDrawItem(object e, DrawItemEventArgs i)
        {
            Graphics graphics = i.Graphics;
        }

        private void OnPlaceholderClick(object e, EventArgs i)
        {

        }

        private void OnPlaceholderLoad(object e, EventArgs i)
        {

        }
        #endregion

        #region Schedule UI Methods

        private void ReloadScheduleView()
        {
            // Does nothing but call ApplyHotKeyChange, so both names lead to the same work.
            ApplyHotKeyChange();
        }

        private void OnScheduleAddClick(object e, EventArgs i)
        {
            // The schedule control is bound to this ListView on first use, whichever of the add,
            // delete or edit buttons is clicked first. Each handler repeats the check so the order
            // of clicks does not matter.
            if (scheduleUIControl.ScheduleList == null)
            {
                scheduleUIControl.ScheduleList = this.scheduleList;
            }
            // IsEdit is cleared before the reset so the schedule control treats the next save as a
            // new schedule, not a change to the selected one.
            scheduleUIControl.IsEdit = false;
            scheduleUIControl.ResetScheduleTypeSelection(true);
        }

        private void OnScheduleDeleteClick(object e, EventArgs i)
        {
            if (scheduleUIControl.ScheduleList == null)
            {
                scheduleUIControl.ScheduleList = this.scheduleList;
            }

            // The deletion runs before the list display is toggled, so the toggle sees the list
            // after the item is gone.
            scheduleUIControl.DeleteSchedule();
            ToggleDisplayScheduleList();
            //Select first task in case of available task
            if (this.scheduleList.Items.Count > 0)
            {
                // The item count check above keeps Items[0] from throwing when the last schedule
                // was deleted.
                this.scheduleList.Items[0].Selected = true;
            }
        }

        private void OnScheduleEditClick(object e, EventArgs i)
        {
            if (scheduleUIControl.ScheduleList == null)
            {
                scheduleUIControl.ScheduleList = this.scheduleList;
            }

            // IsEdit must be true before OnEdit runs so the schedule control edits the selected
            // entry rather than adding one.
            scheduleUIControl.IsEdit = true;
            scheduleUIControl.OnEdit();
            ToggleDisplayScheduleList();
            // Focus goes back to the list before the buttons are refreshed, so the button states
            // match the list as it now stands.
            scheduleList.Focus();
            UpdateScheduleButtons();
        }
        #endregion

        #region Controls keypress
        private void OnNumberBoxKeyPress(object e, KeyPressEventArgs i)
        {
            // Setting Handled to true drops the key, so only characters that IsNumericKey accepts
            // reach the text box. The five handlers that follow apply the same rule to their own
            // boxes.
            if (IsNumericKey(i))
                i.Handled = false;
            else
                i.Handled = true;
        }

        private void OnLimitBoxKeyPress(object e, KeyPressEventArgs i)
        {
            if(IsNumericKey(i))
                i.Handled = false;
            else
                i.Handled = true;
        }

        private void OnDelayBoxKeyPress(object e, KeyPressEventArgs i)
        {
            if (IsNumericKey(i))
                i.Handled = false;
            else
                i.Handled = true;
        }

        private void OnIntervalBoxKeyPress(object e, KeyPressEventArgs i)
        {
            if (IsNumericKey(i))
                i.Handled = false;
            else
                i.Handled = true;
        }

        private void OnRepeatBoxKeyPress(object e, KeyPressEventArgs i)
        {
            if (IsNumericKey(i))
                i.Handled = false;
            else
                i.Handled = true;
        }

        private void OnCountBoxKeyPress(object e, KeyPressEventArgs i)
        {
            if (IsNumericKey(i))
                i.Handled = false;
            else
                i.Handled = true;
        }

        private void OnCustomPathCheckedChanged(object e, EventArgs i)
        {
            // Both branches reset the two boxes to their prompt texts, so any values typed earlier
            // are lost each time the check box changes.
            if (this.customPathCheckBox.Checked)
            {
                this.delayBeforeTextBox.Enabled = true;
                this.customNameTextBox.Enabled = true;
                this.delayBeforeTextBox.Text = "Delay before:";
                this.customNameTextBox.Text = "Delay after:";
                this.delayBeforeTextBox.Focus();
                // Places the caret at the start with nothing selected, right after focus is given.
                this.delayBeforeTextBox.SelectionLength = 0;
            }
            else
            {
                this.delayBeforeTextBox.Text = "Delay before:";
                this.customNameTextBox.Text = "Delay after:";
                // The texts are reset before the boxes are disabled, so a disabled box always
                // shows its prompt.
                this.delayBeforeTextBox.Enabled = false;
                this.customNameTextBox.Enabled = false;
            }
        }

        private void OnLimitCheckedChanged(object e, EventArgs i)
        {
            if (this.emailNotifyCheckBox.Checked)
            {
                // The whole current text is selected when the box is enabled, so the first
                // keystroke replaces it. Example: with "10" in the box, SelectionStart 0 and
                // SelectionLength 2 cover both characters.
                this.argumentsTextBox.Enabled = true;
                this.argumentsTextBox.SelectionStart = 0;
                this.argumentsTextBox.SelectionLength = this.argumentsTextBox.Text.Length;
            }
            else
            {
                // Unchecking only disables the box, and its text is kept for the next time it is
                // enabled.
                this.argumentsTextBox.Enabled = false;
            }
        }
        #endregion

       

        #region Save Data to Property Structure
        public void SaveGenralTab(string filepath)
        {
            // The extension is lowercased before the comparison, so "Report.EMD" gives ".EMD",
            // then ".emd", and matches. For any other extension the method returns without
            // changing TaskFile. A null filepath makes GetExtension return null, and ToLower on it
            // then throws.
            if (Path.GetExtension(filepath).ToLower().Equals(EnvironmentVariables.EXT_TASKFILE) ||
                Path.GetExtension(filepath).ToLower().Equals(".emd") ||
                Path.GetExtension(filepath).ToLower().Equals(".aat"))
            {
                // A fresh record is built and assigned to TaskFile only at the end, so no
                // exception from the conversions below leaves TaskFile half filled.
                TaskRecord o_ProTabData = new TaskRecord();
                // The full path given is stored in RelativePath exactly as passed in, with no
                // conversion.
                o_ProTabData.RelativePath = filepath;
                // SelectedIndex is -1 when no play mode is selected, so -1 can reach PlayModeType.
                o_ProTabData.PlayModeType = this.modeComboBox.SelectedIndex;
                o_ProTabData.IsRunWithSimilerWindows = this.enabledCheckBox.Checked;
                o_ProTabData.Created = this.createdLabel.Text;
                o_ProTabData.Status = this.commandLabel.Text;
                o_ProTabData.LastRunTime = this.valueLabel.Text;
                // The totals are parsed from the label texts, so a label holding anything that is
                // not a whole number, such as an empty string, makes Convert.ToInt32 throw
                // FormatException and the save stops here.
                o_ProTabData.TotalMouseClicks = Convert.ToInt32(this.mouseClicksLabel.Text);
                o_ProTabData.TotalKeystrokes = Convert.ToInt32(this.delayLabel.Text);
                o_ProTabData.TotalObjectUsed = Convert.ToInt32(this.maxLabel.Text);
                o_ProTabData.TotalClicks = Convert.ToInt32(this.intervalLabel2.Text);
                // Convert.ToInt32 on a bool gives 1 when the radio button is checked and 0 when it
                // is not.
                o_ProTabData.PlayBrowsers = Convert.ToInt32(this.GeneralTabRadio.Checked);
                // Replaces the earlier record instance, so code still holding the old TaskFile
                // reference will not see these values.
                TaskFile = o_ProTabData;
            }
        }
        #endregion
    }
}
