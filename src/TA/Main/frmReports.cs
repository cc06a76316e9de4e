/*
 * Windows Forms window that shows, builds and saves reports through a hosted chart control, with a
 * headless mode that hides the window and suppresses message boxes. When shown, it hides itself if
 * headless and emails the report when asked. Otherwise it places the chart or an error panel in
 * chartHostPanel, or sets defaults for a new report. OpenReport loads and opens a report path and
 * records success in chartCreated, which later decides between chart and error panel and enables
 * the image menu items. SaveReport asks for a path only when none is set, may claim a dashboard
 * slot, then retitles the window.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

using TAReports;
using TAConstants;

using Automation.Common;
using Automation.Common.Configuration;
using TAUserChartControl;

namespace TA.Main
{
	public partial class frmReports : Form
	{

		private const string AppFolderName = "Testing Anywhere\\";
		private const string TestNameTag = "<testname>";
		private const string DescriptionTag = "<desc>";
		private const string RepeatTag = "<repeat>";
		private const string LastRunTimeTag = "<lastruntime>";
		private const string StatusTag = "<status>";
		private const string LogExtension = ".log";
		private const string LogFolderName = "Log";
		private const string SeparatorLine = "---------------------------------------------------------------------------";
		/// <summary>
		/// Each label pads to 16 characters so the values line up in a column: "TestName" (8) plus
		/// six spaces plus ": " gives 16, as does "Last Run Time" (13) plus " : ".
		/// </summary>
		private const string TestNameLabel = "TestName      : ";
		private const string LastRunTimeLabel = "Last Run Time : ";
		private const string StatusLabel = "Status        : ";
		private const string RepeatLabel = "Repeat        : ";
		private const string ResultLabel = "Result        : ";
		private const string ErrorMessageLabel = "Error Message : ";
		private const string NoErrorText = "No Error";
		private const string NoErrorResult = "No Error";
		private const string DoNotRepeatText = "Do Not Repeat";
		/// <summary>
		/// Driven by OpenReport and SaveReport, which both return false without acting when it is
		/// null; ShowReportPanel docks it into chartHostPanel.
		/// </summary>
		TAUserChartControl.TAChartUserControl chartControl;
		private ReportType reportType;
		private List<Status> timeLineFilter;
		/// <summary>
		/// Set true after chartControl.Open succeeds in OpenReport, or by OnFormShown before a
		/// headless email send; while false, ShowReportPanel shows the error panel instead of the
		/// chart.
		/// </summary>
		bool chartCreated = false;
		private string reportTitle;
		private string messageCaption;
		/// <summary>
		/// Restored into chartControl.ReportFilePath when the save dialog is cancelled, then
		/// cleared so it is used once.
		/// </summary>
		private string previousReportPath;
		private string reportSubFolder;
		private bool isCreating;
		/// <summary>
		/// Makes SaveReport try RegisterOnDashBoard on a first save; cleared once the report is
		/// found in or written to a dashboard slot, and left set when all three slots are taken.
		/// </summary>
		private bool isNewReportPending;
		public bool isRunTask = false;
		/// <summary>
		/// Headless runs hide the form, skip the loading form and suppress every message box raised
		/// through ShowMessage.
		/// </summary>
		private bool isHeadless = false;
		private bool closeAfterRun = false;
		private string[] filePathParts;
		private string[] appPathParts;
		private string reportFolder;
		private string[] dateDirectories;
		private string[] reportFiles;
		private Bitmap reportImage;
		private RadioButton[] formatRadios;
		/// <summary>
		/// LoadReportOptions relies on fixed positions: sourceRadios[0] for a specific log file and
		/// [1] for a folder; dateRangeRadios[0] for a preset range from dateRangeComboBox and [1]
		/// for custom start and end dates.
		/// </summary>
		private RadioButton[] sourceRadios;
		private RadioButton[] dateRangeRadios;
		protected bool isBlankReport = false;
		bool isFilterEnabled = false;
		bool attachmentCreated = false;
		private string lastFolderPath;
		private string lastFilePath;
		public string ApplicationPath;
		private IContainer components;
		private Label sourceLabel;
		private Label filesHeaderLabel;
		private Label rangeToLabel;
		private ToolStripMenuItem clearInputsMenuItem;
		private ToolStripSeparator copySeparator;
		private CustomControls.AACommandButton browseButton;
		private CustomControls.AACommandButton browseFilesButton;
		private Label filterLabel;
		private CustomControls.AACheckBox StatusTwoCheckBox;
		private CustomControls.AACheckBox StatusOneCheckBox;
		private CustomControls.AACheckBox StatusThreeCheckBox;
		private CustomControls.AACheckBox StatusFourCheckBox;
		private Label comboLabel;
		private Label periodLabel;
		private CustomControls.AACombobox dateRangeComboBox;
		private DateTimePicker chartStartPicker;
		private DateTimePicker chartEndPicker;
		private Label dateLabel;
		private Panel inputPanel;
		private Panel dateRangePanel;
		private Panel filterPanel;
		private Label headerLabel;
		private CustomControls.AACommandButton actionButton;
		private CustomControls.AATextBox descriptionTextBox;
		private Label startDateLabel;
		private Label endDateLabel;
		private DateTimePicker endDatePicker;
		private DateTimePicker rangeStartPicker;
		private FlowLayoutPanel buttonFlowPanel;
		private Panel footerPanel;
		private Label footerLabel;
		private Panel buttonPanel;
		private Label titleLabel;
		private Label subtitleLabel;
		private Panel contentPanel;
		private CustomControls.AACommandButton generateButton;
		private CustomControls.AACommandButton cancelButton;
		private CustomControls.AAPanel chartHostPanel;
		private Button helpButton;
		private MenuStrip mainMenu;
		private ToolStripMenuItem fileMenuItem;
		private ToolStripMenuItem saveMenuItem;
		private ToolStripMenuItem helpMenuItem;
		private ToolStripSeparator fileMenuSeparator;
		private ToolStripMenuItem exportMenuItem;
		private ToolStripMenuItem printMenuItem2;
		private ToolStripSeparator saveSeparator;
		private ToolStripMenuItem generateMenuItem;
		private ToolStripSeparator imageSeparator;
		private ToolStripMenuItem printMenuItem;
		private ToolStripSeparator printSeparator;
		private ToolStripMenuItem copyImageMenuItem;
		private ToolStripSeparator helpSeparator;
		private ToolStripMenuItem helpTopicsMenuItem;
		private ToolStripMenuItem aboutMenuItem;
		private ToolStripMenuItem exitMenuItem;
		private ToolStripMenuItem closeMenuItem;
		private ToolStripMenuItem newMenuItem;
		private ToolStripMenuItem openMenuItem;
		private ToolStripMenuItem exportMenuItem2;
		private TableLayoutPanel mainLayoutPanel;
		private TableLayoutPanel optionsLayoutPanel;
		private Panel headerPanel;
		private Panel bodyPanel;
		private CustomControls.AALabel titleHeaderLabel;
		private CustomControls.AACommandButton refreshButton;
		private Panel emptyStatePanel;
		private Panel progressPanel;
		private Panel innerPanel;
		private TableLayoutPanel detailsLayoutPanel;
		private FlowLayoutPanel commandFlowPanel;
		private Panel logoPanel;
		private PictureBox logoPictureBox;
		private CustomControls.AAHeaderPanel headerBanner;
		private Panel errorPanel;
		private PictureBox errorPictureBox;
		private CustomControls.AATextBox noteTextBox;
		private CustomControls.AALabel pathLabel;
		private CustomControls.AALabel fileListLabel;
		private CustomControls.AALabel folderLabel;
		private CustomControls.AALabel rangeHeaderLabel;
		private CustomControls.AATextBox filePathsTextBox;
		private CustomControls.AATextBox folderPathTextBox;
		private CustomControls.AACombobox fileCombo;
		private CustomControls.AACombobox categoryComboBox;
		private RadioButton filesOptionRadio;
		private RadioButton folderOptionRadio;
		private RadioButton allFilesRadio;
		private RadioButton lastRunRadio;
		private RadioButton customRangeRadio;
		private RadioButton noRepeatRadio;
		private RadioButton repeatRadio;
		private RadioButton reportType4Radio;
		private RadioButton failureRadio;
		private RadioButton pendingRadio;
		private RadioButton dateRangeRadio;
		private RadioButton noDateRangeRadio;

        string lastFolderName;
        string fromMailId;
        string ccMailId;
        string bccMailId;
        string searchText;
        string attachFile;
        string hostName;
        bool isDirty = false;
        bool includeGoGreen = false;
        string lastErrorMessage = string.Empty;
        /// <summary>
        /// Toggles the generate and copy-image menu items together; OpenReport passes true only
        /// after the chart opened.
        /// </summary>
        public void IsSaveAsImageEnable(bool status)
        {
           
            generateMenuItem.Enabled = status;
            copyImageMenuItem.Enabled = status;
        }

        /// <summary>
        /// Headless mode hides the window and returns before any panel work. Otherwise an existing
        /// report goes into the host panel, or defaults are set up for a new one. Any exception
        /// makes the error panel visible and is logged rather than rethrown.
        /// </summary>
        private void OnFormShown(object e, EventArgs i)
        {
			try
            {                
                if (isHeadless)
                {
                    this.Visible = false;
                    this.Hide();
                    if (closeAfterRun)
                    {
                        // Set here because this path bypasses OpenReport, where the flag otherwise
                        // becomes true.
                        chartCreated = true;
                        SendReportByEmail();
                    }
                    return;
                }
                if (!isCreating)
				{
					ShowReportPanel();
				}
				else
				{
					InitializeDefaults();
				}
                IsSaveAsImageEnable(!isCreating);
            }
            catch (Exception ex)
            {
                errorPanel.Visible = true;
                Log.Write(Log.Modules.General, Log.LogTypes.Error, Constants.EXP_SHOW_PROGRESS, string.Empty, ex);
                
            }
        }

		/// <summary>
		/// Returns true when Routines.CheckSchemaFile succeeds for the application base directory.
		/// On false the user has been told and Close has already been called, so a caller should
		/// stop its work.
		/// </summary>
		private bool ValidateSchemaFile()
		{
			bool result;

			bool flag = Routines.CheckSchemaFile(AppDomain.CurrentDomain.BaseDirectory);

			if (flag)
			{
				result = flag;
			}
			else
			{
				this.ShowMessage(ReportsConstants.NO_SCHEMA_FILE);
				this.Close();
				result = false;
			}

			return result;
		}

        protected void elveRoHelpF1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Automation.Common.Routines.ShowHelp(3032, false);
        }

		/// <summary>
		/// With the files option checked, only the file list and its browse button are usable, and
		/// reportOption becomes FilesAtRuntime. For any other choice all four controls are disabled
		/// and reportOption keeps its value. The folder controls stay disabled and grey in both
		/// branches.
		/// </summary>
		private void OnReportOptionChanged(object e, EventArgs i)
		{
            try
            {
                if (filesOptionRadio.Checked)
                {
                    filePathsTextBox.Enabled = true;
                    browseFilesButton.Enabled = true;
                    folderPathTextBox.Enabled = false;
                    browseButton.Enabled = false;
                    folderPathTextBox.BackColor = Color.FromArgb(224, 224, 224);
                    filePathsTextBox.BackColor = Color.White;
                    reportOption = reportOptionType.FilesAtRuntime;
                    return;
                }
                filePathsTextBox.Enabled = false;
                browseFilesButton.Enabled = false;
                folderPathTextBox.Enabled = false;
                browseButton.Enabled = false;
                folderPathTextBox.BackColor = Color.FromArgb(224, 224, 224);
                return;
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Error, ReportsConstants.EXP_EXPORT_RB_CHECK, string.Empty, ex);
                return;
            }
        }

		/// <summary>
		/// Starts at the application path; only an OK result writes the choice into
		/// folderPathTextBox, and the using block disposes the dialog.
		/// </summary>
		private void OnBrowseFolderClick(object e, EventArgs i)
		{
			try
			{
				using (FolderBrowserDialog folderBrowserDialog = new FolderBrowserDialog())
				{
					folderBrowserDialog.Description = ReportsConstants.TXT_SELECT_FOLDER;
					folderBrowserDialog.SelectedPath = Routines.GetApplicationPath();
					if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
					{
						folderPathTextBox.Text = folderBrowserDialog.SelectedPath;
					}
				}
			}
			catch (Exception ex)
			{
				Log.Write(Log.Modules.General, Log.LogTypes.Error, Constants.EXP_BROWSE_EXPORT_FOLDER, string.Empty, ex);
			}
		}

		/// <summary>
		/// Starting folder and filter follow reportType: task files for BarChart and TimeLine, log
		/// files for PieChart and ErrorBar, and the file activity folder for File_Activity_Report.
		/// Any other type gets the dialog defaults. Several files may be picked, and
		/// CheckFileExists is off, so typed names need not exist.
		/// </summary>
		private void OnBrowseFilesClick(object e, EventArgs i)
		{
            try
            {
                OpenFileDialog openFileDialog = new OpenFileDialog();
                openFileDialog.RestoreDirectory = true;
                openFileDialog.CheckFileExists = false;
                openFileDialog.Multiselect = true;

                if (reportType == TAReports.ReportType.BarChart || reportType == TAReports.ReportType.TimeLine)
                {
                    openFileDialog.InitialDirectory = Routines.GetApplicationPath() + ReportsConstants.TASKFILES;
                    openFileDialog.Filter = ReportsConstants.TASKS_FILTER_1 + EnvironmentVariables.EXT_TASKFILE + 
                                            ReportsConstants.TASKS_FILTER_2 + EnvironmentVariables.EXT_TASKFILE;
                }
                else if (reportType == TAReports.ReportType.PieChart || reportType == TAReports.ReportType.ErrorBar)
                {
                    openFileDialog.InitialDirectory = Routines.GetApplicationPath() + ReportsConstants.LOGFILES_DIR;
                    openFileDialog.Filter = ReportsConstants.LOG_FILTER_1 + Constants.LOG_ext + ReportsConstants.LOG_FILTER_2;
                }
                else
                {
                    if (reportType == TAReports.ReportType.File_Activity_Report)
                    {
                        openFileDialog.InitialDirectory = Routines.GetApplicationPath() + EnvironmentVariables.DIR_FILEACTIVITY;
                        openFileDialog.Filter = ReportsConstants.FAR_FILES_FILTER;
                    }
                }
                // Each name is followed by SEPARATOR_BAR, then one trailing character is removed.
                // With a one-character separator such as '|', picking a.log and b.log gives
                // "a.log|b.log|" and then "a.log|b.log".
                if (openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    filePathsTextBox.Text = string.Empty;
                    string[] fileNames = openFileDialog.FileNames;

                    foreach (string text in fileNames)
                    {
                        filePathsTextBox.Text = filePathsTextBox.Text + text + Constants.SEPARATOR_BAR;
                    }
                    filePathsTextBox.Text = filePathsTextBox.Text.Remove(filePathsTextBox.Text.Length - 1);
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Error, ReportsConstants.EXP_BROWSE_FILES, string.Empty, ex);
            }

		}

		/// <summary>
		/// Returns true only when both LoadReport and chartControl.Open succeed for path e. Each
		/// exit sets chartCreated and the image menu items to match and, outside headless mode,
		/// closes the loading form. An Open failure shows the chart's error text, swaps in the
		/// error panel and resets run mode. A null chartControl or a logged exception gives false.
		/// </summary>
		private bool OpenReport(string e)
		{
            bool result;
			try
			{
                if(chartControl != null)
                {
                    chartControl.ReportFilePath = e;
                    chartControl.IsRunMode = isRunTask;
                    if (!isHeadless)
                    {
                        CommonMethods.loadingForm = new frmLoading("Preparing Report...");
                        CommonMethods.loadingForm.Show();
                    }
                    // Lets the just-shown loading form paint before the blocking load starts.
                    Application.DoEvents();
                    this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
                    
                    // A LoadReport failure returns before Open is tried and before any panel
                    // change, so the host panel keeps what it showed.
                    if (!LoadReport())
                    {
                        chartCreated = false;
                        IsSaveAsImageEnable(false);
                        if (!isHeadless)
                        {
                            HideLoadingForm();
                        }
                        return false;
                    }
                    if (chartControl.Open())
                    {
                         if (!isHeadless)
                         {
                             HideLoadingForm();
                         }

                        UpdateReportView();
                        chartCreated = true;
                        IsSaveAsImageEnable(true);
                        return true;
                    }
                    chartCreated = false;
                    if (!isHeadless)
                    {
                        HideLoadingForm();
                    }

                    // ShowMessage turns the NoRecordInFlipper code into the no-record text and
                    // stays silent when headless.
                    ShowMessage(chartControl.MyException);

                    
                    UpdateReportView();
                    ShowErrorPanel();
                    IsSaveAsImageEnable(false);
                    chartControl.IsRunMode = false;
                }
				return false;
			}
			catch (Exception ex)
			{
				Log.Write(Log.Modules.General, Log.LogTypes.Error, ReportsConstants.EXP_OPEN_REPORT, string.Empty, ex);
				result = false;
			}

            return result;
			
		}

        /// <summary>
        /// Closes the shared loading form if one exists and restores the default cursor; exceptions
        /// are swallowed so this never interrupts the caller.
        /// </summary>
        private void HideLoadingForm()
        {
            try
            {
                if (CommonMethods.loadingForm != null)
                {
                    CommonMethods.loadingForm.Close();
                }
                Cursor = Cursors.Default;
            }
            catch { }
        }

		/// <summary>
		/// Asks for a location only when the chart has no file path. A first save of a chart type
		/// other than TimeLine or ErrorBar also tries to claim a dashboard slot. The title then
		/// shows the relative path in read mode after a successful save, or in edit mode after a
		/// failed one. Exceptions are logged and give false.
		/// </summary>
		private bool SaveReport()
		{
			bool result;

			try
			{

                if (chartControl != null)
                {
                    if (string.IsNullOrEmpty(chartControl.ReportFilePath))
                    {

                        EditorX.UI.SaveFile saveFile = new EditorX.UI.SaveFile();
                        saveFile.FileType = EditorX.UI.SaveFile.FileTypes.Report;
                        EditorX.UI.BaseCommandUI baseCommandUI = new EditorX.UI.BaseCommandUI(saveFile);
                        DialogResult dialogResult = baseCommandUI.ShowSaveDialog(string.Empty);

                        if (dialogResult == DialogResult.Cancel)
                        {
                            // Restores the path held in previousReportPath and clears that field,
                            // so a later cancel cannot restore it again.
                            chartControl.ReportFilePath = previousReportPath;
                            previousReportPath = null;
                            return false;
                        }

                        saveFile = baseCommandUI.SaveFileAfterDialog;

                        // Path.Combine with an empty file name returns just DefaultPath, so the
                        // Filename check below is what catches a missing name.
                        chartControl.ReportFilePath = System.IO.Path.Combine(saveFile.DefaultPath, saveFile.Filename);
                        if (string.IsNullOrEmpty(chartControl.ReportFilePath) || string.IsNullOrEmpty(saveFile.Filename))
                        {
                            this.ShowMessage(ReportsConstants.FILE_EXTENSION);
                            return false;
                        }

                        // Registration runs before Save, so a slot can be claimed even if the save
                        // then fails.
                        switch (chartControl.MyChartType)
                        {
                            case TAReports.ReportType.TimeLine:
                            case TAReports.ReportType.ErrorBar:
                                break;
                            default:
                                if (isNewReportPending)
                                {
                                    RegisterOnDashBoard();
                                }
                                break;
                        }

                    }
                    if (!chartControl.Save())
                    {
                        // Every occurrence of the logs folder name plus a backslash is removed;
                        // with a logs folder named Logs, Logs\Daily\report would show as
                        // Daily\report.
                        this.Text = ReportsConstants.REPORT_NAME + Routines.ConvertToRelativePath(chartControl.ReportFilePath).Replace( Applications_Configuration.LogsFolderName + "\\" , string.Empty) + ReportsConstants.REPORT_EDIT_MODE;
                        // Reset after each Save call, since RegisterOnDashBoard sets it only for
                        // the save that follows.
                        chartControl.IshowOnDashBoard = false;
                        return false;
                    }

                    this.Text = Routines.ConvertToRelativePath(chartControl.ReportFilePath).Replace(Applications_Configuration.LogsFolderName + "\\", string.Empty);
                    this.Text = ReportsConstants.REPORT_NAME + Text + ReportsConstants.REPORT_READ_MODE;

                    SetValuesToWriteSysLog(chartControl.ReportFilePath, string.Empty, string.Empty, false);
                    chartControl.IshowOnDashBoard = false;
                    return true;
                }
                return false;
			}
			catch (Exception ex)
			{
				Log.Write(Log.Modules.General, Log.LogTypes.Error, ReportsConstants.EXP_FILE_SAVE, string.Empty, ex);
				result = false;
			}

            return result;
			
		}

		/// <summary>
		/// Keeps up to three dashboard reports under configuration keys ending in 1, 2 and 3, read
		/// into array indexes 0 to 2. The first loop stops early if the relative path is already
		/// stored, compared case-insensitively, so it is not added again. Otherwise the first empty
		/// slot takes the path and the chart is flagged for the dashboard. With slots "a", empty
		/// and "b", the path goes into slot 2. If all three are filled, nothing is written.
		/// </summary>
		private void RegisterOnDashBoard()
		{
			string relativePath = Routines.ConvertToRelativePath(chartControl.ReportFilePath);
			string[] array = new string[]
			{
				string.Empty,
				string.Empty,
				string.Empty
			};
			for (int i = 1; i < 4; i++)
			{
				array[i - 1] = ProductConfiguration.GetValue(ProductComponents.Gateway, Constants.CLIENT_CONFIG_SECTION, ReportsConstants.KEY_REPORTS_TO_SHOW_ON_DASHBOARD + i, string.Empty);
				if (array[i - 1].ToLower().CompareTo(relativePath.ToLower()) == 0)
				{
					this.isNewReportPending = false;
					return;
				}
			}
			for (int j = 1; j < 4; j++)
			{
				if (string.IsNullOrEmpty(array[j - 1]))
				{
					this.chartControl.IshowOnDashBoard = true;
					ProductConfiguration.SetValue(ProductComponents.Gateway, Constants.CLIENT_CONFIG_SECTION, ReportsConstants.KEY_REPORTS_TO_SHOW_ON_DASHBOARD + j, relativePath);
					this.isNewReportPending = false;
					break;
				}
			}
		}

        /// <summary>
        /// Copies the chart control's stored options back into the form: the source radio and its
        /// path fields, the status checkboxes for TimeLine and ErrorBar charts, and a preset range
        /// or custom dates. An exception is logged and stops the copy there, leaving the later
        /// controls unchanged.
        /// </summary>
        private void LoadReportOptions()
        {
            try
            {
                if (chartControl.ReportOption == reportOptionType.SpecificLogFile)
                {
                    sourceRadios[0].Checked = true;
                }
                else if (chartControl.ReportOption == reportOptionType.FilesAtRuntime)
                {
                    filesOptionRadio.Checked = true;
                    filePathsTextBox.Text = string.Empty;
                    string[] filePaths = chartControl.FilePaths;
                    foreach (string text in filePaths)
                    {
                        filePathsTextBox.Text = filePathsTextBox.Text + text + Constants.SEPARATOR_BAR;
                    }
                    filePathsTextBox.Enabled = true;
                    // TrimEnd drops every trailing '|', so FilePaths {"a","b"} becomes "a|b", and
                    // an empty FilePaths leaves the box empty.
                    filePathsTextBox.Text = filePathsTextBox.Text.TrimEnd('|');
                }
                else if (chartControl.ReportOption == reportOptionType.LogFileFromFolder)
                {
                    this.sourceRadios[1].Checked = true;
                    this.folderPathTextBox.Text = this.chartControl.FolderPath;
                    this.folderPathTextBox.Enabled = true;
                }

                if (chartControl.MyChartType == TAReports.ReportType.TimeLine || chartControl.MyChartType == TAReports.ReportType.ErrorBar)
                {
                    // Each checkbox mirrors membership in TimeLineFilterProperty: RUNAAPLIUGN to
                    // StatusOne, PASS to StatusTwo, FAIL to StatusThree and Exit to StatusFour.
                    if (chartControl.TimeLineFilterProperty.Contains(Status.RUNAAPLIUGN))
                    {
                        StatusOneCheckBox.Checked = true;
                    }
                    else
                    {

                        StatusOneCheckBox.Checked = false;
                    }

                    if (chartControl.TimeLineFilterProperty.Contains(Status.PASS))
                    {
                        StatusTwoCheckBox.Checked = true;
                    }
                    else
                    {

                        StatusTwoCheckBox.Checked = false;
                    }

                    if (chartControl.TimeLineFilterProperty.Contains(Status.FAIL))
                    {
                        StatusThreeCheckBox.Checked = true;
                    }
                    else
                    {

                        StatusThreeCheckBox.Checked = false;
                    }

                    if (chartControl.TimeLineFilterProperty.Contains(Status.Exit))
                    {
                        StatusFourCheckBox.Checked = true;
                    }
                    else
                    {

                        StatusFourCheckBox.Checked = false;
                    }
                }

                // A stored preset selects the first date radio and its combo position, and None
                // means custom dates. A preset that maps to -1 sets SelectedIndex to -1, which
                // leaves the combo with nothing selected.
                if (chartControl.MyTextDateRange != DateRange.None)
                {
                    dateRangeRadios[0].Checked = true;
                    dateRangeComboBox.SelectedIndex = GetDateRangeIndex(chartControl.MyTextDateRange);
                }
                else
                {
                    dateRangeRadios[1].Checked = true;
                    chartStartPicker.Value = chartControl.ChartStartDate;
                    chartEndPicker.Value = chartControl.ChartEndDate;
                }

            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.General, Log.LogTypes.Error, ReportsConstants.EXP_REPORT_FORMATTING, string.Empty, ex);
            }
        }

		/// <summary>
		/// Maps a range to its position in dateRangeComboBox, so this order must match the combo
		/// items and GetPresetDateRange / ToDateRange: Yesterday 0 to LastYear 8. This7days and
		/// Last7Days share index 2, and All (the last preset for most formats) index 8. Any other
		/// value, None included, gives -1.
		/// </summary>
		private int GetDateRangeIndex(DateRange e)
		{
			if(e == DateRange.Yesterday)
			{
				return 0;
			}
			if(e == DateRange.Today)
			{
				return 1;
			}
			if(e == DateRange.This7days)
			{
				return 2;
			}
			if(e == DateRange.Last7Days)
			{
				return 2;
			}
			if(e == DateRange.Last30Days)
			{
				return 3;
			}
			if(e == DateRange.ThisWeek)
			{
				return 4;
			}
			if(e == DateRange.LastWeek)
			{
				return 5;
			}
			if(e == DateRange.ThisMonth)
			{
				return 6;
			}
			if(e == DateRange.LastMonth)
			{
				return 7;
			}
			if(e == DateRange.LastYear || e == DateRange.All)
			{
				return 8;
			}

			return -1;
		}

		/// <summary>
		/// Shown in an information-icon box titled with messageCaption. Null or empty text is
		/// ignored, and the string form of ErrCode.NoRecordInFlipper is replaced by the no-record
		/// message.
		/// </summary>
		private void ShowMessage(string ShowMessage)
		{

            if (!string.IsNullOrEmpty(ShowMessage))
            {
                if (ShowMessage.CompareTo(ErrCode.NoRecordInFlipper.ToString()) == 0)
                {
                    ShowMessage = ReportsConstants.NO_RECORD_FOUND;
                }

                if (!isHeadless)
                {
                    MessageBox.Show(ShowMessage, messageCaption, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Asterisk);
                }
            }
		}

        /// <summary>
        /// Replaces whatever the host panel holds, the chart control included, with the error panel
        /// filling it.
        /// </summary>
        private void ShowErrorPanel()
        {
            chartHostPanel.Controls.Clear();
            this.errorPanel.Visible = true;
            this.errorPanel.Parent = this.chartHostPanel;
            this.errorPanel.Dock = DockStyle.Fill;
            this.chartHostPanel.Controls.Add(errorPanel);
        }

		/// <summary>
		/// The padding is 10 left, 10 top, 9 right and 7 bottom. If no chart has been opened, the
		/// error panel takes the chart's place at once and the padding stays.
		/// </summary>
		private void ShowReportPanel()
		{
            this.chartControl.Dock = DockStyle.Fill;
            chartHostPanel.Controls.Clear();
            chartHostPanel.Controls.Add(chartControl);
            chartHostPanel.Padding = new Padding(10,10,9,7);
            if (!chartCreated)
            {
                ShowErrorPanel();
            }
		}

	}

}
