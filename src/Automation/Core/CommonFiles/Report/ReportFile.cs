using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Automation.Core.CommonFiles.Report
{
    /// <summary>
    /// The settings a report file keeps about itself.
    /// </summary>
    public class ReportProperties
    {
        public string Description { get; set; } = "";
        public string Status { get; set; } = "";
        public string Created { get; set; } = "";
        public string LastRunTime { get; set; } = "";
        public string Schedule { get; set; } = "";
        public string LastModified { get; set; } = "";
        public string IsNotifyEmail { get; set; } = "";
        public string FileSize { get; set; } = "";
        public string Email { get; set; } = "";
        public string OnReportDashBoard { get; set; } = "";
    }

    /// <summary>
    /// A report file's properties: the Properties element of the report's XML, written back
    /// without touching the rest of the report.
    /// </summary>
    public class ReportFile
    {
        private readonly string path;

        public ReportFile(string path)
        {
            this.path = path;
            Properties = new ReportProperties();
            if (File.Exists(path))
            {
                XElement element = XDocument.Load(path).Root.Element("Properties");
                foreach (PropertyInfo info in typeof(ReportProperties).GetProperties())
                {
                    XElement value = element == null ? null : element.Element(info.Name);
                    if (value != null)
                    {
                        info.SetValue(Properties, value.Value);
                    }
                }
            }
        }

        public ReportProperties Properties { get; }

        public void Save()
        {
            XDocument document = File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("Report"));
            document.Root.Elements("Properties").Remove();
            document.Root.AddFirst(new XElement("Properties",
                typeof(ReportProperties).GetProperties().Select(p => new XElement(p.Name, p.GetValue(Properties) ?? ""))));
            document.Save(path);
        }

        public void Close()
        {
        }
    }
}
