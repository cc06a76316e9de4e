using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Automation.Core.CommonFiles.VisualLog
{
    /// <summary>
    /// The picture taken at one step of a run, keyed by the step's line number.
    /// </summary>
    public class VisualLog : AbstractEntry
    {
        public string LineNumber { get; set; } = "";

        public Image VisualImage { get; set; }

        internal override XElement ToElement()
        {
            XElement element = new XElement("Visual", new XAttribute("LineNumber", LineNumber ?? ""));
            if (VisualImage != null)
            {
                using (MemoryStream stream = new MemoryStream())
                {
                    VisualImage.Save(stream, ImageFormat.Png);
                    element.Value = Convert.ToBase64String(stream.ToArray());
                }
            }
            return element;
        }
    }

    /// <summary>
    /// A visual log file (XML, written and read here alone): the pictures of a run's steps.
    /// </summary>
    public class VisualLogFile
    {
        /// <summary>
        /// A new, empty visual log to be filled and saved.
        /// </summary>
        public VisualLogFile()
        {
            Logs = new List<AbstractEntry>();
        }

        /// <summary>
        /// Reads the visual log at path; throws when it is missing or not a visual log.
        /// </summary>
        public VisualLogFile(string path) : this()
        {
            FilePath = path;
            XElement root = XDocument.Load(path).Root;
            if (root.Name != "VisualLog")
            {
                throw new InvalidDataException(path + " is not a visual log.");
            }
            foreach (XElement element in root.Elements("Visual"))
            {
                VisualLog log = new VisualLog { LineNumber = Read(element, "LineNumber") };
                if (element.Value.Length > 0)
                {
                    log.VisualImage = Image.FromStream(new MemoryStream(Convert.FromBase64String(element.Value)));
                }
                Logs.Add(log);
            }
        }

        public List<AbstractEntry> Logs { get; private set; }

        /// <summary>
        /// The file the log was read from.
        /// </summary>
        public string FilePath { get; private set; }

        private static string Read(XElement element, string name)
        {
            return AbstractEntry.Read(element, name);
        }

        /// <summary>
        /// Writes the pictures to path, creating its folder.
        /// </summary>
        public void Save(string path)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            new XElement("VisualLog", Logs.Select(l => l.ToElement())).Save(path);
        }

        /// <summary>
        /// Nothing is held open (the file is read whole when the log is made), and the pictures
        /// stay usable: callers such as the reports window show them after closing the log.
        /// </summary>
        public void Close()
        {
        }
    }
}
