using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Automation.Core.CommonFiles.RunSuiteLog
{
    /// <summary>
    /// The summary of one run of a run suite: when it ran and how many tests ended how.
    /// </summary>
    public class RunSuiteLogProperties
    {
        public string Start { get; set; } = "";
        public string Stop { get; set; } = "";
        public string Status { get; set; } = "";
        public string Total { get; set; } = "";
        public string Passed { get; set; } = "";
        public string Failed { get; set; } = "";
        public string Disabled { get; set; } = "";
        public string NotRun { get; set; } = "";
        public string FailedDueToCheckpoint { get; set; } = "";
        public string PlayBrowserType { get; set; } = "";
    }

    /// <summary>
    /// The tests of a run-suite log, in the order they ran.
    /// </summary>
    public class RunSuiteLogs : List<AbstractEntry>
    {
    }

    /// <summary>
    /// One test of a suite's run: the test (Name), its own test log (Path) and its result.
    /// </summary>
    public class RunSuiteLog : AbstractEntry
    {
        private static readonly string[] Fields = { "StartTime", "EndTime", "Status", "Error", "Path", "Name", "PlayBrowserType" };

        public string StartTime { get; set; } = "";
        public string EndTime { get; set; } = "";
        public string Status { get; set; } = "";
        public string Error { get; set; } = "";
        public string Path { get; set; } = "";
        public string Name { get; set; } = "";
        public string PlayBrowserType { get; set; } = "";

        internal override XElement ToElement()
        {
            return new XElement("Test", Fields.Select(f => new XAttribute(f, (string)typeof(RunSuiteLog).GetProperty(f).GetValue(this) ?? "")));
        }

        internal static RunSuiteLog FromElement(XElement element)
        {
            RunSuiteLog log = new RunSuiteLog();
            foreach (string field in Fields)
            {
                typeof(RunSuiteLog).GetProperty(field).SetValue(log, Read(element, field));
            }
            return log;
        }
    }

    /// <summary>
    /// A run-suite log file (XML, written and read here alone): the run's summary and one entry
    /// per test.
    /// </summary>
    public class RunSuiteLogFile
    {
        /// <summary>
        /// A new, empty log to be filled and saved.
        /// </summary>
        public RunSuiteLogFile()
        {
            Properties = new RunSuiteLogProperties();
            Logs = new RunSuiteLogs();
        }

        /// <summary>
        /// Reads the log at path; throws when it is missing or not a run-suite log.
        /// </summary>
        public RunSuiteLogFile(string path) : this()
        {
            XElement root = XDocument.Load(path).Root;
            if (root.Name != "RunSuiteLog")
            {
                throw new InvalidDataException(path + " is not a run-suite log.");
            }
            XElement properties = root.Element("Properties");
            foreach (PropertyInfo info in typeof(RunSuiteLogProperties).GetProperties())
            {
                XElement value = properties == null ? null : properties.Element(info.Name);
                info.SetValue(Properties, value == null ? string.Empty : value.Value);
            }
            Logs.AddRange(root.Elements("Tests").Elements("Test").Select(RunSuiteLog.FromElement));
        }

        public RunSuiteLogProperties Properties { get; private set; }

        public RunSuiteLogs Logs { get; private set; }

        /// <summary>
        /// Writes the summary and the entries to path, creating its folder.
        /// </summary>
        public void Save(string path)
        {
            Directory.CreateDirectory(System.IO.Path.GetDirectoryName(System.IO.Path.GetFullPath(path)));
            new XElement("RunSuiteLog",
                new XElement("Properties", typeof(RunSuiteLogProperties).GetProperties().Select(p => new XElement(p.Name, p.GetValue(Properties) ?? ""))),
                new XElement("Tests", Logs.Select(l => l.ToElement()))).Save(path);
        }

        public void Close()
        {
        }
    }
}
