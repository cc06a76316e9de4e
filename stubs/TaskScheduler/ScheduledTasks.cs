// Stand-in for the Windows Task Scheduler, a host service the product's schedules live in.
// It keeps each scheduled task (name, trigger kind, data record) in one XML file in the user's
// local application data folder; it runs nothing by itself.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace TaskSchedulerHost
{
    internal static class ScheduledTasks
    {
        private static readonly object FileLock = new object();

        public static string FilePath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "TaskScheduler", "Tasks.xml"); }
        }

        public static string[] GetNames()
        {
            lock (FileLock)
            {
                return Load().Root.Elements("Task").Select(t => (string)t.Attribute("Name")).ToArray();
            }
        }

        public static string GetData(string name)
        {
            return Get(name, "Data");
        }

        public static string GetTrigger(string name)
        {
            return Get(name, "Trigger");
        }

        public static void Save(string name, string trigger, string data)
        {
            lock (FileLock)
            {
                XDocument document = Load();
                document.Root.Elements("Task").Where(t => (string)t.Attribute("Name") == name).Remove();
                document.Root.Add(new XElement("Task", new XAttribute("Name", name), new XAttribute("Trigger", trigger ?? ""), new XAttribute("Data", data ?? "")));
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                document.Save(FilePath);
            }
        }

        public static void Delete(string name)
        {
            lock (FileLock)
            {
                XDocument document = Load();
                document.Root.Elements("Task").Where(t => (string)t.Attribute("Name") == name).Remove();
                document.Save(FilePath);
            }
        }

        private static string Get(string name, string attribute)
        {
            lock (FileLock)
            {
                XElement task = Load().Root.Elements("Task").FirstOrDefault(t => (string)t.Attribute("Name") == name);
                return task == null ? string.Empty : (string)task.Attribute(attribute);
            }
        }

        private static XDocument Load()
        {
            return File.Exists(FilePath) ? XDocument.Load(FilePath) : new XDocument(new XElement("Tasks"));
        }
    }
}
