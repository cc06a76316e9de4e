using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Automation.Common;
using ProductServerHost;

namespace TA.Main
{
    /// <summary>
    /// Names of what the client asks the product server to do.
    /// </summary>
    internal static class ServerCommunication
    {
        public enum CommunicationOperartion
        {
            None,
            Upload,
            Download
        }
    }

    /// <summary>
    /// The client's session with the product server: logging in, and sending and fetching the
    /// product's files, which keep their paths relative to the application data folder.
    /// </summary>
    internal class ServerCommunicationMethods
    {
        private string sessionFolder;

        public bool IsLoggedIn
        {
            get { return sessionFolder != null; }
        }

        public string UserName { get; private set; } = string.Empty;

        public string ServerName { get; private set; } = string.Empty;

        /// <summary>
        /// Logs in to the server; false when the server refuses.
        /// </summary>
        public bool Login(string server, string userName, string password)
        {
            string folder = ProductServer.Login(server, userName, password);
            if (folder == null)
            {
                return false;
            }
            sessionFolder = folder;
            ServerName = server;
            UserName = userName;
            Global.ClientInfo = new ClientInformation(server);
            if (ClientStatus != null)
            {
                ClientStatus();
            }
            return true;
        }

        public void Logout()
        {
            sessionFolder = null;
            UserName = string.Empty;
            Global.ClientInfo = null;
        }

        /// <summary>
        /// Asks the user to log in (the login window) unless logged in already; true when logged
        /// in afterwards.
        /// </summary>
        public bool ProcessUserLogin(bool silent)
        {
            if (!IsLoggedIn && !silent)
            {
                using (frmSMLogin login = new frmSMLogin())
                {
                    login.ShowDialog();
                }
            }
            return IsLoggedIn;
        }

        /// <summary>
        /// True when this client has a session for the operation; otherwise it says so unless
        /// silent.
        /// </summary>
        public bool IsValidClient(object sender, ServerCommunication.CommunicationOperartion operation, bool silent)
        {
            if (!IsLoggedIn && !silent)
            {
                MessageBox.Show("Please log in to the server first.", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return IsLoggedIn;
        }

        /// <summary>
        /// Sends a file of the application data folder to the server.
        /// </summary>
        public bool UploadFile(string localPath)
        {
            if (!IsLoggedIn || !File.Exists(localPath))
            {
                return false;
            }
            ProductServer.Upload(sessionFolder, localPath, Routines.ConvertToRelativePath(localPath));
            return true;
        }

        /// <summary>
        /// Fetches a file from the server into the application data folder and returns its path.
        /// </summary>
        public string DownloadFile(string relativePath)
        {
            string localPath = Path.Combine(Routines.GetApplicationPath(), relativePath.Replace('\\', Path.DirectorySeparatorChar));
            ProductServer.Download(sessionFolder, relativePath, localPath);
            return localPath;
        }

        /// <summary>
        /// The files on the server, relative to the application data folder.
        /// </summary>
        public IList<string> GetServerFiles()
        {
            return IsLoggedIn ? ProductServer.GetFiles(sessionFolder) : new string[0];
        }

        public delegate void delClientOnline();

        /// <summary>
        /// Raised when the client logs in.
        /// </summary>
        public event delClientOnline ClientStatus;

        /// <summary>
        /// Whether this client may make tasks: what the server granted at login, and yes while
        /// not logged in.
        /// </summary>
        public bool GetCreatePermission()
        {
            return Global.ClientInfo == null || Global.ClientInfo.PermissionsGranted.IsCreatePermitted;
        }

        /// <summary>
        /// Sends the file fileName of the folder relativeFolder (of the application data folder)
        /// to the server; says so when showMessage.
        /// </summary>
        public bool UploadFileToServer(string fileName, string relativeFolder, bool showMessage)
        {
            string localPath = Path.Combine(Path.Combine(Routines.GetApplicationPath(), relativeFolder.Trim('\\', '/')), fileName);
            bool uploaded = IsValidClient(null, ServerCommunication.CommunicationOperartion.Upload, !showMessage) && UploadFile(localPath);
            if (showMessage)
            {
                MessageBox.Show(uploaded ? fileName + " was sent to the server." : fileName + " could not be sent to the server.",
                    AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, uploaded ? MessageBoxIcon.Information : MessageBoxIcon.Warning);
            }
            return uploaded;
        }
    }
}
