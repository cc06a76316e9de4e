using System;
using System.Drawing;
using System.Windows.Forms;
using TA.CustomControls;
using TA.Main.UserControls;

namespace TA.Main
{
    public partial class PropertiesControl : UserControl
    {
        private AALabel lblScheduleList;
        private AALabel lblCreated;
        private AATextBox txtCPwd;
        private AATextBox txtCRPwd;

        /// <summary>
        /// Creates the panel's controls: the top strip (Visual Logs, Properties, Schedule), the
        /// Properties page with its left strip of six pages (General, Repeat, Speed, Notification,
        /// Hotkey, Security) and the details beside General, the Visual Logs page (log list and
        /// pie chart) and the Schedule page; then wires their events.
        /// </summary>
        private void InitializeComponent()
        {
            Color face = Color.FromArgb(238, 238, 230);
            components = new System.ComponentModel.Container();
            tableLayoutPanel1 = new TableLayoutPanel();
            visualLogsPanel = new Panel();
            generalTabPanel = new Panel();
            schedulePanel = new Panel();
            SuspendLayout();

            // Top strip: three columns hit-tested by OnTabListMouseDown.
            tableLayoutPanel1.Name = "tableLayoutPanel1";
            tableLayoutPanel1.Dock = DockStyle.Top;
            tableLayoutPanel1.Height = 25;
            tableLayoutPanel1.ColumnCount = 3;
            tableLayoutPanel1.RowCount = 1;
            for (int column = 0; column < 3; column++)
            {
                tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 110F));
            }
            tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            tableLayoutPanel1.BackColor = Color.FromArgb(210, 210, 190);
            tableLayoutPanel1.MouseDown += OnTabListMouseDown;
            tableLayoutPanel1.MouseMove += OnTableMouseMove;
            tableLayoutPanel1.Paint += OnTabListPaint;

            // Visual Logs page: the log list, the chart beside it and the paging strip below.
            visualLogsPanel.Name = "visualLogsPanel";
            visualLogsPanel.Dock = DockStyle.Fill;
            visualLogsPanel.BackColor = face;
            visualLogsPanel.Paint += OnPaintBorder;
            taskPanel = NewPanel("taskPanel", DockStyle.Fill);
            taskListView = new TaskListViewControl();
            taskListView.Name = "taskListView";
            taskListView.Dock = DockStyle.Fill;
            // The list turns virtual once the load handlers have given it its sorter: Mono sorts
            // (and refuses to) when a sorter is set on a virtual list.
            taskListView.OwnerDraw = true;
            taskListView.MultiSelect = true;
            taskListView.HideSelection = false;
            taskNameHeader = NewColumn("#", 40);
            taskPathHeader = NewColumn("Start time", 130);
            taskStatusHeader = NewColumn("Log", 150);
            taskLastRunHeader = NewColumn("End time", 130);
            taskNextRunHeader = NewColumn("Results", 200);
            taskTriggerHeader = NewColumn("Check points", 180);
            taskCountHeader = NewColumn("Browser", 80);
            taskListView.Columns.AddRange(new ColumnHeader[] { taskNameHeader, taskPathHeader, taskStatusHeader, taskLastRunHeader, taskNextRunHeader, taskTriggerHeader, taskCountHeader });
            taskListView.RetrieveVirtualItem += OnRetrieveVirtualItem;
            taskListView.DrawColumnHeader += DrawHeaderCell;
            taskListView.DrawItem += (sender, e) => e.DrawDefault = true;
            taskListView.DrawSubItem += DrawSubItemCell;
            taskListView.ColumnClick += SortByColumn;
            taskListView.KeyDown += OnListKeyDown;
            taskListView.MouseDoubleClick += OnListDoubleClick;
            taskListView.ItemSelectionChanged += OnItemSelectionChanged;
            taskListView.ColumnWidthChanging += OnColumnWidthChanging;
            taskPanel.Controls.Add(taskListView);
            chartPanel = NewPanel("chartPanel", DockStyle.Right);
            chartPanel.Width = 150;
            chartLayoutPanel = new TableLayoutPanel();
            chartLayoutPanel.Name = "chartLayoutPanel";
            chartLayoutPanel.Dock = DockStyle.Top;
            chartLayoutPanel.Height = 20;
            taskDetailLabel = NewLabel("taskDetailLabel", 0, 0, 140, 18, "Statistics");
            chartLayoutPanel.Controls.Add(taskDetailLabel, 0, 0);
            layoutPanel = new TableLayoutPanel();
            layoutPanel.Name = "layoutPanel";
            layoutPanel.Dock = DockStyle.Fill;
            layoutPanel.ColumnCount = 1;
            layoutPanel.RowCount = 1;
            layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            layoutPanel.RowStyles.Add(new RowStyle(SizeType.Absolute, 233F));
            chartPanel.Controls.Add(layoutPanel);
            chartPanel.Controls.Add(chartLayoutPanel);
            bottomPanel = NewPanel("bottomPanel", DockStyle.Bottom);
            bottomPanel.Height = 26;
            bottomLayoutPanel = new TableLayoutPanel();
            bottomLayoutPanel.Name = "bottomLayoutPanel";
            bottomLayoutPanel.Dock = DockStyle.Left;
            bottomLayoutPanel.Width = 300;
            bottomLayoutPanel.ColumnCount = 2;
            bottomLabel = NewLabel("bottomLabel", 0, 0, 120, 20, string.Empty);
            linkPanel = NewPanel("linkPanel", DockStyle.None);
            linkPanel.Size = new Size(150, 20);
            linkPanel.Visible = false;
            detailsLinkLabel = new LinkLabel();
            detailsLinkLabel.Name = "detailsLinkLabel";
            detailsLinkLabel.Text = "Load more";
            detailsLinkLabel.Location = new Point(0, 3);
            detailsLinkLabel.AutoSize = true;
            detailsLinkLabel.LinkClicked += OnLinkLabelClicked;
            linkPanel.Controls.Add(detailsLinkLabel);
            bottomLayoutPanel.Controls.Add(bottomLabel, 0, 0);
            bottomLayoutPanel.Controls.Add(linkPanel, 1, 0);
            taskSummaryLabel = NewLabel("taskSummaryLabel", 310, 6, 60, 16, "Selected:");
            closeButton = NewButton("closeButton", 370, 2, 70, 22, "Open");
            closeButton.OnButtonClick += OpenSelectedLog;
            okButton = NewButton("okButton", 446, 2, 70, 22, "Delete");
            okButton.OnButtonClick += DeleteSelected;
            bottomPanel.Controls.AddRange(new Control[] { bottomLayoutPanel, taskSummaryLabel, closeButton, okButton });
            visualLogsPanel.Controls.Add(taskPanel);
            visualLogsPanel.Controls.Add(chartPanel);
            visualLogsPanel.Controls.Add(bottomPanel);

            // Properties page: left strip, the pages, the options buttons and the details.
            generalTabPanel.Name = "generalTabPanel";
            generalTabPanel.Dock = DockStyle.Fill;
            generalTabPanel.BackColor = face;
            iconPictureBox = new PictureBox();
            iconPictureBox.Name = "iconPictureBox";
            iconPictureBox.Dock = DockStyle.Left;
            iconPictureBox.Width = 86;
            iconPictureBox.BackColor = Color.FromArgb(210, 210, 190);
            iconPictureBox.MouseDown += OnTabMenuMouseDown;
            iconPictureBox.Paint += OnTabMenuPaint;
            contentPanel = NewPanel("contentPanel", DockStyle.Right);
            contentPanel.Width = 30;
            addButton = NewButton("addButton", 3, 4, 24, 24, "@");
            addButton.ToolTip = "Notification options";
            addButton.OnButtonClick += OpenOptionsFromSecondButton;
            removeButton = NewButton("removeButton", 3, 32, 24, 24, "#");
            removeButton.ToolTip = "Security options";
            removeButton.OnButtonClick += OpenOptionsFromFirstButton;
            helpLinkLabel = new LinkLabel();
            helpLinkLabel.Name = "helpLinkLabel";
            helpLinkLabel.Text = "?";
            helpLinkLabel.Location = new Point(8, 62);
            helpLinkLabel.AutoSize = true;
            helpLinkLabel.LinkClicked += (sender, e) => HelpButtonClick(sender, e);
            applyButton = NewButton("applyButton", 3, 84, 24, 24, string.Empty);
            applyButton.Visible = false;
            browseButton = NewButton("browseButton", 3, 112, 24, 24, string.Empty);
            browseButton.Visible = false;
            typeComboBox = new AACombobox { Name = "typeComboBox", Visible = false };
            contentPanel.Controls.AddRange(new Control[] { addButton, removeButton, helpLinkLabel, applyButton, browseButton, typeComboBox });
            detailsPanel = NewPanel("detailsPanel", DockStyle.Right);
            detailsPanel.Width = 230;
            listLabel = NewLabel("listLabel", 6, 6, 200, 16, "Description");
            lblCreated = NewLabel("lblCreated", 6, 24, 210, 16, string.Empty);
            separatorLine = new AALineControl();
            separatorLine.Name = "separatorLine";
            separatorLine.Location = new Point(6, 42);
            separatorLine.Size = new Size(214, 2);
            descriptionBox = NewTextBox("descriptionBox", 6, 48, 214, 150);
            descriptionBox.Multiline = true;
            descriptionBox.ScrollBars = ScrollBars.Vertical;
            detailsPanel.Controls.AddRange(new Control[] { listLabel, lblCreated, separatorLine, descriptionBox });
            detailsPanel.Resize += OnListPanelResize;
            detailsPanel.Paint += panel2_Paint;
            detailFillPanel = NewPanel("detailFillPanel", DockStyle.Fill);
            generalPanel = NewPanel("generalPanel", DockStyle.Fill);
            editPanel = NewPanel("editPanel", DockStyle.Fill);
            actionPanel = NewPanel("actionPanel", DockStyle.Fill);
            conditionPanel = NewPanel("conditionPanel", DockStyle.Fill);
            buttonPanel = NewPanel("buttonPanel", DockStyle.Fill);
            footerPanel = NewPanel("footerPanel", DockStyle.Fill);
            detailFillPanel.Controls.AddRange(new Control[] { generalPanel, editPanel, actionPanel, conditionPanel, buttonPanel, footerPanel });
            generalTabPanel.Controls.Add(detailFillPanel);
            generalTabPanel.Controls.Add(detailsPanel);
            generalTabPanel.Controls.Add(contentPanel);
            generalTabPanel.Controls.Add(iconPictureBox);

            // General: the file and its run, the play mode, counters and browsers.
            titleLabel = NewLabel("titleLabel", 6, 8, 90, 16, "File name:");
            fileNameTextBox = new TextBox();
            fileNameTextBox.Name = "fileNameTextBox";
            fileNameTextBox.Location = new Point(100, 6);
            fileNameTextBox.Size = new Size(250, 20);
            fileNameTextBox.ReadOnly = true;
            cancelButton2 = NewButton("cancelButton2", 356, 5, 72, 22, "Show Log");
            cancelButton2.OnButtonClick += HandleShowLog;
            cancelButton = NewButton("cancelButton", 356, 5, 72, 22, "Show Log");
            cancelButton.OnButtonClick += HandleShowLog;
            cancelButton.Visible = false;
            statusLabel = NewLabel("statusLabel", 6, 32, 90, 16, "Status:");
            commandLabel = NewLabel("commandLabel", 100, 32, 250, 16, string.Empty);
            timeLabel = NewLabel("timeLabel", 6, 50, 90, 16, "Created:");
            createdLabel = NewLabel("createdLabel", 100, 50, 250, 16, string.Empty);
            descriptionLabel = NewLabel("descriptionLabel", 6, 68, 90, 16, "Last run:");
            argumentsLabel = NewLabel("argumentsLabel", 100, 68, 250, 16, string.Empty);
            nameLabel = NewLabel("nameLabel", 6, 92, 90, 16, "Play mode:");
            modeComboBox = new AACombobox();
            modeComboBox.Name = "modeComboBox";
            modeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            modeComboBox.Items.AddRange(new object[] { "Sequential", "Parallel" });
            modeComboBox.Location = new Point(100, 89);
            modeComboBox.Size = new Size(140, 21);
            refreshButton = NewButton("refreshButton", 246, 89, 60, 21, "Reload");
            refreshButton.OnButtonClick += (sender, e) => loadgeneralTab();
            enabledCheckBox = NewCheckBox("enabledCheckBox", 6, 114, 300, "Run with similar windows");
            stateLabel = NewLabel("stateLabel", 310, 118, 120, 16, "(script file)");
            stateLabel.Visible = false;
            countLabel = NewLabel("countLabel", 6, 140, 90, 16, "Mouse clicks:");
            mouseClicksLabel = NewLabel("mouseClicksLabel", 100, 140, 60, 16, string.Empty);
            valueLabel = NewLabel("valueLabel", 170, 140, 80, 16, "Keystrokes:");
            delayLabel = NewLabel("delayLabel", 254, 140, 60, 16, string.Empty);
            pathLabel = NewLabel("pathLabel", 6, 158, 90, 16, "Objects:");
            maxLabel = NewLabel("maxLabel", 100, 158, 60, 16, string.Empty);
            hintLabel = NewLabel("hintLabel", 170, 158, 80, 16, "Clicks:");
            intervalLabel2 = NewLabel("intervalLabel2", 254, 158, 60, 16, string.Empty);
            headerPanel = NewPanel("headerPanel", DockStyle.None);
            headerPanel.Location = new Point(6, 180);
            headerPanel.Size = new Size(440, 48);
            separatorLabel = NewLabel("separatorLabel", 0, 4, 50, 16, "Play in:");
            disabledRadio = NewRadio("disabledRadio", 54, 0, 130, "Default browser");
            disabledRadio.Click += ClearOptionsClick;
            GeneralTabRadio = NewRadio("GeneralTabRadio", 54, 22, 80, "Browsers:");
            GeneralTabRadio.Click += EnableOptionsClick;
            ChildOptionCheckBox3 = NewCheckBox("ChildOptionCheckBox3", 136, 22, 110, "Internet Explorer");
            ChildOptionCheckBox2 = NewCheckBox("ChildOptionCheckBox2", 250, 22, 80, "Firefox");
            ChildOptionCheckBox1 = NewCheckBox("ChildOptionCheckBox1", 334, 22, 80, "Chrome");
            headerPanel.Controls.AddRange(new Control[] { separatorLabel, disabledRadio, GeneralTabRadio, ChildOptionCheckBox3, ChildOptionCheckBox2, ChildOptionCheckBox1 });
            helpLabel = NewLabel("helpLabel", 6, 232, 200, 16, string.Empty);
            hiddenLabel = NewLabel("hiddenLabel", 210, 232, 240, 16, string.Empty);
            sizeLabel = NewLabel("sizeLabel", 356, 30, 72, 16, string.Empty);
            sizeLabel.Click += HandleShowLog;
            generalPanel.Controls.AddRange(new Control[] { titleLabel, fileNameTextBox, cancelButton2, cancelButton, statusLabel, commandLabel, timeLabel, createdLabel,
                descriptionLabel, argumentsLabel, nameLabel, modeComboBox, refreshButton, enabledCheckBox, stateLabel, countLabel, mouseClicksLabel, valueLabel,
                delayLabel, pathLabel, maxLabel, hintLabel, intervalLabel2, headerPanel, helpLabel, hiddenLabel, sizeLabel });
            enabledCheckBox.MouseClick += OnReportDashboardClick;

            // Repeat: no repeat / N times / until stopped / for H:M:S, time between runs, on error.
            repeatLabel = NewLabel("repeatLabel", 6, 6, 200, 16, "Repeat");
            optionsPanel = NewPanel("optionsPanel", DockStyle.None);
            optionsPanel.Location = new Point(6, 26);
            optionsPanel.Size = new Size(440, 96);
            defaultRadioButton = NewRadio("defaultRadioButton", 0, 0, 200, "Do not repeat");
            defaultRadioButton.Click += OnFocusOptionZero;
            monthlyRadio = NewRadio("monthlyRadio", 0, 24, 70, "Repeat");
            monthlyRadio.Click += OnFocusOptionOne;
            fileNameTextBox2 = NewTextBox("fileNameTextBox2", 100, 23, 60, 20);
            fileNameTextBox2.KeyPress += OnNumberBoxKeyPress;
            triggerLabel = NewLabel("triggerLabel", 166, 26, 200, 16, "times (1 - 32000)");
            weeklyRadio = NewRadio("weeklyRadio", 0, 48, 200, "Repeat until stopped");
            weeklyRadio.Click += OnFocusOptionTwo;
            advancedRadioButton = NewRadio("advancedRadioButton", 0, 72, 90, "Repeat for");
            advancedRadioButton.Click += OnFocusOptionThree;
            pathTextBox = NewTextBox("pathTextBox", 100, 71, 30, 20);
            pathTextBox.KeyPress += OnLimitBoxKeyPress;
            colonLabel = NewLabel("colonLabel", 131, 74, 8, 16, ":");
            commandTextBox = NewTextBox("commandTextBox", 140, 71, 30, 20);
            commandTextBox.KeyPress += OnRepeatBoxKeyPress;
            conditionLabel = NewLabel("conditionLabel", 171, 74, 8, 16, ":");
            extraTextBox = NewTextBox("extraTextBox", 180, 71, 30, 20);
            extraTextBox.KeyPress += OnCountBoxKeyPress;
            startLabel = NewLabel("startLabel", 216, 74, 120, 16, "(hh : mm : ss)");
            optionsPanel.Controls.AddRange(new Control[] { defaultRadioButton, monthlyRadio, fileNameTextBox2, triggerLabel, weeklyRadio, advancedRadioButton,
                pathTextBox, colonLabel, commandTextBox, conditionLabel, extraTextBox, startLabel });
            customPathCheckBox = NewCheckBox("customPathCheckBox", 6, 128, 240, "Time between repetitions");
            customPathLabel = NewLabel("customPathLabel", 6, 150, 94, 16, "Wait:");
            delayBeforeTextBox = NewTextBox("delayBeforeTextBox", 100, 148, 40, 20);
            delayBeforeTextBox.KeyPress += OnDelayBoxKeyPress;
            intervalLabel = NewLabel("intervalLabel", 142, 151, 30, 16, "min");
            customNameTextBox = NewTextBox("customNameTextBox", 176, 148, 40, 20);
            customNameTextBox.KeyPress += OnIntervalBoxKeyPress;
            endLabel = NewLabel("endLabel", 218, 151, 30, 16, "sec");
            continueOnErrorCheck = NewCheckBox("continueOnErrorCheck", 6, 176, 300, "Continue with the next repetition on error");
            optionLabel = NewLabel("optionLabel", 380, 6, 50, 16, "Help");
            optionLabel.Click += ShowRepeatHelp;
            editPanel.Controls.AddRange(new Control[] { repeatLabel, optionsPanel, customPathCheckBox, customPathLabel, delayBeforeTextBox, intervalLabel,
                customNameTextBox, endLabel, continueOnErrorCheck, optionLabel });

            // Speed: the busy option and the step pause.
            dividerLabel = NewLabel("dividerLabel", 6, 6, 200, 16, "When the application is busy, play at");
            gridPanel = NewPanel("gridPanel", DockStyle.None);
            gridPanel.Location = new Point(6, 26);
            gridPanel.Size = new Size(300, 72);
            secondRadio = NewRadio("secondRadio", 0, 0, 200, "Normal speed");
            secondRadio.CheckedChanged += (sender, e) => { if (secondRadio.Checked) OnModeOptionZero(sender, e); };
            minuteRadio = NewRadio("minuteRadio", 0, 24, 200, "Slow speed");
            minuteRadio.CheckedChanged += (sender, e) => { if (minuteRadio.Checked) OnModeOptionOne(sender, e); };
            hourlyRadio = NewRadio("hourlyRadio", 0, 48, 200, "Very slow speed");
            hourlyRadio.CheckedChanged += (sender, e) => { if (hourlyRadio.Checked) OnModeOptionTwo(sender, e); };
            gridPanel.Controls.AddRange(new Control[] { secondRadio, minuteRadio, hourlyRadio });
            dayLabel = NewLabel("dayLabel", 6, 106, 90, 16, "Step pause:");
            searchLabel = NewLabel("searchLabel", 100, 106, 100, 16, string.Empty);
            summaryLabel = NewLabel("summaryLabel", 380, 6, 50, 16, "Help");
            summaryLabel.Click += ShowSpeedHelp;
            actionPanel.Controls.AddRange(new Control[] { dividerLabel, gridPanel, dayLabel, searchLabel, summaryLabel });

            // Notification: the e-mail flag and address.
            logLabel = NewLabel("logLabel", 6, 6, 200, 16, "E-mail notification");
            emailNotifyCheckBox = NewCheckBox("emailNotifyCheckBox", 6, 28, 16, string.Empty);
            emailNotifyCheckBox.AutoSize = false;
            emailNotifyCheckBox.MouseClick += OnEmailNotifyClick;
            emailNotifyCheckBox.CheckedChanged += OnLimitCheckedChanged;
            limitLabel = NewLabel("limitLabel", 26, 30, 300, 16, "Send an e-mail when the task has run");
            logPathLabel = NewLabel("logPathLabel", 6, 56, 60, 16, "Send to:");
            argumentsTextBox = NewTextBox("argumentsTextBox", 70, 53, 260, 20);
            argumentsTextBox.Enabled = false;
            inputTextBox = NewTextBox("inputTextBox", 70, 78, 260, 20);
            inputTextBox.Visible = false;
            inputTextBox2 = NewTextBox("inputTextBox2", 70, 102, 260, 20);
            inputTextBox2.Visible = false;
            lastRunLabel = new Label();
            lastRunLabel.Name = "lastRunLabel";
            lastRunLabel.Location = new Point(380, 6);
            lastRunLabel.Size = new Size(50, 16);
            lastRunLabel.Text = "Help";
            lastRunLabel.Click += ShowNotificationHelp;
            conditionPanel.Controls.AddRange(new Control[] { logLabel, emailNotifyCheckBox, limitLabel, logPathLabel, argumentsTextBox, inputTextBox, inputTextBox2, lastRunLabel });

            // Hotkey: the key that plays the task.
            hotkeyLabel = NewLabel("hotkeyLabel", 6, 6, 200, 16, "Hotkey to play this task:");
            hotkeyControl = new HotkeyControl();
            hotkeyControl.Name = "hotkeyControl";
            hotkeyControl.Location = new Point(6, 28);
            hotkeyHintLabel = NewLabel("hotkeyHintLabel", 6, 56, 400, 16, "Click the box and press the keys; Delete clears the hotkey.");
            taskRunButton = NewButton("taskRunButton", 192, 27, 60, 22, "Apply");
            taskRunButton.OnButtonClick += (sender, e) => ReloadScheduleView();
            buttonPanel.Controls.AddRange(new Control[] { hotkeyLabel, hotkeyControl, hotkeyHintLabel, taskRunButton });

            // Security: the task's password and when it is asked for.
            positionLabel = NewLabel("positionLabel", 3, 4, 420, 32, string.Empty);
            outputLabel = NewLabel("outputLabel", 3, 40, 280, 16, string.Empty);
            showHiddenCheckBox = NewCheckBox("showHiddenCheckBox", 3, 60, 110, "While editing");
            confirmCheckBox = NewCheckBox("confirmCheckBox", 120, 60, 110, "While running");
            searchHintLabel = NewLabel("searchHintLabel", 3, 103, 80, 16, "Current:");
            searchTextBox = NewTextBox("searchTextBox", 85, 103, 150, 20);
            searchTextBox.UseSystemPasswordChar = true;
            confirmLabel = NewLabel("confirmLabel", 3, 127, 80, 16, "Password:");
            txtCPwd = NewTextBox("txtCPwd", 85, 127, 150, 20);
            txtCPwd.UseSystemPasswordChar = true;
            noteLabel = NewLabel("noteLabel", 3, 151, 80, 16, "Confirm:");
            txtCRPwd = NewTextBox("txtCRPwd", 85, 151, 150, 20);
            txtCRPwd.UseSystemPasswordChar = true;
            moveUpButton = NewButton("moveUpButton", 160, 178, 75, 22, "Apply");
            moveUpButton.OnButtonClick += PropertyMain_OnLoad;
            moveDownButton = NewButton("moveDownButton", 240, 178, 75, 22, string.Empty);
            moveDownButton.Visible = false;
            filterPanel = NewPanel("filterPanel", DockStyle.None);
            filterPanel.Location = new Point(250, 96);
            filterPanel.Size = new Size(200, 76);
            repeatCheckBox = NewCheckBox("repeatCheckBox", 0, 0, 190, "Show information message");
            autoStartCheckBox = NewCheckBox("autoStartCheckBox", 0, 22, 190, "Show message before play");
            autoStartCheckBox.CheckedChanged += OnShowDetailsChanged;
            detailsLabel = NewLabel("detailsLabel", 16, 46, 180, 16, "(asked before each run)");
            detailsLabel.Visible = false;
            filterPanel.Controls.AddRange(new Control[] { repeatCheckBox, autoStartCheckBox, detailsLabel });
            averageLabel = new Label();
            averageLabel.Name = "averageLabel";
            averageLabel.Location = new Point(380, 40);
            averageLabel.Size = new Size(50, 16);
            averageLabel.Text = "Help";
            averageLabel.Click += ShowSecurityHelp;
            footerPanel.Controls.AddRange(new Control[] { positionLabel, outputLabel, showHiddenCheckBox, confirmCheckBox, searchHintLabel, searchTextBox, confirmLabel,
                txtCPwd, noteLabel, txtCRPwd, moveUpButton, moveDownButton, filterPanel, averageLabel });

            // Schedule page: the task's schedules with add, edit and delete.
            schedulePanel.Name = "schedulePanel";
            schedulePanel.Dock = DockStyle.Fill;
            schedulePanel.BackColor = face;
            scheduleUIControl = new ScheduleUIControl();
            scheduleUIControl.Name = "scheduleUIControl";
            scheduleUIControl.Dock = DockStyle.Top;
            scheduleUIControl.Height = 50;
            statusPanel = NewPanel("statusPanel", DockStyle.Top);
            statusPanel.Height = 28;
            lblScheduleList = NewLabel("lblScheduleList", 6, 6, 120, 16, "Launch Task");
            runButton = NewButton("runButton", 130, 3, 60, 22, "Add");
            runButton.OnButtonClick += OnScheduleAddClick;
            stopButton = NewButton("stopButton", 196, 3, 60, 22, "Edit");
            stopButton.OnButtonClick += OnScheduleEditClick;
            clearButton = NewButton("clearButton", 262, 3, 60, 22, "Delete");
            clearButton.OnButtonClick += OnScheduleDeleteClick;
            totalLabel = new Label();
            totalLabel.Name = "totalLabel";
            totalLabel.Location = new Point(330, 6);
            totalLabel.Size = new Size(50, 16);
            totalLabel.Text = "Help";
            totalLabel.Click += ShowScheduleHelp;
            statusPanel.Controls.AddRange(new Control[] { lblScheduleList, runButton, stopButton, clearButton, totalLabel });
            scheduleListPanel = NewPanel("scheduleListPanel", DockStyle.Fill);
            scheduleList = new ListView();
            scheduleList.Name = "scheduleList";
            scheduleList.Dock = DockStyle.Fill;
            scheduleList.View = View.Details;
            scheduleList.FullRowSelect = true;
            scheduleList.HideSelection = false;
            scheduleNameHeader = NewColumn("Schedule", 300);
            scheduleTypeHeader = NewColumn("Type", 100);
            scheduleTimeHeader = NewColumn("First run", 160);
            scheduleList.Columns.AddRange(new ColumnHeader[] { scheduleNameHeader, scheduleTypeHeader, scheduleTimeHeader });
            scheduleList.SelectedIndexChanged += (sender, e) => UpdateScheduleButtons();
            scheduleListPanel.Controls.Add(scheduleList);
            schedulePanel.Controls.Add(scheduleListPanel);
            schedulePanel.Controls.Add(statusPanel);
            schedulePanel.Controls.Add(scheduleUIControl);

            // The pages fill what the strip leaves; the strip is docked first.
            Controls.Add(schedulePanel);
            Controls.Add(generalTabPanel);
            Controls.Add(visualLogsPanel);
            Controls.Add(tableLayoutPanel1);
            BackColor = face;
            Name = "PropertiesControl";
            Size = new Size(760, 300);
            Load += InitializeControls;
            Load += (sender, e) => taskListView.VirtualMode = true;
            Load += HandleControlLoad;
            Paint += PaintControlBorder;
            ResumeLayout(false);
            InitializeLayout();
        }

        private static Panel NewPanel(string name, DockStyle dock)
        {
            return new Panel { Name = name, Dock = dock };
        }

        private static ColumnHeader NewColumn(string text, int width)
        {
            return new ColumnHeader { Text = text, Width = width };
        }

        private static AALabel NewLabel(string name, int x, int y, int width, int height, string text)
        {
            return new AALabel { Name = name, Location = new Point(x, y), Size = new Size(width, height), Text = text };
        }

        private static AATextBox NewTextBox(string name, int x, int y, int width, int height)
        {
            return new AATextBox { Name = name, Location = new Point(x, y), Size = new Size(width, height) };
        }

        private static AACheckBox NewCheckBox(string name, int x, int y, int width, string text)
        {
            return new AACheckBox { Name = name, Location = new Point(x, y), Size = new Size(width, 20), Text = text };
        }

        private static RadioButton NewRadio(string name, int x, int y, int width, string text)
        {
            return new RadioButton { Name = name, Location = new Point(x, y), Size = new Size(width, 20), Text = text };
        }

        private static AACommandButton NewButton(string name, int x, int y, int width, int height, string text)
        {
            return new AACommandButton { Name = name, Location = new Point(x, y), Size = new Size(width, height), ButtonText = text };
        }
    }
}
