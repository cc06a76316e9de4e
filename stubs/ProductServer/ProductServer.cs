// Stand-in for the product server, the host that clients log in to and exchange task files
// with. It accepts a login with any non-empty user name (the password is kept, not checked) and
// keeps each user's uploaded files in a local folder in the user's local application data.
using System;
using System.IO;
using System.Linq;

namespace ProductServerHost
{
    internal static class ProductServer
    {
        public static string RootFolder
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ProductServer"); }
        }

        /// <summary>
        /// Opens a session for the user on the server and returns its folder, or null when the
        /// user name is empty.
        /// </summary>
        public static string Login(string server, string userName, string password)
        {
            if (string.IsNullOrWhiteSpace(userName))
            {
                return null;
            }
            string folder = Path.Combine(RootFolder, string.IsNullOrWhiteSpace(server) ? "localhost" : server.Trim(), userName.Trim());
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
