using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Automation.Common;
using Automation.Core.CommonFiles.Report;

namespace TAReports
{
    /// <summary>
    /// What a report file says about its chart: the chart type, the dates, the log sources and
    /// the status filter.
    /// </summary>
    internal class TAReport
    {
        public ReportType ReportType { get; set; }

        public DateTime ReportStartDate { get; set; }

        public DateTime ReportEndDate { get; set; }

        public reportOptionType reportOption { get; set; }

        public string FolderPath { get; set; }

        public string[] SpecificFilesPath { get; set; }

        public DateRange DateOptionText { get; set; }

        public List<Status> TimeLineFilter { get; set; }

        public string Title { get; set; }
    }

    /// <summary>
    /// A report file (XML, written and read here alone): the Chart element holds the report's
    /// choices; the Properties element beside it belongs to ReportFile and is kept as it is. Paths
    /// under the application folder are stored relative to it.
    /// </summary>
    internal class ReportManager
    {
        private const string ChartElement = "Chart";
        private readonly string path;

        public ReportManager(string path)
        {
            this.path = path;
            ApplicationPath = Routines.GetApplicationPath();
        }

        public string ApplicationPath { get; set; }

        /// <summary>
        /// The address the report is mailed to, from the report's properties.
        /// </summary>
        public string Email
        {
            get { return File.Exists(path) ? new ReportFile(path).Properties.Email : string.Empty; }
        }

        /// <summary>
        /// The report's choices, or null when the file is missing or holds no chart.
        /// </summary>
        public TAReport OpenReport()
        {
            try
            {
                if (!File.Exists(path))
                {
                    return null;
                }
                XElement chart = XDocument.Load(path).Root.Element(ChartElement);
                if (chart == null)
                {
                    return null;
                }
                return new TAReport
                {
                    ReportType = Parse(chart, "ReportType", ReportType.None),
                    ReportStartDate = ReadDate(chart, "ReportStartDate"),
                    ReportEndDate = ReadDate(chart, "ReportEndDate"),
                    reportOption = Parse(chart, "ReportOption", reportOptionType.Default),
                    FolderPath = ToFullPath((string)chart.Element("FolderPath")),
                    SpecificFilesPath = chart.Elements("File").Select(f => ToFullPath(f.Value)).ToArray(),
                    DateOptionText = Parse(chart, "DateOption", DateRange.None),
                    TimeLineFilter = chart.Elements("Status").Select(s => (Status)Enum.Parse(typeof(Status), s.Value)).ToList(),
                    Title = (string)chart.Element("Title") ?? string.Empty
                };
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Reports, Log.LogTypes.Error, "The report " + path + " could not be read.", string.Empty, ex);
                return null;
            }
        }

        /// <summary>
        /// Writes the report's choices, creating the file (and its folder) when it is new.
        /// </summary>
        public void SaveReport(TAReport report)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            XDocument document = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("Report"));
            document.Root.Elements(ChartElement).Remove();
            document.Root.Add(new XElement(ChartElement,
                new XElement("ReportType", report.ReportType.ToString()),
                new XElement("ReportStartDate", report.ReportStartDate.ToString("o", CultureInfo.InvariantCulture)),
                new XElement("ReportEndDate", report.ReportEndDate.ToString("o", CultureInfo.InvariantCulture)),
                new XElement("ReportOption", report.reportOption.ToString()),
                new XElement("FolderPath", ToStoredPath(report.FolderPath)),
                (report.SpecificFilesPath ?? new string[0]).Select(f => new XElement("File", ToStoredPath(f))),
                new XElement("DateOption", report.DateOptionText.ToString()),
                (report.TimeLineFilter ?? new List<Status>()).Select(s => new XElement("Status", s.ToString())),
                new XElement("Title", report.Title ?? string.Empty)));
            document.Save(path);
        }

        private static T Parse<T>(XElement chart, string name, T fallback) where T : struct
        {
            T value;
            return Enum.TryParse((string)chart.Element(name), out value) ? value : fallback;
        }

        private static DateTime ReadDate(XElement chart, string name)
        {
            DateTime value;
            return DateTime.TryParse((string)chart.Element(name), CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind, out value) ? value : DateTime.Today;
        }

        private string ToStoredPath(string file)
        {
            if (string.IsNullOrEmpty(file))
            {
                return string.Empty;
            }
            string root = ApplicationPath.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            return file.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? file.Substring(root.Length) : file;
        }

        private string ToFullPath(string file)
        {
            if (string.IsNullOrEmpty(file))
            {
                return file;
            }
            return Path.IsPathRooted(file) ? file : Path.Combine(ApplicationPath, file);
        }
    }
}
