using AppResources;
using System.IO;
using System.Xml.Linq;

namespace Automation.Common
{
    /// <summary>
    /// Values kept in the settings file of the application data folder.
    /// </summary>
    internal static class Settings
    {
        /// <summary>
        /// The product server's address and port, from the Server element of the settings file;
        /// empty texts when none is kept there.
        /// </summary>
        public static string[] ReadServerSettings()
        {
            string[] server = { string.Empty, string.Empty };
            string path = Path.Combine(Routines.GetApplicationPath(), AppStrings.SettingsFileName);
            if (File.Exists(path))
            {
                XElement element = XDocument.Load(path).Root.Element("Server");
                if (element != null)
                {
                    server[0] = (string)element.Element("IPAddress") ?? string.Empty;
                    server[1] = (string)element.Element("Port") ?? string.Empty;
                }
            }
            return server;
        }
    }
}
