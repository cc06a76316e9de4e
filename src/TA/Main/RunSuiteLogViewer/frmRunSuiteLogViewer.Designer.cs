namespace TA.Main.RunSuiteLogViewer
{
    partial class frmRunSuiteLogViewer
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.btnClose = new TA.CustomControls.AACommandButton();
            this.pnlTestEntries = new TA.CustomControls.AAPanel();
            this.lvTestEntries = new TA.CustomControls.AAListView();
            this.imageList = new System.Windows.Forms.ImageList(this.components);
            this.pnlSummary = new TA.CustomControls.AAPanel();
            this.lblBrowserType = new TA.CustomControls.AALabel();
            this.lblBrowserTypeCaption = new TA.CustomControls.AALabel();
            this.lblNotRun = new TA.CustomControls.AALabel();
            this.lblNotRunCaption = new TA.CustomControls.AALabel();
            this.lblDisabled = new TA.CustomControls.AALabel();
            this.lblDisabledCaption = new TA.CustomControls.AALabel();
            this.lblStartTimeCaption = new TA.CustomControls.AALabel();
            this.lblStartTime = new TA.CustomControls.AALabel();
            this.lblEndTimeCaption = new TA.CustomControls.AALabel();
            this.lblEndTime = new TA.CustomControls.AALabel();
            this.lblTestsCaption = new TA.CustomControls.AALabel();
            this.lblTotalCaption = new TA.CustomControls.AALabel();
            this.lblTotal = new TA.CustomControls.AALabel();
            this.lblPassedCaption = new TA.CustomControls.AALabel();
            this.lblPassed = new TA.CustomControls.AALabel();
            this.lblFailedCaption = new TA.CustomControls.AALabel();
            this.lblFailed = new TA.CustomControls.AALabel();
            this.pnlFile = new TA.CustomControls.AAPanel();
            this.txtFilePath = new TA.CustomControls.AATextBox();
            this.lblFileCaption = new TA.CustomControls.AALabel();
            this.btnChoose = new TA.CustomControls.AACommandButton();
            this.headerPanel = new TA.CustomControls.AAHeaderPanel();
            this.pnlTestEntries.SuspendLayout();
            this.pnlSummary.SuspendLayout();
            this.pnlFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(210, 210, 190);
            this.btnClose.ButtonBackGroundImage = null;
            this.btnClose.ButtonDisableImage = null;
            this.btnClose.ButtonEnabled = true;
            this.btnClose.ButtonText = "Close";
            this.btnClose.ButtonTextFont = null;
            this.btnClose.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnClose.IsDefault = false;
            this.btnClose.Location = new System.Drawing.Point(549, 527);
            this.btnClose.MousePointer = TA.CustomControls.AACommandButton.MouseSymbol.Default;
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(58, 21);
            this.btnClose.TabIndex = 20;
            this.btnClose.Text = "Close";
            this.btnClose.ToolTip = "";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.OnButtonClick += new System.EventHandler(this.btnClose_Click);
            // 
            // pnlTestEntries
            // 
            this.pnlTestEntries.BackColor = System.Drawing.Color.FromArgb(210, 210, 190);
            this.pnlTestEntries.Controls.Add(this.lvTestEntries);
            this.pnlTestEntries.InnerPanelColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.pnlTestEntries.IsRoundedPanel = true;
            this.pnlTestEntries.Location = new System.Drawing.Point(5, 159);
            this.pnlTestEntries.Name = "pnlTestEntries";
            this.pnlTestEntries.OuterBorderColor = System.Drawing.Color.FromArgb(190, 190, 160);
            this.pnlTestEntries.Size = new System.Drawing.Size(604, 362);
            this.pnlTestEntries.TabIndex = 7;
            this.pnlTestEntries.XPosition = 3;
            this.pnlTestEntries.YPosition = 3;
            // 
            // lvTestEntries
            // 
            this.lvTestEntries.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lvTestEntries.GridLines = true;
            this.lvTestEntries.Location = new System.Drawing.Point(12, 12);
            this.lvTestEntries.Name = "lvTestEntries";
            this.lvTestEntries.OwnerDraw = true;
            this.lvTestEntries.Size = new System.Drawing.Size(581, 338);
            this.lvTestEntries.SmallImageList = this.imageList;
            this.lvTestEntries.TabIndex = 0;
            this.lvTestEntries.UseCompatibleStateImageBehavior = false;
            this.lvTestEntries.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.lvTestEntries_ColumnClick);
            this.lvTestEntries.ColumnWidthChanging += new System.Windows.Forms.ColumnWidthChangingEventHandler(this.lvTestEntries_ColumnWidthChanging);
            this.lvTestEntries.DrawColumnHeader += new System.Windows.Forms.DrawListViewColumnHeaderEventHandler(this.lvTestEntries_DrawColumnHeader);
            this.lvTestEntries.DrawSubItem += new System.Windows.Forms.DrawListViewSubItemEventHandler(this.lvTestEntries_DrawSubItem);
            this.lvTestEntries.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvTestEntries_ItemSelectionChanged);
            this.lvTestEntries.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.lvTestEntries_MouseDoubleClick);
            // 
            // imageList
            // 
            this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // pnlSummary
            // 
            this.pnlSummary.BackColor = System.Drawing.Color.FromArgb(210, 210, 190);
            this.pnlSummary.Controls.Add(this.lblFailed);
            this.pnlSummary.Controls.Add(this.lblFailedCaption);
            this.pnlSummary.Controls.Add(this.lblPassed);
            this.pnlSummary.Controls.Add(this.lblPassedCaption);
            this.pnlSummary.Controls.Add(this.lblTotal);
            this.pnlSummary.Controls.Add(this.lblTotalCaption);
            this.pnlSummary.Controls.Add(this.lblTestsCaption);
            this.pnlSummary.Controls.Add(this.lblEndTime);
            this.pnlSummary.Controls.Add(this.lblEndTimeCaption);
            this.pnlSummary.Controls.Add(this.lblStartTime);
            this.pnlSummary.Controls.Add(this.lblStartTimeCaption);
            this.pnlSummary.Controls.Add(this.lblDisabledCaption);
            this.pnlSummary.Controls.Add(this.lblDisabled);
            this.pnlSummary.Controls.Add(this.lblNotRunCaption);
            this.pnlSummary.Controls.Add(this.lblNotRun);
            this.pnlSummary.Controls.Add(this.lblBrowserTypeCaption);
            this.pnlSummary.Controls.Add(this.lblBrowserType);
            this.pnlSummary.InnerPanelColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.pnlSummary.IsRoundedPanel = true;
            this.pnlSummary.Location = new System.Drawing.Point(5, 83);
            this.pnlSummary.Name = "pnlSummary";
            this.pnlSummary.OuterBorderColor = System.Drawing.Color.FromArgb(190, 190, 160);
            this.pnlSummary.Size = new System.Drawing.Size(604, 73);
            this.pnlSummary.TabIndex = 6;
            this.pnlSummary.XPosition = 3;
            this.pnlSummary.YPosition = 3;
            // 
            // lblBrowserType
            // 
            this.lblBrowserType.AutoSize = true;
            this.lblBrowserType.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblBrowserType.DoNotChangeFont = true;
            this.lblBrowserType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblBrowserType.ForeColor = System.Drawing.Color.Black;
            this.lblBrowserType.Location = new System.Drawing.Point(111, 10);
            this.lblBrowserType.Name = "lblBrowserType";
            this.lblBrowserType.Size = new System.Drawing.Size(41, 13);
            this.lblBrowserType.TabIndex = 18;
            this.lblBrowserType.Text = "N/A";
            // 
            // lblBrowserTypeCaption
            // 
            this.lblBrowserTypeCaption.AutoSize = true;
            this.lblBrowserTypeCaption.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblBrowserTypeCaption.DoNotChangeFont = true;
            this.lblBrowserTypeCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBrowserTypeCaption.ForeColor = System.Drawing.Color.FromArgb(90, 51, 8);
            this.lblBrowserTypeCaption.Location = new System.Drawing.Point(13, 10);
            this.lblBrowserTypeCaption.Name = "lblBrowserTypeCaption";
            this.lblBrowserTypeCaption.Size = new System.Drawing.Size(90, 13);
            this.lblBrowserTypeCaption.TabIndex = 17;
            this.lblBrowserTypeCaption.Text = "Browser Type:";
            // 
            // lblNotRun
            // 
            this.lblNotRun.AutoSize = true;
            this.lblNotRun.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblNotRun.DoNotChangeFont = true;
            this.lblNotRun.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblNotRun.ForeColor = System.Drawing.Color.Black;
            this.lblNotRun.Location = new System.Drawing.Point(530, 30);
            this.lblNotRun.Name = "lblNotRun";
            this.lblNotRun.Size = new System.Drawing.Size(13, 13);
            this.lblNotRun.TabIndex = 16;
            this.lblNotRun.Text = "0";
            // 
            // lblNotRunCaption
            // 
            this.lblNotRunCaption.AutoSize = true;
            this.lblNotRunCaption.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblNotRunCaption.DoNotChangeFont = true;
            this.lblNotRunCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblNotRunCaption.ForeColor = System.Drawing.Color.Black;
            this.lblNotRunCaption.Location = new System.Drawing.Point(477, 30);
            this.lblNotRunCaption.Name = "lblNotRunCaption";
            this.lblNotRunCaption.Size = new System.Drawing.Size(56, 13);
            this.lblNotRunCaption.TabIndex = 15;
            this.lblNotRunCaption.Text = "Not Run:";
            // 
            // lblDisabled
            // 
            this.lblDisabled.AutoSize = true;
            this.lblDisabled.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblDisabled.DoNotChangeFont = true;
            this.lblDisabled.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblDisabled.ForeColor = System.Drawing.Color.Black;
            this.lblDisabled.Location = new System.Drawing.Point(529, 10);
            this.lblDisabled.Name = "lblDisabled";
            this.lblDisabled.Size = new System.Drawing.Size(13, 13);
            this.lblDisabled.TabIndex = 14;
            this.lblDisabled.Text = "0";
            // 
            // lblDisabledCaption
            // 
            this.lblDisabledCaption.AutoSize = true;
            this.lblDisabledCaption.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblDisabledCaption.DoNotChangeFont = true;
            this.lblDisabledCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblDisabledCaption.ForeColor = System.Drawing.Color.Black;
            this.lblDisabledCaption.Location = new System.Drawing.Point(477, 10);
            this.lblDisabledCaption.Name = "lblDisabledCaption";
            this.lblDisabledCaption.Size = new System.Drawing.Size(54, 13);
            this.lblDisabledCaption.TabIndex = 13;
            this.lblDisabledCaption.Text = "Disabled:";
            // 
            // lblStartTimeCaption
            // 
            this.lblStartTimeCaption.AutoSize = true;
            this.lblStartTimeCaption.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblStartTimeCaption.DoNotChangeFont = true;
            this.lblStartTimeCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblStartTimeCaption.ForeColor = System.Drawing.Color.FromArgb(90, 51, 8);
            this.lblStartTimeCaption.Location = new System.Drawing.Point(13, 30);
            this.lblStartTimeCaption.Name = "lblStartTimeCaption";
            this.lblStartTimeCaption.Size = new System.Drawing.Size(73, 13);
            this.lblStartTimeCaption.TabIndex = 2;
            this.lblStartTimeCaption.Text = "Start Time:";
            // 
            // lblStartTime
            // 
            this.lblStartTime.AutoSize = true;
            this.lblStartTime.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblStartTime.DoNotChangeFont = true;
            this.lblStartTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblStartTime.ForeColor = System.Drawing.Color.Black;
            this.lblStartTime.Location = new System.Drawing.Point(89, 30);
            this.lblStartTime.Name = "lblStartTime";
            this.lblStartTime.Size = new System.Drawing.Size(41, 13);
            this.lblStartTime.TabIndex = 3;
            this.lblStartTime.Text = "N/A";
            // 
            // lblEndTimeCaption
            // 
            this.lblEndTimeCaption.AutoSize = true;
            this.lblEndTimeCaption.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblEndTimeCaption.DoNotChangeFont = true;
            this.lblEndTimeCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblEndTimeCaption.ForeColor = System.Drawing.Color.FromArgb(90, 51, 8);
            this.lblEndTimeCaption.Location = new System.Drawing.Point(13, 49);
            this.lblEndTimeCaption.Name = "lblEndTimeCaption";
            this.lblEndTimeCaption.Size = new System.Drawing.Size(70, 13);
            this.lblEndTimeCaption.TabIndex = 4;
            this.lblEndTimeCaption.Text = "End Time:";
            // 
            // lblEndTime
            // 
            this.lblEndTime.AutoSize = true;
            this.lblEndTime.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblEndTime.DoNotChangeFont = true;
            this.lblEndTime.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblEndTime.ForeColor = System.Drawing.Color.Black;
            this.lblEndTime.Location = new System.Drawing.Point(89, 49);
            this.lblEndTime.Name = "lblEndTime";
            this.lblEndTime.Size = new System.Drawing.Size(41, 13);
            this.lblEndTime.TabIndex = 5;
            this.lblEndTime.Text = "N/A";
            // 
            // lblTestsCaption
            // 
            this.lblTestsCaption.AutoSize = true;
            this.lblTestsCaption.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblTestsCaption.DoNotChangeFont = true;
            this.lblTestsCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTestsCaption.ForeColor = System.Drawing.Color.FromArgb(90, 51, 8);
            this.lblTestsCaption.Location = new System.Drawing.Point(280, 10);
            this.lblTestsCaption.Name = "lblTestsCaption";
            this.lblTestsCaption.Size = new System.Drawing.Size(41, 13);
            this.lblTestsCaption.TabIndex = 6;
            this.lblTestsCaption.Text = "Tests";
            // 
            // lblTotalCaption
            // 
            this.lblTotalCaption.AutoSize = true;
            this.lblTotalCaption.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblTotalCaption.DoNotChangeFont = true;
            this.lblTotalCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblTotalCaption.ForeColor = System.Drawing.Color.Black;
            this.lblTotalCaption.Location = new System.Drawing.Point(334, 10);
            this.lblTotalCaption.Name = "lblTotalCaption";
            this.lblTotalCaption.Size = new System.Drawing.Size(38, 13);
            this.lblTotalCaption.TabIndex = 7;
            this.lblTotalCaption.Text = "Total:";
            // 
            // lblTotal
            // 
            this.lblTotal.AutoSize = true;
            this.lblTotal.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblTotal.DoNotChangeFont = true;
            this.lblTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblTotal.ForeColor = System.Drawing.Color.Black;
            this.lblTotal.Location = new System.Drawing.Point(371, 10);
            this.lblTotal.Name = "lblTotal";
            this.lblTotal.Size = new System.Drawing.Size(13, 13);
            this.lblTotal.TabIndex = 8;
            this.lblTotal.Text = "0";
            // 
            // lblPassedCaption
            // 
            this.lblPassedCaption.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblPassedCaption.DoNotChangeFont = true;
            this.lblPassedCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblPassedCaption.ForeColor = System.Drawing.Color.Black;
            this.lblPassedCaption.Location = new System.Drawing.Point(400, 10);
            this.lblPassedCaption.Name = "lblPassedCaption";
            this.lblPassedCaption.Size = new System.Drawing.Size(49, 14);
            this.lblPassedCaption.TabIndex = 9;
            this.lblPassedCaption.Text = "Passed:";
            // 
            // lblPassed
            // 
            this.lblPassed.AutoSize = true;
            this.lblPassed.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblPassed.DoNotChangeFont = true;
            this.lblPassed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblPassed.ForeColor = System.Drawing.Color.Black;
            this.lblPassed.Location = new System.Drawing.Point(447, 10);
            this.lblPassed.Name = "lblPassed";
            this.lblPassed.Size = new System.Drawing.Size(13, 13);
            this.lblPassed.TabIndex = 10;
            this.lblPassed.Text = "0";
            // 
            // lblFailedCaption
            // 
            this.lblFailedCaption.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblFailedCaption.DoNotChangeFont = true;
            this.lblFailedCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblFailedCaption.ForeColor = System.Drawing.Color.Black;
            this.lblFailedCaption.Location = new System.Drawing.Point(400, 30);
            this.lblFailedCaption.Name = "lblFailedCaption";
            this.lblFailedCaption.Size = new System.Drawing.Size(49, 14);
            this.lblFailedCaption.TabIndex = 11;
            this.lblFailedCaption.Text = "Failed:";
            // 
            // lblFailed
            // 
            this.lblFailed.AutoSize = true;
            this.lblFailed.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblFailed.DoNotChangeFont = true;
            this.lblFailed.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.lblFailed.ForeColor = System.Drawing.Color.Black;
            this.lblFailed.Location = new System.Drawing.Point(447, 30);
            this.lblFailed.Name = "lblFailed";
            this.lblFailed.Size = new System.Drawing.Size(13, 13);
            this.lblFailed.TabIndex = 12;
            this.lblFailed.Text = "0";
            // 
            // pnlFile
            // 
            this.pnlFile.BackColor = System.Drawing.Color.FromArgb(210, 210, 190);
            this.pnlFile.Controls.Add(this.btnChoose);
            this.pnlFile.Controls.Add(this.lblFileCaption);
            this.pnlFile.Controls.Add(this.txtFilePath);
            this.pnlFile.InnerPanelColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.pnlFile.IsRoundedPanel = true;
            this.pnlFile.Location = new System.Drawing.Point(5, 37);
            this.pnlFile.Name = "pnlFile";
            this.pnlFile.OuterBorderColor = System.Drawing.Color.FromArgb(190, 190, 160);
            this.pnlFile.Size = new System.Drawing.Size(604, 43);
            this.pnlFile.TabIndex = 5;
            this.pnlFile.XPosition = 3;
            this.pnlFile.YPosition = 3;
            // 
            // txtFilePath
            // 
            this.txtFilePath.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.txtFilePath.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtFilePath.DoNotChangeFont = true;
            this.txtFilePath.EnableF2Support = true;
            this.txtFilePath.F2Form = null;
            this.txtFilePath.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtFilePath.ForeColor = System.Drawing.Color.Black;
            this.txtFilePath.Location = new System.Drawing.Point(71, 16);
            this.txtFilePath.Name = "txtFilePath";
            this.txtFilePath.ReadOnly = true;
            this.txtFilePath.Size = new System.Drawing.Size(362, 13);
            this.txtFilePath.TabIndex = 22;
            this.txtFilePath.ToolTip = "";
            // 
            // lblFileCaption
            // 
            this.lblFileCaption.AutoSize = true;
            this.lblFileCaption.BackColor = System.Drawing.Color.FromArgb(238, 238, 230);
            this.lblFileCaption.DoNotChangeFont = true;
            this.lblFileCaption.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFileCaption.ForeColor = System.Drawing.Color.Black;
            this.lblFileCaption.Location = new System.Drawing.Point(13, 16);
            this.lblFileCaption.Name = "lblFileCaption";
            this.lblFileCaption.Size = new System.Drawing.Size(56, 13);
            this.lblFileCaption.TabIndex = 0;
            this.lblFileCaption.Text = "Log File:";
            // 
            // btnChoose
            // 
            this.btnChoose.BackColor = System.Drawing.SystemColors.Control;
            this.btnChoose.ButtonBackGroundImage = null;
            this.btnChoose.ButtonDisableImage = null;
            this.btnChoose.ButtonEnabled = true;
            this.btnChoose.ButtonText = "Choose Log File";
            this.btnChoose.ButtonTextFont = null;
            this.btnChoose.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnChoose.IsDefault = false;
            this.btnChoose.Location = new System.Drawing.Point(482, 12);
            this.btnChoose.MousePointer = TA.CustomControls.AACommandButton.MouseSymbol.Default;
            this.btnChoose.Name = "btnChoose";
            this.btnChoose.Size = new System.Drawing.Size(112, 21);
            this.btnChoose.TabIndex = 23;
            this.btnChoose.Text = "Choose Log File";
            this.btnChoose.ToolTip = "";
            this.btnChoose.UseVisualStyleBackColor = false;
            this.btnChoose.OnButtonClick += new System.EventHandler(this.btnChoose_Click);
            // 
            // headerPanel
            // 
            this.headerPanel.BackColor = System.Drawing.Color.FromArgb(210, 210, 190);
            this.headerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.headerPanel.ExampleVisible = true;
            this.headerPanel.HeaderText = "Run Suite Log Viewer";
            this.headerPanel.HelpIndexExample = 0;
            this.headerPanel.HelpIndexHowToUse = 0;
            this.headerPanel.HelpIndexRounded = 5300;
            this.headerPanel.HowToUseVisible = true;
            this.headerPanel.Location = new System.Drawing.Point(0, 0);
            this.headerPanel.Name = "headerPanel";
            this.headerPanel.RoundedHelp = true;
            this.headerPanel.Size = new System.Drawing.Size(614, 37);
            this.headerPanel.TabIndex = 4;
            this.headerPanel.VersionText = null;
            this.headerPanel.VersionTextVisible = false;
            // 
            // frmRunSuiteLogViewer
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(210, 210, 190);
            this.ClientSize = new System.Drawing.Size(614, 558);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pnlTestEntries);
            this.Controls.Add(this.pnlSummary);
            this.Controls.Add(this.pnlFile);
            this.Controls.Add(this.headerPanel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRunSuiteLogViewer";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Run Suite Log Viewer";
            this.Load += new System.EventHandler(this.frmRunSuiteLogViewer_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmRunSuiteLogViewer_KeyDown);
            this.pnlTestEntries.ResumeLayout(false);
            this.pnlSummary.ResumeLayout(false);
            this.pnlSummary.PerformLayout();
            this.pnlFile.ResumeLayout(false);
            this.pnlFile.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private TA.CustomControls.AAPanel pnlTestEntries;
        private TA.CustomControls.AAListView lvTestEntries;
        private TA.CustomControls.AAPanel pnlSummary;
        private TA.CustomControls.AALabel lblStartTimeCaption;
        private TA.CustomControls.AALabel lblStartTime;
        private TA.CustomControls.AALabel lblEndTimeCaption;
        private TA.CustomControls.AALabel lblEndTime;
        private TA.CustomControls.AALabel lblTestsCaption;
        private TA.CustomControls.AALabel lblTotalCaption;
        private TA.CustomControls.AALabel lblTotal;
        private TA.CustomControls.AALabel lblPassedCaption;
        private TA.CustomControls.AALabel lblPassed;
        private TA.CustomControls.AALabel lblFailedCaption;
        private TA.CustomControls.AALabel lblFailed;
        private TA.CustomControls.AAPanel pnlFile;
        private TA.CustomControls.AALabel lblFileCaption;
        private TA.CustomControls.AAHeaderPanel headerPanel;
        private TA.CustomControls.AALabel lblNotRun;
        private TA.CustomControls.AALabel lblNotRunCaption;
        private TA.CustomControls.AALabel lblDisabled;
        private TA.CustomControls.AALabel lblDisabledCaption;
        private TA.CustomControls.AACommandButton btnClose;
        private TA.CustomControls.AATextBox txtFilePath;
        private TA.CustomControls.AACommandButton btnChoose;
        private System.Windows.Forms.ImageList imageList;
        private TA.CustomControls.AALabel lblBrowserType;
        private TA.CustomControls.AALabel lblBrowserTypeCaption;
    }
}
