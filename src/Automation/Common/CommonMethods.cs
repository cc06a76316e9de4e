namespace Automation.Common
{
    internal static class CommonMethods
    {
        /// <summary>
        /// Opens the activation dialog and returns "success" or the text of its refusal.
        /// </summary>
        public static string InstallLicense()
        {
            using (frmActivation activation = new frmActivation())
            {
                activation.ShowDialog();
                return activation.Status;
            }
        }
    }
}
