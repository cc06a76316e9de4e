/*
 * Fills the details area of the log viewer form for the selected log entry and handles the form's
 * related events. UpdateDetails first hides and clears every detail control, then reveals notes,
 * error text, a property comparison grid, a collapsible help panel, a visual-log image and an
 * on-disk screenshot according to the entry's fields, restacking the lower controls and resizing
 * the form as it goes. The layout, image and screenshot helpers read lastRowIndex, which
 * UpdateDetails sets, so it must run before them. The remaining handlers open images in an outside
 * program, draw list headers, re-run filtering when a check box changes and export the log in a
 * chosen format.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using Automation.Common;
using Automation.Common.Configuration;
using Automation.Core.CommonFiles.VisualLog;
using System.Drawing.Imaging;
using TA.EditorX.UI;
using Automation.Core.CommonFiles.TestLog;
using TA.CustomControls;

namespace TA.Main.TestLogViewer
{
	public partial class frmTestLogViewer : Form
    {
        /// <summary>
        /// Rebuilds the details area from scratch for the selected row: every control it may show
        /// is hidden and emptied first, so nothing from the previous entry carries over. Any
        /// exception is logged, and the area stays in whatever state it had reached.
        /// </summary>
        private void UpdateDetails()
        {
            try
            {
                this.detailsGrid.Visible = false;
                this.detailsGrid.Rows.Clear();
                this.cellEditor.Visible = false;
                this.countLabel.Visible = false;
                this.errorCaptionLabel.Visible = false;
                this.errorLabel.Visible = false;
                this.descriptionTextBox.Visible = false;
                this.errorLabel.Text = "";
                this.descriptionTextBox.Text = "";
                this.eventDataTextBox.Text = "";
                this.screenshotViewer.Visible = false;
                this.screenshotViewer.BackgroundImage = null;
                this.detailsButton.Visible = false;
                this.labelMessage.Visible = false;
                this.labelCheckpoint.Visible = false;
                this.previewViewer.Visible = false;
                this.nextImageViewer.Visible = false;
				this.notesLabel.Visible = false;
				this.notesTextBox.Visible = false;
				this.notesTextBox.Text = "";
				this.overviewViewer.Visible = false;
                // Reset before the empty checks, so later helpers never read a stale row when
                // there is nothing to show.
                lastRowIndex = -1;
                if (entries == null || entries.Count == 0) { return; }

                if (this.logListView.Items.Count == 0) { return; }

                // The list view's selected position is used directly as an index into entries, so
                // both must stay in the same order. With nothing selected, the first entry is
                // shown.
                if (this.logListView.SelectedIndices.Count == 0)
                {
                    lastRowIndex = 0;
                }
                else
                {
                    lastRowIndex = this.logListView.SelectedIndices[0];
                }

                this.eventDataTextBox.Text = entries[lastRowIndex].EventData;
                TestLogActionType oType = GetActionType(lastRowIndex);
				
				// A warning shows the notes box and an icon in the overview viewer. This does not
				// depend on the error branch below, so both can show at once.
				if( !string.IsNullOrEmpty(  entries[lastRowIndex].Warning ) )
				{
					this.notesLabel.Visible = true;
					this.notesTextBox.Visible = true;
					this.notesTextBox.Text = entries[lastRowIndex].Warning;
					this.overviewViewer.Visible = true;
					this.overviewViewer.BackgroundImage = Routines.GetImage(Resource1.Eye_Triangle_Small);
				}

                // The error text goes into both the label and the description box. The screenshot
                // viewer is shown but gets an image only for the two fail types; otherwise it
                // stays empty from the reset.
                if (!string.IsNullOrEmpty(entries[lastRowIndex].Error))
                {
                    this.errorCaptionLabel.Visible = true;
                    this.descriptionTextBox.Visible = true;
                    this.errorLabel.Text = entries[lastRowIndex].Error;
                    this.descriptionTextBox.Text = entries[lastRowIndex].Error;
                    this.screenshotViewer.Visible = true;
                    if (oType.Equals(TestLogActionType.NormalFail))
                    {
                        this.screenshotViewer.BackgroundImage = Routines.GetImage(Resource1.Error_pic);
                    }
                    else if (oType.Equals(TestLogActionType.CheckpointFail))
                    {
                        this.screenshotViewer.BackgroundImage = Routines.GetImage(Resource1.Error_pic1);
                    }

                }

                // Checkpoint failures get the bug-report button and, for compare commands, the
                // property grid.
                if (oType.Equals(TestLogActionType.CheckpointFail))
                {
                    // A missing setting reads as "ENABLE"; only the options' "False" ("DISABLE")
                    // hides the button.
                    string value = ProductConfiguration.GetValue(ProductComponents.ObjectDefinition, "BugIssue", AAOptionEnums.ConfigureJira.ToString(), bool.TrueString) == bool.FalseString ? "DISABLE" : "ENABLE";

                    // The options keep "True" or "False" under this key.
                    if (value == "DISABLE" || value == "False")
                    {
                        this.detailsButton.Visible = false;
                    }
                    else
                    {
                        this.detailsButton.Visible = true;

                    }
                    // CommandName is lower-cased before comparing, so "Compare" and "COMPARE" both
                    // match. A null name throws and lands in the outer catch.
                    if (entries[lastRowIndex].CommandName.ToLower().Equals("compare"))
                    {

                        ShowObjectProperties(lastRowIndex);
                    }

                    // Rows exist only if ShowObjectProperties ran and the entry had properties. In
                    // that case the description is replaced by a fixed message, overwriting any
                    // error text set above.
                    if (this.detailsGrid.Rows.Count > 0)
                    {
                        this.detailsGrid.ClearSelection();
                        this.detailsGrid.Visible = true;
                        this.countLabel.Visible = true;
                        this.errorCaptionLabel.Visible = true;
                        this.descriptionTextBox.Visible = true;
                        this.screenshotViewer.Visible = true;
                        this.descriptionTextBox.Text = "The server terminated because of an exception";
                        this.screenshotViewer.BackgroundImage = Routines.GetImage(Resource1.Error_pic1);
                    }
                    else
                    {
                        this.detailsGrid.Visible = false;
                        this.countLabel.Visible = false;
                    }
                }

                // The help panel appears only when there is a tip and the entry is in the smart
                // group or is a compare-image command. Otherwise the panel is collapsed to zero
                // height and the controls below are pulled up to it.
                if (!string.IsNullOrEmpty(entries[lastRowIndex].SMARTTip))
                {
                    if (entries[lastRowIndex].Groupname.ToLower().Equals("smart mode")
                        || entries[lastRowIndex].CommandName.ToLower().Contains("compare image"))
                    {
                        this.detailPanel.Visible = true;
                        // Placed 3 pixels under the description box and aligned one pixel to the
                        // left of it.
                        this.detailPanel.Top = descriptionTextBox.Bottom + 3;
                        this.detailPanel.Width = 754;
                        detailPanel.Left = descriptionTextBox.Left - 1;
                        // Starts collapsed. LayoutSmartTip also restacks the controls below the
                        // panel and resizes the form.
                        LayoutSmartTip(false);
                    }
                    else
                    {
                        this.detailPanel.Visible = false;
                        this.detailPanel.Height = 0;
                        // Same restacking as the end of LayoutSmartTip, but without its 8-pixel
                        // gap, since the panel has no height here.
                        this.labelMessage.Top = labelCheckpoint.Top = detailPanel.Bottom;
                        this.nextImageViewer.Top = this.previewViewer.Top = this.labelMessage.Bottom + 3;
                        this.contentPanel.Height = previewViewer.Bottom + 10;
                        this.actionButton.Top = contentPanel.Bottom + 3;
                        this.Height = actionButton.Bottom + 35;

                    }
                }
                else
                {
                    this.detailPanel.Visible = false;
                    this.detailPanel.Height = 0;
                    this.labelMessage.Top = labelCheckpoint.Top = detailPanel.Bottom;
                    this.nextImageViewer.Top = this.previewViewer.Top = this.labelMessage.Bottom + 3;
                    this.contentPanel.Height = previewViewer.Bottom + 10;
                    this.actionButton.Top = contentPanel.Bottom + 3;
                    this.Height = actionButton.Bottom + 35;
                }

                // A standard-mode image compare that has properties stops here, so its visual
                // image and screenshot stay hidden from the reset.
                if (entries[lastRowIndex].Groupname.ToLower().Equals("standard mode")
                    && entries[lastRowIndex].CommandName.ToLower().Equals("compare image")
                    && entries[lastRowIndex].ObjectProperties.Count > 0)
                {
                    return;
                }

                // Both helpers read lastRowIndex, which is set by this point.
                UpdateVisualImage();
                UpdateScreenshot();
            }
            catch (Exception e)
            {
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, e.Message, System.String.Empty, e);
            }
        }

        /// <summary>
        /// to expand or collapse the smart tip panel
        /// </summary>
        private void LayoutSmartTip(bool isExpand)
        {
            // Expanded, the panel grows to hold the tip text, with the hint label under its right
            // edge. Collapsed, it is only as tall as its caption.
            if (isExpand)
            {
                // This first height is overwritten at the end of the branch once the inner panel's
                // size is known.
                this.detailPanel.Height = this.processLabel.Top + this.processLabel.Height;
                this.m_panelSmart.Width = detailPanel.Width - 20;
                this.m_panelSmart.Top = this.processLabel.Height + 2;
                descriptionBox.Text = entries[lastRowIndex].SMARTTip;
                descriptionBox.Top = 28;
                this.descriptionBox.Width = this.m_panelSmart.Width - descriptionBox.Left - 15;
                hintLabel.Top = this.descriptionBox.Top + this.descriptionBox.Height + 1;
                hintLabel.Left = this.m_panelSmart.Width - hintLabel.Width - 5;
                // Heights are built top-down: the description box, the hint 1 pixel below it, then
                // 5 pixels of padding. The outer panel ends where the inner one does.
                this.m_panelSmart.Height = hintLabel.Top + hintLabel.Height + 5;
                this.detailPanel.Height = m_panelSmart.Top + m_panelSmart.Height;
            }
            else
            {
                this.detailPanel.Height = this.processLabel.Top + this.processLabel.Height;
                this.processLabel.Text = "Smart Help";
            }
            // Shared tail: each control is stacked under the one above it. For example, a panel
            // bottom of 100 puts both labels at 108, and the form ends 35 pixels below the action
            // button.
            this.labelMessage.Top = labelCheckpoint.Top = detailPanel.Bottom + 8;
            this.nextImageViewer.Top = this.previewViewer.Top = this.labelMessage.Bottom + 3;
            this.contentPanel.Height = previewViewer.Bottom + 10;
            this.actionButton.Top = contentPanel.Bottom + 3;
            this.Height = actionButton.Bottom + 35;
        }

        /// <summary>
        /// Shows the expected image only when a path can be built and the file exists. The path is
        /// kept in Tag so OpenScreenshotClick can reopen it.
        /// </summary>
        private void UpdateScreenshot()
        {
            string sExpectedImg = GetScreenshotPath(lastRowIndex);
            if (!string.IsNullOrEmpty(sExpectedImg) && File.Exists(sExpectedImg))
            {
                this.labelCheckpoint.Visible = true;
                this.nextImageViewer.Visible = true;
                nextImageViewer.Tag = sExpectedImg;
                this.nextImageViewer.BackgroundImage = LoadImage(sExpectedImg);
            }
            else { this.labelCheckpoint.Visible = false; this.nextImageViewer.Visible = false; }
        }

        /// <summary>
        /// to get SmartFilter image path based on ID
        /// </summary>
        private string GetScreenshotPath(int index)
        {
            // Derives the smart filter folder from the log file's folder: everything from the last
            // "Running" onward is dropped, and "Testcases" becomes "SmartFilters". For example,
            // C:\P\Testcases\T1\Running\R1 gives C:\P\SmartFilters\T1\, and the record image id is
            // appended to that. A path without "Running" or "Testcases" makes Substring throw,
            // which returns an empty string.
            try
            {
                if (string.IsNullOrEmpty(logFilePath)) { return ""; }
                if (string.IsNullOrEmpty(entries[index].RecordImageId)) { return ""; }
                string sPath = Path.GetDirectoryName(logFilePath);
                sPath = sPath.Substring(0, sPath.LastIndexOf("Running"));
                sPath = sPath.Replace("Testcases", "SmartFilters");

                string sSmartFilters = sPath;
                // The folder name is cut out and put back whole, so the path keeps every folder.
                sSmartFilters = sSmartFilters.Substring(0, sSmartFilters.IndexOf(@"SmartFilters"));
                sSmartFilters += @"SmartFilters";
                sSmartFilters += sPath.Substring(sPath.IndexOf(@"SmartFilters") + @"SmartFilters".Length);

                string sFilterId = entries[index].RecordImageId;
                // Only a leading separator is dropped.
                if (sFilterId.StartsWith(Path.DirectorySeparatorChar.ToString()))
                {
                    sFilterId = sFilterId.Substring(1);
                }

                // Path.Combine returns the second part alone when it is rooted, which is why a
                // leading separator was stripped above.
                sPath = Path.Combine(sSmartFilters, sFilterId);
                return sPath;
            }
            catch (Exception)
            {
                return "";
            }
        }

        /// <summary>
        /// convert an image to bytes
        /// </summary>
        public byte[] imageToByteArray(Image image)
        {
            // Always encodes as JPEG, whatever the source format was, so the bytes are lossy.
            MemoryStream ms = new MemoryStream();
            image.Save(ms, System.Drawing.Imaging.ImageFormat.Jpeg);
            return ms.ToArray();
        }

        private void UpdateVisualImage()
        {
            // The image comes from the loaded visual log, matched by line number. The line number
            // goes into Tag so OpenVisualImageClick can look the image up again.
            Image oImg = FindVisualImage(entries[lastRowIndex].LineNo);
            if (oImg != null)
            {
                this.labelMessage.Visible = true;
                this.previewViewer.Visible = true;
                previewViewer.Tag = entries[lastRowIndex].LineNo;
                this.previewViewer.BackgroundImage = oImg;
            }
            else
            {
                this.labelMessage.Visible = false;
                this.previewViewer.Visible = false;

            }
        }

        private Image FindVisualImage(string lineNo)
        {
            try
            {
                // Without a log file or a line number, null is returned without searching, so no
                // preview is shown.
                if (string.IsNullOrEmpty(logFilePath)) { return null; }
                if (string.IsNullOrEmpty(lineNo)) { return null; }

                Image oImage = null;
                // The first log whose LineNumber equals lineNo wins. If none matches, null is
                // returned and the preview stays hidden.
                foreach (VisualLog oVisualLog in visualLog.Logs)
                {
                    if (oVisualLog.LineNumber.Equals("" + lineNo + ""))
                    {
                        oImage = oVisualLog.VisualImage;
                        break;
                    }
                }
                return oImage;
            }
            catch (Exception e)
            {
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, e.Message, System.String.Empty, e);
                return null;
            }
        }

        private void ShowObjectProperties(int index)
        {
            try
            {
                // iIndex is 1-based: it addresses row iIndex - 1 and ends at the property count
                // plus one, which the sizing below uses.
                int iIndex = 1;
                string expValue = "", actValue = "";
                detailsGrid.Rows.Clear();
                this.countLabel.SendToBack();
                this.detailsGrid.BringToFront();
                // Rows are added first so each property can be written by position in the loop
                // below.
                for (int i = 0; i < entries[index].ObjectProperties.Count; i++)
                {
                    detailsGrid.Rows.Add();
                }
                foreach (ObjectProperty item in entries[index].ObjectProperties)
                {
                    ListViewItem listViewItem = new ListViewItem(item.Name);
                    listViewItem.SubItems.Add(item.ExpectedValue);
                    listViewItem.SubItems.Add(item.Value);


                    expValue = actValue = string.Empty;
                    // Empty values become a run of spaces, so every cell and its tooltip has some
                    // text.
                    expValue = (string.IsNullOrEmpty(item.ExpectedValue)) ? "         " : item.ExpectedValue;
                    actValue = (string.IsNullOrEmpty(item.Value)) ? "         " : item.Value;

                    detailsGrid.Rows[iIndex - 1].Cells[0].Value = item.Name;
                    detailsGrid.Rows[iIndex - 1].Cells[1].Value = expValue;
                    detailsGrid.Rows[iIndex - 1].Cells[2].Value = actValue;
                    detailsGrid.Rows[iIndex - 1].Cells[1].ToolTipText = expValue;
                    detailsGrid.Rows[iIndex - 1].Cells[2].ToolTipText = actValue;

                    iIndex++;
                }
                // The grid height is iIndex times 18 while that plus 2 stays under 174. For
                // example, 3 properties give iIndex 4 and a height of 72. With 9 properties,
                // iIndex is 10, and 180 + 2 is not under 174, so the height is capped at 174 and
                // the columns narrow to 319.
                int maxheight = 174;
                int newheight = 18;
                if ((iIndex * newheight) + 2 < maxheight)
                {
                    this.detailsGrid.Height = iIndex * newheight;
                    this.countLabel.Height = (iIndex * newheight) + 2;
                    this.detailsGrid.Columns[1].Width = 328;
                    this.detailsGrid.Columns[2].Width = 327;
                }
                else
                {
                    this.detailsGrid.Height = maxheight;
                    this.countLabel.Height = maxheight+2;
                    this.detailsGrid.Columns[1].Width = 319;
                    this.detailsGrid.Columns[2].Width = 319;

                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns null for an empty path or a missing file. Image.FromFile keeps the file locked
        /// for as long as the image is alive.
        /// </summary>
        private System.Drawing.Image LoadImage(string imgPath)
        {
            if (string.IsNullOrEmpty(imgPath))
            {
                return null;
            }
            if (File.Exists(imgPath))
            {
                return System.Drawing.Image.FromFile(imgPath);
            }
            return null;
        }

        private void OpenVisualImageClick(object sender, EventArgs e)
        {
            try
            {
                // Writes the image to a fixed name in the temp folder, replacing any earlier copy,
                // then starts a process on that file so the system's associated program opens it.
                // All errors are ignored.
                string sTemp = Path.GetTempPath();
                Image objImage = FindVisualImage(previewViewer.Tag.ToString());
                if (objImage != null)
                {
                    if (File.Exists(sTemp + "ActualImg.jpg"))
                    {
                        File.Delete(sTemp + @"ActualImg.jpg");
                    }
                    objImage.Save(sTemp + "ActualImg.jpg");
                    Process pocs = new Process();
                    pocs.StartInfo.FileName = sTemp + "ActualImg.jpg";
                    pocs.Start();
                }
            }
            catch { }
        }

        private void OpenScreenshotClick(object sender, EventArgs e)
        {
            try
            {
                string sTemp = Path.GetTempPath();
                // Tag holds the path stored by UpdateScreenshot. If Tag is null, the call throws
                // and the click does nothing.
                Image oImage = Image.FromFile(nextImageViewer.Tag.ToString());
                if (oImage != null)
                {
                    if (File.Exists(sTemp + "ExpectedImg.jpg"))
                    {
                        File.Delete(sTemp + @"ExpectedImg.jpg");
                    }
                    oImage.Save(sTemp + "ExpectedImg.jpg");
                    Process pocs = new Process();
                    pocs.StartInfo.FileName = sTemp + "ExpectedImg.jpg";
                    pocs.Start();
                }
            }
            catch { }
        }


        private void DrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
        {
            try
            {
				// Headers are painted by hand as a 20-pixel raised strip. The text is drawn at y 4
				// regardless of the header's own top.
				e.DrawDefault = false;
				Rectangle newRow = e.Bounds;
                Rectangle r = new Rectangle(newRow.Left, e.Bounds.Top, e.Bounds.Width, 20);
                e.Graphics.FillRectangle(new SolidBrush(Color.FromArgb(210, 163, 119)), r);
                ControlPaint.DrawBorder3D(e.Graphics, r, Border3DStyle.Raised);
                e.Graphics.DrawString(e.Header.Text, this.Font, Brushes.Black, e.Bounds.Left + 5, 4);
            }
            catch {}
        }

        private void DrawSubItem(object sender, DrawListViewSubItemEventArgs e)
        {
            // Only headers are custom drawn; sub-items keep the default look.
            e.DrawDefault = true;
        }

        private void OnShowCheckpointsChanged(object sender, EventArgs e)
        {
            // Each check box handler stores the box's state in a flag, then re-runs FilterEntries
            // on filteredEntries.
            includeCheckpointPass = this.infoCheckBox.Checked;
            FilterEntries(filteredEntries);
        }

        private void OnShowErrorsChanged(object sender, EventArgs e)
        {
            showErrors = this.showErrorsCheckBox.Checked;
            FilterEntries(filteredEntries);
        }

        private void OnShowWarningsChanged(object sender, EventArgs e)
        {
            showWarnings = this.errorsCheckBox.Checked;
            FilterEntries(filteredEntries);

        }

        private void OnShowInfoChanged(object sender, EventArgs e)
        {
            includeWarnings = this.showInfoCheckBox.Checked;
            FilterEntries(filteredEntries);
        }

        private void m_btnSaveAs_Click(object sender, EventArgs e)
        {
			 // The dialog's own overwrite prompt is off, so the message box below is the only
			 // confirmation.
			 saveFileDialog.OverwritePrompt = false;
			 saveFileDialog.Filter = "HTML(*.htm)|*.htm|Text(*.txt)|*.txt|PDF(*.pdf)|*.pdf";

			 if( !saveFileDialog.ShowDialog().Equals( DialogResult.Cancel ) )
			 {
				 // Starts at Yes, so a new file is saved without asking. Answering No for an
				 // existing file cancels without saving.
				 DialogResult oShowMgs = DialogResult.Yes;
				 if( File.Exists(  saveFileDialog.FileName ) )
				 {
					 oShowMgs = MessageBox.Show("Do you want to overwrite existing file\n" +
					 saveFileDialog.FileName, Routines.GetProductTitle(), MessageBoxButtons.YesNo,
					 MessageBoxIcon.Asterisk);
				 }

				 if( oShowMgs.Equals( DialogResult.Yes ))
				 {
					 // FilterIndex starts at 1: 1 is the HTML entry, 3 the PDF report, and anything
					 // else exports the tab-separated text.
					 if( saveFileDialog.FilterIndex == 1)
					 {
						 SaveLogAsHTML( saveFileDialog.FileName );
					 }
					 else if( saveFileDialog.FilterIndex == 3)
					 {
						 ExportPDFLogFile( saveFileDialog.FileName );
					 }
					 else
					 {
						 ExportTextReport(saveFileDialog.FileName );
					 }
				 }
			 }
		}
	}
}
