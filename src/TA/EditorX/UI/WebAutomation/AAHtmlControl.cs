using System.IO;
using System.Xml.Serialization;

namespace TA.EditorX.UI.WebAutomation.CommonFiles
{
    /// <summary>
    /// The browser page a web step starts from: its address, and whether a browser is opened
    /// (CommandIndex 1) or an open one is connected to.
    /// </summary>
    public class AAHtmlControl
    {
        public int CommandIndex { get; set; }

        public string PageURL { get; set; }
    }

    /// <summary>
    /// Turns web objects into the text a command parameter keeps.
    /// </summary>
    public class SerializeDeserialize
    {
        public string SerializeHTMLObject(AAHtmlControl control)
        {
            using (StringWriter writer = new StringWriter())
            {
                new XmlSerializer(typeof(AAHtmlControl)).Serialize(writer, control);
                return writer.ToString();
            }
        }
    }

    /// <summary>
    /// The Open Browser command.
    /// </summary>
    public class OpenBrowserCommand
    {
        /// <summary>
        /// Its parameter names.
        /// </summary>
        public static class WebParametersNames
        {
            public const string BrowsePath = "BrowsePath";
            public const string AAHtmlConrol = "AAHtmlControl";
        }
    }
}
