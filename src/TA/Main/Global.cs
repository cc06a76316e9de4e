namespace TA.Main
{
    /// <summary>
    /// Values the windows of the program share.
    /// </summary>
    internal static partial class Global
    {
        /// <summary>
        /// The buttons of the properties panel that open the options at a page:
        /// frmOptions.OptionSetectedfrmPropertyBtn takes them.
        /// </summary>
        public const string SECURITY_BUTTON = "btnSecurity";
        public const string NOTIFICATION_BUTTON = "btnNotification";
    }
}
