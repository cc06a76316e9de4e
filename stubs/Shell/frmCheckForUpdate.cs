// Stand-in for the update service the program asks for a newer version. No update server can be
// reached here: the window shows the version that runs and the time of the check.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TA.Main
{
    public class frmCheckForUpdate : frmMainWindowDialog
    {
        public frmCheckForUpdate() : base("Check for Updates", new Size(340, 120))
        {
            SetBody(new Label
            {
                Padding = new Padding(10),
                Text = "Version " + Application.ProductVersion + " runs." + Environment.NewLine
                    + "Checked at " + DateTime.Now.ToShortTimeString() + ": no update server can be reached."
            });
        }
    }
}
