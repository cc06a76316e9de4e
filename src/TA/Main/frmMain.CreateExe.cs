/*
 * Builds a standalone executable from the task selected in the list view, and fills list items
 * with display details taken from stored task properties, report files or plain file information.
 * CreateExeForSelectedTask runs a chain of checks before it asks where to save: selection, file
 * extension, required files, trial or regular mode, opening the task, password and ExeBuilder
 * validation. After the exe is written, it copies the task's stored properties onto the new exe
 * path through propertiesPanel. The three Load methods each take an index into taskItems, set that
 * item's display fields, and mark it loaded and unmodified, logging any failure instead of
 * throwing it. The create flow indexes taskItems with the list view's selected index, so both must
 * stay in the same order.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Resources;
using TA.CustomControls;
using TA.EditorX.UI;
using Automation.Common;
using Automation.Common.Configuration;
using Automation.Core.CommonFiles;
using System.IO;
using TA.Main;
using System.Net.NetworkInformation;
using System.Data.SqlClient;
using Microsoft.Win32;
using System.Diagnostics.Eventing.Reader;
using System.Threading.Tasks;
using System.Xml;
using StringWriter = System.IO.StringWriter;
using System.ServiceModel;
using System.ServiceModel.Channels;
using Automation.Core.CommonFiles.Report;
using TA.Main.EventWatcher;
using System.Management;
using TA.Main.CreateExe;
using TA.AATMSIntegration;

namespace TA.Main
{
    public partial class frmMain : System.Windows.Forms.Form, System.Windows.Forms.IMessageFilter
    {
        #region Private method
        #region EventWatch

        /// <summary>
        /// Creates an executable for the selected task.
        /// </summary>
        private void CreateExeForSelectedTask()
        {
            // Holds the text returned by ExeBuilder: an empty string means success, and any other
            // text stops the flow.
            string error = string.Empty;

            try
            {
                // Only the first selected item is used. With nothing selected, the else branch at
                // the end shows the noTaskFile message.
                if (this.taskListView.SelectedIndices.Count > 0)
                {
                    if (Path.GetExtension(taskItems[this.taskListView.SelectedIndices[0]].GetFilePath()) != EnvironmentVariables.EXT_TASKFILE)
                    {
                        MessageBox.Show(AppResources.AppStrings.TaskFilePath, AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // This holds the product key and is used only by the trial branch below. It is
                    // a separate variable from the lowercase defaultpath that later holds the exe
                    // folder.
                    string defaultPath = UserConfiguration.Productkey;

                    if (!CheckRequiredFilesExist())
                    {
                        MessageBox.Show(EnvironmentVariables.NOTALLOW_CREATEEXE, AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }

                    // In trial mode EvaluateCreateExe.cs must exist in the startup folder.
                    // Otherwise either RegularCreateExe.cs or EvaluateCreateExe.cs is enough.
                    if (Routines.IsTrialVersion())
                    {
                        if (!File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + "EvaluateCreateExe.cs"))
                        {
                            MessageBox.Show(EnvironmentVariables.CANNOT_CREATEEVALUATE_EXE, AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                        // The evaluation dialog is shown only when the trimmed product key differs
                        // from MON_BALA_3_DRASTIC. Cancel aborts the build, and any other result
                        // continues.
                        if (defaultPath.Trim() != EnvironmentVariables.MON_BALA_3_DRASTIC)
                        {
                            frmExeEvaluate e = new frmExeEvaluate();
                            if (e.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                            {
                                e = null;
                                return;
                            }
                            e.Close();
                        }

                    }
                    else
                    {
                        if ((!File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + "RegularCreateExe.cs")) &&
                            (!File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + "EvaluateCreateExe.cs")))
                        {
                            MessageBox.Show(EnvironmentVariables.TOPAY_CREATEEVALUATE_EXE, AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            return;
                        }
                    }


                    string taskPath = taskItems[this.taskListView.SelectedIndices[0]].GetFilePath();

                    Automation.Core.TaskModel.Task task = null;

                    // When the task file does not exist, the whole build block is skipped and no
                    // message is shown.
                    if (File.Exists(taskPath))
                    {
                        task = new Automation.Core.TaskModel.Task(taskPath, Automation.Core.Shared.Enums.TaskOpenModes.Normal);
                        // Any open error aborts the build, except the one message read from the
                        // resource table, which lets the flow go on.
                        if (!string.IsNullOrEmpty(task.LastErrorMessage) && !task.LastErrorMessage.Equals(ResourceStrings.MemoryAccessor.GetString2(86156)))
                        {
                            MessageBox.Show(task.LastErrorMessage, "Task open error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                            if (task != null)
                            {
                                task.Close();
                            }
                            return;
                        }

                        // The login box is always constructed but is shown only when the task
                        // requires a password for the Exe option.
                        TA.EditorX.UI.frmLoginBoxUI loginbox = new TA.EditorX.UI.frmLoginBoxUI(task, Automation.Core.Shared.Enums.TaskOpenModes.Normal);
                        if (task.IsPasswordRequired(Automation.Core.Shared.Enums.PasswordOptions.Exe))
                        {

                            loginbox.FilePath = taskPath;
                            if (loginbox.ShowDialog() == DialogResult.OK)
                            {
                                // After OK, any non-blank error on the login box's task means the
                                // password was wrong, so that task is closed and the build stops.
                                if (loginbox.Task.LastErrorMessage.Trim().Length > 0)
                                {
                                    MessageBox.Show("Please enter correct password.", "Task open error", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    loginbox.Task.Close();
                                    return;
                                }
                                // From here on the task opened by the login box is used, both by
                                // ExeBuilder and for the property counts copied after creation.
                                task = loginbox.Task;
                            }
                            else
                            {
                                return;
                            }
                        }
                        // The same builder instance validates and then creates, so
                        // ValidateAndPrepareExe always runs before CreateExe.
                        ExeBuilder checkTaskEvent = new ExeBuilder(task);

                        

                        error = checkTaskEvent.ValidateAndPrepareExe(taskPath);
                        // This particular result ends the flow quietly, with no message box,
                        // unlike every other non-empty error below.
                        if (error.Equals(EnvironmentVariables.MESSAGE_NOREPLAY_OF_CAPTUREONLY))
                        {
                            task.Close();
                            return;
                        }
                        else if (error != string.Empty)
                        {
                            MessageBox.Show(error, AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            task.Close();
                            return;

                        }
                        SaveFile sdr = new SaveFile();
                        // Reads the stored exe folder from the user settings file and falls back
                        // to the default CreateExecutablePath setting when none is stored.
                        string defaultpath = UserConfiguration.GetValue(Automation.Common.Configuration.ProductComponents.EditorX,
                                                                                                                  TA.Main.Configuration.UserSettings.Property.Settings.CreateExecutablePath,
                                                                                                                  TA.Main.Configuration.UserSettings.Property.DefaultSettings.CreateExecutablePath,
                                                                                                                  TA.Main.Configuration.UserSettings.Property.Location.USERSETTINGFILE_PATH);

                        // A stored relative folder is joined to the application path by plain
                        // concatenation; a stored full path is used as it is.
                        sdr.DefaultPath = (Path.IsPathRooted(defaultpath) && Path.GetPathRoot(defaultpath).Length > 1) ? defaultpath : Routines.GetApplicationPath() + defaultpath;

                        // The dialog works on the shared sdr object. After it closes with OK, the
                        // chosen folder and file name are read back from sdr.
                        frmSaveExe APP = new frmSaveExe(sdr);
                        // The suggested name is the list item text minus its last five characters.
                        // Text shorter than five characters throws, and the catch below logs and
                        // shows the error.
                        APP.Exename = this.taskListView.Items[this.taskListView.SelectedIndices[0]].Text.Substring(0, this.taskListView.Items[this.taskListView.SelectedIndices[0]].Text.Length - 5);
                        APP.ShowDialog();

                        if (APP.DialogResult == DialogResult.OK)
                        {
                            // Folder and file name are joined with the platform separator. For
                            // example, C:\App\Exes and Demo give C:\App\Exes\Demo.
                            string newtaskpath = sdr.DefaultPath + Path.DirectorySeparatorChar + sdr.Filename;

                            // The folder is stored back only when it changed, with the application
                            // path removed. For example, if the application path is C:\App\ and
                            // the folder is C:\App\Exes, then "Exes" is saved. Replace strips the
                            // application path wherever it occurs in the string.
                            if (!(defaultpath.Equals(sdr.DefaultPath.Replace(Routines.GetApplicationPath(), string.Empty))))
                            {
                                defaultpath = sdr.DefaultPath.Replace(Routines.GetApplicationPath(), string.Empty);
                                UserConfiguration.SetValue(Automation.Common.Configuration.ProductComponents.EditorX,
                                                                                        TA.Main.Configuration.UserSettings.Property.Settings.CreateExecutablePath,
                                                                                        TA.Main.Configuration.UserSettings.Property.Exe.ExecutablePath,
                                                                                        defaultpath);
                            }

                            // CreateExe writes the executable to newtaskpath. An empty return
                            // means success, and anything else is shown to the user.
                            error = checkTaskEvent.CreateExe(taskPath, newtaskpath);
                            if (error != string.Empty)
                            {
                                MessageBox.Show(error, AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                            }

                            else
                            {
                                #region Changes for EXE

                                // The click and keystroke counters come from the task as opened,
                                // which may be the login box's task.
                                propertiesPanel.TotalClick = task.Properties.TotalClicks;
                                propertiesPanel.TotalMouseClick = task.Properties.TotalMouseClicks;
                                propertiesPanel.TotalKeystrock = task.Properties.TotalKeystrokes;

                                //load the task property and try to save onto the created exe file
                                propertiesPanel._taskFilePath = taskPath;
                                // The tabs are loaded while _taskFilePath still points at the
                                // source task. The path is then switched, so the save calls write
                                // those same values under the exe's path. Swapping this order
                                // would load from the new path instead.
                                propertiesPanel.loadgeneralTab();
                                propertiesPanel.loadrepeatTab();
                                propertiesPanel.loadspeedtab();
                                propertiesPanel._taskFilePath = newtaskpath;
                                propertiesPanel.clearlableforcreateExe();
                                propertiesPanel.Savegeneraltab();
                                propertiesPanel.saveRepeatTab();
                                propertiesPanel.saveSpeedTab();
                                Property p = new Property();
                                // Stamps CreateAt on the exe's entry, keyed by its relative path,
                                // with the current time in the culture's default DateTime format.
                                p.UpdateSingleAttribute(Automation.Common.Routines.ConvertToRelativePath(newtaskpath).ToString(), Property.Attributes.CreateAt, string.Format("{0}", DateTime.Now));

                                // _taskFilePath now points at the exe, so this reload shows the
                                // exe's entry, including the CreateAt just written.
                                propertiesPanel.loadgeneralTab();
                                #endregion
                            }
                            APP.Close();
                        }
                        // The task is closed whether the save dialog returned OK or not, and a
                        // full garbage collection is then forced.
                        task.Close();
                        sdr = null;
                        GC.Collect();
                    }

                }

                else
                {
                    MessageBox.Show(EnvironmentVariables.noTaskFile, AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                // Any exception in the flow is logged under the Main module and its message is
                // shown, so the caller's catch only sees exceptions thrown from here.
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, ex.Message, string.Empty, ex);
                MessageBox.Show(ex.Message, AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Creates an executable for the selected task (Click).
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void OnCreateExeClick(object sender, EventArgs e)
        {
            try
            {
                // The click handler only delegates; all checks, dialogs and error reporting happen
                // inside CreateExeForSelectedTask.
                CreateExeForSelectedTask();
            }
            catch
            {

            }
        }

        
        /// <summary>
        /// Fills the display fields of taskItems[_index] from the Property entry keyed by the
        /// task's relative path. When no entry exists, a default one is created and saved, so later
        /// loads find it. An index out of range throws inside the try and is only logged.
        /// </summary>
        private void LoadTaskProperties(int _index)
        {
            try
            {                                                                                                                 
                Property p = Property.LoadEntry(Automation.Common.Routines.ConvertToRelativePath(taskItems[_index].GetFilePath()), false);
                // A null result means no stored entry. The defaults below are saved immediately so
                // the next load reads them instead of rebuilding them.
                if (p == null)
                {
                    p = new Property();
                    p.RelatvitePath = Automation.Common.Routines.ConvertToRelativePath(taskItems[_index].GetFilePath()).ToString();
                    p.IsSendEmail = false;
                    p.Email = "abc@mail.example";
                    p.IsTimeBetReps = false;
                    p.IsUponErrorContinue = false;
                    p.LastRunTime = "";
                    p.RepeatMode = 0;
                    p.RepeatTimes = "";
                    p.Status = "";
                    p.TimeBetRepsInterval = string.Empty;
                    // New entries start at Normal speed, repeat mode 0 and Website browsers, with
                    // empty text fields and zero counters.
                    p.ReplaySpeed = (int)ReplaySpeed.Normal;
                    p.Description = string.Empty;
                    p.Schedule = string.Empty;
                    p.TotalMouseClick = 0;
                    p.TotalKeyStrock = 0;
                    p.TotalClick = 0;
                    p.CreateAt = string.Empty;
                    p.PlayBrowsers = (int)PlayBrowsers.Website;
                    p.BrowserUsedInRecording = string.Empty;
                    p.RepeatBrowsers = string.Empty;
                    p.IsHybridSmartRecorder = string.Empty;
                    p.SaveEntry(Automation.Common.Routines.ConvertToRelativePath(taskItems[_index].GetFilePath()));

                }

                taskItems[_index].SetDescription(p.Description);
                // The repeat text is built from fixed pieces. For example, RunXTimes with
                // RepeatTimes "3" gives xtimes + "3" + xtimesMore. A mode outside these four cases
                // leaves the item's repeat text unchanged.
                switch ((RepeatMode)p.RepeatMode)
                {
                    case RepeatMode.RunOnce:
                        taskItems[_index].SetRepeatMode(EnvironmentVariables.onceTime);
                        break;
                    case RepeatMode.RunXTimes:
                        taskItems[_index].SetRepeatMode(EnvironmentVariables.xtimes + p.RepeatTimes + EnvironmentVariables.xtimesMore);
                        break;
                    case RepeatMode.RunUntilClose:
                        taskItems[_index].SetRepeatMode(EnvironmentVariables.UntilClose);
                        break;
                    case RepeatMode.RunForXMinutes:
                        taskItems[_index].SetRepeatMode(EnvironmentVariables.RunOnceforTimes + p.RepeatTimes + EnvironmentVariables.Unit);
                        break;
                }

                // An empty status and the NotApplicable marker both display as blank. Last run
                // time and created time below follow the same rule with their own markers.
                if (string.IsNullOrEmpty(p.Status) || p.Status.Equals(EnvironmentVariables.NotApplicable))
                {
                    taskItems[_index].SetStatus(string.Empty);
                }
                else
                {
                    taskItems[_index].SetStatus(p.Status);
                }

                if (string.IsNullOrEmpty(p.LastRunTime) || p.LastRunTime.Equals(EnvironmentVariables.noLastRun))
                {
                    taskItems[_index].SetLastRunTime(string.Empty);
                }
                else
                {
                    taskItems[_index].SetLastRunTime(p.LastRunTime);
                }

                taskItems[_index].SetDescription(p.Description);

                if (string.IsNullOrEmpty(p.CreateAt) || p.CreateAt.Equals(EnvironmentVariables.DateTimeNA))
                {
                    taskItems[_index].SetCreatedAt(string.Empty);
                }
                else
                {
                    taskItems[_index].SetCreatedAt(p.CreateAt);
                }
                // Each speed label joins a speed name with a matching keyword string. Values other
                // than these three leave the speed text unchanged.
                switch ((ReplaySpeed)p.ReplaySpeed)
                {
                    case ReplaySpeed.Normal:
                        taskItems[_index].SetReplaySpeed(EnvironmentVariables.Normal + EnvironmentVariables.privousKeywordNormal);
                        break;

                    case ReplaySpeed.Slow:
                        taskItems[_index].SetReplaySpeed(EnvironmentVariables.Slow + EnvironmentVariables.privousKeywordSlow);
                        break;

                    case ReplaySpeed.Fast:
                        taskItems[_index].SetReplaySpeed(EnvironmentVariables.Fast + EnvironmentVariables.privousKeywordFast);
                        break;
                }

                // The item is marked loaded before size and schedule are set. If either throws,
                // the item stays loaded but SetModified(false) is not reached.
                taskItems[_index].SetPropertiesLoaded(true);

                FileInfo FInfo = new FileInfo(taskItems[_index].GetFilePath());
                // Size is shown in KB using decimal division, so fractions survive. For example,
                // 2560 bytes gives 2.5 before formatting with TaskFileSizeFormat. Zero-length
                // files get no size set.
                if (FInfo.Length > 0)
                {
                    decimal Bytes = FInfo.Length;
                    decimal KB = Bytes / 1024;

                    taskItems[_index].SetFileSize(KB.ToString(EnvironmentVariables.TaskFileSizeFormat) + EnvironmentVariables.TaskFileSizeUnit);
                }

                // ADD NEW PROPERTY FOR SHOWING SCHEDULE
                taskItems[_index].SetSchedule(TA.Main.EventWatcher.ScheduleMethods.GetScheduleDescriptionByTaskPath(taskItems[_index].GetFilePath()));
                // Clearing the modified flag last marks the item as freshly loaded.
                taskItems[_index].SetModified(false);
            }
            catch (Exception ex)
            {
                // Any failure is only logged, so fields set before the exception keep their new
                // values.
                Automation.Common.Log.Write(Automation.Common.Log.Modules.General, Automation.Common.Log.LogTypes.Error, "Unable to set property for ", string.Empty, ex);
            }

        }

        /// <summary>
        /// Fills the display fields of taskItems[_index] from a report file's own properties
        /// instead of a stored Property entry. Repeat mode is always NotApplicable and the icon is
        /// the report icon.
        /// </summary>
        private void LoadReportFileInfo(int _index)
        {
            Automation.Core.CommonFiles.Report.ReportFile reportFile = null;

            try
            {

                reportFile = new ReportFile(taskItems[_index].GetFilePath());
                // When the report has no properties, nothing is set and the item is not marked
                // loaded, so it keeps its previous fields.
                if (reportFile.Properties != null)
                {

                    taskItems[_index].SetDescription(reportFile.Properties.Description);
                    if (string.IsNullOrEmpty(reportFile.Properties.Status) || reportFile.Properties.Status.Equals(EnvironmentVariables.NotApplicable))
                    {
                        taskItems[_index].SetStatus(string.Empty);
                    }
                    else
                    {
                        taskItems[_index].SetStatus(reportFile.Properties.Status);
                    }
                    if (string.IsNullOrEmpty(reportFile.Properties.Created) || reportFile.Properties.Created.Equals(EnvironmentVariables.DateTimeNA))
                    {
                        taskItems[_index].SetCreatedAt(string.Empty);
                    }
                    else
                    {
                        taskItems[_index].SetCreatedAt(reportFile.Properties.Created);
                    }
                    if (string.IsNullOrEmpty(reportFile.Properties.LastRunTime) || reportFile.Properties.LastRunTime.Equals(EnvironmentVariables.noLastRun))
                    {
                        taskItems[_index].SetLastRunTime(string.Empty);
                    }
                    else
                    {
                        taskItems[_index].SetLastRunTime(reportFile.Properties.LastRunTime);
                    }


                    taskItems[_index].SetDescription(reportFile.Properties.Description);
                    // Size uses the same KB division as task files but with the report format and
                    // unit.
                    FileInfo FInfo = new FileInfo(taskItems[_index].GetFilePath());
                    if (FInfo.Length > 0)
                    {
                        decimal Bytes = FInfo.Length;
                        decimal KB = Bytes / 1024;

                        taskItems[_index].SetFileSize(KB.ToString(EnvironmentVariables.ReportFileSizeFormat) + EnvironmentVariables.ReportFileSizeUnit);
                    }

                    // ADD NEW PROPERTY FOR SHOWING SCHEDULE
                    taskItems[_index].SetSchedule(TA.Main.EventWatcher.ScheduleMethods.GetScheduleDescriptionByTaskPath(taskItems[_index].GetFilePath()));

                    taskItems[_index].SetRepeatMode(EnvironmentVariables.NotApplicable);
                    taskItems[_index].SetPropertiesLoaded(true);
                    taskItems[_index].SetModified(false);
                    taskItems[_index].SetIcon(EnvironmentVariables.ReportFile);
                }

                // The report is closed on the success path, and the catch closes it as well. An
                // open report is therefore released whether or not setting the fields fails.
                if (reportFile != null)
                {
                    reportFile.Close();
                }
            }
            catch (Exception ex)
            {
                // If the ReportFile constructor itself throws, reportFile is still null here and
                // there is nothing to close.
                Automation.Common.Log.Write(Automation.Common.Log.Modules.General, Automation.Common.Log.LogTypes.Error, "Unable to set property for ", string.Empty, ex);
                if (reportFile != null)
                {
                    reportFile.Close();
                }
            }
        }

        /// <summary>
        /// Handles files that are neither tasks nor reports. It sets the name and an icon chosen by
        /// extension, clears the task-specific fields, and uses the last access time as the created
        /// value.
        /// </summary>
        private void LoadFileInfo(int _index)
        {
            try
            {
                FileInfo FInfo = new FileInfo(taskItems[_index].GetFilePath());
                string fileName = Path.GetFileName(taskItems[_index].GetFilePath());
                taskItems[_index].SetFileName(fileName);

                Formatting.FileDetailFormatter iconMan = new Formatting.FileDetailFormatter();
                // The extension is lowered before matching, so ".DOC" and ".doc" get the same
                // icon. Unlisted extensions take the large icon index from FileDetailFormatter.
                switch (Path.GetExtension(taskItems[_index].GetFilePath()).ToLower())
                {
                    case ".doc": taskItems[_index].SetIcon(EnvironmentVariables.DocIconPath); break;
                    case ".xls": taskItems[_index].SetIcon(EnvironmentVariables.XlsIconPath); break;
                    case ".csv": taskItems[_index].SetIcon(EnvironmentVariables.CSVIconPath); break;
                    case ".ppt": taskItems[_index].SetIcon(EnvironmentVariables.CSVIconPath); break;
                    case ".pdf": taskItems[_index].SetIcon(EnvironmentVariables.CSVIconPath); break;
                    default: taskItems[_index].SetIcon(iconMan.GetLargeIconIndex(taskItems[_index].GetFilePath())); break;
                }

                // A task file's icon replaces whatever the switch above chose.
                if (Path.GetExtension(taskItems[_index].GetFilePath()).ToLower() == EnvironmentVariables.EXT_TASKFILE)
                {
                    taskItems[_index].SetIcon(EnvironmentVariables.TaskFileIconPath);
                }

                taskItems[_index].SetRepeatMode(EnvironmentVariables.NotApplicable);
                taskItems[_index].SetStatus(string.Empty);
                taskItems[_index].SetLastRunTime(string.Empty);
                taskItems[_index].SetDescription(string.Empty);
                // The created column shows LastAccessTime, not the creation time, formatted with
                // the current culture's default format.
                taskItems[_index].SetCreatedAt(FInfo.LastAccessTime.ToString());
                taskItems[_index].SetExtraInfo(string.Empty);
                taskItems[_index].SetClickCount(0);
                taskItems[_index].SetReplaySpeed(string.Empty);

                taskItems[_index].SetNotes("");
                taskItems[_index].SetSchedule(string.Empty);
                taskItems[_index].SetPropertiesLoaded(true);
                taskItems[_index].SetModified(false);

                // Zero-length files get no size text. Others show KB formatted with the report
                // size format and unit.
                if (FInfo.Length > 0)
                {
                    decimal Bytes = FInfo.Length;
                    decimal KB = Bytes / 1024;

                    taskItems[_index].SetFileSize(KB.ToString(EnvironmentVariables.ReportFileSizeFormat) + EnvironmentVariables.ReportFileSizeUnit);
                }
            }
            catch (Exception ex)
            {
                // Failures are logged under General, and the item keeps whatever fields were set
                // before the exception.
                Automation.Common.Log.Write(Automation.Common.Log.Modules.General, Automation.Common.Log.LogTypes.Error, "Unable to seticon for ", string.Empty, ex);
            }
        }

        #endregion

        #endregion

    }
}
