// Stand-in for an HP Quality Center server, the test-management host run suites link to.
// The server's host name is a local folder: its subfolders are the domains, theirs the projects,
// and theirs the test sets. A users.txt in that folder ("user:password" lines) limits who may log
// in; without it any user name is let in. Linking a run suite writes its name into the test set.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace QualityCenterHost
{
    internal class QCConnection
    {
        public const string LinkFileName = "LinkedRunSuite.txt";

        private readonly string root;

        private QCConnection(string root)
        {
            this.root = root;
        }

        /// <summary>
        /// Logs in; returns string.Empty and the connection, or the reason it failed.
        /// </summary>
        public static string Connect(string host, string port, string user, string password, out QCConnection connection)
        {
            connection = null;
            int number;
            if (string.IsNullOrEmpty(host) || !Directory.Exists(host))
            {
                return "Server '" + host + "' not found.";
            }
            if (!int.TryParse(port, out number) || number <= 0 || number > 65535)
            {
                return "Invalid port '" + port + "'.";
            }
            if (string.IsNullOrEmpty(user))
            {
                return "A user name is required.";
            }
            string users = Path.Combine(host, "users.txt");
            if (File.Exists(users) && !File.ReadAllLines(users).Any(line => line == user + ":" + (password ?? string.Empty)))
            {
                return "Invalid user name or password.";
            }
            connection = new QCConnection(host);
            return string.Empty;
        }

        public List<string> Domains()
        {
            return Folders(root);
        }

        public List<string> Projects(string domain)
        {
            return Folders(Path.Combine(root, domain));
        }

        public List<string> TestSets(string domain, string project)
        {
            return Folders(Path.Combine(root, domain, project));
        }

        /// <summary>
        /// Records in the test set which run suite reports to it.
        /// </summary>
        public void LinkRunSuite(string domain, string project, string testSet, string runSuite)
        {
            string folder = Path.Combine(root, domain, project, testSet);
            if (!Directory.Exists(folder))
            {
                throw new DirectoryNotFoundException("Test set '" + testSet + "' not found.");
            }
            File.WriteAllText(Path.Combine(folder, LinkFileName), runSuite ?? string.Empty);
        }

        private static List<string> Folders(string path)
        {
            if (!Directory.Exists(path))
            {
                return new List<string>();
            }
            List<string> names = Directory.GetDirectories(path).Select(Path.GetFileName).ToList();
            names.Sort(StringComparer.OrdinalIgnoreCase);
            return names;
        }
    }
}
