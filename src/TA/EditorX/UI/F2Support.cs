using Automation.Common;
using System.Windows.Forms;

namespace TA.EditorX.UI
{
    /// <summary>
    /// The help key of the program's windows.
    /// </summary>
    internal static class F2Support
    {
        /// <summary>
        /// F1 opens the help of the window the key was pressed in.
        /// </summary>
        public static void ShowHelpOnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Routines.ShowHelp(_HelpStringKey.h_TestLogViewer, false);
            }
        }
    }
}
