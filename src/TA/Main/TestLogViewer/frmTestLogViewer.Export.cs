/*
 * Exports the log entries currently loaded in the viewer to a tab-separated text report or to a
 * paged PDF report, then opens the result with the shell. Both exporters take their header values
 * from the form's labels, walk the entries collection, and classify each entry by its position
 * through GetActionType. The PDF path shares the reportWriter field and a running vertical
 * position with StartNewPageIfNeeded, which starts a new page once that position passes 700. Long
 * activity text goes through SplitIntoLines and DrawWrappedText, which recurses across pages. The
 * last list view column is kept auto-sized through the columnResizePending flag.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Automation.Common;
using TA.CustomControls;
using System.IO;
using System.Diagnostics;
using Automation.Core.CommonFiles.TestLog;
using Automation.Core.CommonFiles;
using Automation.Core.CommonFiles.VisualLog;
using System.Linq;
using System.Xml.Serialization;
using System.ComponentModel.Design;
using System.Management;
using System.Data.SqlTypes;

namespace TA.Main.TestLogViewer
{
    public partial class frmTestLogViewer : Form
    {
        #region Private Method

        private void ExportTextReport(string path)
        {
            // Declared outside the try so the finally block can close a writer that was opened
            // before a later write failed.
            StreamWriter lobjWriter = null;
            try
            {
                // This constructor overwrites any existing file; if another program holds the file
                // open it throws, and the catch below shows the close-and-retry message.
                lobjWriter = new StreamWriter(path);
                lobjWriter.WriteLine(string.Empty);
                lobjWriter.WriteLine(Routines.GetProductName( false) + @" v" + Routines.ProductVersion + @" ENTERPRISE LOG REPORT");
                lobjWriter.WriteLine(string.Empty);
                lobjWriter.WriteLine(TestNameTextBox.Text);
                lobjWriter.WriteLine(string.Empty);
                // The status is StatusLabel and the build version TesterLabel, as in the PDF
                // report.
                lobjWriter.WriteLine(@"Result:- " + StatusLabel.Text);
                lobjWriter.WriteLine(@"Build Version:- " + TesterLabel.Text);
                lobjWriter.WriteLine(@"Start Time:- " + MachineLabel.Text);
                lobjWriter.WriteLine(@"End Time:- " + OperatorLabel.Text);
                lobjWriter.WriteLine(@"Duration:- " + ProjectLabel.Text);
                lobjWriter.WriteLine(@"Total Steps:- " + SnapshotLabel.Text);
                lobjWriter.WriteLine(@"Steps:-" + ScreenshotLabel.Text);
                lobjWriter.WriteLine(@"Comments:- " + CommentsLabel.Text);
                lobjWriter.WriteLine(string.Empty);
                lobjWriter.WriteLine(string.Empty);
                lobjWriter.WriteLine(@"Line	Command Name	Start Time	End Time	Status	Warning	Error	SMARTTip");

                var lstrActionFailedData = string.Empty;

                // Starts at -1 because the loop increments it first, so the first entry gets index
                // 0 and GetActionType sees the same position the foreach is on.
                int i = -1;
                foreach(TestLogEntry  lobjEntry in entries)
                {
                    i++;
                    // Reset for every entry so failure text from an earlier row never carries into
                    // a pass or warning row.
                    lstrActionFailedData = "";
                    lobjWriter.WriteLine(string.Empty);
                    TestLogActionType lenmActionType = GetActionType(i);
                    switch(lenmActionType)
                    {
                        case TestLogActionType.CheckpointPass:
                            lstrActionFailedData = "Checkpoint pass";
                            break;
                        case TestLogActionType.CheckpointFail:
                            {
                                lstrActionFailedData = @"Checkpoint fail";
                                var lobjObjectProperties = lobjEntry.ObjectProperties;
                                // Each property is appended straight after the label with no
                                // separator; a property "Text" expected "A" with actual "B" gives
                                // "Checkpoint failText Expected :- A Actual : - B;". A
                                // non-ObjectProperty entry makes the cast throw, and the outer
                                // catch handles it.
                                foreach(AbstractEntry lobjObjectPropertyEntry in lobjObjectProperties)
                                {
                                    var lobjObjectProperty = (ObjectProperty)lobjObjectPropertyEntry;
                                    lstrActionFailedData += lobjObjectProperty.Name + " Expected :- " + lobjObjectProperty.ExpectedValue + (" Actual : - ") + lobjObjectProperty.Value + ";";
                                }
                                lstrActionFailedData += "";
                                break;
                            }
                        case TestLogActionType.NormalFail:
                            lstrActionFailedData = lobjEntry.Error;
                            break;
                        // Warnings and every other action type leave the failure column empty, and
                        // their warning text goes in the Warning column.
                        default:
                            break;
                    }
                    // One tab-separated row per entry, in the same order as the header row written
                    // above. The column headed Error carries the checkpoint or failure text built
                    // in the switch.
                    lobjWriter.WriteLine(lobjEntry.LineNo + "\t" + lobjEntry.EventData + "\t" + lobjEntry.StartTime + "\t" + lobjEntry.EndTime + "\t" + lobjEntry.Status + "\t" + lobjEntry.Warning + "\t" + lstrActionFailedData + "\t" + lobjEntry.SMARTTip);
                }
                // The writer is closed before Process.Start so the file is flushed before another
                // application opens it.
                lobjWriter.Close();
                lobjWriter.Dispose();
                MessageBox.Show(string.Format("EnterpriseLog exported successfully \nfile name : {0}", path), @"Done", MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Opens the report with its associated application; a failure here also reaches
                // the catch and shows the same close-and-retry message.
                System.Diagnostics.Process.Start(path);
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"Please close " + path + @" in other application and try again." + "\r\n" + ex.Message);
            }
            finally
            {
                if (lobjWriter != null)
                {
                    lobjWriter.Close();
                    lobjWriter.Dispose();
                }
            }
        }

        /// <summary>
        /// Uses the reportWriter field, which StartNewPageIfNeeded and DrawWrappedText also draw
        /// through, so it must be created before either of them runs. Every draw call takes an x
        /// coordinate and then the running vertical position.
        /// </summary>
        private void ExportPDFLogFile(string path)
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                reportWriter = new Presentation.PdfReportWriter();
                reportWriter.LogoPath = Application.StartupPath + "\\";
                reportWriter.Username = TestNameTextBox.Text;
                reportWriter.Edition = StatusLabel.Text;
                // On a failed initialisation the field is cleared and the method returns; the
                // finally block still restores the cursor.
                if (reportWriter.InitializeDocument(path) == false)
                {
                    MessageBox.Show(
                        @"Sorry, Exporting to PDF is failed somehow", @"Fail",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    reportWriter = null;
                    return;
                }
                // Despite its name, y is the left margin passed as the x coordinate, and height is
                // the running vertical position on the page.
                double y = 30;
                double height = 18;
                double maxHeight = 0;
                double maxEventDataHeight = 0;
                double maxImageHeight = 0;
                double headerHeight = 0;
                bool isNewPage = false;
                int lineOut = 0;
                reportWriter.AddLogo();
                reportWriter.DrawSeparatorLine(y - 5, height, 500, height);
                height += 10;
                // Takes the last folder name of the log file's grandparent directory; for
                // C:\Logs\5.2\Run1\log.xml the directory is C:\Logs\5.2\Run1, its parent is
                // C:\Logs\5.2, and "5.2" is printed as the product version.
                var folder = Directory.GetParent(Path.GetDirectoryName(logFilePath)).ToString();
                if (folder.LastIndexOf("\\") >= 0)
                {
                    folder = folder.Substring(folder.LastIndexOf("\\") + 1);
                }
                height += reportWriter.DrawTextBlock(y, height, @"Product Version: " + folder, 500, 3, out lineOut);
                height += reportWriter.DrawTextBlock(y, height, @"Description: " + TestNameTextBox.Text, 500, 3, out lineOut);
                reportWriter.DrawSeparatorLine(y - 5, height, 500, height);
                height += 10;
                // The comparison ignores case, so "Pass" and "PASS" both select style 1; every
                // other status is drawn with style 2.
                if (StatusLabel.Text.ToLower().Equals("pass"))
                {
                    height += reportWriter.DrawTextBlock(y, height, "Run Status: " + StatusLabel.Text, 500, 1, out lineOut);
                }
                else
                {
                    height += reportWriter.DrawTextBlock(y, height, "Run Status: " + StatusLabel.Text, 500, 2, out lineOut);
                }
                
                height += reportWriter.DrawTextBlock(y, height, "Build Version: " + TesterLabel.Text, 500, -1, out lineOut);
                // Pulls the position up 3 units so the next separator sits closer to the build
                // version line.
                height -= 3;

                reportWriter.DrawSeparatorLine(y - 5, height, 575, height);
                height += 10;
                height += reportWriter.DrawTextBlock(y, height, "Start Time: " + MachineLabel.Text, 500, -1, out lineOut);
                height += reportWriter.DrawTextBlock(y, height, "End Time: " + OperatorLabel.Text, 500, -1, out lineOut);
                height += reportWriter.DrawTextBlock(y, height, "Duration: " + ProjectLabel.Text, 500, -1, out lineOut);
                // Each help icon is drawn at the current height minus 6, before the text block
                // that advances height, so it lands on the row of the label that follows. It is
                // shifted right by the measured width of a prefix string plus 2.
                reportWriter.DrawImageHalfSize(Application.StartupPath + "\\icon_help.png", y + reportWriter.MeasureTextWidth("Total Steps: test") + 2, height - 3 - 3);
                height += reportWriter.DrawTextBlock(y, height, "Steps: " + SnapshotLabel.Text, 500, 2, out lineOut);
                reportWriter.DrawImageHalfSize(Application.StartupPath + "\\icon_help.png", y + reportWriter.MeasureTextWidth("Steps: ") + 2, height - 3 - 3);
                height += reportWriter.DrawTextBlock(y, height, "Line: " + ScreenshotLabel.Text, 500, 1, out lineOut);
                reportWriter.DrawImageHalfSize(Application.StartupPath + "\\icon_help.png", y + reportWriter.MeasureTextWidth("Line: ") + 2, height - 3 - 3);
                height += reportWriter.DrawTextBlock(y, height, "Filter: " + CommentsLabel.Text, 500, 1, out lineOut);
                reportWriter.DrawSeparatorLine(y - 5, height, 575, height);
                height += 10;
                // The four column titles share one row; their returned heights are ignored and the
                // position moves a fixed 15 afterwards.
                reportWriter.DrawTextBlock(30, height, "Line", 500, 3, out lineOut);
                reportWriter.DrawTextBlock(150, height, "Activity", 500, 3, out lineOut);
                reportWriter.DrawTextBlock(420, height, "Start Time", 500, 3, out lineOut);
                reportWriter.DrawTextBlock(520, height, "End Time", 500, 3, out lineOut);
                // The entryIndex field follows the foreach position, which GetActionType and
                // GetScreenshotPath need in order to find the matching entry.
                entryIndex = -1;
                height += 15;

                foreach (var lst in entries)
                {
                    // Pumps messages so the window stays responsive during a long export; the wait
                    // cursor is set again because pumping can restore the default cursor.
                    Application.DoEvents();
                    entryIndex++;
                    Application.DoEvents();
                    Cursor.Current = Cursors.WaitCursor;

                    maxHeight = 0;
                    maxEventDataHeight = 0;
                    maxImageHeight = 0;
                    headerHeight = 0;
                    height = StartNewPageIfNeeded(height, out isNewPage,true);
                    // Height of the activity text wrapped to the 330-wide column, plus 5 units of
                    // padding for the grey row box.
                    maxEventDataHeight = reportWriter.MeasureWrappedHeight(lst.EventData, 330) + 5;
                    List<string> txtBoxSplits = new List<string>();

                    // Takes the split path when the row cannot fit above the 700 limit, or when
                    // the text needs a Unicode font. For example, at height 650 a measured height
                    // of 80 exceeds the 50 left on the page.
                    if (maxEventDataHeight > (700 - height) || reportWriter.NeedsUnicodeFont(lst.EventData))
                    {
                        txtBoxSplits = SplitIntoLines(lst.EventData);
                        double maxTextRowHeight = reportWriter.MeasureLineHeight(Text);
                        double maxHeightForText = (700 - height);
                        // The number of whole text lines that fit in the space left; with 50 units
                        // left and a line height of 12 this is 4.
                        int maxisPossibleTotalRow = (int)(maxHeightForText / maxTextRowHeight);
                        // When all chunks fit in that count, or none fit at all, a page break is
                        // tried for the whole block. If no new page was needed, the added block
                        // height is taken off again to restore the original position.
                        if (txtBoxSplits.Count < maxisPossibleTotalRow || 0 == maxisPossibleTotalRow)
                        {
                            height = StartNewPageIfNeeded(height + maxEventDataHeight, out isNewPage);
                            if (!isNewPage)
                            {
                                height = height - maxEventDataHeight;
                            }
                        }
                        // Fills grey from the row down to the 700 limit. After the wrapped text is
                        // drawn, everything below the text is painted white, leaving grey only
                        // behind the row.
                        reportWriter.FillGreyBox(y - 5, height - 8, 550, 700 - height);
                        reportWriter.DrawTextBlock(y, height, lst.LineNo, 20, -1, out lineOut);
                        reportWriter.DrawTextBlock(400 + 8, height, lst.StartTime, 100, -1, out lineOut);
                        reportWriter.DrawTextBlock(500 + 8, height, lst.EndTime, 100, -1, out lineOut);
                        // DrawWrappedText moves height through ref across any pages it adds. Its
                        // return value is the height of the first block it drew, and that becomes
                        // the row height used for icon placement.
                        maxEventDataHeight = DrawWrappedText(txtBoxSplits, ref height, true);
                        reportWriter.FillWhiteBox(y - 5, (height - 8), 550, 700);
                        reportWriter.DrawPageNumber();
                    }
                    else
                    {
                        // The common path draws all four columns on one row and advances by the
                        // measured text height.
                        reportWriter.FillGreyBox(y - 5, height - 8, 550, maxEventDataHeight - 3);
                        reportWriter.DrawTextBlock(y, height, lst.LineNo, 20, -1, out lineOut);
                        reportWriter.DrawTextBlock(60, height, lst.EventData, 330, -1, out lineOut);
                        reportWriter.DrawTextBlock(400 + 8, height, lst.StartTime, 100, -1, out lineOut);
                        reportWriter.DrawTextBlock(500 + 8, height, lst.EndTime, 100, -1, out lineOut);
                        height += maxEventDataHeight;
                    }
                    height = StartNewPageIfNeeded(height, out isNewPage, false);
                    double rht = 0;
                    double eht = 0;
                    // The run image comes from the visual log by line number and is drawn at x 60.
                    // The record image comes from a screenshot file by entry index and is drawn at
                    // x 180. Both start at height + 8, and the position advances by the taller of
                    // the two.
                    if (string.IsNullOrEmpty(lst.RunImageId) == false || string.IsNullOrEmpty(lst.RecordImageId) == false)
                    {
                        if (string.IsNullOrEmpty(lst.RunImageId) == false)
                        {
                            // A null or empty byte array skips the run image, leaving its height
                            // at 0.
                            var bytes = GetRunImageBytes(lst.LineNo);
                            if (bytes != null)
                            {
                                if(bytes.Length != 0)
                                {
                                    reportWriter.DrawTextBlock(60, height + 2, "Run Image ", 100, 3, out lineOut);
                                    rht = reportWriter.DrawImageBytes(bytes, 60, height + 8, 1);
                                    Array.Clear(bytes, 0, bytes.Length);
                                }
                                
                            }
                            GC.Collect();
                        }
                        if (String.IsNullOrEmpty(lst.RecordImageId) == false)
                        {
                            var file = GetScreenshotPath(entryIndex);
                            // A missing screenshot file is skipped silently and contributes no
                            // height.
                            if (File.Exists(file))
                            {
                                reportWriter.DrawTextBlock(180, height + 2, "Record Image ", 100, 3, out lineOut);
                                eht = reportWriter.DrawImageFileWithRetry(file, 180, height + 8, 1);
                            }
                        }
                        if (rht > eht)
                        {
                            maxImageHeight = rht;
                        }
                        else
                        {
                            maxImageHeight = eht;
                        }
                        height = height + maxImageHeight;
                    }
                    // headerHeight lets the status icon be placed back at the top of the row. A
                    // row at 100 with text 20 and images 150 ends at 270, so headerHeight is 170
                    // and the icon goes to 270 - 8 - 170 = 92. After a page break it stays 0, so
                    // the icon is drawn at the current position.
                    if (isNewPage == false)
                    {
                        headerHeight = maxEventDataHeight + maxImageHeight;
                    }

                    TestLogActionType lenmActionType = GetActionType(entryIndex);
                    switch (lenmActionType)
                    {
                        case TestLogActionType.CheckpointPass:
                            reportWriter.DrawImageHalfSize(Application.StartupPath + "\\icon_pass.png", y + 18, height - 8 - headerHeight);
                            height += reportWriter.DrawTextBlock(60, height, "Checkpoint Pass- Status : " + lst.Status, 100, 2, out lineOut);
                            break;
                        case TestLogActionType.CheckpointFail:
                            reportWriter.DrawImageHalfSize(Application.StartupPath + "\\icon_fail.png", y + 18, height - 8 - headerHeight);
                            height = StartNewPageIfNeeded(height, out isNewPage, false);
                            // Only a failed navigateandcheck with at least one object property
                            // gets the property table; the command name is compared without regard
                            // to case.
                            if (lst.CommandName.ToLower().Equals(@"navigateandcheck") && lst.ObjectProperties.Count > 0)
                            {
                                height += reportWriter.DrawTextBlock(60, height, @"Checkpoint Fail- Status : " + lst.Status, 100, 1, out lineOut);
                                height += reportWriter.DrawTextBlock(60, height, @"Object Properties:", 500, 1, out lineOut);
                                var lobjObjectProperties = lst.ObjectProperties;
                                reportWriter.CreateSummaryTable();
                                var lstrExpected = "";
                                var lstrActual = "";
                                foreach (AbstractEntry lobjObjectPropertyEntry in lobjObjectProperties)
                                {
                                    var lobjObjectProperty = (ObjectProperty)lobjObjectPropertyEntry;
                                    lstrExpected = lstrActual = string.Empty;
                                    // Empty or null values print as EMPTY so that cell is not left
                                    // blank.
                                    lstrExpected = string.IsNullOrEmpty(lobjObjectProperty.ExpectedValue) ? "EMPTY" : lobjObjectProperty.ExpectedValue;
                                    lstrActual = string.IsNullOrEmpty(lobjObjectProperty.Value) ? "EMPTY" : lobjObjectProperty.Value;
                                    reportWriter.AddTableRow(lobjObjectProperty.Name, 1);
                                    reportWriter.AddTableRow(lstrExpected, 2);
                                    // Only the height returned for the third cell is summed as the
                                    // row height.
                                    maxHeight += reportWriter.AddTableRow(lstrActual, 3);
                                    // Once the accumulated rows would cross 700, the rows so far
                                    // are drawn and a new page is started. A fresh table is begun
                                    // for the remaining properties. Because the sum is already
                                    // past 700, StartNewPageIfNeeded always breaks the page here.
                                    if (height + maxHeight > 700)
                                    {
                                        reportWriter.DrawTableRows(60, height, maxHeight);
                                        height = StartNewPageIfNeeded((height + maxHeight), out isNewPage, false);
                                        reportWriter.CreateSummaryTable();
                                        maxHeight = 0;
                                    }
                                }
                                reportWriter.DrawTableRows(60, height, maxHeight);
                                height += maxHeight;
                                height = StartNewPageIfNeeded(height, out isNewPage, true);
                            }
                            else
                            {

                                height += reportWriter.DrawTextBlock(60, height, @"Checkpoint Fail- Status : " + lst.Status, 100, 1, out lineOut);
                                height += reportWriter.DrawTextBlock(60, height, @"Reason : " + lst.Error, 500, 1, out lineOut);
                            }
                            break;
                        case TestLogActionType.NormalFail:
                            reportWriter.DrawImageHalfSize(Application.StartupPath + "\\icon_fail.png", y + 18, height - 8 - headerHeight);
                            height += reportWriter.DrawTextBlock(60, height, @"Action Failed- Reason : " + lst.Error, 500, 1, out lineOut);
                            break;
                        case TestLogActionType.Warning:
                            reportWriter.DrawImageHalfSize(Application.StartupPath + "\\icon_warning.png", y + 18, height - 8 - headerHeight);
                            height += reportWriter.DrawTextBlock(60, height, @"Warning- Reason : " + lst.Warning, 500, 1, out lineOut);
                            break;
                        default:
                            break;
                    }
                    // Adds a fixed 5-unit gap between entries.
                    height += 5;
                }
                Application.DoEvents();
                Application.DoEvents();
                reportWriter.SaveDocument(path);
                Application.DoEvents();
                Application.DoEvents();
                MessageBox.Show(
                    @"Log Report has exported successfully, \nfile name : " + path, @"Done", 
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

               
                // Opening the file is tried separately, so a missing viewer only produces a notice
                // and the saved report is kept.
                try
                {
                    System.Diagnostics.Process.Start(path);
                    
                }
                catch
                {
                    MessageBox.Show(
                            @"Log Report file exported successfully, But File open error, ",
                            @"Fail", MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(@"Sorry, Exporting to PDF is failed somehow " + path + "\r\n" + ex.Message);
            }
            finally
            {
                // Runs on every exit, including the early return after a failed initialisation.
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Returns null when there is no log path, no line number, no matching visual log, or any
        /// exception. The first log whose LineNumber equals the line, such as "12", wins.
        /// </summary>
        private byte[] GetRunImageBytes(string logLine)
        {
            try
            {
                if (string.IsNullOrEmpty(logFilePath))
                {
                    return null;
                }
                if (string.IsNullOrEmpty(logLine))
                {
                    return null;
                }
                byte[] lobj = null;
                VisualLog lobjVL;
                // A null visualLog, or a log entry that is not a VisualLog, throws here, and the
                // catch turns that into a null result.
                foreach (AbstractEntry item in visualLog.Logs)
                {
                    lobjVL = (VisualLog)item;
                    // Visual logs key their pictures by the bare line number, as FindVisualImage
                    // matches them.
                    if (lobjVL.LineNumber.Equals(logLine))
                    {
                        // The first match is converted to bytes and the loop stops there.
                        lobj = imageToByteArray(lobjVL.VisualImage);
                        break;
                    }
                }

                return lobj;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// Breaks the page only when the position is strictly greater than 700; exactly 700 stays
        /// on the current page. On a new page the logo is added and the header block is drawn from
        /// 18. The returned position is the one below that header; for example, 712 returns
        /// whatever DrawHeaderBlock(18, flag) yields.
        /// </summary>
        private double StartNewPageIfNeeded(double y, out bool newPage, bool isAddFooterTitle = true)
        {
            newPage = false;
            if (y > 700)
            {
                y = 18;
                newPage = true;
                reportWriter.NewPage();
                reportWriter.AddLogo();
                y = reportWriter.DrawHeaderBlock(y,(isAddFooterTitle));
            }
            return y;
        }

        /// <summary>
        /// Cuts the text into fixed 70-character pieces without regard to words; 150 characters
        /// give pieces of 70, 70 and 10. Null or empty text gives an empty list.
        /// </summary>
        private List<string> SplitIntoLines(string longText)
        {
            List<string> SplitString = new List<string>();
            string txt = longText;
            while (!string.IsNullOrEmpty(txt))
            {
                if (txt.Length > 70)
                {
                    string str = txt.Substring(0, 70);
                    SplitString.Add(str);
                    txt = txt.Substring(70);
                }
                else
                {
                    SplitString.Add(txt);
                    txt = string.Empty;
                }
            }
            return SplitString;
        }

        /// <summary>
        /// Joins the chunks and trims the result, then draws it at x 60 and width 330, limited to
        /// the space left above 700. The out count is used as the number of chunks that fit, so
        /// chunks past it are carried over. With 10 chunks and a count of 6, the chunks at 6 to 9
        /// are drawn in a recursive call after a page break check. Recursive calls pass false, so
        /// they fill their own grey box. Only this call's first block height is returned, while y
        /// follows every page. Exceptions are logged and the height reached so far is returned.
        /// </summary>
        private double DrawWrappedText(List<string> SplitString, ref double y, bool isAddFooterTitle = false)
        {
            int actualCount = 0;
            bool newPage = false;
            double maxHeight = 0;
            try
            {
                if (SplitString.Count > 0)
                {
                    string txtBox = string.Join("", SplitString.ToArray()).Trim();
                    if (!string.IsNullOrEmpty(txtBox))
                    {                        
                        if (isAddFooterTitle == true)
                        {
                            maxHeight = reportWriter.DrawTextBlock(60, y, txtBox, 330, -1, out actualCount,( 700 - y));
                        }
                        else
                        {
                            var rectY = (y - 7.5);
                            reportWriter.FillGreyBox(25, rectY, 550, (700 - y));
                            maxHeight = reportWriter.DrawTextBlock(60, y, txtBox, 330, -1, out actualCount, (700 - y));
                        }
                        y = y + maxHeight;
                        int batchcount = SplitString.Count - actualCount;
                        if (batchcount > 0)
                        {
                            SplitString = SplitString.GetRange(actualCount, batchcount);
                            y = StartNewPageIfNeeded(y, out newPage);
                            DrawWrappedText(SplitString, ref y);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.TestLogViewer, Log.LogTypes.Error, "Exception occurred in LogViewer splittextinbox method:- ", string.Empty, ex);
            }
            return maxHeight;
        }

        /// <summary>
        /// Keeps the last list view column auto-sized. The first width change on the last column
        /// requests auto size and sets columnResizePending. The next change on that column cancels
        /// itself and clears the flag, so the two cases alternate. Resizing any other column refits
        /// the last one through ResizeLastColumn.
        /// </summary>
        private void OnColumnWidthChanging(object sender, ColumnWidthChangingEventArgs e)
        {
            //The width of the last column of the listview will be adjusted automatically.
            if (e.ColumnIndex == logListView.Columns.Count - 1 && columnResizePending == false)
            {
                //Check if the width of the column is already -2, it will not do the auto resize again.
                if (logListView.Columns[e.ColumnIndex].Width != -2)
                {
                    e.NewWidth = -2;//Set new column width to -2, it will run the auto size.
                }

                columnResizePending = true;
                return;
            }
            //The last column is skipped automatically during next adjust, so that it can set to manual resize again.
            else if (e.ColumnIndex == logListView.Columns.Count - 1 && columnResizePending == true)
            {
                e.NewWidth = -2;//Set new column width to -2, it will run the auto size.
                columnResizePending = false;
                e.Cancel = true;//This will cancel this whole operation.
                return;
            }
            else
            {
                ResizeLastColumn();
            }           
        }

        #endregion
    }
}
