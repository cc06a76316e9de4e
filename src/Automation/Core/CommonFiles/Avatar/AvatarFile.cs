using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace Automation.Core.CommonFiles.Avatar
{
    /// <summary>
    /// A file of avatars (the windows and objects tasks act on), kept as XML: the ids of its
    /// avatars and the tasks that use each.
    /// </summary>
    public class AvatarFile
    {
        public AvatarFile()
        {
            this.Avatars = new Dictionary<string, string>();
            this.FilePath = string.Empty;
        }

        /// <summary>
        /// Reads the avatar file at filePath.
        /// </summary>
        public AvatarFile(string filePath) : this()
        {
            this.FilePath = filePath;
            foreach (XElement avatar in XDocument.Load(filePath).Root.Elements("Avatar"))
            {
                this.Avatars[(string)avatar.Attribute("Id")] = (string)avatar.Attribute("Task") ?? string.Empty;
            }
        }

        public string FilePath { get; set; }

        /// <summary>
        /// The avatars by id, each with the task that uses it.
        /// </summary>
        public Dictionary<string, string> Avatars { get; private set; }

        public void Save()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(this.FilePath));
            new XDocument(new XElement("Avatars", this.Avatars.Select(a => new XElement("Avatar", new XAttribute("Id", a.Key), new XAttribute("Task", a.Value)))))
                .Save(this.FilePath);
        }
    }
}
