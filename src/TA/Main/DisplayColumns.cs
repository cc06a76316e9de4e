using AppResources;
using Automation.Common;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace TA.Main
{
    /// <summary>
    /// The task list's columns, kept in the settings file of the application data folder.
    /// </summary>
    internal class DisplayColumns
    {
        /// <summary>
        /// The columns a new settings file shows: name, description and width.
        /// </summary>
        internal static readonly string[][] DefaultColumns =
        {
            new[] { "Name", "The file name", "200" },
            new[] { "Description", "The test's description", "200" },
            new[] { "Last Run", "When the test last ran", "130" },
            new[] { "Status", "The result of the last run", "90" },
            new[] { "Hotkey", "The key combination that plays the test", "100" },
            new[] { "Schedule", "When the test is scheduled to run", "150" }
        };

        /// <summary>
        /// Creates the settings file with the default columns in the given folder, unless it is
        /// already there.
        /// </summary>
        public void CheckAndCreateSettingsXMLFile(string folder)
        {
            string path = Path.Combine(folder, AppStrings.SettingsFileName);
            if (File.Exists(path))
            {
                this.columnlist = ReadColumns(path);
                return;
            }
            XElement columns = new XElement(AppStrings.ColumnsDisplayedKey);
            foreach (string[] column in DefaultColumns)
            {
                columns.Add(new XElement(AppStrings.ColumnKey,
                    new XElement(AppStrings.NameKey, column[0]),
                    new XElement(AppStrings.DescriptionKey, column[1]),
                    new XElement(AppStrings.WidthKey, column[2])));
            }
            Directory.CreateDirectory(folder);
            new XElement("Settings", columns).Save(path);
            this.columnlist = ReadColumns(path);
        }

        /// <summary>
        /// The columns the settings file last read holds, one entry each in the form
        /// "name|width@description$position" (position counts from 1).
        /// </summary>
        public List<string> columnlist = new List<string>();

        /// <summary>
        /// The settings file in the application data folder.
        /// </summary>
        private static string SettingsPath
        {
            get { return Path.Combine(Routines.GetApplicationPath(), AppStrings.SettingsFileName); }
        }

        /// <summary>
        /// The columns the task list shows, from the settings file of the application data folder
        /// ("name|width@description$position" each); none when there is no settings file.
        /// </summary>
        public List<string> GetColurmList()
        {
            this.columnlist = ReadColumns(SettingsPath);
            return this.columnlist;
        }

        /// <summary>
        /// Writes the given columns ("name|width@description$position" each) as the columns the
        /// task list shows, in the order of their positions.
        /// </summary>
        public void AddColumnSetting(List<string> columns)
        {
            XElement displayed = new XElement(AppStrings.ColumnsDisplayedKey);
            foreach (string spec in columns.OrderBy(c => PositionOf(c)))
            {
                string[] nameAndRest = spec.Split(new[] { '|' }, 2);
                string[] widthAndRest = nameAndRest[1].Split(new[] { '@' }, 2);
                string description = widthAndRest.Length > 1 ? widthAndRest[1] : string.Empty;
                if (description.Contains("$"))
                {
                    description = description.Substring(0, description.LastIndexOf('$'));
                }
                displayed.Add(new XElement(AppStrings.ColumnKey,
                    new XElement(AppStrings.NameKey, nameAndRest[0]),
                    new XElement(AppStrings.DescriptionKey, description),
                    new XElement(AppStrings.WidthKey, widthAndRest[0])));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(SettingsPath));
            new XElement("Settings", displayed).Save(SettingsPath);
            this.columnlist = ReadColumns(SettingsPath);
        }

        /// <summary>
        /// The position at the end of a column entry (after its last '$'); entries without one
        /// go last.
        /// </summary>
        private static int PositionOf(string spec)
        {
            int position;
            if (spec.Contains("$") && int.TryParse(spec.Substring(spec.LastIndexOf('$') + 1), out position))
            {
                return position;
            }
            return int.MaxValue;
        }

        private static List<string> ReadColumns(string path)
        {
            List<string> columns = new List<string>();
            if (!File.Exists(path))
            {
                return columns;
            }
            XElement displayed = XElement.Load(path).Element(AppStrings.ColumnsDisplayedKey);
            if (displayed == null)
            {
                return columns;
            }
            foreach (XElement column in displayed.Elements(AppStrings.ColumnKey))
            {
                columns.Add((string)column.Element(AppStrings.NameKey) + "|" + (string)column.Element(AppStrings.WidthKey) + "@"
                    + (string)column.Element(AppStrings.DescriptionKey) + "$" + (columns.Count + 1));
            }
            return columns;
        }
    }
}
