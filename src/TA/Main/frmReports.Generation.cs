/*
 * Builds, checks, exports and prints reports on the Reports form by filling in a shared chart
 * control's properties and then asking it to draw. GenerateReport is the main path: it checks
 * required files on disk, settles a date range (a preset worked out by GetPresetDateRange and
 * GetWeekOrMonthRange, or the two pickers checked by ValidateDates), passes the source folder or
 * file list after ValidateReportSources and CheckExtension, then calls CreateChart and can also
 * save. ExportReport and PrintReport work on the chart control as GenerateReport left it. The
 * small helpers switch panels and overlays, and GenerateChart runs a separate log view that loads
 * files from a folder picked with two combo boxes. Most failures are caught and logged, so callers
 * get false or nothing instead of an exception.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Automation;
using Automation.Common;
using TA.CustomControls;
using TAUserChartControl;
using TAReports;
using ChartFX.WinForms;

namespace TA.Main
{
    public partial class frmReports : Form
    {
        #region private functions..

        /// <summary>
        /// Turns the zero-based combo index into a start and end date. Indexes 0 to 3 are worked
        /// out here and 4 to 8 are handed to GetWeekOrMonthRange. Any other index, such as -1 when
        /// nothing is selected, leaves both outputs at the current moment.
        /// </summary>
        private void GetPresetDateRange(out DateTime startDate, out DateTime endDate)
        {
            // Out parameters must be set on every path, so both start at now, and the default case
            // keeps that value.
            startDate = DateTime.Now;
            endDate = startDate;
            switch (dateRangeComboBox.SelectedIndex)
            {
                case 0: //yesterday
                    // A single day is given as equal start and end values at midnight rather than
                    // as a span of hours.
                    startDate = System.DateTime.Today.AddDays(-1);
                    endDate = startDate;
                    break;

                case 1: //Today
                    startDate = System.DateTime.Now.Date;
                    endDate = startDate;
                    break;

                case 2:  //Last 7 days
                    // Seven dates including today: on day 10 of a month the range starts on day 4.
                    // The end keeps the current time of day, unlike the week and month presets,
                    // which give midnight values.
                    startDate = System.DateTime.Today.AddDays(-6);
                    endDate = System.DateTime.Now;
                    break;

                case 3: //Last 30 days
                    // Thirty dates including today: on day 30 of a month the start is day 1 (30 -
                    // 29).
                    startDate = System.DateTime.Today.AddDays(-29);
                    endDate = System.DateTime.Now;
                    break;

                case 4:  //this week(Sun-Sat)
                    // Every week, month and year preset passes Sunday as the first day of the
                    // week.
                    GetWeekOrMonthRange(System.DayOfWeek.Sunday, DateRange.ThisWeek, out startDate, out endDate);
                    break;

                case 5:  //last week(Sun-Sat)
                    GetWeekOrMonthRange(System.DayOfWeek.Sunday, DateRange.LastWeek, out startDate, out endDate);
                    break;

                case 6:  //this Month
                    GetWeekOrMonthRange(System.DayOfWeek.Sunday, DateRange.ThisMonth, out startDate, out endDate);
                    break;

                case 7:  //last Month
                    GetWeekOrMonthRange(System.DayOfWeek.Sunday, DateRange.LastMonth, out startDate, out endDate);
                    break;

                case 8:  //last year
                    GetWeekOrMonthRange(System.DayOfWeek.Sunday, DateRange.LastYear, out startDate, out endDate);
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Works out calendar ranges from the current moment. fdow is the first day of the week.
        /// Week and month cases give midnight dates, while LastYear keeps the time of day. An
        /// unhandled range leaves both outputs at now.
        /// </summary>
        private void GetWeekOrMonthRange(DayOfWeek fdow, DateRange r, out DateTime d1, out DateTime d2)
        {
            var now = System.DateTime.Now;
            d1 = now;
            d2 = now;

            // Subtract the current week day number from the difference between the first day of week and the current day number 
            // to get the first day of current week. Add 6 days to get the last day of the week.
            var diff = Convert.ToInt16(DateTime.Now.DayOfWeek - fdow);
            // DayOfWeek runs from Sunday = 0 to Saturday = 6, so the difference is negative when
            // today comes before fdow. Adding 7 wraps it, which keeps diff between 0 and 6 days
            // since the week began. For example, with Monday first and today Sunday, -1 becomes 6.
            if (diff < 0)
            {
                diff += 7;
            }

            switch (r)
            {
                case DateRange.ThisWeek:
                    // Tuesday example: diff is 2, so d1 is Sunday. The next line computes 6 - 2 =
                    // 4, so d2 is Saturday. The end offset uses the raw DayOfWeek instead of diff,
                    // so d2 is always the coming Saturday. With Sunday, the value every caller
                    // here passes, that is six days after d1.
                    d1 = now.AddDays(-1 * diff).Date;
                    diff = Convert.ToInt16(6 - (int)now.DayOfWeek);
                    d2 = now.AddDays(diff).Date;
                    break;

                case DateRange.LastWeek:
                    // Last week ends the day before this week starts and begins seven days before
                    // this week starts. Tuesday example: d2 = now - 3 = Saturday, and d1 = now - 9
                    // = the previous Sunday.
                    d2 = now.AddDays(-1 * diff - 1).Date;
                    diff += 7;
                    d1 = now.AddDays(-1 * diff).Date;
                    break;

                case DateRange.ThisMonth:
                    var startDate = new DateTime(DateTime.Now.Year, DateTime.Today.Month, 1);
                    d1 = startDate;
                    // Adding the month's length minus one lands on its last date: a 30-day month
                    // gives day 1 + 29 = day 30. DaysInMonth handles leap-year Februaries.
                    var endDate = startDate.AddDays(System.DateTime.DaysInMonth(DateTime.Now.Year, (int)DateTime.Now.Month) - 1); //'The Last Date Of Last Day Of Month
                    d2 = endDate;
                    break;

                case DateRange.LastMonth:
                    var now1 = System.DateTime.Now;
                    // Month and year both come from the same shifted date, so in January the month
                    // becomes 12 and the year drops by one.
                    int month = now1.AddMonths(-1).Month; //'Last Month's Month
                    int year = now1.AddMonths(-1).Year; //'Last Month's Year
                    int totalDays = System.DateTime.DaysInMonth(year, month); //'Total Days In The Specified Month
                    startDate = new DateTime(year, month, 1); //'The First Date Of The Specified Month
                    d1 = startDate;
                    endDate = startDate.AddDays(totalDays - 1); //'The Last Date Of The Specified Month
                    d2 = endDate;
                    break;

                case DateRange.LastYear:
                    // Last year is a rolling twelve months ending now, not the previous calendar
                    // year.
                    d1 = System.DateTime.Now.AddYears(-1);
                    d2 = System.DateTime.Now;
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Turns a one-based preset number into a DateRange. Number 9 depends on the format radios:
        /// with formatRadios[1] or [3] checked it is LastYear, otherwise All. Anything outside 1 to
        /// 9, such as 0 from an empty selection (-1 + 1), gives Unknown.
        /// </summary>
        private DateRange ToDateRange(int reportRange)
        {
            if (reportRange == 1)
            {
                return DateRange.Yesterday;
            }
            else if (reportRange == 2)
            {
                return DateRange.Today;
            }
            else if (reportRange == 3)
            {
                return DateRange.Last7Days;
            }
            else if (reportRange == 4)
            {
                return DateRange.Last30Days;
            }
            else if (reportRange == 5) //This Week(Sun - Sat)
            {
                return DateRange.ThisWeek;
            }
            else if (reportRange == 6)
            {
                return DateRange.LastWeek;
            }
            else if (reportRange == 7) //This Month
            {
                return DateRange.ThisMonth;
            }
            else if (reportRange == 8) //Last Month
            {
                return DateRange.LastMonth;
            }
            else if (reportRange == 9) //Last Year
            {
                // The same pair of radios decides in ValidateDates whether the one-year limit
                // applies.
                if (formatRadios[1].Checked || formatRadios[3].Checked)
                {
                    return DateRange.LastYear;
                }
                return DateRange.All;
            }

            return DateRange.Unknown;
        }

        /// <summary>
        /// Fills the chart control's inputs in a fixed order, draws, and then shows the report
        /// panel. A failed check returns false, usually after a message. An exception is only
        /// logged. With toCreateFile the report is also saved, and its file path is recorded with
        /// this window's handle.
        /// </summary>
        private bool GenerateReport(bool toCreateFile)
        {
            #region variable..
            // Both values are replaced on each date branch; these are only starting values.
            DateTime selectedDateFrom = System.DateTime.Now.Date;
            DateTime selectedDateTo = System.DateTime.Now.Date;
            #endregion
            try
            {
                #region required files..
                // The schema check against the base directory runs first. Its failure also
                // switches to the error panel, while the file checks below only show a message.
                if (!Routines.CheckSchemaFile(AppDomain.CurrentDomain.BaseDirectory))
                {
                    ShowMessage(ResourceStrings.MemoryAccessor.DecryptStringBlock(107548));
                    ShowErrorPanel();
                    return false;
                }
                #endregion

                #region report type..
                chartControl.MyChartType = reportType;
                #endregion

                #region required files..
                // Deferrable_Audit needs a different file under the application path than every
                // other report type, and each call checks only one of the two files.
                if (reportType == ReportType.Deferrable_Audit)
                {
                    if (File.Exists(Routines.GetApplicationPath() + ResourceStrings.MemoryAccessor.DecryptStringBlock(107618)) == false)
                    {
                        ShowMessage("Report Organisation file is not available.");
                        return false;
                    }
                }
                else
                {
                    if (File.Exists(Routines.GetApplicationPath() + ResourceStrings.MemoryAccessor.DecryptStringBlock(107722)) == false)
                    {
                        ShowMessage("Filter file is not available.");
                        return false;
                    }
                }
                #endregion

                #region date selection..

                // The first date radio chooses preset mode, which also gives the chart a named
                // range. Custom dates give Unknown.
                if (dateRangeRadios[0].Checked)
                {
                    GetPresetDateRange(out selectedDateFrom, out selectedDateTo);
                    // Adding 1 turns the zero-based combo index into ToDateRange's one-based
                    // numbering: index 0 becomes 1, which is Yesterday.
                    chartControl.MyTextDateRange = ToDateRange(dateRangeComboBox.SelectedIndex + 1);
                }
                else
                {
                    // ValidateDates shows its own message box, so none is needed here.
                    if (!ValidateDates())
                    {
                        return false;
                    }
                    // Only the date part is kept, so custom ranges run midnight to midnight,
                    // whereas presets such as Last 7 days keep the current time in the end date.
                    selectedDateFrom = chartStartPicker.Value.Date;
                    selectedDateTo = chartEndPicker.Value.Date;
                    chartControl.MyTextDateRange = DateRange.Unknown;
                }

                chartControl.ChartStartDate = selectedDateFrom;
                chartControl.ChartEndDate = selectedDateTo;
                #endregion

                #region report optoin selection..

                chartControl.ReportOption = reportOption;

                #endregion

                #region folder and file selection..
                // An option of 0 or a Deferrable_Audit report skips source selection, and the
                // chart keeps whatever FolderPath and FilePaths it already had.
                if (reportOption != 0 && reportType != ReportType.Deferrable_Audit)
                {
                    if (ValidateReportSources())
                    {
                        if (reportOption == reportOptionType.File_Folder)
                        {
                            // Exactly one of folder path and file list is set, and the other is
                            // nulled, so only the current source is passed to the chart.
                            chartControl.FolderPath = folderPathTextBox.Text;
                            chartControl.FilePaths = null;
                        }
                        else
                        {
                            // Several paths share one text box separated by '|', the same split
                            // ValidateReportSources checks.
                            chartControl.FilePaths = filePathsTextBox.Text.Split('|');
                            chartControl.FolderPath = null;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                #endregion

                #region TimeLine chart filter check-box..

                // Only the two time-line types need a status checkbox and get the loading form.
                // Other types draw without either.
                if (reportType == ReportType.Time_Line_Of_TaskOrActivity_Report ||
                    reportType == ReportType.Time_Line_Of_Task_Report)
                {
                    if (!AnyCheckBoxChecked())
                    {
                        ShowMessage("No filter value is selected.");
                        return false;
                    }
                    else
                    {
                        chartControl.TimeLineFilterProperty = timeLineFilter;
                    }
                    #region loading form..

                    CommonMethods.loadingForm = new frmLoading("Loading.....");
                    CommonMethods.loadingForm.Show();
                    // Each DoEvents call handles pending window messages, letting the new loading
                    // form paint before the blocking CreateChart call.
                    Application.DoEvents();
                    Application.DoEvents();
                    Application.DoEvents();
                    this.Cursor = Cursors.WaitCursor;
                    #endregion

                }
                #endregion

                #region to load chart..

                // The loading form is a shared static field, closed on both outcomes. The null
                // check covers report types that did not create one in this method.
                if (!chartControl.CreateChart())
                {
                    if (CommonMethods.loadingForm != null) CommonMethods.loadingForm.Close();
                    this.Cursor = Cursors.Default;
                    // On failure the host panel is emptied and chartCreated is cleared, so later
                    // steps see no chart.
                    chartHostPanel.Controls.Clear();
                    ShowErrorPanel();
                    ShowMessage(chartControl.MyException);

                    chartCreated = false;
                    return false;
                }
                if (CommonMethods.loadingForm != null) CommonMethods.loadingForm.Close();
                this.Cursor = Cursors.Default;
                #endregion

                #region save report..

                chartCreated = true;
                if (reportType == ReportType.Time_Line_Of_TaskOrActivity_Report ||
                    reportType == ReportType.Time_Line_Of_Task_Report)
                {
                    // Save-as-image is turned off for the time-line types, which ExportReport also
                    // refuses.
                    IsSaveAsImageEnable(false);
                }
                else
                {
                    IsSaveAsImageEnable(true);
                }

                if (toCreateFile)
                {
                    // A failed save returns false with the chart drawn and chartCreated true, but
                    // the report panel is not shown.
                    if (SaveReport() == false) return false;
                    #region pdf location..

                    // Keeps the first handle recorded for a path and avoids adding the same key
                    // twice when a report is generated again.
                    if (!ReportRegistry.DocumentOpener.loadedReportPDF.ContainsKey(chartControl.ReportFilePath))
                    {
                        ReportRegistry.DocumentOpener.loadedReportPDF.Add(chartControl.ReportFilePath, this.Handle);
                    }

                    #endregion
                }

                #endregion

                #region display report panel..

                chartCreated = true;
                ShowReportPanel();

                #endregion

                return true;
            }
            catch (Exception ex)
            {
                // Any exception, including one from the chart control, is logged and the method
                // returns false without a message.
                Log.Write(Log.Modules.ReportMenu, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(108100), string.Empty, ex);

                return false;
            }
        }

        /// <summary>
        /// Exports the drawn chart to filePath in a format chosen from its extension. The two
        /// time-line types and CSW_report always give false without a message. isHeadless turns off
        /// every message box so the method can run without UI.
        /// </summary>
        private bool ExportReport(string filePath)
        {
            string extension;
            bool result;
            try
            {
                extension = Path.GetExtension(filePath);
                if (reportType != ReportType.Time_Line_Of_TaskOrActivity_Report &&
                    reportType != ReportType.Time_Line_Of_Task_Report &&
                    reportType != ReportType.CSW_report)
                {
                    // Path.GetExtension gives null only for a null path. A path with no extension
                    // gives an empty string and still goes through the comparisons.
                    if (extension != null)
                    {
                        bool isCompleted = false;
                        if (!extension.ToLower().Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(108134)) &&
                            extension.ToLower().Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(108146)) &&
                            extension.ToLower().Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(108158)))
                        {
                            if (!isHeadless)
                                ShowMessage("Save as pdf  format is allowed only.");
                            result = false;
                        }
                        else
                        {
                            // The extension is lowercased once and compared with each fixed value
                            // in turn. The first two matches both produce PDF, and the third
                            // produces HTML.
                            string lowerExtension = extension.ToLower();
                            if (lowerExtension == ResourceStrings.MemoryAccessor.DecryptStringBlock(108236))
                            {
                                isCompleted = chartControl.ExportChart(ChartFX.WinForms.FileFormat.Pdf, filePath);
                            }
                            else if (lowerExtension == ResourceStrings.MemoryAccessor.DecryptStringBlock(108250))
                            {
                                isCompleted = chartControl.ExportChart(ChartFX.WinForms.FileFormat.Pdf, filePath);
                            }
                            else if (lowerExtension == ResourceStrings.MemoryAccessor.DecryptStringBlock(108264))
                            {
                                isCompleted = chartControl.ExportChart(ChartFX.WinForms.FileFormat.Html, filePath);
                            }
                            else
                            {
                                // Any other extension is a picture (.bmp, .jpg, ...), as the
                                // image export and the e-mail's attachment expect.
                                isCompleted = chartControl.ExportChart(ChartFX.WinForms.FileFormat.Bitmap, filePath);
                            }

                            // ExportChart reports failure through its return value and keeps the
                            // details in MyException.
                            if (isCompleted == false)
                            {
                                if (!isHeadless)
                                {
                                    ShowMessage(chartControl.MyException);
                                }
                                result = false;
                            }
                            else
                            {
                                result = true;
                            }
                        }
                    }
                    else
                    {
                        if (!isHeadless)
                        {
                            ShowMessage("File is not available");
                        }
                        result = false;
                    }
                }
                else
                {
                    result = false;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and turned into false, whether or not the run is headless.
                Log.Write(Log.Modules.ReportMenu, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(108344), string.Empty, ex);
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Prints the drawn chart for types that support it. The time-line types and CSW_report get
        /// a message instead, and the copy-image item is turned off. Exceptions are logged only.
        /// </summary>
        private void PrintReport()
        {
            try
            {
                if (reportType != ReportType.Time_Line_Of_TaskOrActivity_Report &&
                   reportType != ReportType.Time_Line_Of_Task_Report &&
                   reportType != ReportType.CSW_report)
                {
                    chartControl.Print();
                }
                else
                {
                    ShowMessage("Print option is not available for " + reportType.ToString() + " chart.una");
                    copyImageMenuItem.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.ReportMenu, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(108492), string.Empty, ex);
            }
        }

        /// <summary>
        /// Puts the form in its starting state: the first radio in each group, the Yesterday
        /// preset, and the error panel.
        /// </summary>
        private void InitializeDefaults()
        {
            try
            {
                copyImageMenuItem.Enabled = false;
                this.Text = "Reports";
                formatRadios[0].Checked = true;
                sourceRadios[0].Checked = true;
                dateRangeRadios[0].Checked = true;
                dateRangeComboBox.SelectedIndex = GetDateRangeIndex(DateRange.Yesterday);
                ShowErrorPanel();
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.ReportMenu, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(108578), string.Empty, ex);
            }
        }

        /// <summary>
        /// Checks the custom picker dates, showing a message box directly and returning false at
        /// the first failure. With formatRadios[1] or [3] checked, the start may not be in the
        /// future and the range must be under 366 days. Otherwise the start may be at most 20 years
        /// old. For every format, the end may not be in the future or before the start.
        /// </summary>
        private bool ValidateDates()
        {
            try
            {
                System.DateTime now = System.DateTime.Now;
                TimeSpan span;
                span = now - chartStartPicker.Value;
                if (formatRadios[1].Checked || formatRadios[3].Checked)
                {
                    // Days truncates toward zero, so a start three hours ahead gives Days 0.
                    // TotalMinutes of -180 then rejects it. A start less than a minute ahead casts
                    // to 0 and passes.
                    if (span.Days < 0 || (int)span.TotalMinutes < 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Todate should not be greater than today.", messageCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
                else
                {
                    System.DateTime dtToDate = System.DateTime.Now.AddYears(-20);
                    // The span is positive when the start is later than the cutoff. Because Days
                    // truncates, only a start at least one full day before the cutoff fails.
                    span = chartStartPicker.Value - dtToDate;

                    if (span.Days < 0)
                    {
                        System.Windows.Forms.MessageBox.Show("Start date should not be  20 years old.", messageCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return false;
                    }
                }

                // The picker value, including its time part, is compared with the current moment.
                span = DateTime.Now - chartEndPicker.Value;
                if (span.Days < 0 || (int)span.TotalMinutes < 0)
                {
                    System.Windows.Forms.MessageBox.Show("Todate should not be greater than today.", messageCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }

                // This span, end minus start, is reused below for the one-year limit.
                span = chartEndPicker.Value - chartStartPicker.Value;
                if (span.Days < 0 || (int)span.TotalMinutes < 0)
                {
                    System.Windows.Forms.MessageBox.Show("Todate should be greater than or equal to from date.", messageCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                    return false;
                }

                if (formatRadios[1].Checked || formatRadios[3].Checked)
                {
                    // 365 days between start and end passes, 366 fails.
                    if (span.Days >= 366)
                    {
                        System.Windows.Forms.MessageBox.Show("Range should not exceeds 1 year.", messageCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                        return false;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.ReportMenu, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(108984), string.Empty, ex);
                return false;
            }
        }

        /// <summary>
        /// Checks the chosen source. A folder must be given and, for Jira_graph, must hold at least
        /// one matching file in any subfolder. Each '|'-separated file must pass CheckExtension and
        /// exist, and the check stops at the first bad one. Any other option returns true.
        /// </summary>
        private bool ValidateReportSources()
        {
            try
            {
                string noData = "No Data Available On ";
                string noDataFound = "No Data On";
                string noDataPM = "No Plans Sent To Review on ";
                System.IO.DirectoryInfo directoryInfo;
                if (reportOption == reportOptionType.File_Folder)
                {
                    if (String.IsNullOrEmpty(folderPathTextBox.Text))
                    {
                        ShowMessage("Folder is Mandatory");
                        return false;
                    }
                    // For Jira_graph, GetFiles on a missing folder throws. The catch below logs it
                    // and returns false without a message.
                    directoryInfo = new System.IO.DirectoryInfo(folderPathTextBox.Text);
                    if (reportType == TAReports.ReportType.Jira_graph &&
                        directoryInfo.GetFiles(ResourceStrings.MemoryAccessor.DecryptStringBlock(109220), System.IO.SearchOption.AllDirectories).Count().Equals(0))
                    {
                        ShowMessage("Worker files folder which you have selected does not have any valid worker files.");
                        ShowErrorPanel();
                        return false;
                    }
                }
                else if (reportOption == reportOptionType.File_Files)
                {
                    if (String.IsNullOrEmpty(filePathsTextBox.Text))
                    {
                        // Both branches show the same text. Report types outside these four fail
                        // with no message.
                        if (reportType == TAReports.ReportType.Run_Sheet_Report || reportType == ReportType.Time_Line_Of_TaskOrActivity_Report)
                        {
                            ShowMessage("File is Mandatory");
                        }
                        else if (reportType == TAReports.ReportType.PGEN_report || reportType == TAReports.ReportType.Time_Line_Of_Task_Report)
                        {
                            ShowMessage("File is Mandatory");
                        }
                        return false;
                    }

                    string[] files = filePathsTextBox.Text.Split('|');

                    foreach (string fn in files)
                    {
                        // The extension is checked before existence, so a wrong-type path that is
                        // also missing reports the extension message.
                        if (!CheckExtension(fn, reportType)) return false;
                        if (System.IO.File.Exists(fn) == false)
                        {
                            string fileName = System.IO.Path.GetFileNameWithoutExtension(fn);
                            // The message is the bare file name followed by a suffix chosen by
                            // report type. Types outside the three groups fail silently.
                            if (reportType == TAReports.ReportType.Run_Sheet_Report || reportType == TAReports.ReportType.Time_Line_Of_TaskOrActivity_Report)
                            {
                                ShowMessage(fileName + noData);
                            }
                            else if (reportType == TAReports.ReportType.PGEN_report || reportType == TAReports.ReportType.Time_Line_Of_Task_Report)
                            {
                                ShowMessage(fileName + noDataFound);
                            }
                            else if (ReportType.Jira_graph == reportType)
                            {
                                ShowMessage(fileName + noDataPM);
                            }
                            return false;
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.ReportMenu, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(109470), string.Empty, ex);
                return false;
            }
        }

        /// <summary>
        /// The parameter holds a full path. Path.GetExtension takes its extension with the dot, and
        /// lowercasing makes the match case-insensitive as long as each expected value is
        /// lowercase. Report types not listed always pass.
        /// </summary>
        private bool CheckExtension(string extension, ReportType chartType)
        {
            if (chartType == ReportType.Run_Sheet_Report || chartType == ReportType.Time_Line_Of_TaskOrActivity_Report)
            {
                if (Path.GetExtension(extension).ToLower() != EnvironmentVariables.EXT_TASKFILE)
                {
                    ShowMessage("Selected file is not a TASK file.");
                    return false;
                }
            }
            else if (chartType == ReportType.PGEN_report || chartType == ReportType.Time_Line_Of_Task_Report)
            {
                if (Path.GetExtension(extension).ToLower() != ResourceStrings.MemoryAccessor.DecryptStringBlock(109534))
                {
                    ShowMessage("Set valid workerfolder.");
                    return false;
                }
            }
            else if (chartType == ReportType.Jira_graph)
            {
                if (Path.GetExtension(extension).ToLower() != ResourceStrings.MemoryAccessor.DecryptStringBlock(109600))
                {
                    ShowMessage("Please Set Valid Jira Extension");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// True when at least one of the four status boxes is checked.
        /// </summary>
        private bool AnyCheckBoxChecked()
        {
            if (!StatusTwoCheckBox.Checked && !StatusOneCheckBox.Checked && !StatusThreeCheckBox.Checked && !StatusFourCheckBox.Checked)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// ShowWarning and HideWarning switch the footer and set the period label in pairs.
        /// </summary>
        private void HideWarning()
        {
            footerPanel.Visible = false;
            periodLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(109668);
        }

        private void ShowWarning()
        {
            footerPanel.Visible = true;
            periodLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(109722);
        }

        private void ShowEmptyState()
        {
            HideDetailsPanel();
            HideWarning();
            // This runs after HideWarning, so it replaces the label text HideWarning just set.
            periodLabel.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(109776);
        }

        private void HideDetailsPanel()
        {
            dateRangePanel.Visible = false;
        }

        private void ShowDetailsPanel()
        {
            dateRangePanel.Visible = true;
        }

        /// <summary>
        /// The input panel and the button panel are shown one at a time, never together.
        /// </summary>
        private void ShowSecondaryView()
        {
            inputPanel.Visible = false;
            buttonPanel.Visible = true;
        }

        private void ShowPrimaryView()
        {
            inputPanel.Visible = true;
            buttonPanel.Visible = false;
        }

        /// <summary>
        /// Handles a hit on the chart. The sender is cast to a string holding a file or folder
        /// name. A sender of any other type throws, and the empty catch swallows that silently,
        /// along with any other error. Acting only under the first format radio, it checks the base
        /// worker folder and then the named subfolder before opening a modal view. A missing base
        /// folder also clears the report view, but a missing subfolder does not.
        /// </summary>
        private void OnChartHitTest(object sender, ChartFX.WinForms.HitTestEventArgs e)
        {
            try
            {
                string fileFullName = (string)sender;
                if (!String.IsNullOrEmpty(fileFullName) && formatRadios[0].Checked)
                {
                    String workerFilePath;
                    workerFilePath = Path.Combine(Routines.GetApplicationPath(), ResourceStrings.MemoryAccessor.DecryptStringBlock(109830));

                    #region worker folder design..
                    if (!Directory.Exists(workerFilePath))
                    {
                        MessageBox.Show(ResourceStrings.MemoryAccessor.DecryptStringBlock(109854), messageCaption, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);

                        ClearReportView();

                        return;
                    }
                    #endregion

                    #region to open workerFilePath
                    // If fileFullName is a rooted path, Path.Combine returns it unchanged and the
                    // base folder is ignored.
                    workerFilePath = Path.Combine(workerFilePath, fileFullName);

                    if (!Directory.Exists(workerFilePath))
                    {
                        MessageBox.Show(ResourceStrings.MemoryAccessor.DecryptStringBlock(110004), messageCaption,
                                        MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    FrmVisualizeReport visualizeReport = new FrmVisualizeReport(fileFullName);
                    visualizeReport.ShowDialog();
                    #endregion
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Log-view path: hides overlays, empties the host panel, then checks the description text,
        /// the date order and the two combos. Each failure shows the error panel and a message box.
        /// Only after every check passes is the generate item turned off, and it is not turned back
        /// on here.
        /// </summary>
        private void GenerateChart()
        {
            HideOverlays();
            chartHostPanel.Controls.Clear();
            if (string.IsNullOrEmpty(descriptionTextBox.Text))
            {
                errorPanel.Visible = true;
                ShowErrorPanel();
                MessageBox.Show("Please select the CSW excel sheet.", messageCaption,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Rejects a start later than now or later than the end. Equal values pass.
            if (System.DateTime.Compare(DateTime.Now, rangeStartPicker.Value) < 0 || System.DateTime.Compare(rangeStartPicker.Value, endDatePicker.Value) > 0)
            {
                errorPanel.Visible = true;
                ShowErrorPanel();
                MessageBox.Show("From Date cannot be greater than to date or current date", messageCaption,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            // Only checks that the combos have items, not that one is chosen. Blank selected text
            // is caught below, which skips loading without a message.
            if (categoryComboBox.Items.Count <= 0)
            {
                errorPanel.Visible = true;
                ShowErrorPanel();
                MessageBox.Show("Invalid site name selection, please select valid from avaliable site.", messageCaption,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            if (fileCombo.Items.Count <= 0)
            {
                errorPanel.Visible = true;
                ShowErrorPanel();
                MessageBox.Show("Invalid type name selection.", messageCaption,
                                MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            generateMenuItem.Enabled = false;
            #region visual log panel design
            innerPanel.Visible = true;
            if (!String.IsNullOrEmpty(descriptionTextBox.Text.Trim()) && !String.IsNullOrEmpty(categoryComboBox.Text.Trim()) && !String.IsNullOrEmpty(fileCombo.Text.Trim()))
            {

                // The path is reportFolder, then the trimmed category with '/' turned into '_',
                // then the file text with ':' turned into '_'. For example, category "A/B" and
                // file "x:y" give reportFolder\A_B\x_y. The file text is not trimmed.
                LoadVisualLogs(Path.Combine(Path.Combine(reportFolder, categoryComboBox.Text.Trim().Replace('/', '_')), fileCombo.Text.Replace(':', '_')));
                errorPanel.Visible = false;
                // Setting Parent moves innerPanel into the host panel emptied at the start, and
                // BringToFront puts it above any other child.
                innerPanel.Parent = chartHostPanel;
                innerPanel.BringToFront();
            }
            #endregion
        }

        /// <summary>
        /// Hides all four overlay panels so the caller can show just the one it needs.
        /// </summary>
        private void HideOverlays()
        {
            emptyStatePanel.Visible = false;
            innerPanel.Visible = false;
            errorPanel.Visible = false;
            progressPanel.Visible = false;
        }

        #endregion
    }
}
