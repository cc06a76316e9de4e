using Automation.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Automation.Core.CommonFiles.RunSuite
{
    /// <summary>
    /// One test of a run suite: the task file it plays and whether it is played.
    /// </summary>
    public class TestInfo
    {
        public TestInfo(string path, string name, bool enabled)
        {
            TestFilePath = path;
            TestName = name;
            Enabled = enabled;
        }

        public string TestFilePath { get; set; }

        public string TestName { get; set; }

        public bool Enabled { get; set; }
    }

    /// <summary>
    /// A run suite and its file (XML, written and read here alone): the ordered tests it plays
    /// and the test set it is linked to.
    /// </summary>
    public class RunSuite
    {
        private readonly List<TestInfo> tests = new List<TestInfo>();

        /// <summary>
        /// A new suite with no file yet.
        /// </summary>
        public RunSuite()
        {
            FilePath = string.Empty;
            TestSet = string.Empty;
        }

        /// <summary>
        /// Opens the suite file at path; throws when it is missing or not a run suite.
        /// </summary>
        public RunSuite(string path) : this()
        {
            XElement root = XDocument.Load(path).Root;
            if (root.Name != "RunSuite")
            {
                throw new InvalidDataException(path + " is not a run suite.");
            }
            FilePath = path;
            TestSet = (string)root.Attribute("TestSet") ?? string.Empty;
            foreach (XElement test in root.Elements("Test"))
            {
                tests.Add(new TestInfo((string)test.Attribute("Path"), (string)test.Attribute("Name") ?? string.Empty,
                    (bool?)test.Attribute("Enabled") ?? true));
            }
        }

        public string FilePath { get; private set; }

        /// <summary>
        /// The test set of the test-management server the suite is linked to.
        /// </summary>
        public string TestSet { get; set; }

        public TaskOpenModes TaskOpenedMode { get; set; }

        /// <summary>
        /// The tests in the order they are played.
        /// </summary>
        public IEnumerable<TestInfo> TestFiles
        {
            get { return tests; }
        }

        public void AddTestEntry(TestInfo test)
        {
            tests.Add(test);
        }

        public void InsertTestEntry(TestInfo test, int index)
        {
            tests.Insert(index, test);
        }

        public void RemoveAt(int index)
        {
            tests.RemoveAt(index);
        }

        public void ChangeStatus(int index, bool enabled)
        {
            tests[index].Enabled = enabled;
        }

        public void MoveUp(int index)
        {
            if (index > 0 && index < tests.Count)
            {
                TestInfo test = tests[index];
                tests.RemoveAt(index);
                tests.Insert(index - 1, test);
            }
        }

        public void MoveDown(int index)
        {
            if (index >= 0 && index < tests.Count - 1)
            {
                TestInfo test = tests[index];
                tests.RemoveAt(index);
                tests.Insert(index + 1, test);
            }
        }

        /// <summary>
        /// Writes the suite to path; returns string.Empty, or the error text.
        /// </summary>
        public string Save(string path)
        {
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
                new XElement("RunSuite", new XAttribute("TestSet", TestSet ?? string.Empty),
                    tests.Select(t => new XElement("Test", new XAttribute("Path", t.TestFilePath ?? string.Empty),
                        new XAttribute("Name", t.TestName ?? string.Empty), new XAttribute("Enabled", t.Enabled)))).Save(path);
                FilePath = path;
                return string.Empty;
            }
            catch (Exception ex)
            {
                return ex.Message;
            }
        }

        /// <summary>
        /// Writes the suite's own settings (its test set) into its file, leaving the tests as
        /// they are there.
        /// </summary>
        public void SaveProperties()
        {
            XDocument document = XDocument.Load(FilePath);
            document.Root.SetAttributeValue("TestSet", TestSet ?? string.Empty);
            document.Save(FilePath);
        }

        public void Close()
        {
        }
    }
}
