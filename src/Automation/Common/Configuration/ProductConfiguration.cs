using Automation.Common;
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Automation.Common.Configuration
{
    /// <summary>
    /// The parts of the product whose settings the configuration file keeps apart.
    /// </summary>
    internal enum ProductComponents
    {
        AARouter,
        AAForensics,
        AADynamicData,
        AAWebFeatures,
        Client,
        AAVATAR
    }

    /// <summary>
    /// The product's configuration file in the application data folder: values by component,
    /// section and key, kept as attributes so that any text (an empty one too) can name them.
    /// </summary>
    internal static class ProductConfiguration
    {
        private static readonly object FileLock = new object();

        public static string AAConfigurationFilePath
        {
            get { return Path.Combine(Routines.GetApplicationPath(), "AAConfiguration.xml"); }
        }

        public static string GetValue(ProductComponents component, string section, string key, string defaultValue)
        {
            lock (FileLock)
            {
                XElement entry = FindKey(Load(), component, section, key, false);
                return entry == null ? defaultValue : (string)entry.Attribute("Value");
            }
        }

        public static void SetValue(ProductComponents component, string section, string key, string value)
        {
            lock (FileLock)
            {
                XDocument document = Load();
                FindKey(document, component, section, key, true).SetAttributeValue("Value", value ?? string.Empty);
                Directory.CreateDirectory(Path.GetDirectoryName(AAConfigurationFilePath));
                document.Save(AAConfigurationFilePath);
            }
        }

        private static XDocument Load()
        {
            string path = AAConfigurationFilePath;
            return File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("Configuration"));
        }

        private static XElement FindKey(XDocument document, ProductComponents component, string section, string key, bool create)
        {
            XElement parent = document.Root;
            string[][] steps = { new[] { "Component", component.ToString() }, new[] { "Section", section ?? "" }, new[] { "Key", key ?? "" } };
            foreach (string[] step in steps)
            {
                XElement child = parent.Elements(step[0]).FirstOrDefault(e => (string)e.Attribute("Name") == step[1]);
                if (child == null)
                {
                    if (!create)
                    {
                        return null;
                    }
                    child = new XElement(step[0], new XAttribute("Name", step[1]));
                    parent.Add(child);
                }
                parent = child;
            }
            return parent;
        }
    }
}
