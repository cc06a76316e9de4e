/*
 * Shows a scrollable hour-by-day schedule grid. A header row of day labels sits above a table
 * whose column 0 holds 24 hour labels and whose other columns each show one day: seven days in
 * weekly mode, one in single-day mode. A caller first builds the empty grid with
 * AddControlsInTableCells, then sets SelectedDate and calls FillScheduleDetailsInCells, which
 * dates the headers around SelectedDate, fetches each day's schedules through ScheduleMethods and
 * places them as strips in hour cells. Clicks on headers, hour labels, cells, strips and blank
 * table area all lead to one selection state: a blue date label, a blue hour label and one
 * highlighted cell, followed by OnNewDateTimeSelected. Double-clicks open the add-schedule dialog,
 * and saves raise OnSchedulesModified. The fields columnIndex, timeSlotIndex and ctlFromPosition
 * serve as a cursor shared by many methods, so each value is only meaningful right after the code
 * that set it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Globalization;

using Automation.Common;
using TA.Main.EventWatcher;
using TA.Main.UserControls;

namespace TA.Main
{
    /// <summary>
    /// The two tables are linked by cell position: header column n and main-table column n show the
    /// same day, and main-table row n is hour n.
    /// </summary>
    public class WeeklyScheduleControl : UserControl
    {
        /// <summary>
        /// Pixel height of each hour row, also used in the scroll height: 24 × (28 + 1) + 1 = 697
        /// pixels.
        /// </summary>
        const int ROW_HEIGHT = 28;
        /// <summary>
        /// Height applied to the header panel and to its right-hand spacer panel.
        /// </summary>
        const int HEADER_HEIGHT = 18;
        /// <summary>
        /// One row per hour, 0 to 23, so a row index equals an hour; SelectNewTime and
        /// LoadWeeklySchedules pick rows straight from DateTime.Hour.
        /// </summary>
        const int SCHEDULE_ROW_COUNT = 24;
        /// <summary>
        /// Counted once per row and once more for the bottom edge when the scroll height is
        /// computed.
        /// </summary>
        const int BORDER_SIZE = 1;
        private System.ComponentModel.IContainer components;
        DBTableLayoutPanel tblMainTable;
        Panel pnlHeader;
        DBTableLayoutPanel tblHeaderTable;
        /// <summary>
        /// A 16-pixel spacer docked right inside the header panel; the header table fills the
        /// remaining width.
        /// </summary>
        Panel pnlFooter; 
        //properties
        public DateTime SelectedDate;
        /// <summary>
        /// Taken from the clicked hour label; only its Hour selects a row here, while the whole
        /// value is handed to the add-schedule dialog.
        /// </summary>
        public DateTime SelectedTime;
        /// <summary>
        /// Date of the first day column: SelectedDate minus 3 days in weekly mode, SelectedDate
        /// itself in single-day mode.
        /// </summary>
        public DateTime DisplayStartDate;
        /// <summary>
        /// Last strip clicked; after a rebuild IsStripSelected either points it at the matching new
        /// strip or clears it.
        /// </summary>
        public ScheduleStripControl SelectedStrip;
        /// <summary>
        /// Setting this to true makes the next FillScheduleDetailsInCells rebuild even when
        /// SelectedDate is unchanged; that method sets it back to false.
        /// </summary>
        public bool IsUpdateControl;
        /// <summary>
        /// Releases the designer container when disposing; the child controls are released through
        /// the base class.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// Sets up the designer layout: a main table with a fixed 76-pixel time column and seven
        /// percentage columns, and a 9-column header table. SetControlBasedOnDBMode redoes the
        /// counts, row heights and column styles right after this runs. Clicks on blank table area
        /// go to tblMainTable_Click and double-clicks go to tblMainTable_DoubleClick.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pnlFooter = new System.Windows.Forms.Panel();
            this.tblMainTable = new DBTableLayoutPanel();
            this.tblHeaderTable = new DBTableLayoutPanel();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlHeader
            // 
            this.pnlHeader.Controls.Add(this.tblHeaderTable);
            this.pnlHeader.Controls.Add(this.pnlFooter);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Margin = new System.Windows.Forms.Padding(0);
            this.pnlHeader.Name = "upperPanel";
            this.pnlHeader.Size = new System.Drawing.Size(826, 25);
            this.pnlHeader.TabIndex = 6;
            // 
            // pnlFooter
            // 
            this.pnlFooter.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlFooter.Location = new System.Drawing.Point(810, 0);
            this.pnlFooter.Name = "pnlFooter";
            this.pnlFooter.Size = new System.Drawing.Size(16, 25);
            this.pnlFooter.TabIndex = 0;

            // 
            // tblMainTable
            // 
            this.tblMainTable.AutoScroll = true;
            this.tblMainTable.BackColor = System.Drawing.Color.White;
            this.tblMainTable.ColumnCount = 8;
            this.tblMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 76F));
            this.tblMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.32665F));
            this.tblMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.32665F));
            this.tblMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.32665F));
            this.tblMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.32665F));
            this.tblMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.32665F));
            this.tblMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.32665F));
            this.tblMainTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 14.04011F));
            this.tblMainTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblMainTable.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tblMainTable.Location = new System.Drawing.Point(0, 25);
            this.tblMainTable.Margin = new System.Windows.Forms.Padding(0);
            this.tblMainTable.Name = "tblMainTable";
            this.tblMainTable.RowCount = 1;
            this.tblMainTable.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 255F));
            this.tblMainTable.Size = new System.Drawing.Size(826, 255);
            this.tblMainTable.TabIndex = 4;
            this.tblMainTable.Click += new System.EventHandler(tblMainTable_Click);
            this.tblMainTable.DoubleClick += new System.EventHandler(tblMainTable_DoubleClick);
            // 
            // tblHeaderTable
            // 
            this.tblHeaderTable.BackColor = System.Drawing.Color.Transparent;
            this.tblHeaderTable.ColumnCount = 9;
            this.tblHeaderTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 75F));
            this.tblHeaderTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tblHeaderTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tblHeaderTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tblHeaderTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tblHeaderTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tblHeaderTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 99F));
            this.tblHeaderTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 98F));
            this.tblHeaderTable.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tblHeaderTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tblHeaderTable.Font = new System.Drawing.Font("Arial", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tblHeaderTable.Location = new System.Drawing.Point(0, 0);
            this.tblHeaderTable.Margin = new System.Windows.Forms.Padding(0);
            this.tblHeaderTable.Name = "tblHeaderTable";
            this.tblHeaderTable.RowCount = 1;
            this.tblHeaderTable.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tblHeaderTable.Size = new System.Drawing.Size(810, 25);
            this.tblHeaderTable.TabIndex = 6;
            // 
            // WeeklyScheduleControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tblMainTable);
            this.Controls.Add(this.pnlHeader);
            this.Name = "WeeklyScheduleControl";
            this.Size = new System.Drawing.Size(826, 280);
            this.pnlHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        //events
        public delegate void OnNewDateTimeSelectedHandler(bool isStripClicked);
        /// <summary>
        /// Raised after every selection change. The argument is true only when a schedule strip was
        /// clicked, and false for header, hour-label, cell or blank-area clicks.
        /// </summary>
        public event OnNewDateTimeSelectedHandler OnNewDateTimeSelected
        {
            add { onNewDateTimeSelectedHandler += value; }
            remove { onNewDateTimeSelectedHandler -= value; }
        }
        public delegate void OnSchedulesModifiedHandler();
        /// <summary>
        /// Carries no arguments, so subscribers must fetch fresh data themselves. It is raised
        /// after a strip save, after the add dialog closes, and when ScheduleMethods reports a
        /// change.
        /// </summary>
        public event OnSchedulesModifiedHandler OnSchedulesModified
        {
            add { onSchedulesModifiedHandler += value; }
            remove { onSchedulesModifiedHandler -= value; }
        }

        //local attributes
        private bool isSingleDayDisplay;
        /// <summary>
        /// Date used by the last rebuild; when SelectedDate differs from it,
        /// FillScheduleDetailsInCells relabels and reloads the grid.
        /// </summary>
        private DateTime lastDateSelected;
        /// <summary>
        /// Header label currently shown in blue. The number before the underscore in its Tag gives
        /// the column of the selected cell. Null while no displayed day is selected.
        /// </summary>
        private Label dateLabelToHighlight;
        /// <summary>
        /// Control in the selected cell (placeholder label, schedule panel or strip); its
        /// background is reset to transparent before another cell is highlighted.
        /// </summary>
        private Control mouseInfoControl;
        /// <summary>
        /// Created anew by each AddControlsInTableCells call; it supplies the schedules per date
        /// and the change notices forwarded by scheduleMethods_OnSchedulesModified.
        /// </summary>
        private ScheduleMethods scheduleMethods;
        /// <summary>
        /// Total column count including the time column: 8 in weekly mode, 2 in single-day mode.
        /// Loops over day columns run from 1 to columnCount - 1.
        /// </summary>
        private int columnCount;
        /// <summary>
        /// timeSlotIndex and columnIndex are the row and column cursor shared by loops in several
        /// methods. UpdateWeeklyScheduleCellCoordinates advances both, and any method that loops on
        /// columnIndex changes what later code reads.
        /// </summary>
        private int timeSlotIndex;
        private int columnIndex;
        /// <summary>
        /// Date cursor that steps one day per column while headers and schedules are laid out.
        /// </summary>
        private DateTime weeklyClickedDate;
        /// <summary>
        /// Scratch result of the last control lookup, reused and overwritten by most methods.
        /// </summary>
        private Control ctlFromPosition;
        OnNewDateTimeSelectedHandler onNewDateTimeSelectedHandler;
        OnSchedulesModifiedHandler onSchedulesModifiedHandler;
        /// <summary>
        /// Hour label currently shown in blue; its Tag holds the hour as an int, which is used as
        /// the selected row.
        /// </summary>
        Label timeLabelToHighlight;

        /// <summary>
        /// default consructor
        /// </summary>
        public WeeklyScheduleControl()
        {
            // InitializeComponent must run first because SetControlBasedOnDBMode reconfigures the
            // tables it creates. The control starts in the weekly layout with empty cells until
            // AddControlsInTableCells fills them.
            InitializeComponent();
            columnCount = 8;
            SetControlBasedOnDBMode();
        }
        
        #region Selection Events

        /// <summary>
        /// Moves the strip selection to the clicked strip, then selects that strip's cell so the
        /// date and hour highlights follow it, then raises OnNewDateTimeSelected(true).
        /// </summary>
        void com_strip_Clicked(ScheduleStripControl senderStrip)
        {
            try
            {
                if (SelectedStrip != null)
                {
                    SelectedStrip.DeselectControl();
                }

                senderStrip.SelectControl();
                SelectedStrip = senderStrip;
                // The strip sits inside a Panel that is the table's direct child, so the cell
                // position has to be asked for the parent; the strip itself occupies no cell.
                TableLayoutPanelCellPosition position = tblMainTable.GetPositionFromControl(senderStrip.Parent);
                SelectMouseCellRowAndColumn(position.Row, position.Column);

                if (onNewDateTimeSelectedHandler != null)
                {
                    onNewDateTimeSelectedHandler(true);
                }

                // Returns focus to the table so the mouse wheel keeps scrolling the grid.
                tblMainTable.Select();
            }
            catch (Exception ex)
            {
                // Errors are only logged, so the selection may be left partly updated.
                Log.Write(Log.Modules.Anywhere, Log.LogTypes.Error, ex.Message, "", ex);
            }
        }

        /// <summary>
        /// Forwards a save made from a strip as OnSchedulesModified; the schedule name is not used.
        /// </summary>
        private void stripControl_OnScheduleSaved(string scheduleName)
        {
            if (onSchedulesModifiedHandler != null)
            {
                onSchedulesModifiedHandler();
            }
            tblMainTable.Select();
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Makes the clicked hour the selected time while the selected date stays. The highlight
        /// moves to the cell in the current date column on this row. SelectTimeLabel must update
        /// timeLabelToHighlight before SelectNewCellPanelWithDefaultAppointment reads it.
        /// </summary>
        private void timeLabel_Click(object sender, EventArgs e)
        {
            SelectTimeLabel((Label)sender);
            SelectPreviousDateAndSelectTimeNew();
            SelectNewCellPanelWithDefaultAppointment();
            if (onNewDateTimeSelectedHandler != null)
            {
                onNewDateTimeSelectedHandler(false);
            }
            tblMainTable.Select();
        }

        /// <summary>
        /// A double-click on a placeholder cell opens the add dialog for SelectedDate and
        /// SelectedTime, which the preceding click has already set to this slot.
        /// </summary>
        void pnlCellMouse_DoubleClick(object sender, EventArgs e)
        {
            AddNewScheduleAtGivenDateTimeSlot();
        }

        /// <summary>
        /// Same dialog as a cell double-click; the date comes from the current date selection and
        /// the time from this hour label.
        /// </summary>
        void timeLabel_DoubleClick(object sender, EventArgs e)
        {
            AddNewScheduleAtGivenDateTimeSlot();
        }

        private void pnlCellMouse_Click(object sender, EventArgs e)
        {
            pnlCellMouseClicked(sender, e);
        }

        /// <summary>
        /// Shared by placeholder labels and schedule panels: finds the clicked control's cell and
        /// selects that row and column.
        /// </summary>
        private void pnlCellMouseClicked(object sender, EventArgs e)
        {
            try
            {
                Control pnlMouseDateTimeHolder = (Control)sender;
                TableLayoutPanelCellPosition position = tblMainTable.GetPositionFromControl(pnlMouseDateTimeHolder);
                SelectMouseCellRowAndColumn(position.Row, position.Column);
                if (onNewDateTimeSelectedHandler != null)
                {
                    onNewDateTimeSelectedHandler(false);
                }
                tblMainTable.Select();
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Anywhere, Log.LogTypes.Error, ex.Message, "", ex);
            }
        }

        /// <summary>
        /// Turns a click on blank table area into a cell. The row comes from the hour label at the
        /// same height, and the column from subtracting column widths from X. With widths 76, 107,
        /// 107 and X = 200, the remainders are 124, 17, -90, so columnIndex stops at 2. An X past
        /// every column leaves columnIndex equal to the column count; no header label exists there,
        /// so the date stays MinValue.
        /// </summary>
        private void ColumnHeader_Mouse_Click(EventArgs e)
        {
            MouseEventArgs args = (MouseEventArgs)e;
            Point point = args.Location;
            int mouseX = point.X;
            int mouseY = point.Y;
            DateTime tempDate = DateTime.MinValue;
            // An X of 5 falls inside the time column, so this finds the time label on the
            // clicked row.
            Control testControl = tblMainTable.GetChildAtPoint(new Point(5, mouseY));
            SelectTimeLabel(testControl);
            if (isSingleDayDisplay)
            {
                tempDate = SelectedDate;
            }
            else
            {
                // Widths are in the table's client pixels, matching the mouse location measured on
                // the same table.
                int[] arrColumnWidths = tblMainTable.GetColumnWidths();

                for (columnIndex = 0; columnIndex < arrColumnWidths.Length; columnIndex++)
                {
                    mouseX = mouseX - arrColumnWidths[columnIndex];
                    if (mouseX < 0)
                    {
                        break;
                    }
                }

                ctlFromPosition = tblHeaderTable.GetControlFromPosition(columnIndex, 0);

                if (ctlFromPosition != null)
                {
                    // Header tags read "column_date", so the text after the underscore is the
                    // date. The time header's Tag "TIME" has no underscore: IndexOf gives -1, the
                    // whole "TIME" is parsed and fails, and tempDate stays MinValue.
                    string tempStr = ctlFromPosition.Tag.ToString();
                    tempStr = tempStr.Substring(tempStr.IndexOf('_') + 1);
                    DateTime.TryParseExact(tempStr, ScheduleMethods.SystemDateFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out tempDate);
                }
            }

            // A new date moves the date highlight, and SelectNewDate also moves the cell
            // highlight. Otherwise only the cell highlight is redrawn for the newly chosen hour
            // row.
            if (tempDate != DateTime.MinValue && tempDate != SelectedDate)
            {
                DeselectPreviousDate();//remove highlighing in label
                SelectNewDate(tempDate);//then heighlight in lable
            }
            else
            {
                SelectPreviousDateAndSelectTimeNew();
                SelectNewCellPanelWithDefaultAppointment();
            }
        }

        /// <summary>
        /// Raises OnNewDateTimeSelected(false) after every click, even one that changed nothing.
        /// </summary>
        private void tblMainTable_Click(object sender, EventArgs e)
        {
            ColumnHeader_Mouse_Click(e);

            if (onNewDateTimeSelectedHandler != null)
            {
                onNewDateTimeSelectedHandler(false);
            }

            tblMainTable.Select();
        }

        /// <summary>
        /// Also wired to the double-click of every schedule panel from LoadWeeklySchedules, so
        /// those open the add dialog as well.
        /// </summary>
        private void tblMainTable_DoubleClick(object sender, EventArgs e)
        {
            AddNewScheduleAtGivenDateTimeSlot();
        }

        /// <summary>
        /// Changes only the date: the selected hour stays, and SelectNewDate moves the cell
        /// highlight into the clicked day's column. The event is raised even when the same date was
        /// clicked again.
        /// </summary>
        private void columnHeader_Click(object sender, EventArgs e)
        {
            try
            {
                DateTime tempDate = DateTime.MinValue;
                Label lblClicked = (Label)sender;
                string tempLabelDate = lblClicked.Tag.ToString();
                tempLabelDate = tempLabelDate.Substring(tempLabelDate.IndexOf('_') + 1);
                DateTime.TryParseExact(tempLabelDate, ScheduleMethods.SystemDateFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out tempDate);
                if (tempDate != DateTime.MinValue && tempDate != SelectedDate)
                {
                    DeselectPreviousDate();
                    SelectNewDate(tempDate);
                }

                if (onNewDateTimeSelectedHandler != null)
                {
                    onNewDateTimeSelectedHandler(false);
                }

                tblMainTable.Select();
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Anywhere, Log.LogTypes.Error, ex.Message, "", ex);
            }
        }
        #endregion
        #region Member Attributes
        /// <summary>
        /// Resets both tables to empty grids of 24 rows by columnCount columns and reapplies the
        /// sizes. Every cell control is removed, so AddControlsInTableCells has to repopulate them.
        /// Runs from the constructor and from each AddControlsInTableCells call.
        /// </summary>
        private void SetControlBasedOnDBMode()
        {
            tblMainTable.AutoScroll = true;
            // The cells are docked, which Mono's scrolling leaves out of the scrolled extent: the
            // grid's height is given here so every hour can be scrolled to.
            tblMainTable.AutoScrollMinSize = new Size(0, SCHEDULE_ROW_COUNT * (ROW_HEIGHT + BORDER_SIZE) + BORDER_SIZE);
            tblMainTable.Dock = DockStyle.Fill;
            tblMainTable.Controls.Clear();
            tblMainTable.RowCount = SCHEDULE_ROW_COUNT;
            tblMainTable.ColumnCount = columnCount;
            tblMainTable.CellBorderStyle = TableLayoutPanelCellBorderStyle.Single;
            tblHeaderTable.Controls.Clear();
            tblHeaderTable.RowCount = 1;
            tblHeaderTable.ColumnCount = columnCount;
            tblHeaderTable.CellBorderStyle = TableLayoutPanelCellBorderStyle.Inset;
            SetRowHeight();
            SetHeaderColumnWidths();
        }

        /// <summary>
        /// Sets each existing main-table row style to an absolute 28 pixels and the header to 18
        /// pixels. The header colour #EDC681 equals RGB 237,198,129, which is also used for header
        /// labels and the cell highlight.
        /// </summary>
        private void SetRowHeight()
        {
            TableLayoutRowStyleCollection rowStyleCollection1 = tblMainTable.RowStyles;
            // Only entries already in RowStyles are changed; none are added here for the other
            // rows.
            foreach (RowStyle tbl_rowStyle in rowStyleCollection1)
            {
                tbl_rowStyle.SizeType = SizeType.Absolute;
                tbl_rowStyle.Height = ROW_HEIGHT;
            }

            pnlHeader.Height = HEADER_HEIGHT;
            pnlFooter.Height = HEADER_HEIGHT;
            tblHeaderTable.RowStyles[0].SizeType = SizeType.Absolute;
            tblHeaderTable.RowStyles[0].Height = 18;
            tblHeaderTable.BackColor = ColorTranslator.FromHtml("#EDC681");
        }

        /// <summary>
        /// Lines the header columns up with the main table. Weekly: header column 0 is 75 pixels,
        /// columns 1 to 6 copy the main table's 14.32665 percent, and column 7 onward gets 14.1
        /// percent. Single-day: main-table column 0 is 76 pixels and the rest AutoSize. The header
        /// matches, because i &lt; columnCount - 1 = 1 never holds for i ≥ 1. Main-table column
        /// styles are only changed in single-day mode.
        /// </summary>
        private void SetHeaderColumnWidths()
        {
            int i = 0;
            if (isSingleDayDisplay)
            {
                //Main table
                foreach (ColumnStyle ctl_colStyle in tblMainTable.ColumnStyles)
                {
                    if (i == 0)
                    {
                        i++;
                        ctl_colStyle.SizeType = SizeType.Absolute;
                        ctl_colStyle.Width = 76F;
                    }
                    else
                    {
                        ctl_colStyle.SizeType = SizeType.AutoSize;
                    }
                }
            }
            //header table
            i = 0;
            foreach (ColumnStyle ctl_colStyle in tblHeaderTable.ColumnStyles)
            {
                if ((i == 0))
                {
                    ctl_colStyle.SizeType = SizeType.Absolute;
                    ctl_colStyle.Width = 75F;
                }
                else if ((i < (columnCount - 1)))
                {
                    ctl_colStyle.SizeType = SizeType.Percent;
                    // Copies the Width of the main-table column with the same index; in weekly
                    // mode these are the designer percentages.
                    ctl_colStyle.Width = tblMainTable.ColumnStyles[i].Width;
                }
                else
                {
                    if (isSingleDayDisplay)
                    {
                        ctl_colStyle.SizeType = SizeType.AutoSize;
                    }
                    else
                    {
                        ctl_colStyle.SizeType = SizeType.Percent;
                        ctl_colStyle.Width = 14.1F;
                    }
                }
                i++;
            }
        }

        /// <summary>
        /// based on  delect one date or entire week call this function
        /// </summary>
        /// <param name="isSingleDayDisplay"></param>
        ///
        public void AddControlsInTableCells(bool isSingleDayDisplay)
        {
            try
            {
                // Builds the empty grid for the chosen mode: header labels, 24 hour labels and a
                // placeholder label in every day cell, replacing all earlier contents. Dates and
                // schedules are filled in later by FillScheduleDetailsInCells.
                this.isSingleDayDisplay = isSingleDayDisplay;

                if (isSingleDayDisplay)
                {
                    this.columnCount = 2;
                    tblMainTable.ColumnCount = this.columnCount;
                }
                else
                {
                    this.columnCount = 8;
                }

                SetControlBasedOnDBMode();

                // Each call creates a new ScheduleMethods and forwards its change notice to this
                // control's OnSchedulesModified subscribers.
                scheduleMethods = new ScheduleMethods();
                scheduleMethods.OnSchedulesModified += new ScheduleMethods.OnSchedulesModifiedHandler(scheduleMethods_OnSchedulesModified);
                //load headers now
                //add headers
                for (columnIndex = 0; columnIndex < columnCount; columnIndex++)
                {
                    // Column 0 gets the fixed text "Time" and Tag "TIME". Day headers start blank
                    // but clickable; FillScheduleDetailsInCells writes their text and
                    // "column_date" Tag.
                    Label lblColumnHeader = new Label();
                    lblColumnHeader.Dock = DockStyle.Fill;
                    if (isSingleDayDisplay && columnIndex > 0)
                    {
                        lblColumnHeader.TextAlign = ContentAlignment.MiddleLeft;
                    }
                    else
                    {
                        lblColumnHeader.TextAlign = ContentAlignment.MiddleCenter;
                    }
                    lblColumnHeader.Font = new Font("Arial", 9, FontStyle.Bold);
                    lblColumnHeader.BackColor = ColorTranslator.FromHtml("#EDC681");
                    lblColumnHeader.Padding = Padding.Empty;
                    lblColumnHeader.Margin = Padding.Empty;//used for clientizing
                    if (columnIndex == 0)
                    {
                        lblColumnHeader.Text = "Time";
                        lblColumnHeader.Tag = "TIME";
                    }
                    else
                    {
                        lblColumnHeader.Text = string.Empty;
                        lblColumnHeader.Cursor = Cursors.Hand;
                        lblColumnHeader.Click += new EventHandler(columnHeader_Click);
                    }
                  
                    tblHeaderTable.Controls.Add(lblColumnHeader, columnIndex, 0);
                    lblColumnHeader = null;
                }

                //load time cells
                for (timeSlotIndex = 0; timeSlotIndex < SCHEDULE_ROW_COUNT; timeSlotIndex++)
                {
                    Label lblTime = new Label();
                    // Written in the "hh:mm tt" form SelectTimeLabel parses, so clicking the
                    // label selects its hour.
                    lblTime.Text = new DateTime(1, 1, 1, timeSlotIndex, 0, 0).ToString("hh:mm tt", CultureInfo.InvariantCulture);
                    // The Tag is the hour as an int, equal to the row, and
                    // SelectAppointmentControl reads it as the row number. Hour 13 gives the text
                    // "01:00 PM".
                    lblTime.Tag = timeSlotIndex;
                    lblTime.Dock = DockStyle.Fill;
                    lblTime.TextAlign = ContentAlignment.MiddleCenter;
                    lblTime.Font = new Font("Arial", 9, FontStyle.Bold);
                    lblTime.Click += new EventHandler(timeLabel_Click);
                    
                    lblTime.DoubleClick += new EventHandler(timeLabel_DoubleClick);
                    lblTime.Cursor = Cursors.Hand;
                    lblTime.Height = ROW_HEIGHT;
                    tblMainTable.Controls.Add(lblTime, 0, timeSlotIndex);
                    lblTime = null;
                }

                // Visits cells 1 to 24 × columnCount in row order, and
                // UpdateWeeklyScheduleCellCoordinates converts each number into a row and column.
                // Column 0 is skipped because the hour labels are there. Weekly mode visits 192
                // cells and creates 168 placeholders.
                for (int i = 1; i <= SCHEDULE_ROW_COUNT * columnCount; i++)
                {
                    UpdateWeeklyScheduleCellCoordinates(i);
                    if (columnIndex != 0)
                    {
                        Label lblMouseDateTime = new Label();
                        lblMouseDateTime.Text = string.Empty;
                        lblMouseDateTime.Padding = Padding.Empty;
                        lblMouseDateTime.Margin = Padding.Empty;//used for clientizing
                        lblMouseDateTime.Dock = DockStyle.Fill;
                        lblMouseDateTime.Click += new EventHandler(pnlCellMouse_Click);                           
                        lblMouseDateTime.DoubleClick += new EventHandler(pnlCellMouse_DoubleClick);
                        // The row and column are joined as text, e.g. row 9 and column 3 give
                        // "key_93".
                        lblMouseDateTime.Name = "key_" + timeSlotIndex + columnIndex;
                        tblMainTable.Controls.Add(lblMouseDateTime, columnIndex, timeSlotIndex);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Anywhere, Log.LogTypes.Error, ex.Message, "", ex);
            }
        }

        public void FillScheduleDetailsInCells()
        {
            // Relabels and reloads only when SelectedDate has changed or IsUpdateControl is set;
            // otherwise only DisplayStartDate is recomputed. In weekly mode columns 1 to 7 show
            // SelectedDate - 3 through SelectedDate + 3, e.g. selecting the 10th gives the 7th in
            // column 1, the 10th in column 4 and the 13th in column 7. The tables stay hidden and
            // layout stays suspended until the rebuild finishes.
            SuspendLayout();
            try
            {
                if (SelectedDate != lastDateSelected)// if monthlycalendarControl.onAfterSelect then IsUpdateControl=true and load control data
                {
                    IsUpdateControl = true;
                    lastDateSelected = SelectedDate;
                }

                DisplayStartDate = this.isSingleDayDisplay ? SelectedDate : SelectedDate.AddDays(-3);//AddDays added because it goes to the start of week if selected Date is less 3 days than the start date.

                if (IsUpdateControl)
                {
                    IsUpdateControl = false;
                    // Starts one day before the first column because the loop adds a day before
                    // filling each column; single-day mode never steps.
                    weeklyClickedDate = this.isSingleDayDisplay ? SelectedDate : SelectedDate.AddDays(-4);//to display current date which is first in function significance            
                    tblHeaderTable.Visible = false;
                    tblMainTable.Visible = false;

                    for (columnIndex = 1; columnIndex < columnCount; columnIndex++)
                    {
                        if (!this.isSingleDayDisplay)//for multiple days
                        {
                            weeklyClickedDate = weeklyClickedDate.AddDays(1);
                        }
                        ctlFromPosition = tblHeaderTable.GetControlFromPosition(columnIndex, 0);

                        if (ctlFromPosition != null)
                        {
                            Label head = (Label)ctlFromPosition;

                            head.Text = String.Format("{0:ddd M/d}", weeklyClickedDate);
                            // The Tag becomes e.g. "4_" plus the short date.
                            // SelectAppointmentControl reads the column number, and the click
                            // handlers and SelectNewDate read the date.
                            head.Tag = columnIndex + "_" + weeklyClickedDate.ToShortDateString();
                            if (this.isSingleDayDisplay)
                            {
                                head.Text = "Date : " + head.Text;
                            }
                            // The header matching SelectedDate becomes dateLabelToHighlight right
                            // away, so SelectNewDate(SelectedDate) below uses it without
                            // searching.
                            if (weeklyClickedDate == SelectedDate)
                            {
                                DeselectPreviousDate();
                                dateLabelToHighlight = head;
                            }
                        }
                    }

                    // Removes every schedule Panel from the day cells by its "container_" name.
                    // Placeholder labels are kept; a cell emptied here stays empty until
                    // LoadWeeklySchedules or SelectAppointmentControl refills it.
                    for (int i = 1; i <= SCHEDULE_ROW_COUNT * columnCount; i++)
                    {
                        UpdateWeeklyScheduleCellCoordinates(i);
                        if (columnIndex != 0)
                        {
                            ctlFromPosition = tblMainTable.GetControlFromPosition(columnIndex, timeSlotIndex);
                            if (ctlFromPosition != null && ctlFromPosition.GetType().Name == "Panel")
                            {
                                ctlFromPosition.Controls.Clear();
                                tblMainTable.Controls.RemoveByKey(ctlFromPosition.Name);
                            }
                        }
                    }
                    LoadWeeklySchedules();

                    // After reloading, the old cell highlight is cleared and the selected date's
                    // header and cell are highlighted again for the current hour.
                    SelectPreviousDateAndSelectTimeNew();
                    SelectNewDate(SelectedDate);

                    tblMainTable.Visible = true;
                    tblHeaderTable.Visible = true;
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Anywhere, Log.LogTypes.Error, ex.Message, "", ex);
            }
            ResumeLayout(true);
        }

        /// <summary>
        /// For each day column, fetches that date's schedules and puts one strip per schedule in
        /// the row of its hour, inside one Panel per cell. Any placeholder label in the cell is
        /// removed first. Each Panel's Tag gets one "time : task" line for every schedule in that
        /// hour, including schedules whose strips are not shown.
        /// </summary>
        private void LoadWeeklySchedules()
        {
            // Uses the same starting date and one-day step as the header loop, so schedules land
            // under the matching header.
            weeklyClickedDate = this.isSingleDayDisplay ? SelectedDate : SelectedDate.AddDays(-4);//to display current date which is first in function significance
            for (columnIndex = 1; columnIndex < columnCount; columnIndex++)
            {
                if (!this.isSingleDayDisplay)//for multiple days
                {
                    weeklyClickedDate = weeklyClickedDate.AddDays(1);
                }

                //Get Schedules table for the date
                ScheduleMethods.ScheduleInfo[] scheduleInfo = scheduleMethods.GetSchedulesForDate(weeklyClickedDate);

                if (scheduleInfo != null)
                {
                    StringBuilder toolTiptext = new StringBuilder();
                    for (int scheduleIndex = 0; scheduleIndex < scheduleInfo.Length; scheduleIndex++)
                    {
                        DateTime tempTime = scheduleInfo[scheduleIndex].scheduleTime;
                        timeSlotIndex = tempTime.Hour;
                        // The text is rebuilt for each schedule from the whole day's list, so
                        // schedules at 9:10 and 9:40 both produce the same two-line text.
                        toolTiptext.Remove(0, toolTiptext.Length);

                        for (int toolTipSchedulesIndex = 0; toolTipSchedulesIndex < scheduleInfo.Length; toolTipSchedulesIndex++)
                        {
                            if (scheduleInfo[toolTipSchedulesIndex].scheduleTime.Hour == tempTime.Hour)
                            {
                                toolTiptext.AppendLine(scheduleInfo[toolTipSchedulesIndex].scheduleTime.ToShortTimeString() + " : " + scheduleInfo[toolTipSchedulesIndex].taskName);
                            }
                        }

                        ScheduleStripControl stripControl = new ScheduleStripControl(scheduleInfo[scheduleIndex]);
                        stripControl.OnStripClicked += new ScheduleStripControl.OnStripClickedHandler(com_strip_Clicked);
                        //action added to get refreshed values
                        stripControl.OnScheduleSaved += new ScheduleStripControl.OnScheduleSavedHandler(stripControl_OnScheduleSaved);
                        // Splits the hour at half past: 9:29 docks at the top of the cell and 9:30
                        // at the bottom.
                        if (tempTime.Minute < 30)
                        {
                            stripControl.HideTopBorder();
                            stripControl.ShowBottomBorder();
                            stripControl.Dock = DockStyle.Top;
                        }
                        else
                        {
                            stripControl.ShowTopBorder();
                            stripControl.HideBottomBorder();
                            stripControl.Dock = DockStyle.Bottom;
                        }

                        ctlFromPosition = tblMainTable.GetControlFromPosition(columnIndex, timeSlotIndex);
                        // Any control that is not a Panel is the placeholder label; removing it
                        // leaves the cell free for a new schedule Panel.
                        if (ctlFromPosition != null && ctlFromPosition.GetType().Name != "Panel")//i.e., label/time slot
                        {
                            tblMainTable.Controls.Remove(ctlFromPosition);
                            ctlFromPosition = null;
                        }

                        Panel pnlMouseDateTimeHolder = null;
                        if (ctlFromPosition != null)
                        {
                            pnlMouseDateTimeHolder = (Panel)ctlFromPosition;
                            bool isToolTipAvailable = false;
                            // A strip joins an existing Panel only when the Panel holds at most
                            // two controls and the strip falls in the other half of the hour from
                            // the strip at Controls[0]; otherwise it is not shown.
                            if (pnlMouseDateTimeHolder.Controls.Count > 0)
                            {
                                //not more than two schedules can be displayed in a cell
                                if (pnlMouseDateTimeHolder.Controls.Count > 2)
                                {
                                    continue;
                                }

                                // BringToFront below moves each added strip to index 0, so
                                // Controls[0] is the strip placed most recently.
                                ScheduleStripControl scheduleStrip = ((ScheduleStripControl)pnlMouseDateTimeHolder.Controls[0]);
                                if (scheduleStrip.DateTimeSchedule.scheduleTime.Minute < 30)
                                {
                                    if (tempTime.Minute >= 30)
                                    {
                                        isToolTipAvailable = true;
                                    }
                                }
                                else if (tempTime.Minute < 30)
                                {
                                    isToolTipAvailable = true;
                                }
                            }
                            else
                            {
                                isToolTipAvailable = true;
                            }

                            if (isToolTipAvailable)
                            {
                                pnlMouseDateTimeHolder.Controls.Add(stripControl);
                            }
                        }
                        else
                        {
                            // The Panel gets the same click handling as placeholder cells. Its
                            // Name comes from the schedule so FillScheduleDetailsInCells can find
                            // and remove it by key.
                            pnlMouseDateTimeHolder = new Panel();//used Panel insted of Label. in Label escapes Click/DoubleClick MouseEvents happens                                
                            pnlMouseDateTimeHolder.Padding = Padding.Empty;
                            pnlMouseDateTimeHolder.Margin = Padding.Empty;//used for clientizing
                            pnlMouseDateTimeHolder.Height = ROW_HEIGHT;
                            pnlMouseDateTimeHolder.Dock = DockStyle.Fill;
                            pnlMouseDateTimeHolder.BackColor = Color.Transparent;
                            pnlMouseDateTimeHolder.Name = "container_" + scheduleInfo[scheduleIndex].scheduleName;
                            pnlMouseDateTimeHolder.Controls.Add(stripControl);
                            pnlMouseDateTimeHolder.Click += new EventHandler(pnlCellMouseClicked);
                            pnlMouseDateTimeHolder.DoubleClick += new EventHandler(tblMainTable_DoubleClick);
                            ctlFromPosition = pnlMouseDateTimeHolder;                               
                            tblMainTable.Controls.Add(pnlMouseDateTimeHolder, columnIndex, timeSlotIndex);
                        }

                        pnlMouseDateTimeHolder.Tag = toolTiptext.ToString();
                        stripControl.BringToFront();
                        pnlMouseDateTimeHolder = null;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a 1-based cell number to a row and column in row order. With columnCount 8: cell 1
        /// gives (0,0), 8 gives (0,7), 9 gives (1,0) and 20 gives (2,3). Numbers must come in
        /// sequence from 1, since the row only advances on the first cell of each row and cell 1
        /// resets the cursor.
        /// </summary>
        private void UpdateWeeklyScheduleCellCoordinates(int cellNumber)
        {
            if (cellNumber == 1)
            {
                timeSlotIndex = -1;
                columnIndex = 0;
            }

            timeSlotIndex = cellNumber % columnCount == 1 ? timeSlotIndex + 1 : timeSlotIndex;
            columnIndex = (cellNumber - 1) % columnCount;
        }

        /// <summary>
        /// highlight the user selecting date in blue color letter
        /// </summary>
        /// <param name="date"></param>
        public void SelectNewDate(DateTime date)
        {
            // With no date label highlighted, searches the day headers for one whose Tag date
            // equals date.ToShortDateString() and turns the other headers black. If a label is
            // found, the cell is highlighted, SelectedDate is stored and the label turns blue. A
            // date outside the shown columns changes nothing, not even SelectedDate.
            if (dateLabelToHighlight == null)
            {
                for (columnIndex = 1; columnIndex < columnCount; columnIndex++)
                {
                    ctlFromPosition = tblHeaderTable.GetControlFromPosition(columnIndex, 0);
                    string tempStr = ctlFromPosition.Tag.ToString();
                    tempStr = tempStr.Substring(tempStr.IndexOf('_') + 1);
                    if (tempStr == date.ToShortDateString())
                    {
                        dateLabelToHighlight = (Label)ctlFromPosition;
                    }
                    else if (ctlFromPosition != null)
                    {
                        ctlFromPosition.ForeColor = Color.Black;
                    }
                }
            }

            if (dateLabelToHighlight != null)
            {
                // Runs while dateLabelToHighlight already points at the new column, because
                // SelectAppointmentControl takes the column from that label's Tag.
                SelectNewCellPanelWithDefaultAppointment();
                SelectedDate = date;
                dateLabelToHighlight.ForeColor = Color.FromArgb(0, 0, 255);
            }
        }

        public void DeselectPreviousDate()
        {
            // Clears the cell highlight and the date label so that the next SelectNewDate searches
            // again; callers run this first when the date changes, otherwise SelectNewDate would
            // reuse the old label.
            if (dateLabelToHighlight != null)
            {
                SelectPreviousDateAndSelectTimeNew();
                dateLabelToHighlight.ForeColor = Color.Black;
                dateLabelToHighlight = null;
            }
        }

        private void SelectMouseCellRowAndColumn(int row, int column)
        {
            try
            {

                // The row's hour label becomes the selected time; in weekly mode the column's
                // header supplies the date. A new date triggers a full date switch, the same date
                // with a new hour only moves the cell highlight, and the same date and hour change
                // nothing. Example: a previous hour of 9 and a click in row 14 compare "14" with
                // "9", so the highlight moves.
                DateTime tempDate;
                string strPreviousControlRowNo = string.Empty;
                if (SelectedTime != null)
                {
                    // The previous hour is recorded before SelectTimeLabel overwrites
                    // SelectedTime.
                    strPreviousControlRowNo = SelectedTime.Hour.ToString();
                }

                ctlFromPosition = tblMainTable.GetControlFromPosition(0, row);

                if (ctlFromPosition != null)
                {
                    SelectTimeLabel(ctlFromPosition);
                }

                //click new cell date
                if (isSingleDayDisplay)
                {
                    tempDate = SelectedDate;
                }
                else
                {
                    ctlFromPosition = tblHeaderTable.GetControlFromPosition(column, 0);
                    // The date is read from the header's tag, after the underscore, as the header
                    // click does; the tag keeps the year, which the "ddd M/d" text lacks.
                    // Single-day mode skips this and uses SelectedDate.
                    DateTime.TryParseExact(ctlFromPosition.Tag.ToString().Substring(ctlFromPosition.Tag.ToString().IndexOf('_') + 1), ScheduleMethods.SystemDateFormat, CultureInfo.CurrentCulture, DateTimeStyles.None, out tempDate);
                }
                if (tempDate != DateTime.MinValue && tempDate != SelectedDate)
                {
                    //deselect previous date if exist
                    //call this prior highlighting selecte date ,weekly date are controled inside
                    //highlit date will be overwrite
                    DeselectPreviousDate();
                    SelectNewDate(tempDate);
                }
                else if (SelectedTime.Hour.ToString() != strPreviousControlRowNo)
                {
                    //THIS CODE IS REQUIRED TO SHOW HIGHLIGHT WHEN USER MOVED TO NEXT OR PREVIOUS RECORD
                    SelectPreviousDateAndSelectTimeNew();
                    SelectNewCellPanelWithDefaultAppointment();
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Anywhere, Log.LogTypes.Error, ex.Message, "", ex);
            }
        }

        private void SelectTimeLabel(Control ctlFromPosition)
        {
            // Only a control whose Text parses as "hh:mm tt", which means an hour label, changes
            // the selected time. Placeholders with empty text leave the selection as it was. On
            // success the old label turns black and this one turns blue.
            DateTime tempDate;
            if (ctlFromPosition != null &&
              DateTime.TryParseExact(ctlFromPosition.Text, "hh:mm tt", System.Globalization.CultureInfo.InvariantCulture, DateTimeStyles.None, out tempDate))
            {
                SelectedTime = tempDate;
                if (timeLabelToHighlight != null)
                {
                    timeLabelToHighlight.ForeColor = Color.Black;
                }
                timeLabelToHighlight = (Label)ctlFromPosition;
                if (timeLabelToHighlight != null)
                {
                    timeLabelToHighlight.ForeColor = Color.FromArgb(0, 0, 255);
                }
            }
        }

        /// <summary>
        /// this function will be called to highlight selected time from outside user control. 
        /// Since SelectTimeLabel is private function, not able to invoke whenever teh user makes selction in the monthly modality change
        /// </summary>
        /// <param name="time"></param>
        public void SelectNewTime(DateTime time)
        {
            // Selects the hour label in row time.Hour; minutes do not affect the row. The cell
            // highlight is not moved and no event is raised.
            SelectedTime = time;
            DeselectPreviousTime();
            ctlFromPosition = tblMainTable.GetControlFromPosition(0, time.Hour);
            if (ctlFromPosition != null)
            {
                timeLabelToHighlight = (Label)ctlFromPosition;
                timeLabelToHighlight.ForeColor = Color.FromArgb(0, 0, 255);
            }
        }

        /// <summary>
        /// deselect previous time
        /// </summary>
        private void DeselectPreviousTime()
        {
            if (timeLabelToHighlight != null)
            {
                timeLabelToHighlight.ForeColor = Color.Black;
                timeLabelToHighlight = null;
            }
        }

        /// <summary>
        /// deselect previosu control both in time and date lables shoudl be diselected if exists
        /// </summary>
        private void SelectPreviousDateAndSelectTimeNew()
        {
            // Resets the highlighted cell's background. The reference is dropped only for a Panel
            // with empty Text; a placeholder label or strip stays in mouseInfoControl, where
            // IsStripSelected can still search it.
            if (mouseInfoControl != null)//deselect previous mouse clicked Panel's Color
            {
                mouseInfoControl.BackColor = Color.Transparent;
                if (mouseInfoControl.GetType().Name == "Panel" && string.IsNullOrEmpty(mouseInfoControl.Text))
                {
                    mouseInfoControl = null;
                }
            }
        }

        private void SelectNewCellPanelWithDefaultAppointment()
        {
            // Takes the control at the selected date column and hour row. Only a
            // ScheduleStripControl or a Panel with no children is painted RGB 237,198,129; any
            // other control still becomes mouseInfoControl without being painted.
            mouseInfoControl = SelectAppointmentControl();
            if (mouseInfoControl != null)
            {
                bool isHighlightable = false;
                if (mouseInfoControl.GetType().Name.Equals("ScheduleStripControl"))
                {
                    isHighlightable = true;
                }
                else if (mouseInfoControl.GetType().Name.Equals("Panel") && mouseInfoControl.Controls.Count == 0)
                {
                    isHighlightable = true;
                }

                if (isHighlightable)
                {
                    mouseInfoControl.BackColor = Color.FromArgb(237, 198, 129);
                }
            }
        }

        private Control SelectAppointmentControl()
        {
            // The column comes from the date label's Tag before the underscore ("4_..." gives 4),
            // and the row from the hour label's Tag. Returns null when either label is missing or
            // a number fails to parse.
            int nRow = -1;
            int nCol = -1;
            ctlFromPosition = null;
            string testStr = string.Empty;

            if (dateLabelToHighlight != null && timeLabelToHighlight != null)
            {
                testStr = dateLabelToHighlight.Tag.ToString();
                testStr = testStr.Substring(0, testStr.IndexOf('_'));
                if (int.TryParse(testStr, out nCol) && int.TryParse(timeLabelToHighlight.Tag.ToString(), out nRow))
                {
                    ctlFromPosition = tblMainTable.GetControlFromPosition(nCol, nRow);
                    // A cell emptied by panel removal gets a new placeholder label, set up like
                    // the ones from AddControlsInTableCells, so there is a control to return and
                    // click.
                    if (ctlFromPosition == null)//not an appointment
                    {
                        //add Label for reference later
                        Label lblPanelLabel = new Label();
                        lblPanelLabel.Text = string.Empty;
                        lblPanelLabel.Padding = Padding.Empty;
                        lblPanelLabel.Margin = Padding.Empty;//used for clientizing
                        lblPanelLabel.Dock = DockStyle.Fill;
                        lblPanelLabel.Click += new EventHandler(pnlCellMouse_Click);
                        lblPanelLabel.DoubleClick += new EventHandler(pnlCellMouse_DoubleClick);
                        lblPanelLabel.Name = "key_" + nRow + nCol;//used for clientizing
                        ctlFromPosition = lblPanelLabel;
                        tblMainTable.Controls.Add(lblPanelLabel, nCol, nRow);
                    }
                }
            }
            return ctlFromPosition;
        }

        private void AddNewScheduleAtGivenDateTimeSlot()
        {
            // Opens the modal add dialog with an empty name and the current SelectedDate and
            // SelectedTime. A Yes result raises OnSchedulesModified; weekly mode raises it for
            // every other result too, while single-day mode raises it only on Yes. The dialog is
            // disposed afterwards.
            frmAddUpdateSchedule frmAddSchedule = new frmAddUpdateSchedule();
            //if user clicked add new menu Item then pass empty values
            frmAddSchedule.ScheduleName = string.Empty;
            frmAddSchedule.SelectedDate = SelectedDate;
            frmAddSchedule.SelectedTime = SelectedTime;
            frmAddSchedule.ParentModeForControl = TA.Main.EventWatcher.frmAddUpdateSchedule.ParentMode.DateTimeSchedule;
            if (frmAddSchedule.ShowDialog() == DialogResult.Yes)
            {
                if (onSchedulesModifiedHandler != null)
                {
                    onSchedulesModifiedHandler();
                }
            }
            else if (!isSingleDayDisplay)
            {
                //refresh the control Only for Weekly display
                if (onSchedulesModifiedHandler != null)
                {
                    onSchedulesModifiedHandler();
                }
            }
            frmAddSchedule.Dispose();
        }
        /// <summary>
        /// for selection(blue color) process after update weekly control,
        /// inside user control as well as from outside user control
        /// </summary>
        /// <returns></returns>
        public bool IsStripSelected()
        {
            // A rebuild creates new strip objects. This looks among the highlighted control's
            // children for a strip whose DateTimeSchedule Equals that of the old SelectedStrip,
            // and makes it the new SelectedStrip. With no match, no highlight or an error, it
            // returns false and clears SelectedStrip.
            bool isStripFound = false;
            //if any modification happens then update the object
            try
            {
                if (mouseInfoControl != null && SelectedStrip != null)
                {
                    ScheduleStripControl selectedStrip = null;
                    for (int indexControl = 0; indexControl < mouseInfoControl.Controls.Count; indexControl++)
                    {
                        if (mouseInfoControl.Controls[indexControl].GetType().Name.Equals("ScheduleStripControl"))
                        {
                            selectedStrip = (ScheduleStripControl)(mouseInfoControl.Controls[indexControl]);
                            if (selectedStrip.DateTimeSchedule.Equals(this.SelectedStrip.DateTimeSchedule))
                            {
                                SelectedStrip = selectedStrip;
                                isStripFound = true;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Anywhere, Log.LogTypes.Error, ex.Message, "", ex);
            }
            if (!isStripFound)
            {
                if (SelectedStrip != null)
                {
                    this.SelectedStrip = null;//for safety
                }
            }

            return isStripFound;
        }

        /// <summary>
        /// to control mouse wheel scrolling, select the weeklyControl
        /// as soon as outside control clicked
        /// </summary>
        public void SelectControlForScrolling()
        {
            // Gives the table keyboard focus so the mouse wheel scrolls the grid.
            tblMainTable.Select();
            tblMainTable.Focus();
        }
        #region ScheduleMethods.OnSchedulesModified Event
        /// <summary>
        /// Passes ScheduleMethods' change notice on to this control's OnSchedulesModified
        /// subscribers.
        /// </summary>
        void scheduleMethods_OnSchedulesModified()
        {
            if (onSchedulesModifiedHandler != null)
            {
                onSchedulesModifiedHandler();
            }
        }
        #endregion
        #endregion
    }
}
