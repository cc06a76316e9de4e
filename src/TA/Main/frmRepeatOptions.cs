/*
 * Asks for a single repeat value in one of two modes, chosen by isCount in the constructor. One
 * mode shows a count box; the other shows three boxes for hours, minutes and seconds. OnOkClick
 * checks the shown boxes and, on success, writes RepeatTimes and sets DialogResult, which closes
 * the modal dialog. On bad input it shows a message and stays open. RepeatTimes stays empty unless
 * OK succeeds.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TA.Main
{
    /// <summary>
    /// Asks again for a repeat setting the Repeat tab could not take: a repeat count (1 to
    /// 32000) or a play time in hours, minutes and seconds (H:M:S, not zero). OK only closes on
    /// a valid value, which RepeatTimes then holds ("5" or "1:30:0").
    /// </summary>
    public class frmRepeatOptions : Form
    {
        private readonly bool isCount;
        internal Label promptLabel;
        internal TextBox countTextBox;
        internal TextBox hoursTextBox;
        internal TextBox minutesTextBox;
        internal TextBox secondsTextBox;
        internal Button okButton;
        internal Button cancelButton;

        public frmRepeatOptions(string fileName, bool isCount)
        {
            this.isCount = isCount;
            InitializeComponent();
            Text = "Repeat - " + fileName;
            // Both sets of boxes sit at the same place on the form, so only the set for the chosen
            // mode is made visible.
            promptLabel.Text = isCount ? "Repeat the task this many times (1 - 32000):" : "Repeat the task for (hours : minutes : seconds):";
            countTextBox.Visible = isCount;
            hoursTextBox.Visible = minutesTextBox.Visible = secondsTextBox.Visible = !isCount;
        }

        /// <summary>
        /// The value entered: a count, or "hours:minutes:seconds".
        /// </summary>
        public string RepeatTimes { get; private set; } = string.Empty;

        private void InitializeComponent()
        {
            promptLabel = new Label();
            countTextBox = new TextBox();
            hoursTextBox = new TextBox();
            minutesTextBox = new TextBox();
            secondsTextBox = new TextBox();
            okButton = new Button();
            cancelButton = new Button();
            SuspendLayout();
            promptLabel.Location = new Point(12, 12);
            promptLabel.Size = new Size(300, 20);
            countTextBox.Location = new Point(12, 40);
            countTextBox.Size = new Size(80, 20);
            countTextBox.Name = "countTextBox";
            hoursTextBox.Location = new Point(12, 40);
            hoursTextBox.Size = new Size(40, 20);
            minutesTextBox.Location = new Point(60, 40);
            minutesTextBox.Size = new Size(40, 20);
            secondsTextBox.Location = new Point(108, 40);
            secondsTextBox.Size = new Size(40, 20);
            okButton.Location = new Point(156, 76);
            okButton.Size = new Size(75, 23);
            okButton.Text = "OK";
            okButton.Name = "okButton";
            okButton.Click += OnOkClick;
            cancelButton.DialogResult = DialogResult.Cancel;
            cancelButton.Location = new Point(237, 76);
            cancelButton.Size = new Size(75, 23);
            cancelButton.Text = "Cancel";
            AcceptButton = okButton;
            CancelButton = cancelButton;
            ClientSize = new Size(324, 111);
            Controls.AddRange(new Control[] { promptLabel, countTextBox, hoursTextBox, minutesTextBox, secondsTextBox, okButton, cancelButton });
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = false;
            StartPosition = FormStartPosition.CenterParent;
            ResumeLayout(false);
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            int count, hours, minutes, seconds;
            if (isCount)
            {
                // Text is trimmed before parsing, so " 12 " becomes "12"; "0", "32001" and
                // non-numbers fall through to the warning.
                if (int.TryParse(countTextBox.Text.Trim(), out count) && count > 0 && count <= 32000)
                {
                    RepeatTimes = count.ToString();
                    // Setting DialogResult on a modal form closes it, so no Close call is needed.
                    DialogResult = DialogResult.OK;
                    return;
                }
                MessageBox.Show("Please enter a repeat count from 1 to 32000.", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                countTextBox.Focus();
                return;
            }
            // Every part must parse and lie in range, and the total must not be zero; "0", "0",
            // "0" is rejected.
            if (int.TryParse(hoursTextBox.Text.Trim(), out hours) && int.TryParse(minutesTextBox.Text.Trim(), out minutes) && int.TryParse(secondsTextBox.Text.Trim(), out seconds)
                && hours >= 0 && hours <= 99 && minutes >= 0 && minutes <= 59 && seconds >= 0 && seconds <= 59 && hours + minutes + seconds > 0)
            {
                // Parsed numbers are written back without leading zeros, e.g. "01", "30", "00"
                // gives "1:30:0".
                RepeatTimes = hours + ":" + minutes + ":" + seconds;
                DialogResult = DialogResult.OK;
                return;
            }
            MessageBox.Show("Please enter a time of hours (0-99), minutes (0-59) and seconds (0-59) that is not zero.", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            // Focus goes to the hours box whichever part was wrong.
            hoursTextBox.Focus();
        }
    }
}
