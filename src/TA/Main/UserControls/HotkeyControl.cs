using System;
using System.Drawing;
using System.Windows.Forms;
using Automation.Common;

namespace TA.Main.UserControls
{
    /// <summary>
    /// The hotkey box of the properties panel: the user presses a key combination in the box and
    /// it shows it as text (e.g. "CTRL+SHIFT+F8"); the small button clears it. SelectedKey is the
    /// key shown, OldHotKey the one stored for the task.
    /// </summary>
    public class HotkeyControl : UserControl
    {
        private TextBox keyTextBox;
        private Button clearButton;
        private string taskFilePath = string.Empty;

        public HotkeyControl()
        {
            keyTextBox = new TextBox();
            clearButton = new Button();
            SuspendLayout();
            keyTextBox.Location = new Point(0, 0);
            keyTextBox.Name = "keyTextBox";
            keyTextBox.ReadOnly = true;
            keyTextBox.BackColor = Color.White;
            keyTextBox.Size = new Size(150, 20);
            keyTextBox.ShortcutsEnabled = false;
            keyTextBox.KeyDown += OnKeyBoxKeyDown;
            keyTextBox.KeyPress += (sender, e) => e.Handled = true;
            clearButton.Location = new Point(154, 0);
            clearButton.Name = "clearButton";
            clearButton.Size = new Size(22, 20);
            clearButton.Text = "X";
            clearButton.Click += (sender, e) => SelectedKey = string.Empty;
            Controls.Add(keyTextBox);
            Controls.Add(clearButton);
            Name = "HotkeyControl";
            Size = new Size(180, 22);
            ResumeLayout(false);
            PerformLayout();
        }

        /// <summary>
        /// True while the key box has the focus, so the main window leaves keys like F4/F5 to it.
        /// </summary>
        public bool IsTextBoxFocused
        {
            get { return keyTextBox.Focused; }
        }

        /// <summary>
        /// The task whose hotkey is shown.
        /// </summary>
        public string TaskFilePath
        {
            get { return taskFilePath; }
            set
            {
                taskFilePath = value ?? string.Empty;
            }
        }

        /// <summary>
        /// The key shown in the box. Setting it from the task also makes it the stored key.
        /// </summary>
        public string SelectedKey
        {
            get { return keyTextBox.Text; }
            set
            {
                keyTextBox.Text = value ?? string.Empty;
                if (!keyTextBox.Focused)
                {
                    OldHotKey = keyTextBox.Text;
                }
            }
        }

        /// <summary>
        /// The key stored for the task; a SelectedKey different from it is a change to save.
        /// </summary>
        public string OldHotKey { get; set; } = string.Empty;

        /// <summary>
        /// Gives the clear button its small image (blank when the image is missing).
        /// </summary>
        public void SetSmallButtonImage()
        {
            Image image = Routines.GetImage("Hotkey_clear_small");
            if (image != null)
            {
                clearButton.Image = image;
                clearButton.Text = string.Empty;
            }
        }

        private void OnKeyBoxKeyDown(object sender, KeyEventArgs e)
        {
            e.SuppressKeyPress = true;
            if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                keyTextBox.Text = string.Empty;
                return;
            }
            if (e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.ShiftKey || e.KeyCode == Keys.Menu)
            {
                return;
            }
            string text = string.Empty;
            if (e.Control)
            {
                text += "CTRL+";
            }
            if (e.Alt)
            {
                text += "ALT+";
            }
            if (e.Shift)
            {
                text += "SHIFT+";
            }
            keyTextBox.Text = text + e.KeyCode.ToString().ToUpper();
        }
    }
}
