// Stand-in for the product server, the host that clients log in to and exchange task files
// with. The server's address is a local folder: a users.txt there ("user:password" lines) says who
// may log in (without it nobody may), and each user's files are kept in a subfolder named after
// the user.
using System;
using System.IO;
using System.Linq;

namespace ProductServerHost
{
    internal static class ProductServer
    {
        /// <summary>
        /// Opens a session for the user on the server (a folder) and returns its folder, or null
        /// when there is no such server or it does not know the user name and password.
        /// </summary>
        public static string Login(string server, string userName, string password)
        {
            string users = string.IsNullOrWhiteSpace(server) ? string.Empty : Path.Combine(server.Trim(), "users.txt");
            if (string.IsNullOrWhiteSpace(userName) || !File.Exists(users) || !File.ReadAllLines(users).Contains(userName.Trim() + ":" + password))
            {
                return null;
            }
            string folder = Path.Combine(server.Trim(), userName.Trim());
            Directory.CreateDirectory(folder);
            return folder;
        }

        /// <summary>
        /// Copies a local file into the session's folder under the given relative path.
        /// </summary>
        public static void Upload(string sessionFolder, string localPath, string relativePath)
        {
            string target = Path.Combine(sessionFolder, relativePath.Replace('\\', Path.DirectorySeparatorChar));
            Directory.CreateDirectory(Path.GetDirectoryName(target));
            File.Copy(localPath, target, true);
        }

        /// <summary>
        /// Copies a file of the session's folder to a local path.
        /// </summary>
        public static void Download(string sessionFolder, string relativePath, string localPath)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(localPath));
            File.Copy(Path.Combine(sessionFolder, relativePath.Replace('\\', Path.DirectorySeparatorChar)), localPath, true);
        }

        /// <summary>
        /// The session's files, relative to its folder.
        /// </summary>
        public static string[] GetFiles(string sessionFolder)
        {
            return Directory.GetFiles(sessionFolder, "*", SearchOption.AllDirectories)
                .Select(f => f.Substring(sessionFolder.Length).TrimStart(Path.DirectorySeparatorChar)).ToArray();
        }
    }
}
