// Stand-in for the product server (the server clients log in to, which grants them permissions
// and keeps uploaded tasks). The server named in the options (ServerSettings: IPAddress and
// ServerPort) is a folder in the user's local application data folder named after that address;
// a login succeeds when an address is set, grants every permission, and an upload copies the file
// into that folder under its relative folder.
using Automation.Common;
using Automation.Common.Configuration;
using System;
using System.IO;
using System.Windows.Forms;

namespace TA.Main.ServerCommunication
{
    /// <summary>
    /// What a client check is made for.
    /// </summary>
    internal enum CommunicationOperartion
    {
        None,
        Upload,
        Download
    }

    /// <summary>
    /// The permissions the server grants a logged-in client.
    /// </summary>
    internal class ClientPermissions
    {
        public bool IsCreatePermitted { get; set; }
    }

    /// <summary>
    /// A client as the server knows it.
    /// </summary>
    internal class ClientInformation
    {
        public ClientInformation(string serverAddress)
        {
            this.ServerAddress = serverAddress;
            this.PermissionsGranted = new ClientPermissions { IsCreatePermitted = true };
        }

        public string ServerAddress { get; private set; }

        public ClientPermissions PermissionsGranted { get; private set; }
    }

    internal class ServerCommunicationMethods
    {
        public delegate void delClientOnline();

        /// <summary>
        /// Raised when the client logs in.
        /// </summary>
        public event delClientOnline ClientStatus;

        /// <summary>
        /// The server's address from the options: "ip:port", or "" when none is set.
        /// </summary>
        public string ServerAddress
        {
            get
            {
                string ip = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.SERVERSETTINGS, "IPAddress", string.Empty);
                string port = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.SERVERSETTINGS, "ServerPort", string.Empty);
                return ip.Trim().Length == 0 ? string.Empty : ip.Trim() + ":" + port.Trim();
            }
        }

        /// <summary>
        /// The folder that stands for the server.
        /// </summary>
        public string ServerFolder
        {
            get
            {
                string name = ServerAddress;
                foreach (char c in Path.GetInvalidFileNameChars())
                {
                    name = name.Replace(c, '_');
                }
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "ProductServer", name);
            }
        }

        /// <summary>
        /// Logs in to the server of the options; without one it says so (unless silent) and
        /// fails.
        /// </summary>
        public bool ProcessUserLogin(bool silent)
        {
            if (ServerAddress.Length == 0)
            {
                if (!silent)
                {
                    MessageBox.Show("No server is set in the options.", Routines.GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
                return false;
            }
            Directory.CreateDirectory(ServerFolder);
            Global.ClientInfo = new ClientInformation(ServerAddress);
            Global.IsOnline = true;
            if (ClientStatus != null)
            {
                ClientStatus();
            }
            return true;
        }

        /// <summary>
        /// Whether this client may create tasks: what the server granted at login, and yes while
        /// not logged in.
        /// </summary>
        public bool GetCreatePermission()
        {
            return Global.ClientInfo == null || Global.ClientInfo.PermissionsGranted.IsCreatePermitted;
        }

        /// <summary>
        /// Whether this client is logged in to the server of the options.
        /// </summary>
        public bool IsValidClient(object client, CommunicationOperartion operation, bool showMessage)
        {
            bool valid = Global.IsOnline && Global.ClientInfo != null && Global.ClientInfo.ServerAddress == ServerAddress;
            if (!valid && showMessage)
            {
                MessageBox.Show("This client is not logged in to the server.", Routines.GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return valid;
        }

        /// <summary>
        /// Copies the file fileName of the folder relativeFolder (of the application data folder)
        /// to the server under relativeFolder.
        /// </summary>
        public bool UploadFileToServer(string fileName, string relativeFolder, bool showMessage)
        {
            relativeFolder = relativeFolder.Trim('\\', '/');
            string filePath = Path.Combine(Path.Combine(Routines.GetApplicationPath(), relativeFolder), fileName);
            if (!IsValidClient(null, CommunicationOperartion.Upload, showMessage) || !File.Exists(filePath))
            {
                return false;
            }
            string folder = Path.Combine(ServerFolder, relativeFolder);
            Directory.CreateDirectory(folder);
            File.Copy(filePath, Path.Combine(folder, Path.GetFileName(filePath)), true);
            if (showMessage)
            {
                MessageBox.Show(Path.GetFileName(filePath) + " was uploaded.", Routines.GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            return true;
        }
    }
}
