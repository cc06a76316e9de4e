using System;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;
using TAReports;

namespace TAUserChartControl
{
    /// <summary>
    /// The chart of a report file.
    /// </summary>
    internal class TAChartUserControl : UserControl
    {
        /// <summary>
        /// Reads the report's type (the ReportType attribute of the report file's root). True
        /// when the report is of a type the dashboard cannot show, i.e. when it names one; type
        /// is Timeline for a timeline report.
        /// </summary>
        public bool IsTimeLineReport(string reportFilePath, out ReportType type)
        {
            type = ReportType.None;
            if (!File.Exists(reportFilePath))
            {
                return false;
            }
            string name = (string)XDocument.Load(reportFilePath).Root.Attribute("ReportType") ?? string.Empty;
            if (name.Length == 0)
            {
                return false;
            }
            if (name.IndexOf("time", StringComparison.OrdinalIgnoreCase) >= 0 && name.IndexOf("line", StringComparison.OrdinalIgnoreCase) >= 0)
            {
                type = ReportType.Timeline;
            }
            return true;
        }
    }
}
