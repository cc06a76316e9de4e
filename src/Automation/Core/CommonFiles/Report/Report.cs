namespace Automation.Core.CommonFiles.Report
{
    /// <summary>
    /// A report opened over its file: the report's data is its file's.
    /// </summary>
    public class Report
    {
        public Report(ReportFile file)
        {
            File = file;
        }

        public ReportFile File { get; }
    }
}
