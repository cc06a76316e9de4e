/*
 * Draws the reports window's chart from test logs and keeps the chart's settings in step with the
 * report file. Open reads the file through ReportManager into the properties and calls
 * CreateChart, and Save writes the properties back. CreateChart gets runs from ReadRuns, which
 * picks logs by ReportOption and turns each into a RunRecord through ReadRun. It keeps the runs
 * InDates and, for the two status charts, those in TimeLineFilterProperty, then fills the chart
 * through Fill or FillByDay. The runs drawn are kept in chartRuns so that a click on the
 * execution-time chart can be traced back to its run's folder. Failures are caught, and their
 * message is left in MyException for the caller.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Automation.Common;
using Automation.Core.CommonFiles.Report;
using Automation.Core.CommonFiles.TestLog;
using ChartFX.WinForms;
using TAReports;

namespace TAUserChartControl
{
    /// <summary>
    /// The reports window's chart: it reads the test logs the report's source names (every log,
    /// the logs under a folder, or chosen task and log files), keeps the runs inside the report's
    /// dates (and, for the status charts, the ticked statuses), and draws the chosen chart. It
    /// also opens and saves the report file and exports and prints the chart.
    /// </summary>
    internal class TAChartUserControl : UserControl
    {
        /// <summary>
        /// One run read from a test log.
        /// </summary>
        private class RunRecord
        {
            /// <summary>
            /// ReadRun fills these: End is never before Start, and RunFolder is the log's folder
            /// made relative by Routines.
            /// </summary>
            public string TaskName;
            public DateTime Start;
            public DateTime End;
            public Status Status;
            public string RunFolder;
        }

        /// <summary>
        /// A single chart control, docked to fill the user control; every chart type reuses it
        /// after ClearData.
        /// </summary>
        private readonly Chart chart;
        /// <summary>
        /// The runs of the last chart drawn, in the order of its points; OnChartPointClick indexes
        /// this list by point number, and CreateChart replaces it only when it draws.
        /// </summary>
        private List<RunRecord> chartRuns = new List<RunRecord>();

        /// <summary>
        /// Starts with an empty status filter and with today as both dates, so a chart made before
        /// Open shows only today's runs, and the two status charts show no run.
        /// </summary>
        public TAChartUserControl()
        {
            chart = new Chart { Dock = DockStyle.Fill };
            chart.PointClick += OnChartPointClick;
            Controls.Add(chart);
            TimeLineFilterProperty = new List<Status>();
            ChartStartDate = DateTime.Today;
            ChartEndDate = DateTime.Today;
        }

        /// <summary>
        /// Raised when a run of the execution-time chart is clicked; the sender is the folder of
        /// the run's logs, relative to the application folder.
        /// </summary>
        public event EventHandler<HitTestEventArgs> PointPath;

        /// <summary>
        /// Open, Save and the mail address lookup all use this path.
        /// </summary>
        public string ReportFilePath { get; set; }

        /// <summary>
        /// Read only when ReportOption is Folder.
        /// </summary>
        public string FolderPath { get; set; }

        /// <summary>
        /// Read only when ReportOption is FilesAtRuntime; null is treated as no files.
        /// </summary>
        public string[] FilePaths { get; set; }

        /// <summary>
        /// Holds the last failure's message, or the name of ErrCode.NoRecordInFlipper when no run
        /// is found; CreateChart clears it, while the other methods only set it when they fail.
        /// </summary>
        public string MyException { get; set; } = string.Empty;

        public string Title { get; set; } = string.Empty;

        public string ToMailId { get; set; } = string.Empty;

        public bool IsRunMode { get; set; }

        /// <summary>
        /// When true, Save also marks the report file's properties as on the dashboard; when false,
        /// Save leaves that mark as it is.
        /// </summary>
        public bool IshowOnDashBoard { get; set; }

        public ReportType MyChartType { get; set; }

        public reportOptionType ReportOption { get; set; }

        /// <summary>
        /// Only All changes InDates; every other preset uses ChartStartDate and ChartEndDate as
        /// they are.
        /// </summary>
        public DateRange MyTextDateRange { get; set; }

        public DateTime ChartStartDate { get; set; }

        public DateTime ChartEndDate { get; set; }

        /// <summary>
        /// The statuses the two status charts keep; null or an empty list keeps none.
        /// </summary>
        public List<Status> TimeLineFilterProperty { get; set; }

        /// <summary>
        /// Reads the report file at ReportFilePath into the chart's settings and draws the chart.
        /// </summary>
        public bool Open()
        {
            // OpenReport returns null for a missing file, a file with no Chart element or any read
            // error.
            TAReport report = new ReportManager(ReportFilePath).OpenReport();
            if (report == null)
            {
                MyException = "The report " + ReportFilePath + " could not be read.";
                return false;
            }
            MyChartType = report.ReportType;
            ChartStartDate = report.ReportStartDate;
            ChartEndDate = report.ReportEndDate;
            ReportOption = report.reportOption;
            FolderPath = report.FolderPath;
            FilePaths = report.SpecificFilesPath;
            MyTextDateRange = report.DateOptionText;
            TimeLineFilterProperty = report.TimeLineFilter;
            // An empty stored title falls back to the file's name without its extension, so a file
            // named weekly.rpt gives "weekly".
            Title = report.Title.Length > 0 ? report.Title : Path.GetFileNameWithoutExtension(ReportFilePath);
            // A second ReportManager reads the mail address, which is empty when the file no
            // longer exists.
            ToMailId = new ReportManager(ReportFilePath).Email;
            // The result is CreateChart's, so a readable report with no runs to show still returns
            // false.
            return CreateChart();
        }

        /// <summary>
        /// Writes the chart's settings to the report file at ReportFilePath; a report put on the
        /// dashboard is marked so in its properties.
        /// </summary>
        public bool Save()
        {
            try
            {
                // The saved title is never empty as long as ReportFilePath has a file name.
                if (string.IsNullOrEmpty(Title))
                {
                    Title = Path.GetFileNameWithoutExtension(ReportFilePath);
                }
                // SaveReport replaces only the Chart element and keeps the rest of an existing
                // file.
                new ReportManager(ReportFilePath).SaveReport(new TAReport
                {
                    ReportType = MyChartType,
                    ReportStartDate = ChartStartDate,
                    ReportEndDate = ChartEndDate,
                    reportOption = ReportOption,
                    FolderPath = FolderPath,
                    SpecificFilesPath = FilePaths,
                    DateOptionText = MyTextDateRange,
                    TimeLineFilter = TimeLineFilterProperty,
                    Title = Title
                });
                if (IshowOnDashBoard)
                {
                    // The dashboard mark is written through ReportFile after the chart settings,
                    // so it opens the file just saved.
                    ReportFile reportFile = new ReportFile(ReportFilePath);
                    reportFile.Properties.OnReportDashBoard = true.ToString();
                    reportFile.Save();
                    reportFile.Close();
                }
                return true;
            }
            catch (Exception ex)
            {
                // An error from either write makes Save return false with the error's message.
                MyException = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Reads the runs of the report's sources and draws the chart of its type. Without a run
        /// to show, MyException holds ErrCode.NoRecordInFlipper and nothing is drawn.
        /// </summary>
        public bool CreateChart()
        {
            try
            {
                // Cleared first, so that a false return always carries this call's reason.
                MyException = string.Empty;
                // The previous data is cleared before any log is read, so a call that fails leaves
                // an empty chart.
                chart.ClearData();
                // Runs are filtered to the report's dates, then ordered by start so that bars,
                // days and the time line run left to right in time.
                List<RunRecord> runs = ReadRuns().Where(InDates).OrderBy(r => r.Start).ToList();
                // Only the runs-per-day and automated-time charts honour the status boxes; the
                // other charts show every status.
                if (MyChartType == ReportType.TestCasesExecutedChart || MyChartType == ReportType.AutomationTimeSavedChart)
                {
                    runs = runs.Where(r => TimeLineFilterProperty != null && TimeLineFilterProperty.Contains(r.Status)).ToList();
                }
                // The snapshots and None types draw nothing here and report the same no-record
                // code as an empty result.
                if (runs.Count == 0 || MyChartType == ReportType.TimeLineChartSnapshots || MyChartType == ReportType.None)
                {
                    MyException = ErrCode.NoRecordInFlipper.ToString();
                    return false;
                }
                chartRuns = runs;
                // An empty title shows the chart type's name instead.
                chart.Title = string.IsNullOrEmpty(Title) ? MyChartType.ToString() : Title;
                switch (MyChartType)
                {
                    case ReportType.TestCaseExecutionTimeChart:
                        // One bar per run, labelled with its task and start and valued in seconds;
                        // a run from 10:00:00 to 10:01:30 gives 90.
                        Fill(Gallery.Bar, "Seconds", runs.Select(r => r.TaskName + " " + r.Start.ToString("MM-dd HH:mm", CultureInfo.InvariantCulture)),
                            new SeriesData { Text = "Execution time" }, runs.Select(r => (r.End - r.Start).TotalSeconds));
                        break;
                    case ReportType.TestCasesExecutedChart:
                        // Each status found becomes a series and each day a label; a day without
                        // that status counts 0.
                        FillByDay(runs, Gallery.Bar, "Runs", day => day.GroupBy(r => r.Status).ToDictionary(g => g.Key, g => (double)g.Count()));
                        break;
                    case ReportType.ResultSummaryChart:
                        // Slices are ordered by Status value, from Passed to Skipped.
                        List<IGrouping<Status, RunRecord>> statuses = runs.GroupBy(r => r.Status).OrderBy(g => g.Key).ToList();
                        Fill(Gallery.Pie, "Runs", statuses.Select(g => g.Key.ToString()), new SeriesData { Text = "Runs" }, statuses.Select(g => (double)g.Count()));
                        break;
                    case ReportType.AutomationTimeSavedChart:
                        // Runs are grouped by start day and their durations summed in minutes;
                        // runs of 30 and 45 minutes on one day give 75.
                        List<IGrouping<DateTime, RunRecord>> days = runs.GroupBy(r => r.Start.Date).ToList();
                        Fill(Gallery.Lines, "Minutes", days.Select(d => d.Key.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)),
                            new SeriesData { Text = "Automated minutes" }, days.Select(d => d.Sum(r => (r.End - r.Start).TotalMinutes)));
                        break;
                    case ReportType.TimeLineChart:
                        // runs is not empty here and is sorted by start, so first is the earliest
                        // start and no bar begins before 0.
                        DateTime first = runs[0].Start;
                        SeriesData bars = new SeriesData { Text = "Run" };
                        // Each bar spans from its start to its end, both counted in minutes after
                        // first; with first at 9:00, a run from 9:10 to 9:25 spans 10 to 25.
                        bars.From.AddRange(runs.Select(r => (r.Start - first).TotalMinutes));
                        Fill(Gallery.Gantt, "Minutes from " + first.ToString("g", CultureInfo.CurrentCulture), runs.Select(r => r.TaskName), bars,
                            runs.Select(r => (r.End - first).TotalMinutes));
                        break;
                    default:
                        // TimeActionChart, and any type not named above, counts runs per task name
                        // in order of each task's first run.
                        List<IGrouping<string, RunRecord>> tasks = runs.GroupBy(r => r.TaskName).ToList();
                        Fill(Gallery.Bar, "Runs", tasks.Select(t => t.Key), new SeriesData { Text = "Runs" }, tasks.Select(t => (double)t.Count()));
                        break;
                }
                chart.Invalidate();
                return true;
            }
            catch (Exception ex)
            {
                MyException = ex.Message;
                return false;
            }
        }

        public bool ExportChart(FileFormat format, string path)
        {
            try
            {
                // Export errors are returned as false, with the message in MyException.
                chart.Export(format, path);
                return true;
            }
            catch (Exception ex)
            {
                MyException = ex.Message;
                return false;
            }
        }

        public void Print()
        {
            try
            {
                chart.Print();
            }
            catch (Exception ex)
            {
                MyException = ex.Message;
                Log.Write(Log.Modules.Reports, Log.LogTypes.Error, "The chart could not be printed.", string.Empty, ex);
            }
        }

        /// <summary>
        /// Puts the chart's picture on the clipboard.
        /// </summary>
        public void CopyImage()
        {
            Clipboard.SetImage(chart.GetImage());
        }

        /// <summary>
        /// Draws one series; labels and values must come in the same order and count, one value per
        /// label.
        /// </summary>
        private void Fill(Gallery gallery, string axisTitle, IEnumerable<string> labels, SeriesData series, IEnumerable<double> values)
        {
            chart.Gallery = gallery;
            chart.AxisYTitle = axisTitle;
            chart.Labels.AddRange(labels);
            series.Values.AddRange(values);
            chart.Series.Add(series);
        }

        /// <summary>
        /// count is called once per day for every status series, so each day's grouping is rebuilt
        /// for each status.
        /// </summary>
        private void FillByDay(List<RunRecord> runs, Gallery gallery, string axisTitle, Func<IEnumerable<RunRecord>, Dictionary<Status, double>> count)
        {
            List<IGrouping<DateTime, RunRecord>> days = runs.GroupBy(r => r.Start.Date).ToList();
            chart.Gallery = gallery;
            chart.AxisYTitle = axisTitle;
            chart.Labels.AddRange(days.Select(d => d.Key.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture)));
            // There is one series per status found among all the runs, in Status order, not one
            // per day.
            foreach (Status status in runs.Select(r => r.Status).Distinct().OrderBy(s => s))
            {
                SeriesData series = new SeriesData { Text = status.ToString() };
                series.Values.AddRange(days.Select(d =>
                {
                    double value;
                    // A day without the status gives 0, so every series has one value per label.
                    return count(d).TryGetValue(status, out value) ? value : 0;
                }));
                chart.Series.Add(series);
            }
        }

        private bool InDates(RunRecord run)
        {
            // The end date is inclusive, because the start is compared with the following
            // midnight; an end date of 5 March keeps a run that started at 23:59 that day. The
            // times stored with both dates are ignored.
            return MyTextDateRange == DateRange.All || (run.Start >= ChartStartDate.Date && run.Start < ChartEndDate.Date.AddDays(1));
        }

        /// <summary>
        /// The runs of every test log the source names: a task file stands for the logs in its
        /// results folder (its path without the extension), a folder for every log under it.
        /// </summary>
        private IEnumerable<RunRecord> ReadRuns()
        {
            // Logs from every source are gathered first and then de-duplicated ignoring case, so a
            // log named twice counts once.
            List<string> logs = new List<string>();
            if (ReportOption == reportOptionType.Folder)
            {
                logs.AddRange(LogsUnder(FolderPath));
            }
            else if (ReportOption == reportOptionType.FilesAtRuntime)
            {
                foreach (string file in FilePaths ?? new string[0])
                {
                    // A task file stands for the results folder beside it that bears its name:
                    // D:\t\Login with the task extension reads the logs under D:\t\Login. Any
                    // other file is kept whenever it exists, whatever its extension.
                    if (Path.GetExtension(file).Equals(EnvironmentVariables.EXT_TASKFILE, StringComparison.OrdinalIgnoreCase))
                    {
                        logs.AddRange(LogsUnder(Path.Combine(Path.GetDirectoryName(file), Path.GetFileNameWithoutExtension(file))));
                    }
                    else if (File.Exists(file))
                    {
                        logs.Add(file);
                    }
                }
            }
            else
            {
                // The default source searches every log under the application folder.
                logs.AddRange(LogsUnder(Routines.GetApplicationPath()));
            }
            foreach (string log in logs.Distinct(StringComparer.OrdinalIgnoreCase))
            {
                RunRecord run = ReadRun(log);
                if (run != null)
                {
                    // A log that cannot be read gives null and is skipped, so it does not stop the
                    // chart.
                    yield return run;
                }
            }
        }

        private static IEnumerable<string> LogsUnder(string folder)
        {
            // A missing folder gives no logs instead of an exception.
            if (string.IsNullOrEmpty(folder) || !Directory.Exists(folder))
            {
                return new string[0];
            }
            // Subfolders at every depth are searched.
            return Directory.GetFiles(folder, "*" + FileExtensions.TestLogFileExtension, SearchOption.AllDirectories);
        }

        private static RunRecord ReadRun(string path)
        {
            try
            {
                TestLogFile log = new TestLogFile(path, 0);
                DateTime start, end;
                // A log whose start time does not parse in the current culture is skipped.
                if (!DateTime.TryParse(log.Properties.StartTime, CultureInfo.CurrentCulture, DateTimeStyles.None, out start))
                {
                    return null;
                }
                if (!DateTime.TryParse(log.Properties.EndTime, CultureInfo.CurrentCulture, DateTimeStyles.None, out end))
                {
                    // A missing or unreadable end time makes the run zero long.
                    end = start;
                }
                string folder = Path.GetDirectoryName(path);
                // Logs lie in <results folder>/Testcases/Running/TestLogs; the results folder is
                // named after the task.
                DirectoryInfo results = new DirectoryInfo(folder);
                // Climbs at most three levels, stopping early at a root; from
                // R\Testcases\Running\TestLogs it reaches R, which becomes the task name.
                for (int level = 0; level < 3 && results.Parent != null; level++)
                {
                    results = results.Parent;
                }
                return new RunRecord
                {
                    TaskName = results.Name,
                    Start = start,
                    End = end < start ? start : end,
                    Status = StatusOf(log.Properties.Status),
                    RunFolder = Routines.ConvertToRelativePath(folder)
                };
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static Status StatusOf(string status)
        {
            // Matching ignores case and surrounding spaces; any other text, empty included, counts
            // as Aborted.
            switch ((status ?? string.Empty).Trim().ToLowerInvariant())
            {
                case "passed":
                    return Status.Passed;
                case "failed":
                    return Status.Failed;
                case "disabled":
                case "not run":
                    return Status.Skipped;
                default:
                    return Status.Aborted;
            }
        }

        private void OnChartPointClick(object sender, HitTestEventArgs e)
        {
            // Only the execution-time chart maps a point to a run, and the point's index is
            // checked against the runs last drawn; the run's relative folder is passed as the
            // sender.
            if (MyChartType == ReportType.TestCaseExecutionTimeChart && e.Point < chartRuns.Count && PointPath != null)
            {
                PointPath(chartRuns[e.Point].RunFolder, e);
            }
        }

        /// <summary>
        /// Reads the type of the report at reportFilePath into type; true when that type never
        /// goes on the dashboard (time line and error bar reports, as the reports window decides).
        /// </summary>
        public bool IsTimeLineReport(string reportFilePath, out ReportType type)
        {
            // type stays None when the file is missing or unreadable, and the result is then
            // false.
            type = ReportType.None;
            if (!File.Exists(reportFilePath))
            {
                return false;
            }
            TAReport report = new ReportManager(reportFilePath).OpenReport();
            if (report == null)
            {
                return false;
            }
            type = report.ReportType;
            // TimeLine and ErrorBar share their values with TestCasesExecutedChart and
            // AutomationTimeSavedChart, so the method returns true for those two status charts.
            return type == ReportType.TimeLine || type == ReportType.ErrorBar;
        }
    }
}
