using Automation.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Automation.EventWatcherLibrary.Triggers
{
    /// <summary>
    /// The kinds of trigger the store keeps.
    /// </summary>
    internal enum TriggerType
    {
        HOTKEY
    }

    /// <summary>
    /// A trigger that starts a task; TaskPath is relative to the application data folder.
    /// </summary>
    internal interface ITrigger
    {
        string Id { get; }

        string TaskPath { get; set; }
    }

    /// <summary>
    /// Plays a task when its key combination is pressed.
    /// </summary>
    internal class HotKeyTrigger : ITrigger
    {
        public HotKeyTrigger()
        {
            Id = Guid.NewGuid().ToString();
        }

        public string Id { get; internal set; }

        public string TaskPath { get; set; }

        public string Key { get; set; }

        public string ExePath { get; set; }
    }

    /// <summary>
    /// The trigger store: the triggers file in the application data folder, which the trigger
    /// watcher reads.
    /// </summary>
    internal class TriggerCollection
    {
        private static readonly object FileLock = new object();

        public static string TriggersFilePath
        {
            get { return Path.Combine(Routines.GetApplicationPath(), "Triggers.xml"); }
        }

        /// <summary>
        /// The triggers of a task; the path is compared ignoring case.
        /// </summary>
        public ITrigger[] GetCollection(string taskPath)
        {
            return Load().Where(t => string.Equals(t.TaskPath, taskPath, StringComparison.OrdinalIgnoreCase)).ToArray();
        }

        /// <summary>
        /// The triggers of one kind of a task.
        /// </summary>
        public ITrigger[] GetCollection(TriggerType type, string taskPath)
        {
            return GetCollection(taskPath).Where(t => type == TriggerType.HOTKEY && t is HotKeyTrigger).ToArray();
        }

        public void Add(ITrigger trigger)
        {
            Change(list => list.Add(trigger));
        }

        public void Delete(string id)
        {
            Change(list => list.RemoveAll(t => t.Id == id));
        }

        public void Edit(string id, ITrigger trigger)
        {
            Change(list =>
            {
                int index = list.FindIndex(t => t.Id == id);
                if (index >= 0)
                {
                    list[index] = trigger;
                }
            });
        }

        private void Change(Action<List<ITrigger>> change)
        {
            lock (FileLock)
            {
                List<ITrigger> list = Load();
                change(list);
                XElement root = new XElement("Triggers");
                foreach (HotKeyTrigger trigger in list.OfType<HotKeyTrigger>())
                {
                    root.Add(new XElement("HotKeyTrigger",
                        new XAttribute("Id", trigger.Id), new XAttribute("TaskPath", trigger.TaskPath ?? ""),
                        new XAttribute("Key", trigger.Key ?? ""), new XAttribute("ExePath", trigger.ExePath ?? "")));
                }
                Directory.CreateDirectory(Path.GetDirectoryName(TriggersFilePath));
                root.Save(TriggersFilePath);
            }
        }

        private List<ITrigger> Load()
        {
            List<ITrigger> list = new List<ITrigger>();
            if (File.Exists(TriggersFilePath))
            {
                foreach (XElement element in XDocument.Load(TriggersFilePath).Root.Elements("HotKeyTrigger"))
                {
                    list.Add(new HotKeyTrigger
                    {
                        Id = (string)element.Attribute("Id"),
                        TaskPath = (string)element.Attribute("TaskPath"),
                        Key = (string)element.Attribute("Key"),
                        ExePath = (string)element.Attribute("ExePath")
                    });
                }
            }
            return list;
        }
    }
}
