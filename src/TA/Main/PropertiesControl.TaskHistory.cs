using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TA.Main
{
    public partial class PropertiesControl : UserControl
    {
        /// <summary>
        /// Marks a sorted column's header: the arrow after the caption.
        /// </summary>
        private const string HEADER_ASCENDING = "\u25B2";
        private const string HEADER_DESCENDING = "\u25BC";

        /// <summary>
        /// The captions of the top strip's three tabs and of the left strip's six pages, with the
        /// Y bands OnTabMenuMouseDown tests.
        /// </summary>
        private static readonly string[] TopTabCaptions = { "Visual Logs", "Properties", "Schedule" };
        private static readonly string[] PageCaptions = { "General", "Repeat", "Speed", "Notification", "Hotkey", "Security" };
        private static readonly int[] PageBandTops = { 18, 45, 73, 102, 131, 159, 188 };

        /// <summary>
        /// The panel's message texts by key; an unknown key (and the hotkey box's empty text) has
        /// none.
        /// </summary>
        private static readonly Dictionary<string, string> ResourceTexts = new Dictionary<string, string>
        {
            { "EDITORX_TASK_CHANGE_PASSWORD_PASSWORD_MANDATORY_MESSAGE_TEXT", "Please enter the current password of the task." },
            { "EDITORX_TASK_CHANGE_PASSWORD_PASSWORD_SAME_CHECK_MESSAGE_TEXT", "The new password and its confirmation do not match." },
            { "EDITORX_TASK_CHANGE_PASSWORD_PASSWORD_BOTH_UNCHECKED_MESSAGE_TEXT", "Neither 'While editing' nor 'While running' is ticked, so the password would guard nothing. Tick both again?" },
            { "EDITORX_TASK_CHANGE_PASSWORD_TO_ADD_PASSWORD_TOTASK_TEXT", "This task is protected by a password. Enter it to change or remove the password." },
            { "EDITORX_NAME_CHANGE_PASSWORD_ACCESS_TYPE", "Ask for the password:" },
            { "EDITORX_TASK_CHANGE_PASSWORD_TO_PROTEC_TASK_TEXT", "Protect this task with a password." },
            { "EDITORX_TASK_CHANGE_PASSWORD_TO_PROTEC_TASK_TEXT_IN_TAE", "Protect this task with a password." },
            { "EDITORX_PWD_ACCESS_SECTION_INFO_REGARDING_PASSWORD", "Choose when the password is asked for:" },
            { "EDITORX_COLUMN_HEADER_HOTKEY", "Hotkey" },
            { "EDITORX_LOG_AUDIT_HOTKEY_EXCLAMATION", "Hotkey '" },
            { "EDITORX_LOG_AUDIT_ASSIGNED_EXCLAMATION", "' assigned" }
        };

        /// <summary>
        /// The text of a message key; empty for an unknown key.
        /// </summary>
        private string GetResourceText(string key)
        {
            string text;
            return ResourceTexts.TryGetValue(key, out text) ? text : string.Empty;
        }

        /// <summary>
        /// Writes the changes SaveProperties queued to the system log and starts a new queue.
        /// </summary>
        private void _savePropertyLog()
        {
            WriteTabPropertiesToLog(pendingChanges);
            pendingChanges = new List<ChangeRecord>();
        }

        /// <summary>
        /// Edit and delete act on the selected schedule, so they are enabled only while one is
        /// selected.
        /// </summary>
        private void UpdateScheduleButtons()
        {
            bool selected = scheduleList.SelectedItems.Count > 0;
            stopButton.ButtonEnabled = selected;
            clearButton.ButtonEnabled = selected;
        }

        /// <summary>
        /// The task's settings were saved: the host reloads the task in its list.
        /// </summary>
        private void OnTaskSaved()
        {
            TaskPropertyUpdatedCallEvent();
        }

        /// <summary>
        /// A setting saved through the settings cycle: the record is read again from the task and
        /// the host reloads the task in its list.
        /// </summary>
        private void LoadTaskHistory()
        {
            TaskFile.LoadFile(_taskFilePath);
            TaskPropertyUpdatedCallEvent();
        }

        /// <summary>
        /// A hotkey changed: the host reloads its tasks, whose hotkey column shows it.
        /// </summary>
        private void LoadAllTasks()
        {
            TaskPropertyUpdatedCallEvent();
        }

        private void OnTabListPaint(object sender, PaintEventArgs e)
        {
            int[] widths = tableLayoutPanel1.GetColumnWidths();
            int left = 0;
            int selected = ActiveTab == TabPageName.tpVisualLogs ? 0 : ActiveTab == TabPageName.tpSchedule ? 2 : 1;
            for (int column = 0; column < widths.Length && column < TopTabCaptions.Length; column++)
            {
                Rectangle cell = new Rectangle(left, 0, widths[column] - 1, tableLayoutPanel1.Height - 1);
                using (Brush brush = new SolidBrush(column == selected ? Color.FromArgb(238, 238, 230) : Color.FromArgb(210, 210, 190)))
                {
                    e.Graphics.FillRectangle(brush, cell);
                }
                e.Graphics.DrawRectangle(Pens.Gray, cell);
                TextRenderer.DrawText(e.Graphics, TopTabCaptions[column], labelFont, cell, Color.Black, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                left += widths[column];
            }
        }

        private void OnTabMenuPaint(object sender, PaintEventArgs e)
        {
            int selected = (int)ActiveTab <= (int)TabPageName.tpSecurity ? (int)ActiveTab : 0;
            for (int page = 0; page < PageCaptions.Length; page++)
            {
                Rectangle band = new Rectangle(0, PageBandTops[page], 86, PageBandTops[page + 1] - PageBandTops[page] - 1);
                using (Brush brush = new SolidBrush(page == selected ? Color.FromArgb(238, 238, 230) : Color.FromArgb(210, 210, 190)))
                {
                    e.Graphics.FillRectangle(brush, band);
                }
                TextRenderer.DrawText(e.Graphics, PageCaptions[page], labelFont, band, Color.Black, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
        }

        /// <summary>
        /// One run log as the log list shows it: the columns are #, start, log, end, results,
        /// checkpoints and browser. The results column holds the status and the counts the pie
        /// reads ("Passed PASSED:2 FAILED:0 ERRORS:0 WARNINGS:0").
        /// </summary>
        private class LogEntry
        {
            public string EvTotalRuns;
            public int rowNumber;
            public string runDate;
            public string name;
            public string elapsedTime;
            public string runMode;
            public string buildNumber;
            public string fileName;
            public string fileName4;
            public string displaySequence;

            /// <summary>
            /// The entry of a loaded log. Its passed and failed counts come from the checkpoint
            /// text ("… Passed: 2, Failed: 0 …"); its errors and warnings from the run's totals
            /// (none read: 0).
            /// </summary>
            public LogEntry(LoadableItemData data)
            {
                int row;
                rowNumber = int.TryParse(data.strIndex, out row) ? row : 0;
                displaySequence = data.strIndex;
                runDate = data.strStartTime;
                name = data.strFolderName;
                elapsedTime = data.strEndTime;
                buildNumber = data.strCheckpoint;
                fileName = data.strBrowser;
                fileName4 = data.strLogPath;
                EvTotalRuns = "0";
                runMode = (string.IsNullOrEmpty(data.strStatus) ? "Unknown" : data.strStatus.Replace(' ', '_'))
                    + " PASSED:" + CountAfter(data.strCheckpoint, "Passed: ") + " FAILED:" + CountAfter(data.strCheckpoint, "Failed: ")
                    + " ERRORS:" + (data.strErrors ?? "0") + " WARNINGS:" + (data.strWarnings ?? "0");
            }

            private static string CountAfter(string text, string label)
            {
                int start = (text ?? string.Empty).IndexOf(label, StringComparison.Ordinal);
                if (start < 0)
                {
                    return "0";
                }
                start += label.Length;
                int end = start;
                while (end < text.Length && char.IsDigit(text[end]))
                {
                    end++;
                }
                return end > start ? text.Substring(start, end - start) : "0";
            }
        }

        /// <summary>
        /// What the loaders read of one run log; one instance is refilled for each log.
        /// </summary>
        private struct LoadableItemData
        {
            public string strIndex;
            public string strLogPath;
            public string strFolderName;
            public string strStartTime;
            public string strEndTime;
            public string strStatus;
            public string strCheckpoint;
            public string strBrowser;
            public string strErrors;
            public string strWarnings;
        }
    }
}
