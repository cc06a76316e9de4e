namespace TA.Main.Properties
{
    /// <summary>
    /// The reports window's texts: the labels each chart type gives the source radios and help
    /// lines, and the messages about the chart engines.
    /// </summary>
    internal static partial class Resources
    {
        public static string ChartDateRange_String1 { get { return "All test logs"; } }
        public static string ChartDateRange_String2 { get { return "Test logs in a folder"; } }
        public static string ListedBelow_String1 { get { return "All results"; } }
        public static string ListedBelow_String2 { get { return "Results in a folder"; } }
        public static string DateReportText { get { return "Chosen tasks"; } }
        public static string DateReportText6 { get { return "Chosen tasks"; } }
        public static string AllExecutedText { get { return "Chosen test logs"; } }
        public static string AllExecutedRunText { get { return "Chosen tasks"; } }
        public static string AutomatedResults { get { return "All automated results"; } }
        public static string TestCasesHelp { get { return "How long each run of the tests took."; } }
        public static string TestCasesText { get { return "Tests"; } }
        public static string TestsHelp { get { return "How many runs passed and failed."; } }
        public static string TestsText { get { return "Results"; } }
        public static string ExpectedRunHelp { get { return "The runs of each day with the statuses ticked."; } }
        public static string TestRunText { get { return "Test runs"; } }
        public static string CountTextForTestCases { get { return "How many times each task ran."; } }
        public static string DHTMLXTimeLineNotFoundText { get { return "The timeline engine (Common/timeline-osx.exe) is missing."; } }
        public static string EngineNotFoundText { get { return "The chart engine (Common/TA.ChartEngine.exe) is missing."; } }
        public static string MsgTitleCharts { get { return "Charts - "; } }
        public static string RptFileText { get { return " (report)"; } }
    }
}
