/*
 * Draws one schedule as a thin clickable strip in a week-grid cell and hands user actions back to
 * the grid. The constructor sets the strip's look and text from the schedule. It routes clicks on
 * both the strip and its label, since the label fills the strip. A click only raises
 * OnStripClicked, and the listener decides the selection through SelectControl and
 * DeselectControl. A double-click opens the schedule dialog and raises OnScheduleSaved when that
 * dialog returns Yes. The border flags let strips draw separating lines, and changing a flag
 * repaints the strip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TA.Main.EventWatcher;

namespace TA.Main.UserControls
{
    /// <summary>
    /// One schedule in a cell of the week grid: its time and task name on a coloured strip.
    /// A click selects it; a double-click opens the schedule for changing.
    /// </summary>
    public class ScheduleStripControl : UserControl
    {
        /// <summary>
        /// Height in pixels of every strip; the docked label fills this height.
        /// </summary>
        private const int STRIP_HEIGHT = 13;
        private static readonly Color StripColor = Color.FromArgb(255, 244, 214);
        private static readonly Color SelectedColor = Color.FromArgb(237, 198, 129);

        private readonly Label lblText;
        /// <summary>
        /// Set by the Show and Hide border methods and read only in OnPaint.
        /// </summary>
        private bool showTopBorder;
        private bool showBottomBorder;

        public delegate void OnStripClickedHandler(ScheduleStripControl senderStrip);
        /// <summary>
        /// Raised with the strip itself, so a listener holding many strips can tell which one was
        /// clicked.
        /// </summary>
        public event OnStripClickedHandler OnStripClicked;

        public delegate void OnScheduleSavedHandler(string scheduleName);
        /// <summary>
        /// Carries only the schedule's name and is raised only after the dialog reports a save.
        /// </summary>
        public event OnScheduleSavedHandler OnScheduleSaved;

        /// <summary>
        /// The schedule the strip shows.
        /// </summary>
        public ScheduleMethods.ScheduleInfo DateTimeSchedule { get; private set; }

        public ScheduleStripControl(ScheduleMethods.ScheduleInfo schedule)
        {
            DateTimeSchedule = schedule;
            Height = STRIP_HEIGHT;
            Margin = Padding.Empty;
            Padding = new Padding(2, 0, 0, 0);
            BackColor = StripColor;
            Cursor = Cursors.Hand;
            lblText = new Label();
            lblText.Dock = DockStyle.Fill;
            lblText.AutoSize = false;
            // Long task names are cut off with an ellipsis instead of wrapping past the strip's
            // height.
            lblText.AutoEllipsis = true;
            lblText.Font = new Font("Arial", 7F);
            lblText.TextAlign = ContentAlignment.MiddleLeft;
            lblText.BackColor = Color.Transparent;
            // HH is the 24-hour clock, so a 21:05 run of task Backup reads "21:05 Backup".
            lblText.Text = schedule.scheduleTime.ToString("HH:mm") + " " + schedule.taskName;
            // The label covers the strip, so its clicks go to the same handlers as the strip's
            // own. MouseEnter is wired only on the label.
            lblText.Click += new EventHandler(strip_Click);
            lblText.DoubleClick += new EventHandler(strip_DoubleClick);
            lblText.MouseEnter += new EventHandler(strip_MouseEnter);
            Controls.Add(lblText);
            // The strip's own handlers still fire in the 2-pixel left padding that the label does
            // not cover.
            Click += new EventHandler(strip_Click);
            DoubleClick += new EventHandler(strip_DoubleClick);
        }

        public void SelectControl()
        {
            // Only the background changes and no selection state is kept, so the caller tracks
            // which strip is selected.
            BackColor = SelectedColor;
        }

        public void DeselectControl()
        {
            BackColor = StripColor;
        }

        public void ShowTopBorder()
        {
            showTopBorder = true;
            // Invalidate makes OnPaint run again with the new flag.
            Invalidate();
        }

        public void HideTopBorder()
        {
            showTopBorder = false;
            Invalidate();
        }

        public void ShowBottomBorder()
        {
            showBottomBorder = true;
            Invalidate();
        }

        public void HideBottomBorder()
        {
            showBottomBorder = false;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Does the base painting first, then draws the border lines over it.
            base.OnPaint(e);
            using (Pen pen = new Pen(Color.FromArgb(175, 175, 137)))
            {
                if (showTopBorder)
                {
                    // The top line is at y = 0 and ends at Width - 1, the last pixel column.
                    e.Graphics.DrawLine(pen, 0, 0, Width - 1, 0);
                }
                if (showBottomBorder)
                {
                    // The bottom line is on row Height - 1, which is row 12 for a 13-pixel strip.
                    e.Graphics.DrawLine(pen, 0, Height - 1, Width - 1, Height - 1);
                }
            }
        }

        private void strip_Click(object sender, EventArgs e)
        {
            if (OnStripClicked != null)
            {
                // Nothing happens when no handler is attached.
                OnStripClicked(this);
            }
        }

        /// <summary>
        /// Opens the schedule for changing; a saved change is reported through OnScheduleSaved.
        /// </summary>
        private void strip_DoubleClick(object sender, EventArgs e)
        {
            // Opens the dialog in date-time mode at the schedule's name, its start date with the
            // time part dropped, and its time; the dialog is disposed when it closes.
            using (frmAddUpdateSchedule frmUpdateSchedule = new frmAddUpdateSchedule())
            {
                frmUpdateSchedule.ScheduleName = DateTimeSchedule.scheduleName;
                frmUpdateSchedule.SelectedDate = DateTimeSchedule.startDate.Date;
                frmUpdateSchedule.SelectedTime = DateTimeSchedule.scheduleTime;
                frmUpdateSchedule.ParentModeForControl = frmAddUpdateSchedule.ParentMode.DateTimeSchedule;
                // Only a Yes result counts as a save; any other result raises nothing.
                if (frmUpdateSchedule.ShowDialog() == DialogResult.Yes && OnScheduleSaved != null)
                {
                    OnScheduleSaved(DateTimeSchedule.scheduleName);
                }
            }
        }

        /// <summary>
        /// Shows the schedules of the strip's hour, which the grid keeps in the cell's Tag.
        /// </summary>
        private void strip_MouseEnter(object sender, EventArgs e)
        {
            // The tooltip, a parent and a Tag on that parent are all required; if any is missing,
            // nothing is shown.
            if (ScheduleMethods.ScheduleToolTip != null && Parent != null && Parent.Tag != null)
            {
                ScheduleMethods.ScheduleToolTip.Active = true;
                // Attaches the text to the label, since the pointer rests on the label and not on
                // the strip.
                ScheduleMethods.ScheduleToolTip.SetToolTip(lblText, Parent.Tag.ToString());
            }
        }
    }
}
