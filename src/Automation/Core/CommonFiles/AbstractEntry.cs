using System.Xml.Linq;

namespace Automation.Core.CommonFiles
{
    /// <summary>
    /// One item of a log file: each log format's entries derive from it and read and write
    /// themselves as one XML element.
    /// </summary>
    public abstract class AbstractEntry
    {
        /// <summary>
        /// The element this entry is written as.
        /// </summary>
        internal abstract XElement ToElement();

        /// <summary>
        /// The value of an attribute of element, or string.Empty when it has none.
        /// </summary>
        internal static string Read(XElement element, string name)
        {
            XAttribute attribute = element.Attribute(name);
            return attribute == null ? string.Empty : attribute.Value;
        }
    }
}
