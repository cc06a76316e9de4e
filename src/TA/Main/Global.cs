using System.Drawing;
using Automation.Common;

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

        /// <summary>
        /// The task editor, the program beside this one that edits tasks.
        /// </summary>
        private const string EditorProgramName = "TAEditor";

        /// <summary>
        /// Starts the task editor with argument: a task file to edit, or nothing for an empty
        /// editor.
        /// </summary>
        public static void OpenEditor(string argument)
        {
            System.Diagnostics.ProcessStartInfo start = new System.Diagnostics.ProcessStartInfo(
                System.IO.Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, EditorProgramName + ".exe"));
            if (!string.IsNullOrEmpty(argument))
            {
                start.Arguments = "\"" + argument + "\"";
            }
            start.UseShellExecute = false;
            System.Diagnostics.Process.Start(start).Dispose();
        }

        /// <summary>
        /// The run suite file, under the name the Visual Logs tab reads its run-suite logs by
        /// (the logs GetLogFiles lists for EXT_TASKLIST).
        /// </summary>
        public const string WEBUNIT_EXT = EnvironmentVariables.EXT_TASKLIST;

        /// <summary>
        /// The client's session with the product server.
        /// </summary>
        public static ServerCommunicationMethods svrCommunication = new ServerCommunicationMethods();

        /// <summary>
        /// True while the user is logged in to the product server.
        /// </summary>
        public static bool IsOnline
        {
            get { return svrCommunication.IsLoggedIn; }
        }

        /// <summary>
        /// The program's image of that name (a blank placeholder while the art is missing).
        /// </summary>
        public static Image GetImage(string name)
        {
            return Routines.GetImage(name);
        }
    }
}
