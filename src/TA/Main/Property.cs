using Automation.Common;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace TA.Main
{
    /// <summary>
    /// The property store: the settings of files that are not tasks (which keep their own),
    /// one entry per file relative to the application data folder, in one XML file there.
    /// </summary>
    internal class Property
    {
        internal enum Attributes
        {
            CreateAt
        }

        private static readonly object FileLock = new object();

        public string RelatvitePath { get; set; } = "";
        public bool IsSendEmail { get; set; }
        public string Email { get; set; } = "";
        public bool IsTimeBetReps { get; set; }
        public bool IsUponErrorContinue { get; set; }
        public string LastRunTime { get; set; } = "";
        public int RepeatMode { get; set; }
        public string RepeatTimes { get; set; } = "";
        public string Status { get; set; } = "";
        public string TimeBetRepsInterval { get; set; } = "";
        public Int16 ReplaySpeed { get; set; }
        public string Description { get; set; } = "";
        public string Schedule { get; set; } = "";
        public bool IsRunWithSimilarWindow { get; set; }
        public Int16 TotalClick { get; set; }
        public Int16 TotalMouseClick { get; set; }
        public Int16 TotalObjects { get; set; }
        public Int16 TotalKeyStrock { get; set; }
        public string CreateAt { get; set; } = "";
        public int PlayBrowsers { get; set; }
        public string BrowserUsedInRecording { get; set; } = "";
        public string RepeatBrowsers { get; set; } = "";
        public string IsHybridSmartRecorder { get; set; } = "";

        public static string StoreFilePath
        {
            get { return Path.Combine(Routines.GetApplicationPath(), "Properties.xml"); }
        }

        /// <summary>
        /// The entry of a file, or null when it has none (unless createIfMissing, which stores a
        /// new empty entry).
        /// </summary>
        public static Property LoadEntry(string relativePath, bool createIfMissing)
        {
            lock (FileLock)
            {
                XElement element = Find(Load(), relativePath);
                if (element == null)
                {
                    if (!createIfMissing)
                    {
                        return null;
                    }
                    Property created = new Property { RelatvitePath = relativePath };
                    created.SaveEntry(relativePath);
                    return created;
                }
                Property property = new Property();
                foreach (PropertyInfo info in typeof(Property).GetProperties(BindingFlags.Public | BindingFlags.Instance))
                {
                    XAttribute value = element.Attribute(info.Name);
                    // The store's own static path is listed among the properties too; it is no entry value.
                    if (value != null && info.CanWrite)
                    {
                        info.SetValue(property, Convert.ChangeType(value.Value, info.PropertyType));
                    }
                }
                return property;
            }
        }

        /// <summary>
        /// Stores this entry under the given path, replacing the one there.
        /// </summary>
        public void SaveEntry(string relativePath)
        {
            RelatvitePath = relativePath;
            Store();
        }

        /// <summary>
        /// Writes this entry back under its own path.
        /// </summary>
        public void UpdateEntry()
        {
            Store();
        }

        /// <summary>
        /// Sets one value of a file's entry, creating the entry when there is none.
        /// </summary>
        public void UpdateSingleAttribute(string relativePath, Attributes attribute, string value)
        {
            lock (FileLock)
            {
                XDocument document = Load();
                XElement element = Find(document, relativePath);
                if (element == null)
                {
                    element = Entry(new Property { RelatvitePath = relativePath });
                    document.Root.Add(element);
                }
                element.SetAttributeValue(attribute.ToString(), value);
                Save(document);
            }
        }

        private void Store()
        {
            lock (FileLock)
            {
                XDocument document = Load();
                XElement old = Find(document, RelatvitePath);
                if (old != null)
                {
                    old.Remove();
                }
                document.Root.Add(Entry(this));
                Save(document);
            }
        }

        private static XElement Entry(Property property)
        {
            return new XElement("Entry", typeof(Property).GetProperties(BindingFlags.Public | BindingFlags.Instance).Select(p => new XAttribute(p.Name, p.GetValue(property) ?? "")));
        }

        private static XElement Find(XDocument document, string relativePath)
        {
            return document.Root.Elements("Entry").FirstOrDefault(e => string.Equals((string)e.Attribute("RelatvitePath"), relativePath, StringComparison.OrdinalIgnoreCase));
        }

        private static XDocument Load()
        {
            return File.Exists(StoreFilePath) ? XDocument.Load(StoreFilePath) : new XDocument(new XElement("Properties"));
        }

        private static void Save(XDocument document)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(StoreFilePath));
            document.Save(StoreFilePath);
        }
    }
}
