/*
 * Stores settings in one XML file as nested Component, Section and Key elements, each named by a
 * Name attribute, with the setting in a Value attribute of the Key element. Every read and write
 * reloads the file, so nothing is cached between calls, and a static lock serializes these calls
 * within the process. FindKey is the shared walk: it first maps aliased option groups onto the
 * AAVATAR component, then follows or, for writes, builds the three-level path.
 */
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
        AAVATAR,
        Ta,
        ObjectDefinition,
        RunSuiteEditor,
        Recorder,
        Settings,
        UserComponent,
        Editor,
        Studio,
        Main,
        EditorX,
        Record,
        TestAutomation,
        TestingAnywhere,
        TestAccelerator,
        StudioHost,
        /// <summary>
        /// Gateway has the same value as TestAccelerator, so both give the same component name and
        /// address the same stored settings.
        /// </summary>
        Gateway = TestAccelerator
    }

    /// <summary>
    /// Section names of the configuration file.
    /// </summary>
    internal static class ComponentSectionNames
    {
        public const string Email = "Email";
    }

    /// <summary>
    /// The product's configuration file in the application data folder: values by component,
    /// section and key, kept as attributes so that any text (an empty one too) can name them.
    /// </summary>
    internal static class ProductConfiguration
    {
        /// <summary>
        /// Shared by GetValue and SetValue so that a read never sees a half-written
        /// load-modify-save cycle from another thread of this process.
        /// </summary>
        private static readonly object FileLock = new object();

        /// <summary>
        /// Recomputed on each use, so a changed application path takes effect on the next read or
        /// write.
        /// </summary>
        public static string AAConfigurationFilePath
        {
            get { return Path.Combine(Routines.GetApplicationPath(), "AAConfiguration.xml"); }
        }

        public static string GetValue(ProductComponents component, string section, string key, string defaultValue)
        {
            lock (FileLock)
            {
                XElement entry = FindKey(Load(), component, section, key, false);
                // A missing path gives defaultValue, but a Key element without a Value attribute
                // gives null, not the default.
                return entry == null ? defaultValue : (string)entry.Attribute("Value");
            }
        }

        public static void SetValue(ProductComponents component, string section, string key, string value)
        {
            lock (FileLock)
            {
                // The whole document is saved back, so other components' settings written earlier
                // are kept.
                XDocument document = Load();
                // A null value is stored as "", and a later GetValue then returns "" rather than
                // the default.
                FindKey(document, component, section, key, true).SetAttributeValue("Value", value ?? string.Empty);
                Directory.CreateDirectory(Path.GetDirectoryName(AAConfigurationFilePath));
                document.Save(AAConfigurationFilePath);
            }
        }

        /// <summary>
        /// Sections other windows read the options under, each with the options group that keeps
        /// them (a null section stands for any section of the component).
        /// </summary>
        private static readonly Tuple<ProductComponents, string, string>[] OptionAliases =
        {
            Tuple.Create(ProductComponents.Ta, "Host", TA.Main.Constants.RegSubKeys.EMAILSETTINGS),
            Tuple.Create(ProductComponents.ObjectDefinition, "BugIssue", TA.Main.Constants.RegSubKeys.ISSUEMANAGEMENTSETTINGS),
            Tuple.Create(ProductComponents.RunSuiteEditor, "HPQC", TA.Main.Constants.RegSubKeys.TESTMANAGEMENTSETTINGS),
            Tuple.Create(ProductComponents.Recorder, (string)null, TA.Main.Constants.RegSubKeys.HOTKEYSETTINGS),
            Tuple.Create(ProductComponents.Settings, (string)null, TA.Main.Constants.RegSubKeys.EMAILNOTIFICATIONSETTINGS),
            Tuple.Create(ProductComponents.UserComponent, (string)null, TA.Main.Constants.RegSubKeys.EMAILNOTIFICATIONSETTINGS)
        };

        private static XDocument Load()
        {
            string path = AAConfigurationFilePath;
            // A missing file gives an empty in-memory document; nothing is written to disk until
            // SetValue saves it.
            return File.Exists(path) ? XDocument.Load(path) : new XDocument(new XElement("Configuration"));
        }

        private static XElement FindKey(XDocument document, ProductComponents component, string section, string key, bool create)
        {
            // The first matching alias wins; a null Item2 matches any section. Example: (Ta,
            // "Host") is read under AAVATAR in the EMAILSETTINGS group, while (Ta, "Other") is
            // left unchanged.
            Tuple<ProductComponents, string, string> alias = OptionAliases.FirstOrDefault(a => a.Item1 == component && (a.Item2 == null || a.Item2 == section));
            if (alias != null)
            {
                component = ProductComponents.AAVATAR;
                section = alias.Item3;
            }
            XElement parent = document.Root;
            // Null section or key become "", so null and empty text address the same element.
            string[][] steps = { new[] { "Component", component.ToString() }, new[] { "Section", section ?? "" }, new[] { "Key", key ?? "" } };
            foreach (string[] step in steps)
            {
                // Only the first element with the matching name is used; duplicates later in the
                // file are ignored.
                XElement child = parent.Elements(step[0]).FirstOrDefault(e => (string)e.Attribute("Name") == step[1]);
                if (child == null)
                {
                    if (!create)
                    {
                        return null;
                    }
                    // With create set, each missing level is appended, so a write to a new key
                    // builds the whole Component/Section/Key chain.
                    child = new XElement(step[0], new XAttribute("Name", step[1]));
                    parent.Add(child);
                }
                parent = child;
            }
            return parent;
        }
    }
}
