namespace TA.Main
{
    public partial class frmReports : System.Windows.Forms.Form
    {
        private void InitializeComponent()
        {
            if (ResourceStrings.MemoryAccessor.ValidateKeyBlock(1216))
            {
                this.sourceLabel = new System.Windows.Forms.Label();
                this.filesHeaderLabel = new System.Windows.Forms.Label();
                this.comboLabel = new System.Windows.Forms.Label();
                this.periodLabel = new System.Windows.Forms.Label();
                this.chartStartPicker = new System.Windows.Forms.DateTimePicker();
                this.chartEndPicker = new System.Windows.Forms.DateTimePicker();
                this.dateLabel = new System.Windows.Forms.Label();
                this.inputPanel = new System.Windows.Forms.Panel();
                this.dateRangeRadio = new System.Windows.Forms.RadioButton();
                this.noDateRangeRadio = new System.Windows.Forms.RadioButton();
                this.dateRangeComboBox = new TA.CustomControls.AACombobox();
                this.dateRangePanel = new System.Windows.Forms.Panel();
                this.filesOptionRadio = new System.Windows.Forms.RadioButton();
                this.folderOptionRadio = new System.Windows.Forms.RadioButton();
                this.allFilesRadio = new System.Windows.Forms.RadioButton();
                this.filePathsTextBox = new TA.CustomControls.AATextBox();
                this.folderPathTextBox = new TA.CustomControls.AATextBox();
                this.browseButton = new TA.CustomControls.AACommandButton();
                this.browseFilesButton = new TA.CustomControls.AACommandButton();
                this.filterPanel = new System.Windows.Forms.Panel();
                this.lastRunRadio = new System.Windows.Forms.RadioButton();
                this.customRangeRadio = new System.Windows.Forms.RadioButton();
                this.noRepeatRadio = new System.Windows.Forms.RadioButton();
                this.repeatRadio = new System.Windows.Forms.RadioButton();
                this.reportType4Radio = new System.Windows.Forms.RadioButton();
                this.failureRadio = new System.Windows.Forms.RadioButton();
                this.pendingRadio = new System.Windows.Forms.RadioButton();
                this.buttonFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
                this.footerPanel = new System.Windows.Forms.Panel();
                this.StatusTwoCheckBox = new TA.CustomControls.AACheckBox();
                this.StatusOneCheckBox = new TA.CustomControls.AACheckBox();
                this.StatusThreeCheckBox = new TA.CustomControls.AACheckBox();
                this.StatusFourCheckBox = new TA.CustomControls.AACheckBox();
                this.buttonPanel = new System.Windows.Forms.Panel();
                this.fileCombo = new TA.CustomControls.AACombobox();
                this.categoryComboBox = new TA.CustomControls.AACombobox();
                this.actionButton = new TA.CustomControls.AACommandButton();
                this.subtitleLabel = new System.Windows.Forms.Label();
                this.titleLabel = new System.Windows.Forms.Label();
                this.footerLabel = new System.Windows.Forms.Label();
                this.headerLabel = new System.Windows.Forms.Label();
                this.descriptionTextBox = new TA.CustomControls.AATextBox();
                this.rangeToLabel = new System.Windows.Forms.Label();
                this.endDatePicker = new System.Windows.Forms.DateTimePicker();
                this.startDateLabel = new System.Windows.Forms.Label();
                this.rangeStartPicker = new System.Windows.Forms.DateTimePicker();
                this.contentPanel = new System.Windows.Forms.Panel();
                this.generateButton = new TA.CustomControls.AACommandButton();
                this.cancelButton = new TA.CustomControls.AACommandButton();
                this.helpButton = new System.Windows.Forms.Button();
                this.mainMenu = new System.Windows.Forms.MenuStrip();
                this.fileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.clearInputsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.helpMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.fileMenuSeparator = new System.Windows.Forms.ToolStripSeparator();
                this.exportMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.printMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
                this.saveSeparator = new System.Windows.Forms.ToolStripSeparator();
                this.generateMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.imageSeparator = new System.Windows.Forms.ToolStripSeparator();
                this.printMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.copySeparator = new System.Windows.Forms.ToolStripSeparator();
                this.copyImageMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.helpSeparator = new System.Windows.Forms.ToolStripSeparator();
                this.helpTopicsMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.aboutMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.exitMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.closeMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.newMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.openMenuItem = new System.Windows.Forms.ToolStripMenuItem();
                this.exportMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
                this.mainLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
                this.optionsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
                this.headerPanel = new System.Windows.Forms.Panel();
                this.chartHostPanel = new TA.CustomControls.AAPanel();
                this.innerPanel = new System.Windows.Forms.Panel();
                this.detailsLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
                this.commandFlowPanel = new System.Windows.Forms.FlowLayoutPanel();
                this.logoPanel = new System.Windows.Forms.Panel();
                this.noteTextBox = new TA.CustomControls.AATextBox();
                this.logoPictureBox = new System.Windows.Forms.PictureBox();
                this.errorPanel = new System.Windows.Forms.Panel();
                this.fileListLabel = new TA.CustomControls.AALabel();
                this.pathLabel = new TA.CustomControls.AALabel();
                this.folderLabel = new TA.CustomControls.AALabel();
                this.rangeHeaderLabel = new TA.CustomControls.AALabel();
                this.errorPictureBox = new System.Windows.Forms.PictureBox();
                this.emptyStatePanel = new System.Windows.Forms.Panel();
                this.progressPanel = new System.Windows.Forms.Panel();
                this.bodyPanel = new System.Windows.Forms.Panel();
                this.refreshButton = new TA.CustomControls.AACommandButton();
                this.headerBanner = new TA.CustomControls.AAHeaderPanel();
                this.titleHeaderLabel = new TA.CustomControls.AALabel();
                this.inputPanel.SuspendLayout();
                this.dateRangePanel.SuspendLayout();
                this.filterPanel.SuspendLayout();
                this.buttonFlowPanel.SuspendLayout();
                this.footerPanel.SuspendLayout();
                this.buttonPanel.SuspendLayout();
                this.contentPanel.SuspendLayout();
                this.mainMenu.SuspendLayout();
                this.mainLayoutPanel.SuspendLayout();
                this.optionsLayoutPanel.SuspendLayout();
                this.headerPanel.SuspendLayout();
                this.chartHostPanel.SuspendLayout();
                this.innerPanel.SuspendLayout();
                this.detailsLayoutPanel.SuspendLayout();
                this.logoPanel.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).BeginInit();
                this.errorPanel.SuspendLayout();
                ((System.ComponentModel.ISupportInitialize)(this.errorPictureBox)).BeginInit();
                this.bodyPanel.SuspendLayout();
                this.SuspendLayout();
                // 
                // sourceLabel
                // 
                this.sourceLabel.AutoSize = true;
                this.sourceLabel.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(117864), 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.sourceLabel.Location = new System.Drawing.Point(3, 5);
                this.sourceLabel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(117908);
                this.sourceLabel.Size = new System.Drawing.Size(162, 13);
                this.sourceLabel.TabIndex = 12;
                this.sourceLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(117924);
                // 
                // filesHeaderLabel
                // 
                this.filesHeaderLabel.AutoSize = true;
                this.filesHeaderLabel.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(117980), 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.filesHeaderLabel.Location = new System.Drawing.Point(3, 4);
                this.filesHeaderLabel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(118024);
                this.filesHeaderLabel.Size = new System.Drawing.Size(117, 13);
                this.filesHeaderLabel.TabIndex = 13;
                this.filesHeaderLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(118040);
                // 
                // comboLabel
                // 
                this.comboLabel.AutoSize = true;
                this.comboLabel.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(118082), 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.comboLabel.Location = new System.Drawing.Point(3, 7);
                this.comboLabel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(118126);
                this.comboLabel.Size = new System.Drawing.Size(178, 13);
                this.comboLabel.TabIndex = 14;
                this.comboLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(118142);
                // 
                // periodLabel
                // 
                this.periodLabel.AutoSize = true;
                this.periodLabel.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(118206), 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.periodLabel.Location = new System.Drawing.Point(3, 7);
                this.periodLabel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(118250);
                this.periodLabel.Size = new System.Drawing.Size(160, 13);
                this.periodLabel.TabIndex = 15;
                this.periodLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(118266);
                // 
                // chartStartPicker
                // 
                this.chartStartPicker.CustomFormat = ResourceStrings.MemoryAccessor.DecryptStringBlock(118320);
                this.chartStartPicker.Enabled = false;
                this.chartStartPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                this.chartStartPicker.Location = new System.Drawing.Point(26, 58);
                this.chartStartPicker.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(118344);
                this.chartStartPicker.Size = new System.Drawing.Size(98, 20);
                this.chartStartPicker.TabIndex = 2;
                // 
                // chartEndPicker
                // 
                this.chartEndPicker.CustomFormat = ResourceStrings.MemoryAccessor.DecryptStringBlock(118362);
                this.chartEndPicker.Enabled = false;
                this.chartEndPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                this.chartEndPicker.Location = new System.Drawing.Point(141, 58);
                this.chartEndPicker.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(118386);
                this.chartEndPicker.Size = new System.Drawing.Size(98, 20);
                this.chartEndPicker.TabIndex = 3;
                // 
                // dateLabel
                // 
                this.dateLabel.AutoSize = true;
                this.dateLabel.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(118400), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.dateLabel.Location = new System.Drawing.Point(128, 59);
                this.dateLabel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(118444);
                this.dateLabel.Size = new System.Drawing.Size(11, 15);
                this.dateLabel.TabIndex = 21;
                this.dateLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(118460);
                // 
                // inputPanel
                // 
                this.inputPanel.Controls.Add(this.dateRangeRadio);
                this.inputPanel.Controls.Add(this.noDateRangeRadio);
                this.inputPanel.Controls.Add(this.periodLabel);
                this.inputPanel.Controls.Add(this.dateRangeComboBox);
                this.inputPanel.Controls.Add(this.chartStartPicker);
                this.inputPanel.Controls.Add(this.chartEndPicker);
                this.inputPanel.Controls.Add(this.dateLabel);
                this.inputPanel.Location = new System.Drawing.Point(3, 373);
                this.inputPanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(118466);
                this.inputPanel.Size = new System.Drawing.Size(246, 89);
                this.inputPanel.TabIndex = 3;
                // 
                // dateRangeRadio
                // 
                this.dateRangeRadio.AutoSize = true;
                this.dateRangeRadio.Location = new System.Drawing.Point(5, 61);
                this.dateRangeRadio.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(118498);
                this.dateRangeRadio.Size = new System.Drawing.Size(14, 13);
                this.dateRangeRadio.TabIndex = 25;
                this.dateRangeRadio.TabStop = true;
                this.dateRangeRadio.UseVisualStyleBackColor = true;
                // 
                // noDateRangeRadio
                // 
                this.noDateRangeRadio.AutoSize = true;
                this.noDateRangeRadio.Location = new System.Drawing.Point(5, 33);
                this.noDateRangeRadio.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(118528);
                this.noDateRangeRadio.Size = new System.Drawing.Size(14, 13);
                this.noDateRangeRadio.TabIndex = 24;
                this.noDateRangeRadio.TabStop = true;
                this.noDateRangeRadio.UseVisualStyleBackColor = true;
                // 
                // dateRangeComboBox
                // 
                this.dateRangeComboBox.DoNotChangeFont = false;
                this.dateRangeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.dateRangeComboBox.EnableF2Support = true;
                this.dateRangeComboBox.F2Form = null;
                this.dateRangeComboBox.FormattingEnabled = true;
                this.dateRangeComboBox.IntegralHeight = false;
                this.dateRangeComboBox.Items.AddRange(new object[] {
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118562),
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118584),
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118598),
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118624),
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118652),
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118674),
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118696),
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118720),
            ResourceStrings.MemoryAccessor.DecryptStringBlock(118744)});
                this.dateRangeComboBox.Location = new System.Drawing.Point(26, 30);
                this.dateRangeComboBox.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(118776);
                this.dateRangeComboBox.Size = new System.Drawing.Size(126, 21);
                this.dateRangeComboBox.TabIndex = 1;
                this.dateRangeComboBox.ToolTip = "";
                // 
                // dateRangePanel
                // 
                this.dateRangePanel.Controls.Add(this.filesOptionRadio);
                this.dateRangePanel.Controls.Add(this.folderOptionRadio);
                this.dateRangePanel.Controls.Add(this.allFilesRadio);
                this.dateRangePanel.Controls.Add(this.filePathsTextBox);
                this.dateRangePanel.Controls.Add(this.folderPathTextBox);
                this.dateRangePanel.Controls.Add(this.browseButton);
                this.dateRangePanel.Controls.Add(this.browseFilesButton);
                this.dateRangePanel.Controls.Add(this.filesHeaderLabel);
                this.dateRangePanel.Location = new System.Drawing.Point(3, 119);
                this.dateRangePanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(118794);
                this.dateRangePanel.Size = new System.Drawing.Size(246, 173);
                this.dateRangePanel.TabIndex = 1;
                // 
                // filesOptionRadio
                // 
                this.filesOptionRadio.AutoSize = true;
                this.filesOptionRadio.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(118824), 8.25F);
                this.filesOptionRadio.Location = new System.Drawing.Point(4, 103);
                this.filesOptionRadio.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(118838);
                this.filesOptionRadio.Size = new System.Drawing.Size(92, 18);
                this.filesOptionRadio.TabIndex = 25;
                this.filesOptionRadio.TabStop = true;
                this.filesOptionRadio.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(118868);
                this.filesOptionRadio.UseCompatibleTextRendering = true;
                this.filesOptionRadio.UseVisualStyleBackColor = true;
                this.filesOptionRadio.CheckedChanged += new System.EventHandler(this.OnReportOptionChanged);
                // 
                // folderOptionRadio
                // 
                this.folderOptionRadio.AutoSize = true;
                this.folderOptionRadio.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(118900), 8.25F);
                this.folderOptionRadio.Location = new System.Drawing.Point(6, 48);
                this.folderOptionRadio.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(118914);
                this.folderOptionRadio.Size = new System.Drawing.Size(130, 18);
                this.folderOptionRadio.TabIndex = 24;
                this.folderOptionRadio.TabStop = true;
                this.folderOptionRadio.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(118964);
                this.folderOptionRadio.UseVisualStyleBackColor = true;
                // 
                // allFilesRadio
                // 
                this.allFilesRadio.AutoSize = true;
                this.allFilesRadio.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(119012), 8.25F);
                this.allFilesRadio.Location = new System.Drawing.Point(6, 25);
                this.allFilesRadio.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(119026);
                this.allFilesRadio.Size = new System.Drawing.Size(66, 18);
                this.allFilesRadio.TabIndex = 23;
                this.allFilesRadio.TabStop = true;
                this.allFilesRadio.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(119052);
                this.allFilesRadio.UseVisualStyleBackColor = true;
                // 
                // filePathsTextBox
                // 
                this.filePathsTextBox.BackColor = System.Drawing.Color.White;
                this.filePathsTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.filePathsTextBox.DoNotChangeFont = false;
                this.filePathsTextBox.EnableF2Support = true;
                this.filePathsTextBox.F2Form = null;
                this.filePathsTextBox.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(119074), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.filePathsTextBox.ForeColor = System.Drawing.Color.Black;
                this.filePathsTextBox.Location = new System.Drawing.Point(6, 126);
                this.filePathsTextBox.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(119118);
                this.filePathsTextBox.ReadOnly = true;
                this.filePathsTextBox.Size = new System.Drawing.Size(236, 20);
                this.filePathsTextBox.TabIndex = 17;
                this.filePathsTextBox.ToolTip = "";
                // 
                // folderPathTextBox
                // 
                this.folderPathTextBox.BackColor = System.Drawing.Color.White;
                this.folderPathTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.folderPathTextBox.DoNotChangeFont = false;
                this.folderPathTextBox.EnableF2Support = true;
                this.folderPathTextBox.F2Form = null;
                this.folderPathTextBox.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(119148), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.folderPathTextBox.ForeColor = System.Drawing.Color.Black;
                this.folderPathTextBox.Location = new System.Drawing.Point(7, 68);
                this.folderPathTextBox.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(119192);
                this.folderPathTextBox.ReadOnly = true;
                this.folderPathTextBox.Size = new System.Drawing.Size(235, 20);
                this.folderPathTextBox.TabIndex = 16;
                this.folderPathTextBox.ToolTip = "";
                // 
                // browseButton
                // 
                this.browseButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
                this.browseButton.ButtonBackGroundImage = null;
                this.browseButton.ButtonDisableImage = null;
                this.browseButton.ButtonEnabled = true;
                this.browseButton.ButtonText = ResourceStrings.MemoryAccessor.DecryptStringBlock(119230);
                this.browseButton.ButtonTextFont = null;
                this.browseButton.Cursor = System.Windows.Forms.Cursors.Hand;
                this.browseButton.IsDefault = false;
                this.browseButton.Location = new System.Drawing.Point(204, 93);
                this.browseButton.MousePointer = TA.CustomControls.AACommandButton.MouseSymbol.Hand;
                this.browseButton.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(119240);
                this.browseButton.Size = new System.Drawing.Size(35, 21);
                this.browseButton.TabIndex = 2;
                this.browseButton.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(119274);
                this.browseButton.ToolTip = "";
                this.browseButton.UseVisualStyleBackColor = false;
                this.browseButton.OnButtonClick += new System.EventHandler(this.OnBrowseFolderClick);
                // 
                // browseFilesButton
                // 
                this.browseFilesButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
                this.browseFilesButton.ButtonBackGroundImage = null;
                this.browseFilesButton.ButtonDisableImage = null;
                this.browseFilesButton.ButtonEnabled = true;
                this.browseFilesButton.ButtonText = ResourceStrings.MemoryAccessor.DecryptStringBlock(119284);
                this.browseFilesButton.ButtonTextFont = null;
                this.browseFilesButton.Cursor = System.Windows.Forms.Cursors.Hand;
                this.browseFilesButton.IsDefault = false;
                this.browseFilesButton.Location = new System.Drawing.Point(204, 149);
                this.browseFilesButton.MousePointer = TA.CustomControls.AACommandButton.MouseSymbol.Hand;
                this.browseFilesButton.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(119294);
                this.browseFilesButton.Size = new System.Drawing.Size(35, 21);
                this.browseFilesButton.TabIndex = 5;
                this.browseFilesButton.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(119324);
                this.browseFilesButton.ToolTip = "";
                this.browseFilesButton.UseVisualStyleBackColor = false;
                this.browseFilesButton.OnButtonClick += new System.EventHandler(this.OnBrowseFilesClick);
                // 
                // filterPanel
                // 
                this.filterPanel.Controls.Add(this.lastRunRadio);
                this.filterPanel.Controls.Add(this.customRangeRadio);
                this.filterPanel.Controls.Add(this.noRepeatRadio);
                this.filterPanel.Controls.Add(this.repeatRadio);
                this.filterPanel.Controls.Add(this.reportType4Radio);
                this.filterPanel.Controls.Add(this.failureRadio);
                this.filterPanel.Controls.Add(this.pendingRadio);
                this.filterPanel.Controls.Add(this.sourceLabel);
                this.filterPanel.Location = new System.Drawing.Point(3, 3);
                this.filterPanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(119334);
                this.filterPanel.Size = new System.Drawing.Size(246, 110);
                this.filterPanel.TabIndex = 0;
                // 
                // lastRunRadio
                // 
                this.lastRunRadio.AutoSize = true;
                this.lastRunRadio.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(119364), 8.25F);
                this.lastRunRadio.Location = new System.Drawing.Point(116, 68);
                this.lastRunRadio.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(119378);
                this.lastRunRadio.Size = new System.Drawing.Size(82, 18);
                this.lastRunRadio.TabIndex = 33;
                this.lastRunRadio.TabStop = true;
                this.lastRunRadio.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(119408);
                this.lastRunRadio.UseVisualStyleBackColor = true;
                // 
                // customRangeRadio
                // 
                this.customRangeRadio.AutoSize = true;
                this.customRangeRadio.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(119434), 8.25F);
                this.customRangeRadio.Location = new System.Drawing.Point(116, 45);
                this.customRangeRadio.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(119448);
                this.customRangeRadio.Size = new System.Drawing.Size(113, 18);
                this.customRangeRadio.TabIndex = 32;
                this.customRangeRadio.TabStop = true;
                this.customRangeRadio.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(119490);
                this.customRangeRadio.UseVisualStyleBackColor = true;
                // 
                // noRepeatRadio
                // 
                this.noRepeatRadio.AutoSize = true;
                this.noRepeatRadio.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(119528), 8.25F);
                this.noRepeatRadio.Location = new System.Drawing.Point(116, 22);
                this.noRepeatRadio.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(119542);
                this.noRepeatRadio.Size = new System.Drawing.Size(86, 18);
                this.noRepeatRadio.TabIndex = 31;
                this.noRepeatRadio.TabStop = true;
                this.noRepeatRadio.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(119576);
                this.noRepeatRadio.UseVisualStyleBackColor = true;
                // 
                // repeatRadio
                // 
                this.repeatRadio.AutoSize = true;
                this.repeatRadio.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(119606), 8.25F);
                this.repeatRadio.Location = new System.Drawing.Point(7, 90);
                this.repeatRadio.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(119620);
                this.repeatRadio.Size = new System.Drawing.Size(105, 18);
                this.repeatRadio.TabIndex = 30;
                this.repeatRadio.TabStop = true;
                this.repeatRadio.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(119658);
                this.repeatRadio.UseVisualStyleBackColor = true;
                // 
                // reportType4Radio
                // 
                this.reportType4Radio.AutoSize = true;
                this.reportType4Radio.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(119694), 8.25F);
                this.reportType4Radio.Location = new System.Drawing.Point(7, 68);
                this.reportType4Radio.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(119708);
                this.reportType4Radio.Size = new System.Drawing.Size(42, 18);
                this.reportType4Radio.TabIndex = 29;
                this.reportType4Radio.TabStop = true;
                this.reportType4Radio.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(119724);
                this.reportType4Radio.UseVisualStyleBackColor = true;
                // 
                // failureRadio
                // 
                this.failureRadio.AutoSize = true;
                this.failureRadio.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(119734), 8.25F);
                this.failureRadio.Location = new System.Drawing.Point(7, 44);
                this.failureRadio.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(119748);
                this.failureRadio.Size = new System.Drawing.Size(94, 18);
                this.failureRadio.TabIndex = 28;
                this.failureRadio.TabStop = true;
                this.failureRadio.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(119780);
                this.failureRadio.UseVisualStyleBackColor = true;
                // 
                // pendingRadio
                // 
                this.pendingRadio.AutoSize = true;
                this.pendingRadio.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(119808), 8.25F);
                this.pendingRadio.Location = new System.Drawing.Point(7, 22);
                this.pendingRadio.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(119822);
                this.pendingRadio.Size = new System.Drawing.Size(67, 18);
                this.pendingRadio.TabIndex = 27;
                this.pendingRadio.TabStop = true;
                this.pendingRadio.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(119846);
                this.pendingRadio.UseVisualStyleBackColor = true;
                // 
                // buttonFlowPanel
                // 
                this.buttonFlowPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
                this.buttonFlowPanel.Controls.Add(this.filterPanel);
                this.buttonFlowPanel.Controls.Add(this.dateRangePanel);
                this.buttonFlowPanel.Controls.Add(this.footerPanel);
                this.buttonFlowPanel.Controls.Add(this.inputPanel);
                this.buttonFlowPanel.Controls.Add(this.buttonPanel);
                this.buttonFlowPanel.Controls.Add(this.contentPanel);
                this.buttonFlowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.buttonFlowPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
                this.buttonFlowPanel.Location = new System.Drawing.Point(3, 3);
                this.buttonFlowPanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(119866);
                this.buttonFlowPanel.Size = new System.Drawing.Size(249, 609);
                this.buttonFlowPanel.TabIndex = 37;
                // 
                // footerPanel
                // 
                this.footerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
                this.footerPanel.Controls.Add(this.comboLabel);
                this.footerPanel.Controls.Add(this.StatusTwoCheckBox);
                this.footerPanel.Controls.Add(this.StatusOneCheckBox);
                this.footerPanel.Controls.Add(this.StatusThreeCheckBox);
                this.footerPanel.Controls.Add(this.StatusFourCheckBox);
                this.footerPanel.Location = new System.Drawing.Point(3, 298);
                this.footerPanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(119902);
                this.footerPanel.Size = new System.Drawing.Size(246, 69);
                this.footerPanel.TabIndex = 2;
                // 
                // StatusTwoCheckBox
                // 
                this.StatusTwoCheckBox.AutoSize = true;
                this.StatusTwoCheckBox.BackColor = System.Drawing.Color.Transparent;
                this.StatusTwoCheckBox.Checked = true;
                this.StatusTwoCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                this.StatusTwoCheckBox.Location = new System.Drawing.Point(8, 27);
                this.StatusTwoCheckBox.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(119940);
                this.StatusTwoCheckBox.Size = new System.Drawing.Size(46, 17);
                this.StatusTwoCheckBox.TabIndex = 0;
                this.StatusTwoCheckBox.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(119956);
                this.StatusTwoCheckBox.UseVisualStyleBackColor = false;
                this.StatusTwoCheckBox.CheckedChanged += new System.EventHandler(this.OnStatusTwoCheckedChanged);
                // 
                // StatusOneCheckBox
                // 
                this.StatusOneCheckBox.AutoSize = true;
                this.StatusOneCheckBox.BackColor = System.Drawing.Color.Transparent;
                this.StatusOneCheckBox.Checked = true;
                this.StatusOneCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                this.StatusOneCheckBox.Location = new System.Drawing.Point(126, 27);
                this.StatusOneCheckBox.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(119966);
                this.StatusOneCheckBox.Size = new System.Drawing.Size(63, 17);
                this.StatusOneCheckBox.TabIndex = 1;
                this.StatusOneCheckBox.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(119990);
                this.StatusOneCheckBox.UseVisualStyleBackColor = false;
                this.StatusOneCheckBox.CheckedChanged += new System.EventHandler(this.OnStatusOneCheckedChanged);
                // 
                // StatusThreeCheckBox
                // 
                this.StatusThreeCheckBox.AutoSize = true;
                this.StatusThreeCheckBox.BackColor = System.Drawing.Color.Transparent;
                this.StatusThreeCheckBox.Checked = true;
                this.StatusThreeCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                this.StatusThreeCheckBox.Location = new System.Drawing.Point(8, 50);
                this.StatusThreeCheckBox.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(120008);
                this.StatusThreeCheckBox.Size = new System.Drawing.Size(66, 17);
                this.StatusThreeCheckBox.TabIndex = 2;
                this.StatusThreeCheckBox.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(120034);
                this.StatusThreeCheckBox.UseVisualStyleBackColor = false;
                this.StatusThreeCheckBox.CheckedChanged += new System.EventHandler(this.OnStatusThreeCheckedChanged);
                // 
                // StatusFourCheckBox
                // 
                this.StatusFourCheckBox.AutoSize = true;
                this.StatusFourCheckBox.BackColor = System.Drawing.Color.Transparent;
                this.StatusFourCheckBox.Checked = true;
                this.StatusFourCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
                this.StatusFourCheckBox.Location = new System.Drawing.Point(126, 50);
                this.StatusFourCheckBox.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(120054);
                this.StatusFourCheckBox.Size = new System.Drawing.Size(63, 17);
                this.StatusFourCheckBox.TabIndex = 3;
                this.StatusFourCheckBox.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(120078);
                this.StatusFourCheckBox.UseVisualStyleBackColor = false;
                this.StatusFourCheckBox.CheckedChanged += new System.EventHandler(this.OnStatusFourCheckedChanged);
                // 
                // buttonPanel
                // 
                this.buttonPanel.Controls.Add(this.fileCombo);
                this.buttonPanel.Controls.Add(this.categoryComboBox);
                this.buttonPanel.Controls.Add(this.actionButton);
                this.buttonPanel.Controls.Add(this.subtitleLabel);
                this.buttonPanel.Controls.Add(this.titleLabel);
                this.buttonPanel.Controls.Add(this.footerLabel);
                this.buttonPanel.Controls.Add(this.headerLabel);
                this.buttonPanel.Controls.Add(this.descriptionTextBox);
                this.buttonPanel.Controls.Add(this.rangeToLabel);
                this.buttonPanel.Controls.Add(this.endDatePicker);
                this.buttonPanel.Controls.Add(this.startDateLabel);
                this.buttonPanel.Controls.Add(this.rangeStartPicker);
                this.buttonPanel.Location = new System.Drawing.Point(255, 3);
                this.buttonPanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(120096);
                this.buttonPanel.Size = new System.Drawing.Size(246, 193);
                this.buttonPanel.TabIndex = 4;
                // 
                // fileCombo
                // 
                this.fileCombo.DoNotChangeFont = false;
                this.fileCombo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.fileCombo.EnableF2Support = true;
                this.fileCombo.F2Form = null;
                this.fileCombo.FormattingEnabled = true;
                this.fileCombo.IntegralHeight = false;
                this.fileCombo.Location = new System.Drawing.Point(141, 169);
                this.fileCombo.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(120126);
                this.fileCombo.Size = new System.Drawing.Size(98, 21);
                this.fileCombo.TabIndex = 52;
                this.fileCombo.ToolTip = "";
                // 
                // categoryComboBox
                // 
                this.categoryComboBox.DoNotChangeFont = false;
                this.categoryComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
                this.categoryComboBox.EnableF2Support = true;
                this.categoryComboBox.F2Form = null;
                this.categoryComboBox.FormattingEnabled = true;
                this.categoryComboBox.IntegralHeight = false;
                this.categoryComboBox.Location = new System.Drawing.Point(141, 142);
                this.categoryComboBox.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(120162);
                this.categoryComboBox.Size = new System.Drawing.Size(98, 21);
                this.categoryComboBox.TabIndex = 51;
                this.categoryComboBox.ToolTip = "";
                this.categoryComboBox.SelectedIndexChanged += new System.EventHandler(this.LoadFileNames);
                // 
                // actionButton
                // 
                this.actionButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
                this.actionButton.ButtonBackGroundImage = null;
                this.actionButton.ButtonDisableImage = null;
                this.actionButton.ButtonEnabled = true;
                this.actionButton.ButtonText = ResourceStrings.MemoryAccessor.DecryptStringBlock(120198);
                this.actionButton.ButtonTextFont = null;
                this.actionButton.Cursor = System.Windows.Forms.Cursors.Hand;
                this.actionButton.IsDefault = false;
                this.actionButton.Location = new System.Drawing.Point(204, 51);
                this.actionButton.MousePointer = TA.CustomControls.AACommandButton.MouseSymbol.Hand;
                this.actionButton.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(120208);
                this.actionButton.Size = new System.Drawing.Size(35, 21);
                this.actionButton.TabIndex = 1;
                this.actionButton.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(120244);
                this.actionButton.ToolTip = "";
                this.actionButton.UseVisualStyleBackColor = false;
                this.actionButton.OnButtonClick += new System.EventHandler(this.BrowseTaskFile);
                // 
                // subtitleLabel
                // 
                this.subtitleLabel.AutoSize = true;
                this.subtitleLabel.Location = new System.Drawing.Point(3, 169);
                this.subtitleLabel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(120254);
                this.subtitleLabel.Size = new System.Drawing.Size(69, 13);
                this.subtitleLabel.TabIndex = 50;
                this.subtitleLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(120272);
                // 
                // titleLabel
                // 
                this.titleLabel.AutoSize = true;
                this.titleLabel.Location = new System.Drawing.Point(3, 142);
                this.titleLabel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(120302);
                this.titleLabel.Size = new System.Drawing.Size(69, 13);
                this.titleLabel.TabIndex = 49;
                this.titleLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(120320);
                // 
                // footerLabel
                // 
                this.footerLabel.AutoSize = true;
                this.footerLabel.Location = new System.Drawing.Point(3, 94);
                this.footerLabel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(120350);
                this.footerLabel.Size = new System.Drawing.Size(157, 13);
                this.footerLabel.TabIndex = 48;
                this.footerLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(120366);
                // 
                // headerLabel
                // 
                this.headerLabel.AutoSize = true;
                this.headerLabel.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(120426), 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.headerLabel.Location = new System.Drawing.Point(2, 8);
                this.headerLabel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(120470);
                this.headerLabel.Size = new System.Drawing.Size(121, 13);
                this.headerLabel.TabIndex = 39;
                this.headerLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(120486);
                // 
                // descriptionTextBox
                // 
                this.descriptionTextBox.BackColor = System.Drawing.Color.White;
                this.descriptionTextBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.descriptionTextBox.DoNotChangeFont = false;
                this.descriptionTextBox.EnableF2Support = true;
                this.descriptionTextBox.F2Form = null;
                this.descriptionTextBox.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(120530), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.descriptionTextBox.ForeColor = System.Drawing.Color.Black;
                this.descriptionTextBox.Location = new System.Drawing.Point(4, 29);
                this.descriptionTextBox.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(120574);
                this.descriptionTextBox.ReadOnly = true;
                this.descriptionTextBox.ShortcutsEnabled = false;
                this.descriptionTextBox.Size = new System.Drawing.Size(235, 20);
                this.descriptionTextBox.TabIndex = 0;
                this.descriptionTextBox.ToolTip = "";
                // 
                // rangeToLabel
                // 
                this.rangeToLabel.AutoSize = true;
                this.rangeToLabel.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(120610), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.rangeToLabel.Location = new System.Drawing.Point(113, 115);
                this.rangeToLabel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(120654);
                this.rangeToLabel.Size = new System.Drawing.Size(21, 15);
                this.rangeToLabel.TabIndex = 45;
                this.rangeToLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(120670);
                // 
                // endDatePicker
                // 
                this.endDatePicker.CustomFormat = ResourceStrings.MemoryAccessor.DecryptStringBlock(120678);
                this.endDatePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                this.endDatePicker.Location = new System.Drawing.Point(141, 113);
                this.endDatePicker.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(120698);
                this.endDatePicker.Size = new System.Drawing.Size(98, 20);
                this.endDatePicker.TabIndex = 3;
                this.endDatePicker.Value = new System.DateTime(2011, 7, 14, 0, 0, 0, 0);
                this.endDatePicker.ValueChanged += new System.EventHandler(this.OnToDateChanged);
                this.endDatePicker.Leave += new System.EventHandler(this.OnBlankEventHandler);
                // 
                // startDateLabel
                // 
                this.startDateLabel.AutoSize = true;
                this.startDateLabel.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(120724), 8.25F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Underline, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.startDateLabel.Location = new System.Drawing.Point(2, 76);
                this.startDateLabel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(120768);
                this.startDateLabel.Size = new System.Drawing.Size(174, 13);
                this.startDateLabel.TabIndex = 42;
                this.startDateLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(120784);
                // 
                // rangeStartPicker
                // 
                this.rangeStartPicker.CustomFormat = ResourceStrings.MemoryAccessor.DecryptStringBlock(120846);
                this.rangeStartPicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
                this.rangeStartPicker.Location = new System.Drawing.Point(6, 113);
                this.rangeStartPicker.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(120866);
                this.rangeStartPicker.Size = new System.Drawing.Size(98, 20);
                this.rangeStartPicker.TabIndex = 2;
                this.rangeStartPicker.Value = new System.DateTime(2011, 7, 14, 0, 0, 0, 0);
                this.rangeStartPicker.ValueChanged += new System.EventHandler(this.OnFromDateChanged);
                this.rangeStartPicker.Leave += new System.EventHandler(this.OnEmptyEventHandler);
                // 
                // contentPanel
                // 
                this.contentPanel.Controls.Add(this.generateButton);
                this.contentPanel.Controls.Add(this.cancelButton);
                this.contentPanel.Location = new System.Drawing.Point(255, 202);
                this.contentPanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(120896);
                this.contentPanel.Size = new System.Drawing.Size(246, 37);
                this.contentPanel.TabIndex = 5;
                // 
                // generateButton
                // 
                this.generateButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
                this.generateButton.ButtonBackGroundImage = null;
                this.generateButton.ButtonDisableImage = null;
                this.generateButton.ButtonEnabled = true;
                this.generateButton.ButtonText = ResourceStrings.MemoryAccessor.DecryptStringBlock(120926);
                this.generateButton.ButtonTextFont = null;
                this.generateButton.Cursor = System.Windows.Forms.Cursors.Hand;
                this.generateButton.IsDefault = false;
                this.generateButton.Location = new System.Drawing.Point(6, 7);
                this.generateButton.MousePointer = TA.CustomControls.AACommandButton.MouseSymbol.Hand;
                this.generateButton.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(120968);
                this.generateButton.Size = new System.Drawing.Size(130, 23);
                this.generateButton.TabIndex = 0;
                this.generateButton.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(121010);
                this.generateButton.ToolTip = "";
                this.generateButton.UseVisualStyleBackColor = false;
                this.generateButton.OnButtonClick += new System.EventHandler(this.OnFilterChanged);
                // 
                // cancelButton
                // 
                this.cancelButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
                this.cancelButton.ButtonBackGroundImage = null;
                this.cancelButton.ButtonDisableImage = null;
                this.cancelButton.ButtonEnabled = true;
                this.cancelButton.ButtonText = ResourceStrings.MemoryAccessor.DecryptStringBlock(121052);
                this.cancelButton.ButtonTextFont = null;
                this.cancelButton.Cursor = System.Windows.Forms.Cursors.Hand;
                this.cancelButton.IsDefault = false;
                this.cancelButton.Location = new System.Drawing.Point(141, 7);
                this.cancelButton.MousePointer = TA.CustomControls.AACommandButton.MouseSymbol.Hand;
                this.cancelButton.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121076);
                this.cancelButton.Size = new System.Drawing.Size(98, 23);
                this.cancelButton.TabIndex = 1;
                this.cancelButton.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(121104);
                this.cancelButton.ToolTip = "";
                this.cancelButton.UseVisualStyleBackColor = false;
                this.cancelButton.OnButtonClick += new System.EventHandler(this.GenerateReport);
                // 
                // helpButton
                // 
                this.helpButton.Location = new System.Drawing.Point(903, 138);
                this.helpButton.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121128);
                this.helpButton.Size = new System.Drawing.Size(75, 23);
                this.helpButton.TabIndex = 42;
                this.helpButton.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(121162);
                this.helpButton.UseVisualStyleBackColor = true;
                // 
                // mainMenu
                // 
                this.mainMenu.AutoSize = false;
                this.mainMenu.BackColor = System.Drawing.SystemColors.Control;
                this.mainMenu.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(121178), 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.mainMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileMenuItem,
            this.aboutMenuItem});
                this.mainMenu.Location = new System.Drawing.Point(0, 0);
                this.mainMenu.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121222);
                this.mainMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
                this.mainMenu.Size = new System.Drawing.Size(1051, 19);
                this.mainMenu.TabIndex = 43;
                this.mainMenu.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(121246);
                // 
                // fileMenuItem
                // 
                this.fileMenuItem.AutoSize = false;
                this.fileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.clearInputsMenuItem,
            this.helpMenuItem,
            this.fileMenuSeparator,
            this.exportMenuItem,
            this.printMenuItem2,
            this.saveSeparator,
            this.generateMenuItem,
            this.imageSeparator,
            this.printMenuItem,
            this.copySeparator,
            this.copyImageMenuItem,
            this.helpSeparator,
            this.helpTopicsMenuItem});
                this.fileMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121270);
                this.fileMenuItem.Size = new System.Drawing.Size(35, 19);
                this.fileMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(121316);
                // 
                // clearInputsMenuItem
                // 
                this.clearInputsMenuItem.BackColor = System.Drawing.SystemColors.Control;
                this.clearInputsMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121330);
                this.clearInputsMenuItem.Size = new System.Drawing.Size(178, 22);
                this.clearInputsMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(121358);
                this.clearInputsMenuItem.Click += new System.EventHandler(this.OnClearInputsClick);
                // 
                // helpMenuItem
                // 
                this.helpMenuItem.BackColor = System.Drawing.SystemColors.Control;
                this.helpMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121376);
                this.helpMenuItem.Size = new System.Drawing.Size(178, 22);
                this.helpMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(121406);
                this.helpMenuItem.Click += new System.EventHandler(this.OnOpenReportClick);
                // 
                // fileMenuSeparator
                // 
                this.fileMenuSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
                this.fileMenuSeparator.ForeColor = System.Drawing.Color.Black;
                this.fileMenuSeparator.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121420);
                this.fileMenuSeparator.Size = new System.Drawing.Size(175, 6);
                // 
                // exportMenuItem
                // 
                this.exportMenuItem.BackColor = System.Drawing.SystemColors.Control;
                this.exportMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121462);
                this.exportMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.S | System.Windows.Forms.Keys.Control)));
                this.exportMenuItem.Size = new System.Drawing.Size(178, 22);
                this.exportMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(121492);
                this.exportMenuItem.Click += new System.EventHandler(this.OnScopeChanged);
                // 
                // printMenuItem2
                // 
                this.printMenuItem2.BackColor = System.Drawing.SystemColors.Control;
                this.printMenuItem2.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121522);
                this.printMenuItem2.Size = new System.Drawing.Size(178, 22);
                this.printMenuItem2.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(121544);
                this.printMenuItem2.Click += new System.EventHandler(this.OnNewReportClick);
                // 
                // saveSeparator
                // 
                this.saveSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
                this.saveSeparator.ForeColor = System.Drawing.Color.Black;
                this.saveSeparator.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121570);
                this.saveSeparator.Size = new System.Drawing.Size(175, 6);
                // 
                // generateMenuItem
                // 
                this.generateMenuItem.BackColor = System.Drawing.SystemColors.Control;
                this.generateMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121612);
                this.generateMenuItem.Size = new System.Drawing.Size(178, 22);
                this.generateMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(121644);
                this.generateMenuItem.Click += new System.EventHandler(this.OnExportImageClick);
                // 
                // imageSeparator
                // 
                this.imageSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
                this.imageSeparator.ForeColor = System.Drawing.Color.Black;
                this.imageSeparator.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121676);
                this.imageSeparator.Size = new System.Drawing.Size(175, 6);
                // 
                // printMenuItem
                // 
                this.printMenuItem.BackColor = System.Drawing.SystemColors.Control;
                this.printMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121718);
                this.printMenuItem.Size = new System.Drawing.Size(178, 22);
                this.printMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(121734);
                this.printMenuItem.Click += new System.EventHandler(this.OnGenerateMenuClick);
                // 
                // copySeparator
                // 
                this.copySeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
                this.copySeparator.ForeColor = System.Drawing.Color.Black;
                this.copySeparator.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121746);
                this.copySeparator.Size = new System.Drawing.Size(175, 6);
                // 
                // copyImageMenuItem
                // 
                this.copyImageMenuItem.BackColor = System.Drawing.SystemColors.Control;
                this.copyImageMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121788);
                this.copyImageMenuItem.Size = new System.Drawing.Size(178, 22);
                this.copyImageMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(121808);
                this.copyImageMenuItem.Click += new System.EventHandler(this.OnCopyImageClick);
                // 
                // helpSeparator
                // 
                this.helpSeparator.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(240)))), ((int)(((byte)(240)))), ((int)(((byte)(240)))));
                this.helpSeparator.ForeColor = System.Drawing.Color.Black;
                this.helpSeparator.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121824);
                this.helpSeparator.Size = new System.Drawing.Size(175, 6);
                // 
                // helpTopicsMenuItem
                // 
                this.helpTopicsMenuItem.BackColor = System.Drawing.SystemColors.Control;
                this.helpTopicsMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121866);
                this.helpTopicsMenuItem.Size = new System.Drawing.Size(178, 22);
                this.helpTopicsMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(121884);
                this.helpTopicsMenuItem.Click += new System.EventHandler(this.OnCloseClick);
                // 
                // aboutMenuItem
                // 
                this.aboutMenuItem.AutoSize = false;
                this.aboutMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitMenuItem,
            this.closeMenuItem,
            this.newMenuItem,
            this.openMenuItem,
            this.exportMenuItem2});
                this.aboutMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121898);
                this.aboutMenuItem.Size = new System.Drawing.Size(41, 18);
                this.aboutMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(121944);
                // 
                // exitMenuItem
                // 
                this.exitMenuItem.BackColor = System.Drawing.SystemColors.Control;
                this.exitMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(121958);
                this.exitMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
                this.exitMenuItem.Size = new System.Drawing.Size(232, 22);
                this.exitMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(122044);
                this.exitMenuItem.Click += new System.EventHandler(this.elveRoHelpF1ToolStripMenuItem_Click);
                // 
                // closeMenuItem
                // 
                this.closeMenuItem.BackColor = System.Drawing.SystemColors.Control;
                this.closeMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(122104);
                this.closeMenuItem.Size = new System.Drawing.Size(232, 22);
                this.closeMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(122162);
                this.closeMenuItem.Visible = false;
                this.closeMenuItem.Click += new System.EventHandler(this.OpenHelpPage1Clicked);
                // 
                // newMenuItem
                // 
                this.newMenuItem.BackColor = System.Drawing.SystemColors.Control;
                this.newMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(122188);
                this.newMenuItem.Size = new System.Drawing.Size(232, 22);
                this.newMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(122254);
                this.newMenuItem.Click += new System.EventHandler(this.OpenHelpPage2Clicked);
                // 
                // openMenuItem
                // 
                this.openMenuItem.BackColor = System.Drawing.SystemColors.Control;
                this.openMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(122288);
                this.openMenuItem.Size = new System.Drawing.Size(232, 22);
                this.openMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(122354);
                this.openMenuItem.Visible = false;
                this.openMenuItem.Click += new System.EventHandler(this.OpenHelpPage3Clicked);
                // 
                // exportMenuItem2
                // 
                this.exportMenuItem2.BackColor = System.Drawing.SystemColors.Control;
                this.exportMenuItem2.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(122388);
                this.exportMenuItem2.Size = new System.Drawing.Size(232, 22);
                this.exportMenuItem2.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(122450);
                this.exportMenuItem2.Click += new System.EventHandler(this.OpenHelpPage4Clicked);
                // 
                // mainLayoutPanel
                // 
                this.mainLayoutPanel.ColumnCount = 1;
                this.mainLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
                this.mainLayoutPanel.Controls.Add(this.optionsLayoutPanel, 0, 1);
                this.mainLayoutPanel.Controls.Add(this.bodyPanel, 0, 0);
                this.mainLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.mainLayoutPanel.Location = new System.Drawing.Point(0, 19);
                this.mainLayoutPanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(122484);
                this.mainLayoutPanel.RowCount = 2;
                this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 50F));
                this.mainLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
                this.mainLayoutPanel.Size = new System.Drawing.Size(1051, 665);
                this.mainLayoutPanel.TabIndex = 44;
                // 
                // optionsLayoutPanel
                // 
                this.optionsLayoutPanel.ColumnCount = 2;
                this.optionsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 255F));
                this.optionsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
                this.optionsLayoutPanel.Controls.Add(this.buttonFlowPanel, 0, 0);
                this.optionsLayoutPanel.Controls.Add(this.headerPanel, 1, 0);
                this.optionsLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.optionsLayoutPanel.Location = new System.Drawing.Point(0, 50);
                this.optionsLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
                this.optionsLayoutPanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(122512);
                this.optionsLayoutPanel.RowCount = 1;
                this.optionsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
                this.optionsLayoutPanel.Size = new System.Drawing.Size(1051, 615);
                this.optionsLayoutPanel.TabIndex = 1;
                // 
                // headerPanel
                // 
                this.headerPanel.Controls.Add(this.chartHostPanel);
                this.headerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.headerPanel.Location = new System.Drawing.Point(258, 3);
                this.headerPanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(122550);
                this.headerPanel.Size = new System.Drawing.Size(790, 609);
                this.headerPanel.TabIndex = 38;
                // 
                // chartHostPanel
                // 
                this.chartHostPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
                this.chartHostPanel.Controls.Add(this.progressPanel);
                this.chartHostPanel.Controls.Add(this.emptyStatePanel);
                this.chartHostPanel.Controls.Add(this.errorPanel);
                this.chartHostPanel.Controls.Add(this.innerPanel);
                this.chartHostPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.chartHostPanel.InnerPanelColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
                this.chartHostPanel.IsRoundedPanel = true;
                this.chartHostPanel.Location = new System.Drawing.Point(0, 0);
                this.chartHostPanel.Margin = new System.Windows.Forms.Padding(0);
                this.chartHostPanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(122566);
                this.chartHostPanel.OuterBorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(190)))), ((int)(((byte)(190)))), ((int)(((byte)(160)))));
                this.chartHostPanel.Padding = new System.Windows.Forms.Padding(10);
                this.chartHostPanel.Size = new System.Drawing.Size(790, 609);
                this.chartHostPanel.TabIndex = 40;
                this.chartHostPanel.XPosition = 3;
                this.chartHostPanel.YPosition = 3;
                // 
                // innerPanel
                // 
                this.innerPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
                this.innerPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.innerPanel.Controls.Add(this.detailsLayoutPanel);
                this.innerPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.innerPanel.Location = new System.Drawing.Point(10, 10);
                this.innerPanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(122586);
                this.innerPanel.Size = new System.Drawing.Size(770, 589);
                this.innerPanel.TabIndex = 45;
                this.innerPanel.Visible = false;
                // 
                // detailsLayoutPanel
                // 
                this.detailsLayoutPanel.ColumnCount = 1;
                this.detailsLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
                this.detailsLayoutPanel.Controls.Add(this.commandFlowPanel, 0, 1);
                this.detailsLayoutPanel.Controls.Add(this.logoPanel, 0, 0);
                this.detailsLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.detailsLayoutPanel.Location = new System.Drawing.Point(0, 0);
                this.detailsLayoutPanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(122626);
                this.detailsLayoutPanel.RowCount = 2;
                this.detailsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 70F));
                this.detailsLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 30F));
                this.detailsLayoutPanel.Size = new System.Drawing.Size(768, 587);
                this.detailsLayoutPanel.TabIndex = 0;
                // 
                // commandFlowPanel
                // 
                this.commandFlowPanel.AutoScroll = true;
                this.commandFlowPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                this.commandFlowPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.commandFlowPanel.Location = new System.Drawing.Point(3, 413);
                this.commandFlowPanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(122654);
                this.commandFlowPanel.Size = new System.Drawing.Size(762, 171);
                this.commandFlowPanel.TabIndex = 0;
                this.commandFlowPanel.WrapContents = false;
                // 
                // logoPanel
                // 
                this.logoPanel.Controls.Add(this.noteTextBox);
                this.logoPanel.Controls.Add(this.logoPictureBox);
                this.logoPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.logoPanel.Location = new System.Drawing.Point(3, 3);
                this.logoPanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(122696);
                this.logoPanel.Size = new System.Drawing.Size(762, 404);
                this.logoPanel.TabIndex = 1;
                // 
                // noteTextBox
                // 
                this.noteTextBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
                this.noteTextBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
                this.noteTextBox.DoNotChangeFont = false;
                this.noteTextBox.EnableF2Support = true;
                this.noteTextBox.F2Form = null;
                this.noteTextBox.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(122734), 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.noteTextBox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(51)))), ((int)(((byte)(8)))));
                this.noteTextBox.Location = new System.Drawing.Point(3, 1);
                this.noteTextBox.Multiline = true;
                this.noteTextBox.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(122778);
                this.noteTextBox.ReadOnly = true;
                this.noteTextBox.Size = new System.Drawing.Size(754, 21);
                this.noteTextBox.TabIndex = 2;
                this.noteTextBox.ToolTip = "";
                this.noteTextBox.WordWrap = false;
                // 
                // logoPictureBox
                // 
                this.logoPictureBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.logoPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
                this.logoPictureBox.Location = new System.Drawing.Point(166, 26);
                this.logoPictureBox.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(122804);
                this.logoPictureBox.Size = new System.Drawing.Size(431, 374);
                this.logoPictureBox.TabIndex = 0;
                this.logoPictureBox.TabStop = false;
                // 
                // errorPanel
                // 
                this.errorPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
                this.errorPanel.Controls.Add(this.fileListLabel);
                this.errorPanel.Controls.Add(this.pathLabel);
                this.errorPanel.Controls.Add(this.folderLabel);
                this.errorPanel.Controls.Add(this.rangeHeaderLabel);
                this.errorPanel.Controls.Add(this.errorPictureBox);
                this.errorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.errorPanel.Location = new System.Drawing.Point(10, 10);
                this.errorPanel.Margin = new System.Windows.Forms.Padding(15);
                this.errorPanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(122824);
                this.errorPanel.Size = new System.Drawing.Size(770, 589);
                this.errorPanel.TabIndex = 50;
                // 
                // fileListLabel
                // 
                this.fileListLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.fileListLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
                this.fileListLabel.DoNotChangeFont = false;
                this.fileListLabel.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(122848), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.fileListLabel.ForeColor = System.Drawing.Color.Black;
                this.fileListLabel.Location = new System.Drawing.Point(169, 411);
                this.fileListLabel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(122862);
                this.fileListLabel.Size = new System.Drawing.Size(432, 39);
                this.fileListLabel.TabIndex = 50;
                this.fileListLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(122882);
                this.fileListLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                // 
                // pathLabel
                // 
                this.pathLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.pathLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
                this.pathLabel.DoNotChangeFont = false;
                this.pathLabel.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(123064), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.pathLabel.ForeColor = System.Drawing.Color.Black;
                this.pathLabel.Location = new System.Drawing.Point(169, 427);
                this.pathLabel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(123078);
                this.pathLabel.Size = new System.Drawing.Size(432, 20);
                this.pathLabel.TabIndex = 51;
                this.pathLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(123098);
                this.pathLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                // 
                // folderLabel
                // 
                this.folderLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.folderLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
                this.folderLabel.DoNotChangeFont = false;
                this.folderLabel.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(123132), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.folderLabel.ForeColor = System.Drawing.Color.Black;
                this.folderLabel.Location = new System.Drawing.Point(169, 380);
                this.folderLabel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(123146);
                this.folderLabel.Size = new System.Drawing.Size(432, 20);
                this.folderLabel.TabIndex = 49;
                this.folderLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(123166);
                this.folderLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                // 
                // rangeHeaderLabel
                // 
                this.rangeHeaderLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
                this.rangeHeaderLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
                this.rangeHeaderLabel.DoNotChangeFont = false;
                this.rangeHeaderLabel.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(123298), 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                this.rangeHeaderLabel.ForeColor = System.Drawing.Color.Black;
                this.rangeHeaderLabel.Location = new System.Drawing.Point(169, 362);
                this.rangeHeaderLabel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(123312);
                this.rangeHeaderLabel.Size = new System.Drawing.Size(432, 20);
                this.rangeHeaderLabel.TabIndex = 48;
                this.rangeHeaderLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(123332);
                this.rangeHeaderLabel.TextAlign = System.Drawing.ContentAlignment.TopCenter;
                // 
                // errorPictureBox
                // 
                this.errorPictureBox.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
                this.errorPictureBox.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
                this.errorPictureBox.Dock = System.Windows.Forms.DockStyle.Top;
                this.errorPictureBox.Location = new System.Drawing.Point(0, 0);
                this.errorPictureBox.Margin = new System.Windows.Forms.Padding(10);
                this.errorPictureBox.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(123484);
                this.errorPictureBox.Size = new System.Drawing.Size(770, 350);
                this.errorPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
                this.errorPictureBox.TabIndex = 47;
                this.errorPictureBox.TabStop = false;
                // 
                // emptyStatePanel
                // 
                this.emptyStatePanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(234)))), ((int)(((byte)(208)))), ((int)(((byte)(152)))));
                this.emptyStatePanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.emptyStatePanel.Location = new System.Drawing.Point(10, 10);
                this.emptyStatePanel.Margin = new System.Windows.Forms.Padding(15);
                this.emptyStatePanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(123524);
                this.emptyStatePanel.Padding = new System.Windows.Forms.Padding(3);
                this.emptyStatePanel.Size = new System.Drawing.Size(770, 589);
                this.emptyStatePanel.TabIndex = 43;
                this.emptyStatePanel.Visible = false;
                // 
                // progressPanel
                // 
                this.progressPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(230)))));
                this.progressPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.progressPanel.Location = new System.Drawing.Point(10, 10);
                this.progressPanel.Margin = new System.Windows.Forms.Padding(5);
                this.progressPanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(123562);
                this.progressPanel.Padding = new System.Windows.Forms.Padding(5);
                this.progressPanel.Size = new System.Drawing.Size(770, 589);
                this.progressPanel.TabIndex = 0;
                // 
                // bodyPanel
                // 
                this.bodyPanel.Controls.Add(this.refreshButton);
                this.bodyPanel.Controls.Add(this.headerBanner);
                this.bodyPanel.Controls.Add(this.titleHeaderLabel);
                this.bodyPanel.Dock = System.Windows.Forms.DockStyle.Fill;
                this.bodyPanel.Location = new System.Drawing.Point(0, 0);
                this.bodyPanel.Margin = new System.Windows.Forms.Padding(0);
                this.bodyPanel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(123580);
                this.bodyPanel.Size = new System.Drawing.Size(1051, 50);
                this.bodyPanel.TabIndex = 2;
                // 
                // refreshButton
                // 
                this.refreshButton.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
                this.refreshButton.ButtonBackGroundImage = null;
                this.refreshButton.ButtonDisableImage = null;
                this.refreshButton.ButtonEnabled = true;
                this.refreshButton.ButtonText = null;
                this.refreshButton.ButtonTextFont = null;
                this.refreshButton.Cursor = System.Windows.Forms.Cursors.Hand;
                this.refreshButton.IsDefault = false;
                this.refreshButton.Location = new System.Drawing.Point(11, 6);
                this.refreshButton.MousePointer = TA.CustomControls.AACommandButton.MouseSymbol.Hand;
                this.refreshButton.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(123596);
                this.refreshButton.Size = new System.Drawing.Size(122, 36);
                this.refreshButton.TabIndex = 2;
                this.refreshButton.ToolTip = "";
                this.refreshButton.UseVisualStyleBackColor = false;
                this.refreshButton.OnButtonClick += new System.EventHandler(this.OnClearClick);
                // 
                // headerBanner
                // 
                this.headerBanner.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
                this.headerBanner.Dock = System.Windows.Forms.DockStyle.Fill;
                this.headerBanner.ExampleVisible = true;
                this.headerBanner.HeaderText = ResourceStrings.MemoryAccessor.DecryptStringBlock(123624);
                this.headerBanner.HelpIndexExample = 0;
                this.headerBanner.HelpIndexHowToUse = 0;
                this.headerBanner.HelpIndexRounded = 3032;
                this.headerBanner.HowToUseVisible = true;
                this.headerBanner.Location = new System.Drawing.Point(0, 0);
                this.headerBanner.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(123650);
                this.headerBanner.RoundedHelp = true;
                this.headerBanner.Size = new System.Drawing.Size(1051, 48);
                this.headerBanner.TabIndex = 3;
                this.headerBanner.VersionText = null;
                this.headerBanner.VersionTextVisible = false;
                // 
                // titleHeaderLabel
                // 
                this.titleHeaderLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
                this.titleHeaderLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
                this.titleHeaderLabel.Dock = System.Windows.Forms.DockStyle.Bottom;
                this.titleHeaderLabel.DoNotChangeFont = false;
                this.titleHeaderLabel.Font = new System.Drawing.Font(ResourceStrings.MemoryAccessor.DecryptStringBlock(123684), 8F);
                this.titleHeaderLabel.ForeColor = System.Drawing.Color.Black;
                this.titleHeaderLabel.Location = new System.Drawing.Point(0, 48);
                this.titleHeaderLabel.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(123698);
                this.titleHeaderLabel.Size = new System.Drawing.Size(1051, 2);
                this.titleHeaderLabel.TabIndex = 0;
                this.titleHeaderLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(123718);
                // 
                // frmReports
                // 
                this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
                this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(210)))), ((int)(((byte)(210)))), ((int)(((byte)(190)))));
                this.ClientSize = new System.Drawing.Size(1051, 684);
                this.Controls.Add(this.mainLayoutPanel);
                this.Controls.Add(this.helpButton);
                this.Controls.Add(this.mainMenu);
                this.MainMenuStrip = this.mainMenu;
                this.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(123738);
                this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
                this.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(123762);
                this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OnFormClosed);
                this.Load += new System.EventHandler(this.OnFormLoad);
                this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnFormKeyDown);
                this.inputPanel.ResumeLayout(false);
                this.inputPanel.PerformLayout();
                this.dateRangePanel.ResumeLayout(false);
                this.dateRangePanel.PerformLayout();
                this.filterPanel.ResumeLayout(false);
                this.filterPanel.PerformLayout();
                this.buttonFlowPanel.ResumeLayout(false);
                this.footerPanel.ResumeLayout(false);
                this.footerPanel.PerformLayout();
                this.buttonPanel.ResumeLayout(false);
                this.buttonPanel.PerformLayout();
                this.contentPanel.ResumeLayout(false);
                this.mainMenu.ResumeLayout(false);
                this.mainMenu.PerformLayout();
                this.mainLayoutPanel.ResumeLayout(false);
                this.optionsLayoutPanel.ResumeLayout(false);
                this.headerPanel.ResumeLayout(false);
                this.chartHostPanel.ResumeLayout(false);
                this.innerPanel.ResumeLayout(false);
                this.detailsLayoutPanel.ResumeLayout(false);
                this.logoPanel.ResumeLayout(false);
                this.logoPanel.PerformLayout();
                ((System.ComponentModel.ISupportInitialize)(this.logoPictureBox)).EndInit();
                this.errorPanel.ResumeLayout(false);
                ((System.ComponentModel.ISupportInitialize)(this.errorPictureBox)).EndInit();
                this.bodyPanel.ResumeLayout(false);
                this.ResumeLayout(false);
            }
        }
    }
}
