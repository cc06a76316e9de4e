namespace TA.Main
{
    /// <summary>
    /// What a call to the product server is for; the server dialogs read it to know what the
    /// login they start leads to.
    /// </summary>
    internal enum CommunicationType
    {
        None,
        Upload,
        ServerCommunication
    }

    internal static partial class Global
    {
        /// <summary>
        /// Set by the main window once it has loaded; the splash shown at start closes when it is
        /// set.
        /// </summary>
        public static volatile bool CloseSplashScreen;

        /// <summary>
        /// What the current call to the product server is for.
        /// </summary>
        public static CommunicationType commType;

        /// <summary>
        /// This client as the product server knows it after a login (its permissions); null while
        /// not logged in.
        /// </summary>
        public static ClientInformation ClientInfo;
    }

    /// <summary>
    /// The permissions the product server grants a logged-in client.
    /// </summary>
    internal class ClientPermissions
    {
        public bool IsCreatePermitted { get; set; }
    }

    /// <summary>
    /// This client as the product server knows it after a login: the server and its permissions.
    /// </summary>
    internal class ClientInformation
    {
        public ClientInformation(string serverName)
        {
            this.ServerName = serverName;
            this.PermissionsGranted = new ClientPermissions { IsCreatePermitted = true };
        }

        public string ServerName { get; private set; }

        public ClientPermissions PermissionsGranted { get; private set; }
    }
}
