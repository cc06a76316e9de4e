using System.Drawing;
using System.Windows.Forms;
using AppResources;

namespace TA.EditorX.UI
{
    /// <summary>
    /// Texts the editor's windows and the recorder panel show.
    /// </summary>
    public static class UIConstants
    {
        /// <summary>
        /// The title of the editor's messages, and its section in the configuration file.
        /// </summary>
        public static readonly string msg_TitleElveRo = AppStrings.ProductTitle;
        public const string Tip_Checkpoint_ClickToCaptureComp = "Click a control of the application to capture it.";
        public const string Caption_StatusMessage_Ready = "Ready";
        public const string msg_SMARTRecorderEnabled = "Click to use this property to find the object.";
        public const string msg_SMARTRecorderParameterization = "Click to take this property's value from a variable.";
        public const string Txt_Status = "Status";
        public const string txtSMARTRecorder = "SMART Recorder";
        public const string txtSMARTRecorderForm = "SMART Recorder panel";
        /// <summary>
        /// The lower-case name of the property row whose search flag cannot be changed.
        /// </summary>
        public const string GlobalVariable_Flags = "flags";

        /// <summary>
        /// Shows a picture at full size in a window of its own, scrolling when it is larger than
        /// the screen; the window closes with Esc or its close box.
        /// </summary>
        public static void ShowImage(Image image)
        {
            if (image == null)
            {
                return;
            }
            using (Form viewer = new Form())
            {
                viewer.Text = AppResources.AppStrings.ProductTitle;
                viewer.StartPosition = FormStartPosition.CenterScreen;
                viewer.KeyPreview = true;
                viewer.AutoScroll = true;
                Rectangle screen = Screen.PrimaryScreen.WorkingArea;
                viewer.ClientSize = new Size(System.Math.Min(image.Width, screen.Width - 40), System.Math.Min(image.Height, screen.Height - 60));
                viewer.Controls.Add(new PictureBox { Image = image, SizeMode = PictureBoxSizeMode.AutoSize });
                viewer.KeyDown += (sender, e) =>
                {
                    if (e.KeyCode == Keys.Escape)
                    {
                        viewer.Close();
                    }
                };
                viewer.ShowDialog();
            }
        }

        /// <summary>
        /// The file pattern of encrypted credential files.
        /// </summary>
        public const string ENCRYPTED_FILTER = "*.enc";
    }
}
