/*
 * Holds one task's display and run settings as a flat record, filling it from whichever store
 * matches the file's extension and writing it back the same way. LoadFile picks a reader by
 * extension: a task file is opened through Task and its Properties copied, some extensions read a
 * TA.Main.Property store entry, one reads a ReportFile, and any other falls back to file system
 * times. SaveRecord does the reverse through the Save helpers, but only while IsTracking is set.
 * LoadFile, SaveRecord and every Load and Save helper first call MemoryAccessor.ValidateKeyBlock
 * with their own number and take one branch or the other on the result. The Get_/Set_ settings
 * methods share the same fields; Load_TaskSettings and Save_Value_To_Task move them to and from a
 * file and record its path for Fill_Properties_Info.
 */
using System;
using System.IO;
using Automation.Core.TaskModel;
using Automation;
using System.Windows.Forms;
using Automation.Common;
using Automation.Core.CommonFiles.Report;
using TA.Main;
using Automation.Core;
using ResourceStrings;
using Startup;
namespace TaskRecording
{
    /// <summary>
    /// An instance is both the record being shown and the carrier passed to SaveRecord,
    /// SaveDeleteMetaData and Fill_Properties_Info. The Save methods read the argument's values,
    /// while the Load methods fill this instance, so the caller must keep track of which object it
    /// is using.
    /// </summary>
    class TaskRecord
    {
	/// <summary>
	/// Holds the Task most recently opened by LoadTaskFile or SaveTaskFile. The settings and
	/// metadata methods open their own local Task objects and leave this field alone.
	/// </summary>
	Automation.Core.TaskModel.ITask task;
	
        int totalObjectUsed;

        int totalMouseClicks;

        int totalKeystrokes;

        int totalCommands;

        int totalClicks;

        /// <summary>
        /// Plain text copied as is between task properties, property entries and report files;
        /// nothing here parses it.
        /// </summary>
        string status;

        /// <summary>
        /// Also serves as the notification item of Get_NotificationItem and Set_NotificationItem,
        /// so changing one changes the other.
        /// </summary>
        string schedule;

        string runDuration;

        /// <summary>
        /// Kept as Int16 because it is copied both ways with task properties and property entries
        /// without any Convert call, unlike RepeatType and PriorityType.
        /// </summary>
        Int16 replaySpeedType;

        /// <summary>
        /// Stored as int, but SaveTaskFile and Save_Value_To_Task narrow it with Convert.ToInt16. A
        /// value outside -32768 to 32767 throws OverflowException there, while property entries
        /// take the int as is.
        /// </summary>
        int repeatType;

        /// <summary>
        /// Text rather than a number; it also backs Get_Repeat_Infinite, so a repeat count and a
        /// repeat duration share this one field.
        /// </summary>
        string repeatTimes;

        /// <summary>
        /// Maps to TimeBetRepsInterval in property entries and is also the time-out value of
        /// Get_Repeat_Time_Out.
        /// </summary>
        string repeatInterval;

        int priorityType;

        int playModeType;

        string lastRunTime;

        string lastModified;

        bool isStealthMode;

        /// <summary>
        /// For report files this is derived from the OnReportDashBoard text and written back to it,
        /// not to any window setting.
        /// </summary>
        bool isRunWithSimilerWindows;

        /// <summary>
        /// Loaded from a property entry's IsUponErrorContinue, but saved to both IsTimeBetReps and
        /// IsUponErrorContinue, so the two entry fields always end up equal after a save from here.
        /// </summary>
        bool isRepeatOnError;

        bool isNumLockOn;

        bool isNotifyEmail;

        bool isCapsLockOn;

        bool isBlockKeystroke;

        string hotKey;

        /// <summary>
        /// Only report files carry a stored size. Property entries and plain files reset it to 0,
        /// and task files take it from their properties.
        /// </summary>
        int fileSize;

        /// <summary>
        /// Holds whatever path the last loader stored. LoadFileInfo and LoadReportFile keep e as
        /// given, LoadPropertyEntry keeps the entry's converted path, and LoadTaskFile leaves it
        /// unchanged. SaveRecord takes the extension from this field.
        /// </summary>
        string relativePath;

        /// <summary>
        /// SaveRecord compares this with the argument's RelativePath and writes nothing when they
        /// are equal.
        /// </summary>
        string trackedPath;

        string email;

        string description;

        string created;

        /// <summary>
        /// False by default, so SaveRecord saves nothing until a caller sets IsTracking to true.
        /// </summary>
        bool isTracking = false;

        int playBrowsers;

        string repeatBrowsers;

        string browserUsedInRecording;

        /// <summary>
        /// The hybrid recorder marker is kept as text and copied without parsing in either
        /// direction.
        /// </summary>
        string isHybridSmartRecorder;

        /// <summary>
        /// Every new TaskRecord calls Bootstrapper.Initialize, including the one LoadPropertyEntry
        /// creates internally on each call.
        /// </summary>
        public TaskRecord()
        {
            Bootstrapper.Initialize();
        }

        public int TotalObjectUsed
        {
            get { return this.totalObjectUsed; }
            set { this.totalObjectUsed = value; }
        }

        public int TotalMouseClicks
        {
            get { return this.totalMouseClicks; }
            set { this.totalMouseClicks = value; }
        }

        public int TotalKeystrokes
        {
            get { return this.totalKeystrokes; }
            set { this.totalKeystrokes = value; }
        }

        public int TotalCommands
        {
            get { return this.totalCommands; }
            set { this.totalCommands = value; }
        }

        public int TotalClicks
        {
            get { return this.totalClicks; }
            set { this.totalClicks = value; }
        }

        public string Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        public string Schedule
        {
            get { return this.schedule; }
            set { this.schedule = value; }
        }

        public string RunDuration
        {
            get { return this.runDuration; }
            set { this.runDuration = value; }
        }

        public Int16 ReplaySpeedType
        {
            get { return this.replaySpeedType; }
            set { this.replaySpeedType = value; }
        }

        public int RepeatType
        {
            get { return this.repeatType; }
            set { this.repeatType = value; }
        }

        public string RepeatTimes
        {
            get { return this.repeatTimes; }
            set { this.repeatTimes = value; }
        }

        public string RepeatInterval
        {
            get { return this.repeatInterval; }
            set { this.repeatInterval = value; }
        }

        public int PriorityType
        {
            get { return this.priorityType; }
            set { this.priorityType = value; }
        }

        public int PlayModeType
        {
            get { return this.playModeType; }
            set { this.playModeType = value; }
        }

        public string LastRunTime
        {
            get { return this.lastRunTime; }
            set { this.lastRunTime = value; }
        }

        public string LastModified
        {
            get { return this.lastModified; }
            set { this.lastModified = value; }
        }

        public bool IsStealthMode
        {
            get { return this.isStealthMode; }
            set { this.isStealthMode = value; }
        }

        public bool IsRunWithSimilerWindows
        {
            get { return this.isRunWithSimilerWindows; }
            set { this.isRunWithSimilerWindows = value; }
        }

        public bool IsRepeatOnError
        {
            get { return this.isRepeatOnError; }
            set { this.isRepeatOnError = value; }
        }

        public bool IsNumLockOn
        {
            get { return this.isNumLockOn; }
            set { this.isNumLockOn = value; }
        }

        public bool IsNotifyEmail
        {
            get { return this.isNotifyEmail; }
            set { this.isNotifyEmail = value; }
        }

        public bool IsCapsLockOn
        {
            get { return this.isCapsLockOn; }
            set { this.isCapsLockOn = value; }
        }

        public bool IsBlockKeystroke
        {
            get { return this.isBlockKeystroke; }
            set { this.isBlockKeystroke = value; }
        }

        public string HotKey
        {
            get { return this.hotKey; }
            set { this.hotKey = value; }
        }

        public int FileSize
        {
            get { return this.fileSize; }
            set { this.fileSize = value; }
        }

        public string RelativePath
        {
            get { return this.relativePath; }
            set { this.relativePath = value; }
        }

        public string Email
        {
            get { return this.email; }
            set { this.email = value; }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public string Created
        {
            get { return this.created; }
            set { this.created = value; }
        }

        /// <summary>
        /// The path SaveRecord treats as already handled: a record whose RelativePath equals it is
        /// not saved.
        /// </summary>
        public string TrackedPath
        {
            get { return this.trackedPath; }
            set { this.trackedPath = value; }
        }

        /// <summary>
        /// Gates SaveRecord; while false, SaveRecord returns without writing anything.
        /// </summary>
        public bool IsTracking
        {
            get { return this.isTracking; }
            set { this.isTracking = value; }
        }

        public int PlayBrowsers
        {
            get { return this.playBrowsers; }
            set { this.playBrowsers = value; }
        }

        public string RepeatBrowsers
        {
            get { return this.repeatBrowsers; }
            set { this.repeatBrowsers = value; }
        }

        public string BrowserUsedInRecording
        {
            get { return this.browserUsedInRecording; }
            set { this.browserUsedInRecording = value; }
        }

        public string IsHybridSmartRecorder
        {
            get { return this.isHybridSmartRecorder; }
            set { this.isHybridSmartRecorder = value; }
        }


        /// <summary>
        /// Opens e as a Task in EditAndPlayback mode, keeps it in the task field and copies its
        /// Properties into the matching fields. When ValidateKeyBlock(1940) returns true it returns
        /// without changing anything. RelativePath is not touched here.
        /// </summary>
        private void LoadTaskFile(string e)
        {
            if (MemoryAccessor.ValidateKeyBlock(1940))
            {
            }
            else
            {
                // The extension decides the task type: EXT_TASKFILE gives Normal, the text from
                // DecryptStringBlock(209546) gives IEActions, and any other extension gives
                // Interactive. Path.GetExtension includes the leading dot, and == compares
                // case-sensitively.
                if (Path.GetExtension(e).ToString() == EnvironmentVariables.EXT_TASKFILE.ToString())
                    this.task = new Task(e, "", Automation.Core.Shared.Enums.TaskTypes.Normal, Automation.Core.Shared.Enums.TaskOpenModes.EditAndPlayback);
                else if (Path.GetExtension(e).ToString() == MemoryAccessor.DecryptStringBlock(209546).ToString())
                    this.task = new Task(e, "", Automation.Core.Shared.Enums.TaskTypes.IEActions, Automation.Core.Shared.Enums.TaskOpenModes.EditAndPlayback);
                else this.task = new Task(e, "", Automation.Core.Shared.Enums.TaskTypes.Interactive, Automation.Core.Shared.Enums.TaskOpenModes.EditAndPlayback);

                // When the task has no Properties, every field keeps its earlier value, so a
                // reused record can still show another file's data.
                if (this.task.Properties != null)
                {
                    this.TotalObjectUsed = this.task.Properties.TotalObjectUsed;
                    this.TotalMouseClicks = this.task.Properties.TotalMouseClicks;
                    this.TotalKeystrokes = this.task.Properties.TotalKeystrokes;
                    this.TotalCommands = this.task.Properties.TotalCommands;
                    this.TotalClicks = this.task.Properties.TotalClicks;
                    this.Status = this.task.Properties.Status;
                    this.Schedule = this.task.Properties.Schedule;
                    this.RunDuration = this.task.Properties.RunDuration;
                    this.ReplaySpeedType = this.task.Properties.ReplaySpeedType;
                    this.RepeatType = this.task.Properties.RepeatType;
                    this.RepeatTimes = this.task.Properties.RepeatTimes;
                    this.RepeatInterval = this.task.Properties.RepeatInterval;
                    this.PriorityType = this.task.Properties.PriorityType;
                    this.PlayModeType = this.task.Properties.PlayModeType;
                    this.LastRunTime = this.task.Properties.LastRunTime;
                    this.LastModified = this.task.Properties.LastModified;
                    this.IsStealthMode = this.task.Properties.IsStealthMode;
                    this.IsRunWithSimilerWindows = this.task.Properties.IsRunWithSimilerWindows;
                    this.IsRepeatOnError = this.task.Properties.IsRepeatOnError;
                    this.IsNumLockOn = this.task.Properties.IsNumLockOn;
                    this.IsNotifyEmail = this.task.Properties.IsNotifyEMail;
                    this.IsCapsLockOn = this.task.Properties.IsCapsLockOn;
                    this.IsBlockKeystroke = this.task.Properties.IsBlockKeystroke;
                    this.HotKey = this.task.Properties.HotKey;
                    this.FileSize = this.task.Properties.FileSize;
                    this.Email = this.task.Properties.Email;
                    this.Description = this.task.Properties.Description;
                    this.Created = this.task.Properties.Created;
                    this.PlayBrowsers = this.task.Properties.PlayBrowsers;
                    this.RepeatBrowsers = this.task.Properties.RepeatBrowsers;
                    this.BrowserUsedInRecording = this.task.Properties.BrowserUsedInRecording;
                    this.IsHybridSmartRecorder = this.task.Properties.IsHybridSmartRecorder; 
                }
            }
        }

        /// <summary>
        /// Fills this record from the property store entry for e. The TaskRecord it creates and
        /// returns carries only what its constructor sets, and LoadFile ignores the return value,
        /// so the fields of this instance are the real result. Does nothing when
        /// ValidateKeyBlock(1944) returns true.
        /// </summary>
        private TaskRecord LoadPropertyEntry(string e)
        {
            TaskRecord record = null;
            TA.Main.Property property  = null;
            if (MemoryAccessor.ValidateKeyBlock(1944))
            {
            }
            else
            {
                record = new TaskRecord();

                // The key is ConvertToRelativePath(e), the same conversion SavePropertyEntry and
                // the settings methods use, so all of them reach one entry for a given file.
                property = TA.Main.Property.LoadEntry(Automation.Common.Routines.ConvertToRelativePath(e), false);

                if (property != null)
                {
                    this.RelativePath = property.RelatvitePath;
                    this.IsNotifyEmail = property.IsSendEmail;
                    this.Email = property.Email;
                    this.IsRepeatOnError = property.IsUponErrorContinue;
                    this.LastRunTime = property.LastRunTime;
                    this.RepeatType = property.RepeatMode;
                    this.RepeatTimes = property.RepeatTimes;
                    this.Status = property.Status;
                    this.RepeatInterval = property.TimeBetRepsInterval;
                    this.ReplaySpeedType = property.ReplaySpeed;
                    this.Description = property.Description;
                    this.Schedule = property.Schedule;
                    // Counters the entry does not supply are reset so nothing carries over from an
                    // earlier load. The keystroke, mouse-click and click totals are then set from
                    // the entry further down, by writing the fields directly.
                    this.TotalObjectUsed = 0;
                    this.TotalMouseClicks = 0;
                    this.TotalKeystrokes = 0;
                    this.TotalCommands = 0;
                    this.TotalClicks = 0;
                    this.RunDuration = "";
                    this.PriorityType = 0;
                    this.PlayModeType = 0;
                    this.LastModified = "";
                    this.IsStealthMode = false;
                    this.IsRunWithSimilerWindows = property.IsRunWithSimilarWindow;
                    this.IsRepeatOnError = property.IsUponErrorContinue;
                    this.IsNumLockOn = false;
                    this.IsCapsLockOn = false;
                    this.IsBlockKeystroke = false;
                    this.HotKey = "";
                    this.FileSize = 0;
                    this.Created = property.CreateAt;
                    // Writing the backing fields instead of the properties has the same effect,
                    // since the properties only get and set.
                    this.totalKeystrokes = property.TotalKeyStrock;
                    this.totalMouseClicks = property.TotalMouseClick;
                    this.totalClicks = property.TotalClick;
                    this.PlayBrowsers = property.PlayBrowsers;
                    this.RepeatBrowsers = property.RepeatBrowsers;
                    this.BrowserUsedInRecording = property.BrowserUsedInRecording;
                }
                else
                {
                    // No entry exists. RelativePath takes the fresh record's value, which nothing
                    // has set, so it becomes null. Every other field is reset to empty or zero, so
                    // the record shows a blank entry rather than the previous file's values.
                    this.RelativePath = record.RelativePath;
                    this.IsNotifyEmail = false;
                    this.Email = "";
                    this.IsRepeatOnError = false;
                    this.LastRunTime = "";
                    this.RepeatType = 0;
                    this.RepeatTimes = "";
                    this.Status = "";
                    this.RepeatInterval = "";
                    this.ReplaySpeedType = 0;
                    this.Description = "";
                    this.Schedule = "";
                    this.TotalObjectUsed = 0;
                    this.TotalMouseClicks = 0;
                    this.TotalKeystrokes = 0;
                    this.TotalCommands = 0;
                    this.TotalClicks = 0;
                    this.RunDuration = "";
                    this.PriorityType = 0;
                    this.PlayModeType = 0;
                    this.LastModified = "";
                    this.IsStealthMode = false;
                    this.IsRunWithSimilerWindows = false;
                    this.IsRepeatOnError = false;
                    this.IsNumLockOn = false;
                    this.IsCapsLockOn = false;
                    this.IsBlockKeystroke = false;
                    this.HotKey = "";
                    this.FileSize = 0;
                    this.Created = "";
                    this.totalKeystrokes = 0;
                    this.totalMouseClicks = 0;
                    this.totalClicks = 0;
                    this.PlayBrowsers = 0;
                    this.RepeatBrowsers = "";
                    this.BrowserUsedInRecording = "";
                    this.IsHybridSmartRecorder = "";
                    // Returning here skips the hybrid flag assignment after the if/else, which
                    // this branch has already set to empty.
                    return record;
                }
            }
            // On the found-entry path, the hybrid recorder flag is copied here, after the if/else
            // rather than inside it.
            this.IsHybridSmartRecorder = property.IsHybridSmartRecorder;
            return record;
        }

        /// <summary>
        /// Fallback for extensions LoadFile does not recognise: only file system times are
        /// available, so every setting is reset. Does nothing when ValidateKeyBlock(1948) returns
        /// true. BrowserUsedInRecording and IsHybridSmartRecorder are not reset and keep their
        /// earlier values.
        /// </summary>
        private void LoadFileInfo(string e)
        {
            if (MemoryAccessor.ValidateKeyBlock(1948))
            {
            }
            else
            {
                FileInfo fileInfo = new FileInfo(e);
                this.Description = "";
                this.Status = "";
                // DateTime.ToString() formats with the current culture, so the same file can show
                // different text on machines with different regional settings.
                this.Created = fileInfo.CreationTime.ToString();
                this.LastRunTime = "";
                this.Schedule = "";
                this.RepeatType = 0;
                this.Status = "";
                // LastModified takes the last access time, not the last write time that
                // SaveTaskFile uses.
                this.LastModified = fileInfo.LastAccessTime.ToString();
                this.IsNotifyEmail = false;
                this.FileSize = 0;
                this.Email = "";
                // Stored unconverted, unlike the relative path a property entry supplies.
                this.RelativePath = e;
                this.IsRepeatOnError = false;
                this.RepeatTimes = "";
                this.RepeatInterval = "";
                this.ReplaySpeedType = 0;
                this.TotalObjectUsed = 0;
                this.TotalMouseClicks = 0;
                this.TotalKeystrokes = 0;
                this.TotalCommands = 0;
                this.TotalClicks = 0;
                this.RunDuration = "";
                this.PriorityType = 0;
                this.PlayModeType = 0;
                this.IsStealthMode = false;
                this.IsRunWithSimilerWindows = false;
                this.IsNumLockOn = false;
                this.IsCapsLockOn = false;
                this.IsBlockKeystroke = false;
                this.HotKey = "";
                this.PlayBrowsers = 0;
                this.RepeatBrowsers = "";
            }
        }

        /// <summary>
        /// Reads the header of a report file into this record and closes the report afterwards.
        /// Does nothing when ValidateKeyBlock(1952) returns true.
        /// </summary>
        private void LoadReportFile(string e)
        {
            if (MemoryAccessor.ValidateKeyBlock(1952))
            {
            }
            else
            {
                // Constructed outside the try, so an exception while opening propagates to the
                // caller and Close is not reached. Once the report exists, the finally closes it
                // on every path.
                ReportFile report = new ReportFile(e);
                // Every exception inside is swallowed. Fields assigned before the failing step
                // keep their new values and later ones keep their old values. Example: a FileSize
                // of "12x" makes Convert.ToInt32 throw, so Email, RelativePath and everything
                // after them stay as they were.
                try
                {
                    if (report.Properties != null)
                    {
                        this.Description = report.Properties.Description;
                        this.Status = report.Properties.Status;
                        this.Created = report.Properties.Created;
                        if (string.IsNullOrEmpty(report.Properties.LastRunTime))
                            this.LastRunTime = "";
                        else
                            this.LastRunTime = report.Properties.LastRunTime;
                        this.Schedule = report.Properties.Schedule;
                        this.RepeatType = 0;
                        this.Status = report.Properties.Status;
                        this.LastRunTime = report.Properties.LastRunTime;
                        this.LastModified = report.Properties.LastModified;
                        // SaveReportFile writes this field from IsNotifyEmail.ToString().
                        if (report.Properties.IsNotifyEmail.ToLower().Equals(bool.TrueString.ToLower()))
                            this.IsNotifyEmail = true;
                        else
                            this.IsNotifyEmail = false;
                        // Empty text gives 0. Non-empty text must parse as an Int32, so "2048"
                        // gives 2048; otherwise the exception ends the load through the catch
                        // below.
                        if (report.Properties.FileSize.Length > 0)
                            this.FileSize = Convert.ToInt32(report.Properties.FileSize);
                        else
                            this.FileSize = 0;
                        this.Email = report.Properties.Email;
                        this.RelativePath = e;
                        this.IsRepeatOnError = false;
                        this.RepeatTimes = "";
                        this.RepeatInterval = "";
                        this.ReplaySpeedType = 0;
                        this.TotalObjectUsed = 0;
                        this.TotalMouseClicks = 0;
                        this.TotalKeystrokes = 0;
                        this.TotalCommands = 0;
                        this.TotalClicks = 0;
                        this.RunDuration = "";
                        this.PriorityType = 0;
                        this.PlayModeType = 0;
                        this.PlayBrowsers = 0;
                        this.RepeatBrowsers = "";
                        this.IsStealthMode = false;
                        // The lower-cased OnReportDashBoard text is compared with the string
                        // DecryptStringBlock(209560) returns. A match sets IsRunWithSimilerWindows
                        // to false and anything else sets it to true. SaveReportFile writes this
                        // field as IsRunWithSimilerWindows.ToString().
                        if (report.Properties.OnReportDashBoard.ToLower().Equals(MemoryAccessor.DecryptStringBlock(209560)))
                            this.IsRunWithSimilerWindows = false;
                        else
                            this.IsRunWithSimilerWindows = true;
                        this.IsNumLockOn = false;
                        this.IsCapsLockOn = false;
                        this.IsBlockKeystroke = false;
                        this.HotKey = "";
                    }
                }
                catch
                { }
                finally
                {
                    report.Close();
                }
            }
        }

        /// <summary>
        /// The public way to fill the record from a path. It does nothing unless
        /// ValidateKeyBlock(1956) returns true, and then dispatches on the extension as
        /// Path.GetExtension returns it, dot included, compared case-sensitively.
        /// </summary>
        public void LoadFile(string e)
        {
            if (MemoryAccessor.ValidateKeyBlock(1956))
            {
                // Checking EXT_TASKFILE first sends task files straight to LoadTaskFile without
                // evaluating any DecryptStringBlock call.
                if (Path.GetExtension(e) == EnvironmentVariables.EXT_TASKFILE)
                {
                    this.LoadTaskFile(e);
                }
                else
                {
                    string extension = Path.GetExtension(e);
                    // Two more extensions also go to LoadTaskFile, which picks the task type by
                    // its own comparisons. After that, three extensions go to LoadPropertyEntry,
                    // one goes to LoadReportFile, and any other goes to LoadFileInfo.
                    if (extension == MemoryAccessor.DecryptStringBlock(209574) || extension == MemoryAccessor.DecryptStringBlock(209588))
                        this.LoadTaskFile(e);
                    else if (extension == MemoryAccessor.DecryptStringBlock(209602) || extension == MemoryAccessor.DecryptStringBlock(209612) || extension == MemoryAccessor.DecryptStringBlock(209624))
                        this.LoadPropertyEntry(e);
                    else if (extension == MemoryAccessor.DecryptStringBlock(209636))
                        this.LoadReportFile(e);
                    else
                        this.LoadFileInfo(e);
                }
            }
        }

        /// <summary>
        /// Writes e's editable settings into the task file at e.RelativePath, opened with the same
        /// extension-to-type choice as LoadTaskFile. Runs only when ValidateKeyBlock(1960) returns
        /// true. Counters, FileSize, Created, LastModified, BrowserUsedInRecording and
        /// IsHybridSmartRecorder are not written.
        /// </summary>
        private void SaveTaskFile(TaskRecord e)
        {
            if (MemoryAccessor.ValidateKeyBlock(1960))
            {
                if (Path.GetExtension(e.RelativePath).ToString() == EnvironmentVariables.EXT_TASKFILE.ToString())
                    this.task = new Task(e.RelativePath, "", Automation.Core.Shared.Enums.TaskTypes.Normal, Automation.Core.Shared.Enums.TaskOpenModes.EditAndPlayback);
                else if (Path.GetExtension(e.RelativePath).ToString() == MemoryAccessor.DecryptStringBlock(209650).ToString())
                    this.task = new Task(e.RelativePath, "", Automation.Core.Shared.Enums.TaskTypes.IEActions, Automation.Core.Shared.Enums.TaskOpenModes.EditAndPlayback);
                else this.task = new Task(e.RelativePath, "", Automation.Core.Shared.Enums.TaskTypes.Interactive, Automation.Core.Shared.Enums.TaskOpenModes.EditAndPlayback);


                this.task.Properties.Status = e.Status;
                this.task.Properties.RunDuration = e.RunDuration;
                // Convert.ToInt16 throws OverflowException for an int outside -32768 to 32767. An
                // out-of-range PriorityType, RepeatType or PlayModeType therefore stops the method
                // before SaveProperties runs, and nothing is written.
                this.task.Properties.PriorityType = Convert.ToInt16(e.PriorityType);
                this.task.Properties.LastRunTime = e.LastRunTime;
                this.task.Properties.IsRunWithSimilerWindows = e.IsRunWithSimilerWindows;
                this.task.Properties.Description = e.Description;
                this.task.Properties.IsNotifyEMail = e.IsNotifyEmail;
                this.task.Properties.Schedule = e.Schedule;
                this.task.Properties.ReplaySpeedType = e.ReplaySpeedType;
                this.task.Properties.RepeatType = Convert.ToInt16(e.RepeatType);
                this.task.Properties.RepeatTimes = e.RepeatTimes;
                this.task.Properties.RepeatInterval = e.RepeatInterval;
                this.task.Properties.PlayModeType = Convert.ToInt16(e.PlayModeType);
                this.task.Properties.IsStealthMode = e.IsStealthMode;
                this.task.Properties.IsRepeatOnError = e.IsRepeatOnError;
                this.task.Properties.IsNumLockOn = e.IsNumLockOn;
                this.task.Properties.IsCapsLockOn = e.IsCapsLockOn;
                this.task.Properties.IsBlockKeystroke = e.IsBlockKeystroke;
                this.task.Properties.HotKey = e.HotKey;
                this.task.Properties.Email = e.Email;
                this.task.Properties.PlayBrowsers = e.PlayBrowsers;
                this.task.Properties.RepeatBrowsers = e.RepeatBrowsers;
                // Every property must be assigned before this call; values set on Properties
                // afterwards are not part of this save.
                this.task.SaveProperties();
                // Read after SaveProperties returns, and stored on this record rather than on e.
                this.LastModified = File.GetLastWriteTime(e.RelativePath).ToString();
            }
        }

        /// <summary>
        /// Creates or updates the property store entry for e.RelativePath from e's values. Runs
        /// only when ValidateKeyBlock(1964) returns true.
        /// </summary>
        private void SavePropertyEntry(TaskRecord e)
        {
            if (MemoryAccessor.ValidateKeyBlock(1964))
            {
                // Looked up with false as the second argument; the null case is handled below by
                // building a new entry.
                TA.Main.Property property = TA.Main.Property.LoadEntry(Automation.Common.Routines.ConvertToRelativePath(e.RelativePath), false);
                if (property == null)
                {
                    // A new entry gets its key set explicitly and is written with SaveEntry, keyed
                    // by the same relative path LoadPropertyEntry reads.
                    property = new TA.Main.Property();
                    property.RelatvitePath = Automation.Common.Routines.ConvertToRelativePath(e.RelativePath);
                    property.LastRunTime = e.LastRunTime;
                    property.Status = e.Status;
                    property.Description = e.Description;
                    property.IsSendEmail = e.IsNotifyEmail;
                    property.Email = e.Email;
                    // Both IsTimeBetReps and IsUponErrorContinue take IsRepeatOnError.
                    // LoadPropertyEntry reads back only IsUponErrorContinue.
                    property.IsTimeBetReps = e.IsRepeatOnError;
                    property.IsUponErrorContinue = e.IsRepeatOnError;
                    property.IsRunWithSimilarWindow = e.IsRunWithSimilerWindows;
                    property.RepeatMode = e.RepeatType;
                    property.RepeatTimes = e.RepeatTimes;
                    property.TimeBetRepsInterval = e.RepeatInterval;
                    property.ReplaySpeed = e.ReplaySpeedType;
                    // The counters are narrowed to Int16. Example: a TotalClicks of 40000 throws
                    // OverflowException, and the entry is neither created nor saved.
                    property.TotalClick = Convert.ToInt16(e.TotalClicks);
                    property.TotalMouseClick = Convert.ToInt16(e.totalMouseClicks);
                    property.TotalObjects = Convert.ToInt16(e.totalObjectUsed);
                    property.TotalKeyStrock = Convert.ToInt16(e.TotalKeystrokes);
                    property.CreateAt = e.Created;
                    property.PlayBrowsers = e.PlayBrowsers;
                    property.BrowserUsedInRecording = e.BrowserUsedInRecording;
                    property.RepeatBrowsers = e.RepeatBrowsers;
                    property.IsHybridSmartRecorder = e.IsHybridSmartRecorder;
                    property.SaveEntry(Automation.Common.Routines.ConvertToRelativePath(e.RelativePath));
                }
                else
                {
                    // The existing entry gets the same assignments as a new one, and is written
                    // with UpdateEntry instead of SaveEntry.
                    property.RelatvitePath = Automation.Common.Routines.ConvertToRelativePath(e.RelativePath);
                    property.LastRunTime = e.LastRunTime;
                    property.Status = e.Status;
                    property.Description = e.Description;
                    property.IsSendEmail = e.IsNotifyEmail;
                    property.Email = e.Email;
                    property.IsTimeBetReps = e.IsRepeatOnError;
                    property.IsUponErrorContinue = e.IsRepeatOnError;
                    property.IsRunWithSimilarWindow = e.IsRunWithSimilerWindows;
                    property.RepeatMode = e.RepeatType;
                    property.RepeatTimes = e.RepeatTimes;
                    property.TimeBetRepsInterval = e.RepeatInterval;
                    property.ReplaySpeed = e.ReplaySpeedType;
                    property.TotalClick = Convert.ToInt16(e.TotalClicks);
                    property.TotalMouseClick = Convert.ToInt16(e.totalMouseClicks);
                    property.TotalKeyStrock = Convert.ToInt16(e.TotalKeystrokes);
                    property.TotalObjects = Convert.ToInt16(e.totalObjectUsed);
                    property.CreateAt = e.Created;
                    property.PlayBrowsers = e.PlayBrowsers;
                    property.BrowserUsedInRecording = e.BrowserUsedInRecording;
                    property.RepeatBrowsers = e.RepeatBrowsers;
                    property.IsHybridSmartRecorder = e.IsHybridSmartRecorder;
                    property.UpdateEntry();
                }
            }
        }

        /// <summary>
        /// Writes e's report header fields into the report at e.RelativePath. Runs only when
        /// ValidateKeyBlock(1968) returns true. Any exception during the writes or the Save is
        /// swallowed, and the report is always closed.
        /// </summary>
        private void SaveReportFile(TaskRecord e)
        {
            if (MemoryAccessor.ValidateKeyBlock(1968))
            {
                ReportFile report = new ReportFile(e.RelativePath);
                try
                {
                    report.Properties.Status = e.Status;
                    report.Properties.Schedule = e.Schedule;
                    report.Properties.LastRunTime = e.LastRunTime;
                    report.Properties.LastModified = e.LastModified;
                    // bool.ToString() gives "True" or "False". LoadReportFile compares it
                    // case-insensitively with bool.TrueString, so the value reads back unchanged.
                    report.Properties.IsNotifyEmail = e.IsNotifyEmail.ToString();
                    // Int32.ToString() keeps the size as digits that Convert.ToInt32 in
                    // LoadReportFile parses back, e.g. 2048 becomes "2048".
                    report.Properties.FileSize = e.FileSize.ToString();
                    report.Properties.Email = e.Email;
                    report.Properties.Description = e.Description;
                    report.Properties.Created = e.Created;
                    // A bool stored as text in OnReportDashBoard; LoadReportFile turns it back
                    // into IsRunWithSimilerWindows through its own string comparison.
                    report.Properties.OnReportDashBoard = e.IsRunWithSimilerWindows.ToString();
                    report.Save();
                }
                catch { }
                finally
                {
                    report.Close();
                }
           
            }
        }

        /// <summary>
        /// Saves e through the helper matching this record's extension. This happens only when
        /// ValidateKeyBlock(1972) returns false, IsTracking is true and TrackedPath differs from
        /// e.RelativePath. Each helper then checks ValidateKeyBlock again with its own number and
        /// writes only when that returns true.
        /// </summary>
        public void SaveRecord(TaskRecord e)
        {
            if (MemoryAccessor.ValidateKeyBlock(1972))
            {
            }
            else
            {
                if (this.isTracking)
                {
                    // A record whose path equals TrackedPath is skipped entirely.
                    if (this.trackedPath != e.RelativePath)
                    {
                        // The extension comes from this record's relativePath, while the data and
                        // the target path come from e. An extension with no branch below saves
                        // nothing, because plain files read by LoadFileInfo have no save
                        // counterpart.
                        string extension = Path.GetExtension(this.relativePath);
                        if (extension == EnvironmentVariables.EXT_TASKFILE)
                            this.SaveTaskFile(e);
                        else if (extension == MemoryAccessor.DecryptStringBlock(209664) || extension == MemoryAccessor.DecryptStringBlock(209678))
                            this.SaveTaskFile(e);
                        else if (extension == MemoryAccessor.DecryptStringBlock(209692) || extension == MemoryAccessor.DecryptStringBlock(209704) || extension == MemoryAccessor.DecryptStringBlock(209714))
                            this.SavePropertyEntry(e);
                        else if (extension == MemoryAccessor.DecryptStringBlock(209726))
                            this.SaveReportFile(e);
                    }
                }
            }
        }

        /// <summary>
        /// Set by the Set_ methods' callers when a setting differs from the stored one;
        /// HasValue_Changed reports it so that a tab saves only when something changed.
        /// </summary>
        bool isNewTaskSettings = false;

        /// <summary>
        /// The file Load_TaskSettings read or Save_Value_To_Task wrote; Fill_Properties_Info
        /// reloads from it.
        /// </summary>
        string settingsFilePath;

        /// <summary>
        /// Set only by Load_TaskSettings: the task's StepPause for task files and an empty string
        /// otherwise. There is no setter, and Save_Value_To_Task does not write it.
        /// </summary>
        string stepPause;

        bool removeExtensionOnDeleteStatus;

        bool removeStatement;

        bool isClearDeleteMetaData;

        bool isInformationMsg;

        bool isPlayBeginMsg;

        /// <summary>
        /// The play-begin message flag that SaveDeleteMetaData writes.
        /// </summary>
        public bool RemoveExtensionOnDeleteStatus
        {
            get { return this.removeExtensionOnDeleteStatus; }
            set { this.removeExtensionOnDeleteStatus = value; }
        }

        /// <summary>
        /// The information message flag that SaveDeleteMetaData writes.
        /// </summary>
        public bool RemoveStatement
        {
            get { return this.removeStatement; }
            set { this.removeStatement = value; }
        }

        /// <summary>
        /// SaveDeleteMetaData writes the message flags only while this is true.
        /// </summary>
        public bool IsClearDeleteMetaData
        {
            get { return this.isClearDeleteMetaData; }
            set { this.isClearDeleteMetaData = value; }
        }

        /// <summary>
        /// The information message flag as ReadMetaData last read it.
        /// </summary>
        public bool ISINFORMATIONMSG
        {
            get { return this.isInformationMsg; }
        }

        /// <summary>
        /// The play-begin message flag as ReadMetaData last read it.
        /// </summary>
        public bool ISPLAYBEGINMSG
        {
            get { return this.isPlayBeginMsg; }
        }

        /// <summary>
        /// Nothing in this class clears the flag. Load_TaskSettings and Save_Value_To_Task leave it
        /// as it is, so a caller must pass false after saving for HasValue_Changed to report false
        /// again.
        /// </summary>
        public void SetNew_Task_Settings(bool e)
        {
            this.isNewTaskSettings = e;
        }

        public bool HasValue_Changed()
        {
            return this.isNewTaskSettings;
        }

        // The repeat, speed and notification tabs keep their settings in the same fields as
        // LoadFile and SaveRecord, so every view of the task shows one value: repeat type,
        // count or duration (RepeatTimes), time-out (RepeatInterval), continue on error
        // (IsRepeatOnError), busy option (ReplaySpeedType), notify flag, address and the first
        // schedule item (Schedule). The browser pair reads what LoadFile filled.
        public int Get_Repeat_Type()
        {
            return this.repeatType;
        }

        public void Set_Repeat_Type(int e)
        {
            this.repeatType = e;
        }

        public string Get_Repeat_Infinite()
        {
            return this.repeatTimes;
        }

        public void Set_Repeat_Infinite(string e)
        {
            this.repeatTimes = e;
        }

        public string Get_Repeat_Time_Out()
        {
            return this.repeatInterval;
        }

        public void Set_Repeat_Time_Out(string e)
        {
            this.repeatInterval = e;
        }

        public bool Get_Repeat_Taskist_Save()
        {
            return this.isRepeatOnError;
        }

        public void Set_Repeat_Taskist_Save(bool e)
        {
            this.isRepeatOnError = e;
        }

        public Int16 Get_Template_BusyOption()
        {
            return this.replaySpeedType;
        }

        public void Set_Template_BusyOption(Int16 e)
        {
            this.replaySpeedType = e;
        }

        /// <summary>
        /// Null until Load_TaskSettings has run on this instance.
        /// </summary>
        public string Get_Step_Pause()
        {
            return this.stepPause;
        }

        public bool Get_NotificationOption()
        {
            return this.isNotifyEmail;
        }

        public void Set_NotificationOption(bool e)
        {
            this.isNotifyEmail = e;
        }

        public string Get_NotificationAddress()
        {
            return this.email;
        }

        public void Set_NotificationAddress(string e)
        {
            this.email = e;
        }

        public string Get_NotificationItem()
        {
            return this.schedule;
        }

        public void Set_NotificationItem(string e)
        {
            this.schedule = e;
        }

        /// <summary>
        /// Reports the value that LoadFile or SaveRecord's caller last placed here.
        /// Load_TaskSettings does not refresh it.
        /// </summary>
        public int Get_Browser_Enabled()
        {
            return this.playBrowsers;
        }

        public string Get_Browser_Values()
        {
            return this.repeatBrowsers;
        }

        /// <summary>
        /// Reads the settings of the Get_ methods: from the task's properties for a task file,
        /// otherwise from the file's property store entry. A file with neither gets empty
        /// settings. The changed flag is left as it is.
        /// </summary>
        public void Load_TaskSettings(string e)
        {
            // The path is recorded first, so Fill_Properties_Info uses it even if reading the file
            // below throws.
            this.settingsFilePath = e;
            // The extension is lower-cased here before comparison, while LoadFile and SaveRecord
            // compare it as Path.GetExtension returns it.
            if (Path.GetExtension(e).ToLower() == EnvironmentVariables.EXT_TASKFILE)
            {
                // The task is opened ReadOnly. Missing Properties are replaced by a fresh
                // TaskProperties, so the fields get its default values instead of keeping old
                // ones.
                TaskProperties properties = new Task(e, Automation.Core.Shared.Enums.TaskOpenModes.ReadOnly).Properties;
                if (properties == null)
                    properties = new TaskProperties();
                this.repeatType = properties.RepeatType;
                this.repeatTimes = properties.RepeatTimes;
                this.repeatInterval = properties.RepeatInterval;
                this.isRepeatOnError = properties.IsRepeatOnError;
                this.replaySpeedType = properties.ReplaySpeedType;
                this.stepPause = properties.StepPause;
                this.isNotifyEmail = properties.IsNotifyEMail;
                this.email = properties.Email;
                this.schedule = properties.Schedule;
            }
            else
            {
                // The same lookup key and false argument as LoadPropertyEntry. A missing entry is
                // replaced by a new Property, so its defaults fill the fields.
                TA.Main.Property property = TA.Main.Property.LoadEntry(Automation.Common.Routines.ConvertToRelativePath(e), false);
                if (property == null)
                    property = new TA.Main.Property();
                this.repeatType = property.RepeatMode;
                this.repeatTimes = property.RepeatTimes;
                this.repeatInterval = property.TimeBetRepsInterval;
                this.isRepeatOnError = property.IsUponErrorContinue;
                this.replaySpeedType = property.ReplaySpeed;
                this.stepPause = "";
                this.isNotifyEmail = property.IsSendEmail;
                this.email = property.Email;
                this.schedule = property.Schedule;
            }
        }

        /// <summary>
        /// Writes the settings of the Set_ methods to the file at e, through the same target as
        /// Load_TaskSettings. A property store entry is created when the file has none; a task
        /// file that cannot be read is left alone.
        /// </summary>
        public void Save_Value_To_Task(string e)
        {
            // Recorded before writing, including when the task branch returns early because the
            // task has no Properties.
            this.settingsFilePath = e;
            if (Path.GetExtension(e).ToLower() == EnvironmentVariables.EXT_TASKFILE)
            {
                // The task is opened in EditAndPlayback mode. When it has no Properties the method
                // returns, leaving the file and the changed flag as they were.
                Task taskFile = new Task(e, Automation.Core.Shared.Enums.TaskOpenModes.EditAndPlayback);
                if (taskFile.Properties == null)
                    return;
                // Convert.ToInt16 throws OverflowException for a repeat type outside -32768 to
                // 32767, and the save then does not happen.
                taskFile.Properties.RepeatType = Convert.ToInt16(this.repeatType);
                taskFile.Properties.RepeatTimes = this.repeatTimes;
                taskFile.Properties.RepeatInterval = this.repeatInterval;
                taskFile.Properties.IsRepeatOnError = this.isRepeatOnError;
                taskFile.Properties.ReplaySpeedType = this.replaySpeedType;
                taskFile.Properties.IsNotifyEMail = this.isNotifyEmail;
                taskFile.Properties.Email = this.email;
                taskFile.Properties.Schedule = this.schedule;
                // Only these eight settings are written. Step pause, counters and browser settings
                // in the task stay as they were.
                taskFile.SaveProperties();
            }
            else
            {
                // Passes true as the second LoadEntry argument, which the summary describes as
                // creating a missing entry. The result goes straight to UpdateEntry with no null
                // check.
                TA.Main.Property property = TA.Main.Property.LoadEntry(Automation.Common.Routines.ConvertToRelativePath(e), true);
                property.RepeatMode = this.repeatType;
                property.RepeatTimes = this.repeatTimes;
                property.TimeBetRepsInterval = this.repeatInterval;
                property.IsUponErrorContinue = this.isRepeatOnError;
                property.ReplaySpeed = this.replaySpeedType;
                property.IsSendEmail = this.isNotifyEmail;
                property.Email = this.email;
                property.Schedule = this.schedule;
                property.UpdateEntry();
            }
        }

        /// <summary>
        /// Refills e's properties (status, times, counters and settings) from the file this
        /// record last loaded or saved settings for.
        /// </summary>
        public void Fill_Properties_Info(TaskRecord e)
        {
            // Fills e, not this record. Because it goes through LoadFile, the
            // ValidateKeyBlock(1956) check and the extension dispatch apply. settingsFilePath must
            // first have been set by Load_TaskSettings or Save_Value_To_Task.
            e.LoadFile(this.settingsFilePath);
        }

        /// <summary>
        /// Reads the task's information and play-begin message flags into ISINFORMATIONMSG and
        /// ISPLAYBEGINMSG; a file that is not a readable task gives false for both.
        /// </summary>
        public void ReadMetaData(string e)
        {
            // The task is opened ReadOnly, so reading the flags never writes to the file.
            TaskProperties properties = new Task(e, Automation.Core.Shared.Enums.TaskOpenModes.ReadOnly).Properties;
            // The && short-circuit returns false before Properties is dereferenced, and both flags
            // are overwritten on every call.
            this.isInformationMsg = properties != null && properties.IsInformationMsg;
            this.isPlayBeginMsg = properties != null && properties.IsPlayBeginMsg;
        }

        /// <summary>
        /// Writes e's RemoveStatement (information message) and RemoveExtensionOnDeleteStatus
        /// (play-begin message) flags into the task at e.RelativePath, when
        /// e.IsClearDeleteMetaData allows it.
        /// </summary>
        public void SaveDeleteMetaData(TaskRecord e)
        {
            // When e does not allow clearing, the method returns before the task file is even
            // opened.
            if (!e.IsClearDeleteMetaData)
                return;
            // The task is opened EditAndPlayback so the flags can be saved. A file without
            // Properties is left unchanged.
            Task taskFile = new Task(e.RelativePath, Automation.Core.Shared.Enums.TaskOpenModes.EditAndPlayback);
            if (taskFile.Properties == null)
                return;
            taskFile.Properties.IsInformationMsg = e.RemoveStatement;
            taskFile.Properties.IsPlayBeginMsg = e.RemoveExtensionOnDeleteStatus;
            taskFile.SaveProperties();
        }
    }
}
