using AppResources;
using System.IO;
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
        }
    }
}
