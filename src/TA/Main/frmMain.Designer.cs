using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TA.CustomControls;

namespace TA.Main
{
    public partial class frmMain : Form, IMessageFilter
    {
        /// <summary>
        /// The tools list beside the task list (schedule and trigger managers, ...).
        /// </summary>
        private ToolsControl toolsControl;
        /// <summary>
        /// The direction of the next sort by a column header: 0 ascending, 1 descending.
        /// </summary>
        private int sortingOrder;
        /// <summary>
        /// Set while the last column was just stretched to the list's width.
        /// </summary>
        private bool lastColumnStretched;

        /// <summary>
        /// The main window: starts transparent (its Load makes it opaque once the tree and list
        /// are filled) and handles the command line first.
        /// </summary>
        public frmMain()
        {
            Startup.Bootstrapper.Initialize();
            this.CommandLinePending = true;
            this.SettingsFilePath = Automation.Common.Routines.GetApplicationPath();
            // The product's own folders (direct children of the tree's root) cannot be renamed or
            // deleted.
            this.protectedFolders = Array.ConvertAll(Automation.Common.Routines.GetDirectoryStructure() ?? new string[0], System.IO.Path.GetFileName);
            this.columnNames = new string[0];
            this.triggers = new Automation.EventWatcherLibrary.Triggers.TriggerCollection();
            this.HeaderFont = new Font("Tahoma", 9F, FontStyle.Bold);
            this.createPermitted = Global.svrCommunication.GetCreatePermission();
            InitializeComponent();
            this.Opacity = 0;
            this.ProcessCommandLine();
        }

        /// <summary>
        /// Creates, lays out and wires the window's controls.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();

            // Main menu.
            this.MainMenu = new MenuStrip();
            this.fileMenu = new ToolStripMenuItem("&File");
            this.ProjectMenuItem = new ToolStripMenuItem("&New Test...", null, new EventHandler(this.OnNewTestMenuClick), Keys.Control | Keys.N);
            this.RunMenuItem = new ToolStripMenuItem("&Open Task in Editor...", null, new EventHandler(this.OnActionRequested));
            this.MainSeparator = new ToolStripSeparator();
            this.saveMenuItem2 = new ToolStripMenuItem("&Run Task...", null, new EventHandler(this.OnOpenTaskClick));
            this.findMenuItem = new ToolStripMenuItem("Run &Suite Editor", null, new EventHandler(this.OnRunSuiteEditorClick));
            this.editSeparator = new ToolStripSeparator();
            this.closeMenuItem = new ToolStripMenuItem("&Import Credential File...", null, new EventHandler(this.OnImportClick));
            this.StopMenuItem = new ToolStripMenuItem("&Minimize to Tray", null, new EventHandler(this.OnTaskListClick));
            this.menuSeparator2 = new ToolStripSeparator();
            this.printSeparator = new ToolStripSeparator();
            this.CloseMenuItem2 = new ToolStripMenuItem("E&xit", null, new EventHandler(this.btnExit_Click));
            this.fileMenu.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.ProjectMenuItem, this.RunMenuItem, this.MainSeparator, this.saveMenuItem2, this.findMenuItem,
                this.editSeparator, this.closeMenuItem, this.StopMenuItem, this.menuSeparator2, this.CloseMenuItem2
            });
            this.fileMenu.DropDownOpening += new EventHandler(this.OnRecentFilesDropDownOpening);

            this.editMenu = new ToolStripMenuItem("&Record");
            this.startRecordingMenuItem = new ToolStripMenuItem("&SMART Recorder", null, new EventHandler(this.OnViewDetailsClick));
            this.recordMenu = new ToolStripMenuItem("&Web Recorder", null, new EventHandler(this.OnReloadListClick));
            this.stopRecordingMenuItem = new ToolStripMenuItem("&Object Recorder", null, new EventHandler(this.OnLocateClick));
            this.playbackMenuItem = new ToolStripMenuItem("&Editor", null, new EventHandler(this.OnNewEditorClick));
            this.editMenu.DropDownItems.AddRange(new ToolStripItem[] { this.startRecordingMenuItem, this.recordMenu, this.stopRecordingMenuItem, this.playbackMenuItem });

            this.settingsMenu = new ToolStripMenuItem("&Tools");
            this.scheduleMenuItem = new ToolStripMenuItem("&Schedule Manager", null, new EventHandler((sender, e) => this.OnToolSelected(ToolsControl.Tools.ScheduleManager)));
            this.optionsMenuItem = new ToolStripMenuItem("&Trigger Manager", null, new EventHandler(this.OnCommandOneClick));
            this.copyMenuItem = new ToolStripMenuItem("&Columns...", null, new EventHandler(this.OnConfigureColumns));
            this.LogMenuItem = new ToolStripMenuItem("System &Log", null, new EventHandler(this.OnSystemLogReportClick));
            this.ExportMenuItem2 = new ToolStripMenuItem("&Report Dashboard", null, new EventHandler(this.OnReportDashboardClick));
            this.RefreshMenuItem2 = new ToolStripMenuItem("R&OI", null, new EventHandler(this.OnRoiMenuClick));
            this.KeysMenuItem = new ToolStripMenuItem("Se&rver Communication", null, new EventHandler(this.OnServerCommunicationClick));
            this.moreMenuItem = new ToolStripMenuItem("&Avatar Manager", null, new EventHandler(this.OnAvatarManagerClick));
            this.settingsMenu.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.scheduleMenuItem, this.optionsMenuItem, this.copyMenuItem, this.LogMenuItem, this.ExportMenuItem2,
                this.RefreshMenuItem2, this.KeysMenuItem, this.moreMenuItem
            });
            this.settingsMenu.DropDownItems.Add(new ToolStripMenuItem("O&ptions...", null, new EventHandler((sender, e) =>
            {
                new frmOptions().ShowDialog();
                this.ShowPermittedButtons();
            })));

            this.helpMenu = new ToolStripMenuItem("&Log");
            this.helpMenu.Visible = false;
            this.logClearMenuItem = new ToolStripMenuItem("&Show Visual Log", null, new EventHandler(this.OnShowLogClick));
            this.helpMenu.DropDownItems.Add(this.logClearMenuItem);

            this.windowMenu = new ToolStripMenuItem("&Help");
            this.ProductMenuItem = new ToolStripMenuItem("Help &Contents", null, new EventHandler(this.OnHelpContentsClick), Keys.F1);
            this.aboutMenuItem = new ToolStripMenuItem("&User Guide", null, new EventHandler(this.OnUserGuideClick));
            this.reportMenuItem = new ToolStripMenuItem("&Activate", null, new EventHandler(this.ValidateLicense));
            this.windowSeparator = new ToolStripSeparator();
            this.OpenMenuItem = new ToolStripMenuItem("Check for &Updates", null, new EventHandler(this.OnCheckUpdateClick));
            this.AboutMenuItem = new ToolStripMenuItem("&About", null, new EventHandler(this.OnAboutClick));
            this.windowMenu.DropDownItems.AddRange(new ToolStripItem[]
            {
                this.ProductMenuItem, this.aboutMenuItem, this.reportMenuItem, this.windowSeparator, this.OpenMenuItem, this.AboutMenuItem
            });
            this.windowMenu.DropDownItems.Insert(5, new ToolStripMenuItem("&Website", null, new EventHandler(this.OnWebsiteClick)));
            this.windowMenu.DropDownItems.Insert(6, new ToolStripMenuItem("&Support", null, new EventHandler(this.OnSupportClick)));
            this.windowMenu.DropDownItems.Insert(7, new ToolStripMenuItem("&Forum", null, new EventHandler(this.OnForumClick)));
            this.windowMenu.DropDownItems.Insert(8, new ToolStripMenuItem("&Documentation", null, new EventHandler(this.OnDocumentationClick)));
            this.windowMenu.DropDownItems.Insert(9, new ToolStripMenuItem("&Release Notes", null, new EventHandler(this.OnReleaseNotesClick)));
            this.windowMenu.DropDownItems.Insert(10, new ToolStripMenuItem("About Us on the &Web", null, new EventHandler(this.OnAboutWebClick)));
            this.MainMenu.Items.AddRange(new ToolStripItem[] { this.fileMenu, this.editMenu, this.settingsMenu, this.helpMenu, this.windowMenu });
            this.MainMenu.Dock = DockStyle.Top;

            // Header: title, ROI figure and the tool-bar buttons.
            this.mainPanel = new Panel { Dock = DockStyle.Top, Height = 56, BackColor = Color.WhiteSmoke };
            this.TitleLabel = new AALabel { Text = AppResources.AppStrings.ProductTitle, Font = new Font("Arial", 12F, FontStyle.Bold), Location = new Point(10, 6), AutoSize = true };
            this.InfoLabel = new AALabel { Location = new Point(12, 32), AutoSize = true };
            this.HomeButton = new TA.Main.UserControls.MainButton { Text = "New", Location = new Point(420, 4), Size = new Size(70, 48) };
            this.HomeButton.Click += new EventHandler(this.OnNewTestClick);
            this.PlayButton = new TA.Main.UserControls.MainButton { Text = "Run", Location = new Point(494, 4), Size = new Size(70, 48) };
            this.PlayButton.Click += new EventHandler(this.OnOpenButtonClick);
            this.LaunchButton = new TA.Main.UserControls.MainButton { Text = "Edit", Location = new Point(568, 4), Size = new Size(70, 48) };
            this.LaunchButton.Click += new EventHandler(this.OnOpenSelectedTaskClick);
            this.MainButton = new AACommandButton { ButtonText = "Schedules", Location = new Point(642, 4), Size = new Size(80, 48) };
            this.MainButton.OnButtonClick += new EventHandler((sender, e) => this.OnToolSelected(ToolsControl.Tools.ScheduleManager));
            this.PrimaryCommandButton = new AACommandButton { ButtonText = "Triggers", Location = new Point(726, 4), Size = new Size(80, 48) };
            this.PrimaryCommandButton.OnButtonClick += new EventHandler(this.OnCommandOneClick);
            this.SecondaryCommandButton = new AACommandButton { ButtonText = "Run Suites", Location = new Point(810, 4), Size = new Size(80, 48) };
            this.SecondaryCommandButton.OnButtonClick += new EventHandler(this.OnRunSuiteEditorClick);
            this.ToolbarCommandButton = new AACommandButton { ButtonText = "Reports", Location = new Point(894, 4), Size = new Size(80, 48) };
            this.ToolbarCommandButton.OnButtonClick += new EventHandler(this.OnReportDashboardClick);
            this.LastCommandButton = new AACommandButton { ButtonText = "ROI", Location = new Point(978, 4), Size = new Size(60, 48) };
            this.LastCommandButton.OnButtonClick += new EventHandler(this.OnRoiToolClick);
            this.UserLabel = new AALabel { Location = new Point(1050, 8), AutoSize = true };
            this.VersionLabel = new AALabel { Text = "Version " + Application.ProductVersion, Location = new Point(1050, 32), AutoSize = true };
            this.mainPanel.Controls.AddRange(new Control[]
            {
                this.TitleLabel, this.InfoLabel, this.HomeButton, this.PlayButton, this.LaunchButton, this.MainButton,
                this.PrimaryCommandButton, this.SecondaryCommandButton, this.ToolbarCommandButton, this.LastCommandButton,
                this.UserLabel, this.VersionLabel
            });

            // Status bar.
            this.statusStrip = new StatusStrip();
            this.ItemCountLabel = new ToolStripStatusLabel();
            this.UserStatusLabel = new ToolStripStatusLabel { Spring = true, TextAlign = ContentAlignment.MiddleLeft };
            this.statusTimeLabel = new ToolStripStatusLabel();
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.ItemCountLabel, this.UserStatusLabel, this.statusTimeLabel });

            // Folder tree.
            this.TreePanel = new AAPanel { Dock = DockStyle.Left, Width = 240, Padding = new Padding(6) };
            this.directoryView = new DirectoryViewControl(this.components) { Dock = DockStyle.Fill, HideSelection = false };
            this.directoryView.AfterSelect += new TreeViewEventHandler(this.UpdateFolderButtons);
            this.directoryView.AfterSelect += (sender, e) => this.currentFolder = e.Node.Tag as string;
            this.directoryView.MouseDown += new MouseEventHandler(this.OnDirectoryMouseDown);
            this.directoryView.KeyDown += new KeyEventHandler(this.OnDirectoryKeyDown);
            this.TreePanel.Controls.Add(this.directoryView);

            // Task list, its buttons and the properties panel.
            this.contentPanel = new AAPanel { Dock = DockStyle.Fill };
            this.LayoutTable = new TableLayoutPanel { Dock = DockStyle.Top, Height = 34, ColumnCount = 4, RowCount = 1, Padding = new Padding(6, 2, 0, 2) };
            this.LayoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.LayoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.LayoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 0F));
            this.LayoutTable.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.addButton = new AACommandButton { ButtonText = "Add Files", Dock = DockStyle.Fill };
            this.addButton.OnButtonClick += new EventHandler(this.OnAddFilesClick);
            this.exitButton = new AACommandButton { ButtonText = "Open File", Dock = DockStyle.Fill, Visible = false };
            this.exitButton.OnButtonClick += new EventHandler(this.OnActionRequested);
            this.actionButton = new AACommandButton { ButtonText = "Edit", Dock = DockStyle.Fill, Visible = false };
            this.actionButton.OnButtonClick += new EventHandler(this.OnOpenSelectedTaskClick);
            this.LayoutTable.Controls.Add(this.addButton, 0, 0);
            this.LayoutTable.Controls.Add(this.exitButton, 1, 0);
            this.LayoutTable.Controls.Add(this.actionButton, 2, 0);

            this.taskListView = new TaskListViewControl();
            this.taskListView.Dock = DockStyle.Fill;
            this.taskListView.VirtualMode = true;
            this.taskListView.HideSelection = false;
            this.taskListView.RetrieveVirtualItem += new RetrieveVirtualItemEventHandler(this.OnRetrieveVirtualItem);
            this.taskListView.SearchForVirtualItem += new SearchForVirtualItemEventHandler(this.OnSearchVirtualItem);
            this.taskListView.ColumnClick += new ColumnClickEventHandler(this.OnColumnClick);
            this.taskListView.ColumnWidthChanging += new ColumnWidthChangingEventHandler(this.OnColumnWidthChanging);
            this.taskListView.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(this.OnDrawColumnHeader);
            this.taskListView.DrawSubItem += new DrawListViewSubItemEventHandler(this.OnDrawSubItem);
            this.taskListView.ItemSelectionChanged += new ListViewItemSelectionChangedEventHandler(this.OnListItemSelectionChanged);
            this.taskListView.SelectedIndexChanged += new EventHandler(this.OnTaskSelectionChanged);
            this.taskListView.KeyDown += new KeyEventHandler(this.OnTaskListKeyDown);
            this.taskListView.KeyUp += new KeyEventHandler(this.OnKeyUpCheckChord);
            this.taskListView.KeyPress += new KeyPressEventHandler(this.OnListKeyPress);
            this.taskListView.MouseDown += new MouseEventHandler(this.OnTaskListMouseDown);
            this.taskListView.MouseUp += new MouseEventHandler(this.OnListMouseDown);
            this.taskListView.MouseDoubleClick += new MouseEventHandler(this.OnListDoubleClick);

            this.footerPanel = new Panel { Dock = DockStyle.Bottom, Height = 4 };
            this.propertiesPanel = new PropertiesControl();
            this.propertiesPanel.Dock = DockStyle.Bottom;
            this.propertiesPanel.Height = 280;
            this.contentPanel.Controls.AddRange(new Control[] { this.taskListView, this.footerPanel, this.propertiesPanel, this.LayoutTable });
            this.contentPanel.Resize += new EventHandler(this.OnLayoutResize);

            this.ToolsPanel = new Panel { Dock = DockStyle.Right, Width = 170 };
            // One tool per caption; the caption picks what the tool does (ToolsControl.HandleToolClick).
            string[] toolCaptions = { "Trigger Manager", "Schedule Manager", "Avatar Properties", "Server Communication", "Deployment Manager", "Report Manager", "Workflow Designer", "Orchestra" };
            for (int i = toolCaptions.Length - 1; i >= 0; i--)
            {
                ToolsControl tool = new ToolsControl { Dock = DockStyle.Top, Caption = toolCaptions[i] };
                tool.OnToolsControlClicked += new ToolsControl.OnToolsControlClickedHandler(this.OnToolSelected);
                this.ToolsPanel.Controls.Add(tool);
                this.toolsControl = tool;
            }

            this.openFileDialog = new OpenFileDialog();

            // Tray icon and its menu.
            this.trayContextMenu = new ContextMenuStrip(this.components);
            this.ViewMenuItem = new ToolStripMenuItem("&Open", null, new EventHandler(this.OnStepClick));
            this.RunCommandItem = new ToolStripMenuItem("&New Test...", null, new EventHandler(this.OnTrayMenuOpening));
            this.ToolsMenuItem = new ToolStripMenuItem("&Run Task...", null, new EventHandler(this.OnRunTaskMenuClick));
            this.autoStartMenuItem = new ToolStripMenuItem("&Edit Task...", null, new EventHandler(this.OnOpenFileClick));
            this.minimizeToTrayMenuItem = new ToolStripMenuItem("Re&load", null, new EventHandler(this.OnTrayItemClick));
            this.FileSeparator = new ToolStripSeparator();
            this.trayOptionsItem = new ToolStripMenuItem("Check for &Updates", null, new EventHandler(this.OnTrayCheckUpdateClick));
            this.trayHelpItem = new ToolStripMenuItem("&Help", null, new EventHandler(this.OnHelpClick));
            this.trayAboutItem = new ToolStripMenuItem("&About", null, new EventHandler(this.OnTrayAboutClick));
            this.optionsSeparator = new ToolStripSeparator();
            this.trayBottomSeparator = new ToolStripSeparator();
            this.trayExitItem = new ToolStripMenuItem("E&xit", null, new EventHandler(this.btnExit_Click));
            this.trayContextMenu.Items.AddRange(new ToolStripItem[]
            {
                this.ViewMenuItem, this.FileSeparator, this.RunCommandItem, this.ToolsMenuItem, this.autoStartMenuItem,
                this.minimizeToTrayMenuItem, this.optionsSeparator, this.trayOptionsItem, this.trayHelpItem, this.trayAboutItem,
                this.trayBottomSeparator, this.trayExitItem
            });
            this.TrayIcon = new NotifyIcon(this.components);
            this.TrayIcon.Text = AppResources.AppStrings.ProductTitle;
            this.TrayIcon.Icon = Automation.Common.Routines.GetWindowIcon();
            this.TrayIcon.ContextMenuStrip = this.trayContextMenu;
            this.TrayIcon.Visible = true;
            this.TrayIcon.MouseDoubleClick += new MouseEventHandler(this.OnRefreshMouseClick);

            // The window.
            this.SuspendLayout();
            this.Text = AppResources.AppStrings.ProductTitle;
            this.Icon = Automation.Common.Routines.GetWindowIcon();
            this.ClientSize = new Size(1200, 760);
            this.MinimumSize = new Size(900, 600);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.KeyPreview = true;
            this.MainMenuStrip = this.MainMenu;
            this.Controls.Add(this.contentPanel);
            this.Controls.Add(this.ToolsPanel);
            this.Controls.Add(this.TreePanel);
            this.Controls.Add(this.mainPanel);
            this.Controls.Add(this.MainMenu);
            this.Controls.Add(this.statusStrip);
            this.Load += new EventHandler(this.OnMainFormLoad);
            this.FormClosing += new FormClosingEventHandler(this.OnFormClosing);
            this.FormClosed += new FormClosedEventHandler((sender, e) =>
            {
                this.StopWatchers();
                Global.svrCommunication.ClientStatus -= this.ShowPermittedButtons;
            });
            this.KeyDown += new KeyEventHandler(this.OnKeyDown);
            this.Resize += new EventHandler(this.OnResizeRefreshLayout);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
