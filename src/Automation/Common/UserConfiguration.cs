using AppResources;
using Automation.Common.Configuration;
using Microsoft.Win32;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Automation.Common
{
    /// <summary>
    /// What the user gave the program, kept under the product's registry key.
    /// </summary>
    internal static class UserConfiguration
    {
        /// <summary>
        /// The product key entered at activation, or "" when none was.
        /// </summary>
        public static string Productkey
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Routines.RegistryKeyPath))
                {
                    return key == null ? string.Empty : (key.GetValue(AppStrings.KeyName) as string ?? string.Empty);
                }
            }
        }

        /// <summary>
        /// The user's settings file in the application data folder: values by component, section
        /// and key, and the fixed lists (such as recently used files) by component and name.
        /// </summary>
        public static string UserConfigurationFilePath
        {
            get { return Path.Combine(Routines.GetApplicationPath(), "UserConfiguration.xml"); }
        }

        private static readonly object FileLock = new object();

        public static string GetValue(ProductComponents component, string section, string key, string defaultValue)
        {
            lock (FileLock)
            {
                XElement entry = Find(Load(), false, component.ToString(), "Section", section, "Key", key);
                return entry == null ? defaultValue : (string)entry.Attribute("Value");
            }
        }

        public static void SetValue(ProductComponents component, string section, string key, string value)
        {
            lock (FileLock)
            {
                XDocument document = Load();
                Find(document, true, component.ToString(), "Section", section, "Key", key).SetAttributeValue("Value", value ?? string.Empty);
                Save(document);
            }
        }

        /// <summary>
        /// The entries of the fixed list listName, newest first; empty when there is none.
        /// </summary>
        public static string[] GetValue(ProductComponents component, string listName)
        {
            lock (FileLock)
            {
                XElement list = Find(Load(), false, component.ToString(), "List", listName);
                return list == null ? new string[0] : list.Elements("Entry").Select(e => (string)e.Attribute("Value")).ToArray();
            }
        }

        /// <summary>
        /// Removes entry from the fixed list listName.
        /// </summary>
        public static void DeleteEntryInFixedList(ProductComponents component, string listName, string entry)
        {
            lock (FileLock)
            {
                XDocument document = Load();
                XElement list = Find(document, false, component.ToString(), "List", listName);
                if (list != null)
                {
                    list.Elements("Entry").Where(e => (string)e.Attribute("Value") == entry).Remove();
                    Save(document);
                }
            }
        }

        private static XDocument Load()
        {
            return File.Exists(UserConfigurationFilePath) ? XDocument.Load(UserConfigurationFilePath) : new XDocument(new XElement("UserConfiguration"));
        }

        private static void Save(XDocument document)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(UserConfigurationFilePath));
            document.Save(UserConfigurationFilePath);
        }

        /// <summary>
        /// The element reached from the root through the component, then each (element, name)
        /// pair of path; created on the way when create is set, else null when missing.
        /// </summary>
        private static XElement Find(XDocument document, bool create, string component, params string[] path)
        {
            XElement parent = document.Root;
            string[] steps = new[] { "Component", component }.Concat(path).ToArray();
            for (int i = 0; i < steps.Length; i += 2)
            {
                string name = steps[i + 1] ?? string.Empty;
                XElement child = parent.Elements(steps[i]).FirstOrDefault(e => (string)e.Attribute("Name") == name);
                if (child == null)
                {
                    if (!create)
                    {
                        return null;
                    }
                    child = new XElement(steps[i], new XAttribute("Name", name));
                    parent.Add(child);
                }
                parent = child;
            }
            return parent;
        }
    }
}
