// Stand-in for a JIRA server and its client: the connection's URL names a local folder (a path
// or a file:// URL), and each issue filed is kept there as "<key>/issue.xml" with copies of its
// attachments. Keys run TA-1, TA-2, ... in the order issues are filed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using TA.Main;

namespace Jira
{
    internal class JiraClient
    {
        private readonly typeInfo connection;

        public JiraClient(typeInfo connection)
        {
            this.connection = connection;
        }

        /// <summary>
        /// The folder the connection's URL names; throws when it names no local folder.
        /// </summary>
        private string Folder()
        {
            string url = connection.URL ?? string.Empty;
            Uri uri;
            string folder = Uri.TryCreate(url, UriKind.Absolute, out uri) && uri.IsFile ? uri.LocalPath : url;
            if (folder.Length == 0 || !Directory.Exists(folder))
            {
                throw new InvalidOperationException("The issue server " + url + " cannot be reached.");
            }
            return folder;
        }

        /// <summary>
        /// Files an issue and returns its key. The user name must be given.
        /// </summary>
        public string CreateIssue(string summary, string description, IEnumerable<string> attachments)
        {
            string folder = Folder();
            if (string.IsNullOrEmpty(connection.Username))
            {
                throw new InvalidOperationException("The issue server refused the login: no user name.");
            }
            if (string.IsNullOrEmpty(summary))
            {
                throw new ArgumentException("An issue needs a summary.");
            }
            int number = Directory.GetDirectories(folder, "TA-*").Length + 1;
            string key = "TA-" + number;
            string issueFolder = Path.Combine(folder, key);
            Directory.CreateDirectory(issueFolder);
            List<string> names = new List<string>();
            foreach (string attachment in attachments.Where(File.Exists))
            {
                File.Copy(attachment, Path.Combine(issueFolder, Path.GetFileName(attachment)), true);
                names.Add(Path.GetFileName(attachment));
            }
            new XElement("Issue", new XAttribute("Key", key), new XAttribute("Reporter", connection.Username),
                new XAttribute("Created", DateTime.Now.ToString("s")), new XElement("Summary", summary),
                new XElement("Description", description ?? string.Empty),
                names.Select(n => new XElement("Attachment", n))).Save(Path.Combine(issueFolder, "issue.xml"));
            return key;
        }
    }
}
