using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Automation.Core.CommonFiles.TestLog
{
    /// <summary>
    /// The summary of one run of a task, kept at the head of its test log.
    /// </summary>
    public class TestLogProperties
    {
        public string StartTime { get; set; } = "";
        public string EndTime { get; set; } = "";
        public string Status { get; set; } = "";
        public string CPTotal { get; set; } = "";
        public string CPPassed { get; set; } = "";
        public string CPFailed { get; set; } = "";
        public string TotalWarning { get; set; } = "";
        public string TotalError { get; set; } = "";
        public string PlayBrowserType { get; set; } = "";
    }

    /// <summary>
    /// The steps of a test log, in the order they ran.
    /// </summary>
    public class TestLogs : List<AbstractEntry>
    {
    }

    /// <summary>
    /// The checked properties of a checkpoint step.
    /// </summary>
    public class ObjectProperties : List<AbstractEntry>
    {
    }

    /// <summary>
    /// One checked property of an object: what was expected and what was found.
    /// </summary>
    public class ObjectProperty : AbstractEntry
    {
        public string Name { get; set; } = "";
        public string ExpectedValue { get; set; } = "";
        public string Value { get; set; } = "";

        internal override XElement ToElement()
        {
            return new XElement("ObjectProperty", new XAttribute("Name", Name ?? ""),
                new XAttribute("ExpectedValue", ExpectedValue ?? ""), new XAttribute("Value", Value ?? ""));
        }
    }

    /// <summary>
    /// One step of a run: the command it ran, when, and how it ended.
    /// </summary>
    public class TestLog : AbstractEntry
    {
        private static readonly string[] Fields =
        {
            "Line", "EventData", "StartTime", "EndTime", "Status", "Error", "Warning", "GroupName", "CommandName",
            "SMARTTip", "TestRunImage", "RecordedImage"
        };

        public TestLog()
        {
            ObjectProperty = new ObjectProperties();
        }

        public string Line { get; set; } = "";
        public string EventData { get; set; } = "";
        public string StartTime { get; set; } = "";
        public string EndTime { get; set; } = "";
        public string Status { get; set; } = "";
        public string Error { get; set; } = "";
        public string Warning { get; set; } = "";
        public string GroupName { get; set; } = "";
        public string CommandName { get; set; } = "";
        public string SMARTTip { get; set; } = "";
        public string TestRunImage { get; set; } = "";
        public string RecordedImage { get; set; } = "";
        public ObjectProperties ObjectProperty { get; private set; }

        internal override XElement ToElement()
        {
            return new XElement("Log", Fields.Select(f => new XAttribute(f, (string)GetType().GetProperty(f).GetValue(this) ?? "")),
                ObjectProperty.Select(p => p.ToElement()));
        }

        internal static TestLog FromElement(XElement element)
        {
            TestLog log = new TestLog();
            foreach (string field in Fields)
            {
                typeof(TestLog).GetProperty(field).SetValue(log, Read(element, field));
            }
            foreach (XElement property in element.Elements("ObjectProperty"))
            {
                log.ObjectProperty.Add(new ObjectProperty
                {
                    Name = Read(property, "Name"), ExpectedValue = Read(property, "ExpectedValue"), Value = Read(property, "Value")
                });
            }
            return log;
        }
    }

    /// <summary>
    /// A test log file (XML, written and read here alone): the run's summary and its steps.
    /// </summary>
    public class TestLogFile
    {
        /// <summary>
        /// A new, empty log to be filled and saved.
        /// </summary>
        public TestLogFile()
        {
            Properties = new TestLogProperties();
            Logs = new TestLogs();
        }

        /// <summary>
        /// Reads the whole log at path; throws when it is missing or not a test log.
        /// </summary>
        public TestLogFile(string path) : this(path, 1)
        {
        }

        /// <summary>
        /// Reads the log at path: mode 0 reads the summary only and leaves Logs empty.
        /// </summary>
        public TestLogFile(string path, int mode) : this()
        {
            FilePath = path;
            XElement root = XDocument.Load(path).Root;
            if (root.Name != "TestLog")
            {
                throw new InvalidDataException(path + " is not a test log.");
            }
            XElement properties = root.Element("Properties");
            foreach (PropertyInfo info in typeof(TestLogProperties).GetProperties())
            {
                XElement value = properties == null ? null : properties.Element(info.Name);
                info.SetValue(Properties, value == null ? string.Empty : value.Value);
            }
            if (mode != 0)
            {
                Logs.AddRange(root.Elements("Logs").Elements("Log").Select(TestLog.FromElement));
            }
        }

        public string FilePath { get; private set; }

        public TestLogProperties Properties { get; private set; }

        public TestLogs Logs { get; private set; }

        /// <summary>
        /// Writes the summary and the steps to path, creating its folder.
        /// </summary>
        public void Save(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            new XElement("TestLog",
                new XElement("Properties", typeof(TestLogProperties).GetProperties().Select(p => new XElement(p.Name, p.GetValue(Properties) ?? ""))),
                new XElement("Logs", Logs.Select(l => l.ToElement()))).Save(path);
            FilePath = path;
        }

        public void Close()
        {
        }
    }
}
