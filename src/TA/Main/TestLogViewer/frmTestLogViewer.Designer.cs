using System.Drawing;
using System.Windows.Forms;
using TA.CustomControls;

namespace TA.Main.TestLogViewer
{
    public partial class frmTestLogViewer : Form
    {
        /// <summary>
        /// The panel of a step's SMART tip inside detailPanel.
        /// </summary>
        private Panel m_panelSmart;

        private static readonly Color PanelColor = Color.FromArgb(210, 210, 190);
        private static readonly Color InnerColor = Color.FromArgb(238, 238, 230);
        private static readonly Color BorderColor = Color.FromArgb(190, 190, 160);

        private static AALabel NewLabel(string name, string text, int x, int y, bool bold)
        {
            return new AALabel
            {
                Name = name, Text = text, AutoSize = true, Location = new Point(x, y), BackColor = InnerColor,
                Font = new Font("Microsoft Sans Serif", 8F, bold ? FontStyle.Bold : FontStyle.Regular)
            };
        }

        private static AAPanel NewPanel(string name, int x, int y, int width, int height)
        {
            return new AAPanel
            {
                Name = name, Location = new Point(x, y), Size = new Size(width, height), BackColor = PanelColor,
                InnerPanelColor = InnerColor, OuterBorderColor = BorderColor, IsRoundedPanel = true, XPosition = 3, YPosition = 3
            };
        }

        private static AACommandButton NewButton(string name, string text, int x, int y, int width)
        {
            return new AACommandButton
            {
                Name = name, ButtonText = text, Text = text, ToolTip = text, Location = new Point(x, y), Size = new Size(width, 21),
                BackColor = PanelColor, ButtonEnabled = true
            };
        }

        private static AACheckBox NewCheckBox(string name, string text, int x, int y)
        {
            return new AACheckBox { Name = name, Text = text, Checked = true, AutoSize = true, Location = new Point(x, y), BackColor = InnerColor };
        }

        private static ImageViewer NewViewer(string name, int x, int y, int width, int height)
        {
            return new ImageViewer { Name = name, Location = new Point(x, y), Size = new Size(width, height), Visible = false };
        }

        private static DataGridViewTextBoxColumn NewColumn(string name, string header, int width)
        {
            return new DataGridViewTextBoxColumn { Name = name, HeaderText = header, Width = width, ReadOnly = true, SortMode = DataGridViewColumnSortMode.NotSortable };
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.SuspendLayout();

            // Header and toolbar: the log's path, "Choose Log File" and "Close".
            this.headerPanel = new AAHeaderPanel { Name = "headerPanel", Dock = DockStyle.Top, Height = 56, HeaderText = "Test Log Viewer" };
            this.toolbarPanel = NewPanel("toolbarPanel", 5, 60, 790, 34);
            this.titleLabel = NewLabel("titleLabel", "Log File:", 10, 11, true);
            this.TestNameTextBox = new AATextBox { Name = "TestNameTextBox", ReadOnly = true, Location = new Point(70, 8), Size = new Size(510, 20) };
            this.clearButton = NewButton("clearButton", "Choose Log File", 590, 7, 110);
            this.refreshButton = NewButton("refreshButton", "Close", 710, 7, 70);
            this.toolbarPanel.Controls.AddRange(new Control[] { this.titleLabel, this.TestNameTextBox, this.clearButton, this.refreshButton });

            // Summary: a caption and a value for each of the run's figures.
            this.filterPanel = NewPanel("filterPanel", 5, 97, 790, 58);
            this.statusLabel = NewLabel("statusLabel", "Result:", 10, 10, true);
            this.StatusLabel = NewLabel("StatusLabel", "", 95, 10, false);
            this.userLabel = NewLabel("userLabel", "Build Version:", 200, 10, true);
            this.TesterLabel = NewLabel("TesterLabel", "", 290, 10, false);
            this.startTimeLabel = NewLabel("startTimeLabel", "Start Time:", 390, 10, true);
            this.MachineLabel = NewLabel("MachineLabel", "", 465, 10, false);
            this.endTimeLabel = NewLabel("endTimeLabel", "End Time:", 590, 10, true);
            this.OperatorLabel = NewLabel("OperatorLabel", "", 660, 10, false);
            this.levelLabel = NewLabel("levelLabel", "Duration:", 10, 32, true);
            this.ProjectLabel = NewLabel("ProjectLabel", "", 95, 32, false);
            this.dateLabel = NewLabel("dateLabel", "Checkpoints:", 200, 32, true);
            this.SnapshotLabel = NewLabel("SnapshotLabel", "", 290, 32, false);
            this.resultLabel = NewLabel("resultLabel", "Passed / Failed:", 390, 32, true);
            this.ScreenshotLabel = NewLabel("ScreenshotLabel", "", 495, 32, false);
            this.messageLabel = NewLabel("messageLabel", "Warnings:", 590, 32, true);
            this.CommentsLabel = NewLabel("CommentsLabel", "", 660, 32, false);
            this.filterPanel.Controls.AddRange(new Control[]
            {
                this.statusLabel, this.StatusLabel, this.userLabel, this.TesterLabel, this.startTimeLabel, this.MachineLabel,
                this.endTimeLabel, this.OperatorLabel, this.levelLabel, this.ProjectLabel, this.dateLabel, this.SnapshotLabel,
                this.resultLabel, this.ScreenshotLabel, this.messageLabel, this.CommentsLabel
            });

            // The filters and the list of steps.
            this.logoPanel = NewPanel("logoPanel", 5, 158, 790, 250);
            this.listHeaderLabel = NewLabel("listHeaderLabel", "Show:", 10, 9, true);
            this.infoCheckBox = NewCheckBox("infoCheckBox", "Passed checkpoints", 60, 6);
            this.showErrorsCheckBox = NewCheckBox("showErrorsCheckBox", "Failed checkpoints", 200, 6);
            this.errorsCheckBox = NewCheckBox("errorsCheckBox", "Other steps", 340, 6);
            this.showInfoCheckBox = NewCheckBox("showInfoCheckBox", "Warnings", 450, 6);
            this.logoPictureBox = new PictureBox { Name = "logoPictureBox", Location = new Point(750, 4), Size = new Size(30, 22), SizeMode = PictureBoxSizeMode.Zoom };
            this.imageList = new ImageList(this.components) { ImageSize = new Size(16, 16), ColorDepth = ColorDepth.Depth32Bit };
            this.logListView = new AAListView
            {
                Name = "logListView", Location = new Point(10, 30), Size = new Size(770, 210), VirtualMode = true, OwnerDraw = true,
                FullRowSelect = true, MultiSelect = false, HideSelection = false, GridLines = true, SmallImageList = this.imageList,
                Font = new Font("Microsoft Sans Serif", 8.25F)
            };
            this.logoPanel.Controls.AddRange(new Control[]
            {
                this.listHeaderLabel, this.infoCheckBox, this.showErrorsCheckBox, this.errorsCheckBox, this.showInfoCheckBox,
                this.logoPictureBox, this.logListView
            });

            // The selected step's details.
            this.contentPanel = NewPanel("contentPanel", 5, 411, 790, 480);
            this.eventDataTextBox = new TextBox { Name = "eventDataTextBox", ReadOnly = true, Location = new Point(17, 10), Size = new Size(754, 20) };
            this.notesLabel = NewLabel("notesLabel", "Warning:", 17, 38, true);
            this.notesTextBox = new TextBox { Name = "notesTextBox", ReadOnly = true, Location = new Point(90, 35), Size = new Size(650, 20) };
            this.overviewViewer = NewViewer("overviewViewer", 750, 35, 20, 20);
            this.errorCaptionLabel = NewLabel("errorCaptionLabel", "Error:", 17, 63, true);
            this.errorLabel = NewLabel("errorLabel", "", 90, 63, false);
            this.errorLabel.Visible = false;
            this.descriptionTextBox = new TextBox { Name = "descriptionTextBox", ReadOnly = true, Multiline = true, Location = new Point(90, 60), Size = new Size(650, 38) };
            this.screenshotViewer = NewViewer("screenshotViewer", 750, 60, 20, 20);
            this.detailsButton = NewButton("detailsButton", "Create JIRA Issue", 640, 102, 130);
            this.timeColumn = NewColumn("timeColumn", "Name", 100);
            this.levelColumn = NewColumn("levelColumn", "Expected", 328);
            this.messageColumn = NewColumn("messageColumn", "Actual", 327);
            this.pathColumn = NewColumn("pathColumn", "Path", 100);
            this.sizeColumn = NewColumn("sizeColumn", "Size", 100);
            this.sourceColumn = NewColumn("sourceColumn", "Source", 100);
            this.detailsGrid = new DataGridView
            {
                Name = "detailsGrid", Location = new Point(17, 128), Size = new Size(757, 72), AllowUserToAddRows = false,
                AllowUserToDeleteRows = false, ReadOnly = true, RowHeadersVisible = false, ColumnHeadersHeight = 18,
                ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing, BackgroundColor = InnerColor
            };
            this.detailsGrid.RowTemplate.Height = 18;
            this.detailsGrid.Columns.AddRange(new DataGridViewColumn[] { this.timeColumn, this.levelColumn, this.messageColumn });
            this.countLabel = new AALabel { Name = "countLabel", Location = new Point(16, 127), Size = new Size(759, 74), BorderStyle = BorderStyle.FixedSingle };
            this.cellEditor = new TextBox { Name = "cellEditor", ReadOnly = true, Visible = false, Location = new Point(120, 146) };
            // Below the checkpoint grid's tallest size, so the images beneath never sit under it.
            this.detailPanel = new Panel { Name = "detailPanel", Location = new Point(16, 300), Size = new Size(754, 0), Visible = false };
            this.processLabel = NewLabel("processLabel", "Smart Help", 3, 3, true);
            this.processLabel.Cursor = Cursors.Hand;
            this.m_panelSmart = new Panel { Name = "m_panelSmart", Location = new Point(0, 20), Size = new Size(734, 80) };
            this.descriptionBox = new RichTextBox { Name = "descriptionBox", ReadOnly = true, Location = new Point(5, 28), Size = new Size(700, 40) };
            this.hintLabel = NewLabel("hintLabel", "More...", 660, 70, false);
            this.hintLabel.Cursor = Cursors.Hand;
            this.m_panelSmart.Controls.AddRange(new Control[] { this.descriptionBox, this.hintLabel });
            this.detailPanel.Controls.AddRange(new Control[] { this.processLabel, this.m_panelSmart });
            this.labelMessage = NewLabel("labelMessage", "Run Image:", 17, 300, true);
            this.labelCheckpoint = NewLabel("labelCheckpoint", "Expected Image:", 284, 300, true);
            this.previewViewer = NewViewer("previewViewer", 17, 315, 250, 150);
            this.nextImageViewer = NewViewer("nextImageViewer", 284, 315, 250, 150);
            this.sourceValueLabel = NewLabel("sourceValueLabel", "", 560, 315, false);
            this.contentPanel.Controls.AddRange(new Control[]
            {
                this.eventDataTextBox, this.notesLabel, this.notesTextBox, this.overviewViewer, this.errorCaptionLabel, this.errorLabel,
                this.descriptionTextBox, this.screenshotViewer, this.detailsButton, this.cellEditor, this.detailsGrid, this.countLabel,
                this.detailPanel, this.labelMessage, this.labelCheckpoint, this.previewViewer, this.nextImageViewer, this.sourceValueLabel
            });

            // Footer: "Save As".
            this.actionButton = NewButton("actionButton", "Save As", 715, 894, 80);
            this.footerValueLabel = NewLabel("footerValueLabel", "", 10, 897, false);
            this.footerValueLabel.BackColor = SystemColors.Control;
            this.statusValueLabel = new Label { Name = "statusValueLabel", AutoSize = true, Location = new Point(200, 897) };
            this.saveFileDialog = new SaveFileDialog { Title = "Save Test Log As" };

            // Handlers.
            this.Load += this.OnFormLoad;
            this.KeyDown += this.OnFormKeyDown;
            this.FormClosing += this.OnFormClosing;
            this.logListView.DrawColumnHeader += this.OnDrawColumnHeader;
            this.logListView.DrawSubItem += this.OnDrawSubItem;
            this.logListView.RetrieveVirtualItem += this.OnRetrieveVirtualItem;
            this.logListView.ItemSelectionChanged += this.OnSelectionChanged;
            this.logListView.ColumnWidthChanging += this.OnColumnWidthChanging;
            this.previewViewer.Click += this.OpenVisualImageClick;
            this.nextImageViewer.Click += this.OpenScreenshotClick;
            this.infoCheckBox.CheckedChanged += this.OnShowCheckpointsChanged;
            this.showErrorsCheckBox.CheckedChanged += this.OnShowErrorsChanged;
            this.errorsCheckBox.CheckedChanged += this.OnShowWarningsChanged;
            this.showInfoCheckBox.CheckedChanged += this.OnShowInfoChanged;
            this.refreshButton.OnButtonClick += this.OnCancelClick;
            this.clearButton.OnButtonClick += this.OnOpenFileClick;
            this.actionButton.OnButtonClick += this.m_btnSaveAs_Click;
            this.detailsButton.OnButtonClick += this.OnJiraButtonClick;
            this.detailsGrid.CellMouseClick += this.StepsGridMouseClick;
            this.detailsGrid.CellClick += this.StepsGridCellClick;
            this.detailsGrid.CellEnter += this.HideEditorOnColumnChange;
            this.detailsGrid.RowEnter += this.HideEditorOnRowChange;
            this.detailsGrid.Scroll += this.LogDGView_OnScroll;
            this.processLabel.Click += this.ShowSmartTip;
            this.hintLabel.Click += this.ShowSmartTip;
            this.headerPanel.DoubleClick += this.ShowHelpClick;

            // The form.
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(800, 920);
            this.Controls.AddRange(new Control[]
            {
                this.toolbarPanel, this.filterPanel, this.logoPanel, this.contentPanel, this.actionButton, this.footerValueLabel,
                this.statusValueLabel, this.headerPanel
            });
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.KeyPreview = true;
            this.Name = "frmTestLogViewer";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = AppResources.AppStrings.ProductTitle + " - Test Log Viewer";
            this.ResumeLayout(false);
        }
    }
}
