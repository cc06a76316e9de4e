/*
 * Loads a saved chart report into the form's chart control and keeps the form's radio buttons,
 * labels, menus and filters in step with the chosen chart type. LoadReport reads the report
 * through ReportManager and copies its settings onto chartControl. It then checks the schema file
 * and the chart engine executable, and on failure calls RefreshChartSelection so the matching type
 * radio is checked. WireRadioEvents fills the radio arrays and hooks their CheckedChanged events,
 * so it must run before anything indexes those arrays. Checking a type radio runs ApplyReportType,
 * which sets reportType and usually calls ResetOptions, which in turn fires the source and
 * date-range handlers.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Automation.Common;
using TA.Main.Properties;
using TAReports;
using Log = Automation.Common.Log;


namespace TA.Main
{
    /// <summary>
    /// This form is used to view the chart form.
    /// This class is used to dynamically generate the reports for different charts.
    /// </summary>
    public partial class frmReports : Form
    {
        /// <summary>
        /// An enum variable - reportOption is used to store the report source option which someone has selected
        /// </summary>
        private reportOptionType reportOption;

        /// <summary>
        /// This method is used to read the original values from the report file that has been configured for the selected chart.
        /// </summary>
        /// <returns>Returns whether the report is loaded successfully or not</returns>
        private bool LoadReport()
        {
            bool fileOpened = true;
            ReportManager Instance = new ReportManager(this.chartControl.ReportFilePath);
            Instance.ApplicationPath = Routines.GetApplicationPath();
            
            TAReport objTaReport = Instance.OpenReport();
            
            // A null report means the file could not be opened; defaults are restored and
            // chartControl keeps its previous values because the copy below is skipped.
            if (objTaReport == null)
            {
                this.InitializeDefaults();
                return false;
            }

            // The settings are copied before the checks below, so the error paths can still call
            // RefreshChartSelection, which reads MyChartType to pick the radio and title.
            this.chartControl.MyChartType = objTaReport.ReportType;
            this.chartControl.ChartStartDate = objTaReport.ReportStartDate;
            this.chartControl.ChartEndDate = objTaReport.ReportEndDate;
            this.chartControl.ReportOption = objTaReport.reportOption;
            this.chartControl.FilePaths = objTaReport.SpecificFilesPath;
            this.chartControl.MyTextDateRange = objTaReport.DateOptionText;

            // The schema check looks in the program's base directory, not the report's folder;
            // when it fails, the error panel is shown and no chart is marked as created.
            if (!Routines.CheckSchemaFile(AppDomain.CurrentDomain.BaseDirectory))
            {
                this.ShowMessage("Order of Reports"); // report order error message
                this.ShowErrorPanel();
                this.RefreshChartSelection();
                chartCreated = false;
                return false;
            }

            // The executable is chosen by chart type. A missing timeline engine and a missing
            // chart engine each have their own message, and both paths clear chartCreated.
            if (this.chartControl.MyChartType == ReportType.TimeLineChart)
            {
                // The engines lie in the Common folder beside the program. The timeline chart
                // needs its own engine and every other type needs TA.ChartEngine.exe.
                if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Common", "timeline-osx.exe")))
                {
                    this.ShowMessage(Resources.DHTMLXTimeLineNotFoundText);
                    this.RefreshChartSelection();
                    chartCreated = false;
                    return false;
                }
            }
            else
            {
                if (!File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Common", "TA.ChartEngine.exe")))
                {
                    this.ShowMessage(Resources.EngineNotFoundText);
                    this.RefreshChartSelection();
                    chartCreated = false;
                    return false;
                }
            }

            if (null != objTaReport)
            {
                // email id to email charts report
                this.ToMailId = Instance.Email;
            }

            // Path normalisation is done only for non-timeline charts whose report lists specific
            // files; timeline reports keep their stored paths as they are.
            if (objTaReport.ReportType != ReportType.TimeLineChart)
            {
                if (objTaReport.reportOption == reportOptionType.FilePaths && objTaReport.SpecificFilesPath.Count() >= 0)
                {
                    // The index walks FilePaths in step with SpecificFilesPath, so entry n is
                    // replaced by the full form of source path n.
                    int index = 0;

                    foreach (string strFilePath in objTaReport.SpecificFilesPath)
                    {
                        // FileInfo resolves a relative path against the process's current
                        // directory; for example "Data\run.xml" with current directory C:\TA
                        // becomes C:\TA\Data\run.xml.
                        FileInfo file = new FileInfo(strFilePath);
                        chartControl.FilePaths[index] = file.FullName;
                        index++;
                    }
                }

                if (!fileOpened)
                {
                    this.RefreshChartSelection();
                    chartCreated = false;
                }
            }

            return fileOpened;
        }

        /// <summary>
        ///     Arrange the RadioButtons array used throughout the form and set their events here.
        /// </summary>
        private void WireRadioEvents()
        {
            // The slot order fixes the index ApplyReportType switches on: 0 execution time, 1
            // cases executed, 2 result summary, 3 time saved, 4 timeline, 5 snapshots, 6 time
            // action. RefreshChartSelection uses the same mapping, so the two must change
            // together.
            this.formatRadios[0] = this.pendingRadio;
            this.formatRadios[1] = this.noRepeatRadio;
            this.formatRadios[2] = this.failureRadio;
            this.formatRadios[3] = this.customRangeRadio;
            this.formatRadios[4] = this.reportType4Radio;
            this.formatRadios[5] = this.lastRunRadio;
            this.formatRadios[6] = this.repeatRadio;

            // Each call adds another handler, so calling this method twice would run
            // OnReportTypeChanged twice for each change.
            foreach (RadioButton RadioChartOption in this.formatRadios)
            {
                RadioChartOption.CheckedChanged += this.OnReportTypeChanged;
            }

            // OnOptionRadioChanged reads slot 1 directly, so the folder radio must stay in slot 1.
            this.sourceRadios[0] = this.allFilesRadio;
            this.sourceRadios[1] = this.folderOptionRadio;

            foreach (RadioButton TestReportOption in this.sourceRadios)
            {
                TestReportOption.CheckedChanged += this.OnOptionRadioChanged;
            }

            // OnDateRangeChanged treats slot 1 as the explicit date-range choice and anything else
            // as the preset list.
            this.dateRangeRadios[0] = this.noDateRangeRadio;
            this.dateRangeRadios[1] = this.dateRangeRadio;

            foreach (RadioButton DateRangeOption in this.dateRangeRadios)
            {
                DateRangeOption.CheckedChanged += this.OnDateRangeChanged;
            }
        }

        /// <summary>
        /// This event will be added to formatRadios items using a foreach loop.
        /// It is checking for the checked changed event of the radio button
        /// </summary>
        /// <param name="sender">The object which is triggering this event.</param>
        /// <param name="e">The event args passed on calling this method.</param>
        private void OnReportTypeChanged(object sender, System.EventArgs e)
        {
            RadioButton myRadioOption = sender as RadioButton;
            // CheckedChanged fires for the radio losing its check as well as the one gaining it,
            // so acting only on Checked runs ApplyReportType once per switch.
            if (sender != null && myRadioOption.Checked)
            {
                int radioIndex = -1;
                // A linear search by reference turns the sender into its slot. For example,
                // lastRunRadio is found at 5, which selects the snapshot view.
                for (int iCtr = 0; iCtr < this.formatRadios.Length; iCtr++)
                {
                    if (myRadioOption == this.formatRadios[iCtr])
                    {
                        radioIndex = iCtr;
                        break;
                    }
                }

                // A sender that is not in formatRadios leaves the index at -1 and is ignored.
                if (radioIndex >= 0)
                {
                    this.ApplyReportType(radioIndex);
                }
            }
        }

        /// <summary>
        /// Using the index of the selected chart radio button, this method sets up the form for the chosen chart type.
        /// </summary>
        /// <param name="RadioOptionsIndex">This is the parameter sent to this method to let us know what is the index of the selected chart item</param>
        private void ApplyReportType(int RadioOptionsIndex)
        {
            try
            {
                string[] DateRange;
                string[] ReportList;

                // The case labels, not their order in the switch, decide the mapping; 1 and 2
                // appear out of order here.
                switch (RadioOptionsIndex)
                {
                    case 0:
                        // The two source radios are relabelled per type. Cases 0, 1 and 6 use the
                        // date-range texts and cases 2 and 3 use the listed-below texts.
                        DateRange = new[] { Resources.ChartDateRange_String1, Resources.ChartDateRange_String2 };
                       sourceRadios[0].Text = DateRange[0];
                       sourceRadios[1].Text = DateRange[1];
                       filesOptionRadio.Text = Resources.DateReportText;
                       this.ShowDetailsPanel();
                       this.HideWarning();
                       this.ShowPrimaryView();
                       this.dateRangeComboBox.Items.Clear();
                       // The preset list is rebuilt as the elbteAsfXW items followed by
                       // AutomatedResults, so AutomatedResults is always the last entry.
                       this.dateRangeComboBox.Items.AddRange(this.elbteAsfXW);
                       this.dateRangeComboBox.Items.Add(Resources.AutomatedResults);
                       this.generateButton.Visible = true;
                       this.filesHeaderLabel.Text = Resources.TestCasesHelp;
                       this.comboLabel.Text = Resources.TestCasesText;
                       this.printMenuItem2.Enabled = true;
                       this.exportMenuItem.Enabled = true;
                       reportType = ReportType.TestCaseExecutionTimeChart; // TRT
                       // ResetOptions must follow the combo refill because it selects index 0,
                       // which exists only once the items are back.
                       this.ResetOptions();
                        break;
                    case 2:
                        ReportList = new[] { Resources.ListedBelow_String1, Resources.ListedBelow_String2 };
                       sourceRadios[0].Text = ReportList[0];
                       sourceRadios[1].Text = ReportList[1];
                       filesOptionRadio.Text = Resources.AllExecutedText;
                       this.HideWarning();
                       this.ShowDetailsPanel();
                       this.ShowPrimaryView();
                       this.dateRangeComboBox.Items.Clear();
                       this.dateRangeComboBox.Items.AddRange(this.elbteAsfXW);
                       this.dateRangeComboBox.Items.Add(Resources.AutomatedResults);
                       this.generateButton.Visible = true;
                       this.filesHeaderLabel.Text = Resources.TestsHelp;
                       this.comboLabel.Text = Resources.TestsText;
                       // Menu items a case does not set keep the state left by the previous
                       // selection. Case 2 enables copy image, while cases 0 and 6 leave it as it
                       // was.
                       this.copyImageMenuItem.Enabled = true;
                       this.printMenuItem2.Enabled = true;
                       this.exportMenuItem.Enabled = true;
                       reportType = ReportType.ResultSummaryChart; // TRS
                       this.ResetOptions();
                        break;

                    case 1:
                        DateRange = new[] { Resources.ChartDateRange_String1, Resources.ChartDateRange_String2 };
                       sourceRadios[0].Text = DateRange[0];
                       sourceRadios[1].Text = DateRange[1];
                       this.filesOptionRadio.Text = Resources.AllExecutedRunText;
                       this.ShowWarning();
                       this.ShowDetailsPanel();
                       this.ShowPrimaryView();
                       this.dateRangeComboBox.Items.Clear();
                       this.dateRangeComboBox.Items.AddRange(this.elbteAsfXW);
                       this.dateRangeComboBox.Items.Add(Resources.AutomatedResults);
                       this.generateButton.Visible = true;
                       this.filesHeaderLabel.Text = Resources.ExpectedRunHelp;
                       this.comboLabel.Text = Resources.TestRunText;
                       // The executed-cases and time-saved views turn off the generate and copy
                       // image menu items but keep print and export.
                       this.generateMenuItem.Enabled = false;
                       this.copyImageMenuItem.Enabled = false;
                       this.printMenuItem2.Enabled = true;
                       this.exportMenuItem.Enabled = true;
                       // All four status boxes are ticked so the checkboxes match the filter
                       // rebuilt just below.
                       this.StatusOneCheckBox.Checked = true;
                       this.StatusFourCheckBox.Checked = true;
                       this.StatusThreeCheckBox.Checked = true;
                       this.StatusTwoCheckBox.Checked = true;
                       // Clearing first means the filter ends with exactly the four statuses,
                       // whatever was in it before, and never holds duplicates.
                       this.timeLineFilter.Clear();
                       this.timeLineFilter.Add(Status.Passed);
                       this.timeLineFilter.Add(Status.Failed);
                       this.timeLineFilter.Add(Status.Aborted);
                       this.timeLineFilter.Add(Status.Skipped);
                       reportType = ReportType.TestCasesExecutedChart; // TCE
                       this.ResetOptions();
                        break;
                    case 3:
                        ReportList = new[] { Resources.ListedBelow_String1, Resources.ListedBelow_String2 };
                       sourceRadios[0].Text = ReportList[0];
                       sourceRadios[1].Text = ReportList[1];
                       this.filesOptionRadio.Text = Resources.AllExecutedRunText;
                       this.ShowWarning();
                       this.ShowDetailsPanel();
                       this.ShowPrimaryView();
                       this.dateRangeComboBox.Items.Clear();
                       this.dateRangeComboBox.Items.AddRange(this.elbteAsfXW);
                       this.dateRangeComboBox.Items.Add(Resources.AutomatedResults);
                       this.generateButton.Visible = true;
                       this.filesHeaderLabel.Text = Resources.ExpectedRunHelp;
                       this.comboLabel.Text = Resources.TestRunText;
                       this.generateMenuItem.Enabled = false;
                       this.copyImageMenuItem.Enabled = false;
                       this.printMenuItem2.Enabled = true;
                       this.exportMenuItem.Enabled = true;
                       this.StatusOneCheckBox.Checked = true;
                       this.StatusFourCheckBox.Checked = true;
                       this.StatusThreeCheckBox.Checked = true;
                       this.StatusTwoCheckBox.Checked = true;
                       this.timeLineFilter.Clear();
                       this.timeLineFilter.Add(Status.Passed);
                       this.timeLineFilter.Add(Status.Failed);
                       this.timeLineFilter.Add(Status.Aborted);
                       this.timeLineFilter.Add(Status.Skipped);
                       reportType = ReportType.AutomationTimeSavedChart;  // ATS
                       this.ResetOptions();
                        break;

                    case 4:
                       // The timeline view skips ResetOptions, so the source radio keeps its
                       // current choice while the date range is forced to the preset list.
                       this.ShowEmptyState();
                       this.ShowPrimaryView();
                       this.dateRangeComboBox.Items.Clear();
                       this.dateRangeComboBox.Items.AddRange(this.elbteAsfXW);
                       this.dateRangeComboBox.Items.Add(Resources.AutomatedResults);
                       this.noDateRangeRadio.Checked = true;
                       // Count - 1 selects the AutomatedResults entry appended above; with five
                       // elbteAsfXW items the count is 6 and index 5 is chosen.
                       this.dateRangeComboBox.SelectedIndex = this.dateRangeComboBox.Items.Count - 1;
                       this.generateButton.Visible = true;
                       this.printMenuItem2.Enabled = true;
                       this.exportMenuItem.Enabled = true;
                       reportType = ReportType.TimeLineChart; //TLC
                       break;

                    case 5:
                       // The snapshot view uses the secondary view, sets both pickers to now and
                       // turns off generation, copy, print and export.
                       this.ShowEmptyState();
                       this.ShowSecondaryView();
                       this.rangeStartPicker.Value = DateTime.Now;
                       this.endDatePicker.Value = DateTime.Now;
                       this.generateButton.Visible = false;
                       this.generateMenuItem.Enabled = false;
                       this.copyImageMenuItem.Enabled = false;
                       this.printMenuItem2.Enabled = false;
                       this.exportMenuItem.Enabled = false;
                       reportType = ReportType.TimeLineChartSnapshots; //TLCSS
                        break;

                    case 6:
                        DateRange = new[] { Resources.ChartDateRange_String1, Resources.ChartDateRange_String2 };
                        sourceRadios[0].Text = DateRange[0];
                        sourceRadios[1].Text = DateRange[1];
                        filesOptionRadio.Text = Resources.DateReportText6;
                        this.ShowDetailsPanel();
                        this.HideWarning();
                        this.ShowPrimaryView();
                        this.dateRangeComboBox.Items.Clear();
                        this.dateRangeComboBox.Items.AddRange(this.elbteAsfXW);
                        this.dateRangeComboBox.Items.Add(Resources.AutomatedResults);
                        this.generateButton.Visible = true;
                        this.filesHeaderLabel.Text = Resources.CountTextForTestCases;
                        this.comboLabel.Text = Resources.TestCasesText;
                        this.printMenuItem2.Enabled = true;
                        this.exportMenuItem.Enabled = true;
                        reportType = ReportType.TimeActionChart; // POT
                        this.ResetOptions();
                        break;

                }
            }
            catch (Exception exception)
            {
                // An exception is only logged, so any assignments made earlier in the case stay in
                // effect and the form may be partly updated.
                Log.Write(Log.Modules.Reports, Log.LogTypes.Error, Routines.Namespace, string.Empty, exception);
            }
        }

        /// <summary>
        /// Resets the source and date range selections on the ReportsForm to their defaults.
        /// </summary>
        private void ResetOptions()
        {
            // Setting these radios raises their CheckedChanged handlers when the value changes,
            // which updates reportOption and the enabled date controls.
            this.allFilesRadio.Checked = true;
            this.noDateRangeRadio.Checked = true;
            // In every call shown here the combo has just been refilled, so index 0 exists.
            this.dateRangeComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// This method will enable or disable the folder selection for the chart report. This event is added to the sourceRadios array.
        /// It is checking for the checked change event of the radio button
        /// </summary>
        /// <param name="sender">The object which is triggering this event.</param>
        /// <param name="e">The event args passed on calling this method.</param>
        private void OnOptionRadioChanged(object sender, System.EventArgs e)
        {
            try
            {
                // The state is taken from slot 1 rather than the sender, so the uncheck and check
                // events of one switch both produce the same result.
                if (this.sourceRadios[1].Checked)
                {
                    this.folderPathTextBox.Enabled = true;
                    this.folderPathTextBox.BackColor = System.Drawing.Color.White;
                    this.browseButton.Enabled = true;
                    // reportOption becomes Folder only while the folder radio is checked; any
                    // other source choice maps to Default.
                    this.reportOption = reportOptionType.Folder;
                }
                else
                {
                    this.folderPathTextBox.Enabled = false;
                    this.browseButton.Enabled = false;
                    this.folderPathTextBox.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
                    this.reportOption = reportOptionType.Default;
                }

                // The file list controls are turned off whichever source radio is checked.
                this.filePathsTextBox.Enabled = false;
                this.browseFilesButton.Enabled = false;
                this.filePathsTextBox.BackColor = System.Drawing.Color.FromArgb(224, 224, 224);
            }
            catch (Exception exception)
            {
                Log.Write(Log.Modules.Reports, Log.LogTypes.Error, Routines.Namespace, string.Empty, exception);
            }
        }

        /// <summary>
        /// Updates the title and the chart selection with the loaded report settings.
        /// </summary>
        private void RefreshChartSelection()
        {
            try
            {
                // The window title joins the charts title, the report path with the application
                // path and Reports prefix text replaced by nothing, and the report file suffix
                // text.
                this.Text = Resources.MsgTitleCharts + chartControl.ReportFilePath.Replace(Routines.GetApplicationPath() + @"\\Reports", "") + Resources.RptFileText;

                // Checking a radio raises OnReportTypeChanged only if it was not already checked.
                // TimeLineChartSnapshots has no case here, so that type leaves the radios
                // unchanged.
                switch (this.chartControl.MyChartType)
                {
                    case ReportType.TestCaseExecutionTimeChart:
                        formatRadios[0].Checked = true;
                        break;
                    case ReportType.ResultSummaryChart:
                        formatRadios[2].Checked = true;
                        break;
                    case ReportType.TestCasesExecutedChart:
                        formatRadios[1].Checked = true;
                        break;
                    case ReportType.AutomationTimeSavedChart:
                        formatRadios[3].Checked = true;
                        break;
                    case ReportType.TimeLineChart:
                        formatRadios[4].Checked = true;
                        break;
                    case ReportType.TimeActionChart:
                        formatRadios[6].Checked = true;
                        break;
                }

                // LoadReportOptions runs after the type radio is set, so anything the type change
                // reset can then be overwritten from the loaded report.
                this.LoadReportOptions();
            }
            catch (Exception exception)
            {
                Log.Write(Log.Modules.Reports, Log.LogTypes.Error, Routines.Namespace, string.Empty, exception);
            }
        }

        /// <summary>
        /// This method will enable or disable the report date selection for the chart report. This event is added to the dateRangeRadios array.
        /// It is checking for the checked change event of the radio button
        /// </summary>
        /// <param name="sender">The object which is triggering this event.</param>
        /// <param name="e">The event args passed on calling this method.</param>
        private void OnDateRangeChanged(object sender, EventArgs e)
        {
            try
            {
                // The explicit date pickers and the preset combo are mutually exclusive: exactly
                // one of them is enabled after each change.
                if (this.dateRangeRadios[1].Checked)
                {
                    this.chartStartPicker.Enabled = true;
                    this.chartEndPicker.Enabled = true;
                    this.dateRangeComboBox.Enabled = false;
                }
                else
                {
                    this.dateRangeComboBox.Enabled = true;
                    this.chartStartPicker.Enabled = false;
                    this.chartEndPicker.Enabled = false;
                }
            }
            catch (Exception exception)
            {
                Log.Write(Log.Modules.Reports, Log.LogTypes.Error, Routines.Namespace, string.Empty, exception);
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true; the base class handles
            // the rest in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
