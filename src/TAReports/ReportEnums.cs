namespace TAReports
{
    /// <summary>
    /// The chart a report shows. The seven chart radios assign the first name of each group; the
    /// other names are the same charts as other parts of the program name them (source filters,
    /// export and dashboard rules, the pinning check).
    /// </summary>
    internal enum ReportType
    {
        None = 0,

        /// <summary>Execution time of each run (bar per run; a point opens the run).</summary>
        TestCaseExecutionTimeChart = 1,
        BarChart = TestCaseExecutionTimeChart,
        Run_Sheet_Report = TestCaseExecutionTimeChart,

        /// <summary>Runs per day by status, filtered by the status boxes.</summary>
        TestCasesExecutedChart = 2,
        TimeLine = TestCasesExecutedChart,
        Time_Line_Of_TaskOrActivity_Report = TestCasesExecutedChart,
        TestCaseAnalysis = TestCasesExecutedChart,

        /// <summary>How many runs ended in each status.</summary>
        ResultSummaryChart = 3,
        PieChart = ResultSummaryChart,
        PGEN_report = ResultSummaryChart,

        /// <summary>Automated run time per day, filtered by the status boxes.</summary>
        AutomationTimeSavedChart = 4,
        ErrorBar = AutomationTimeSavedChart,
        Time_Line_Of_Task_Report = AutomationTimeSavedChart,
        ProjectAnalysis = AutomationTimeSavedChart,

        /// <summary>Each run as a bar from its start to its end.</summary>
        TimeLineChart = 5,
        Timeline = TimeLineChart,
        TimeLineAnalysis = TimeLineChart,
        Deferrable_Audit = TimeLineChart,

        /// <summary>The pictures of one run (no chart).</summary>
        TimeLineChartSnapshots = 6,
        CSW_report = TimeLineChartSnapshots,

        /// <summary>How many times each task ran.</summary>
        TimeActionChart = 7,
        File_Activity_Report = TimeActionChart,

        /// <summary>Issue-tracker files; no radio chooses it.</summary>
        Jira_graph = 8
    }

    /// <summary>
    /// Where a report takes its logs from: every log, the logs under one folder, or chosen files.
    /// </summary>
    internal enum reportOptionType
    {
        Default = 0,
        SpecificLogFile = Default,
        Folder = 1,
        File_Folder = Folder,
        LogFileFromFolder = Folder,
        FilesAtRuntime = 2,
        File_Files = FilesAtRuntime,
        FilePaths = FilesAtRuntime
    }

    /// <summary>
    /// The date preset a report was made with; None (Unknown) means the start and end dates chosen.
    /// </summary>
    internal enum DateRange
    {
        None = 0,
        Unknown = None,
        All,
        Yesterday,
        Today,
        Last7Days,
        This7days = Last7Days,
        Last30Days,
        ThisWeek,
        LastWeek,
        ThisMonth,
        LastMonth,
        Last3Months,
        Last6Months,
        Last9Months,
        LastYear,
        Last2years,
        Last4years,
        Last5years
    }

    /// <summary>
    /// The run statuses the four status boxes filter on, in box order (one name per box in each
    /// vocabulary the form uses).
    /// </summary>
    internal enum Status
    {
        Passed = 0,
        RUNAAPLIUGN = Passed,
        Failed = 1,
        NotWorking = Failed,
        PASS = Failed,
        Aborted = 2,
        NA = Aborted,
        FAIL = Aborted,
        Skipped = 3,
        Comments = Skipped,
        Exit = Skipped
    }
}
