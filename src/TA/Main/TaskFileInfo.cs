/*
 * Holds one task-list row as plain private fields that several accessors share. The properties,
 * the Get and Set methods and the sort-key methods all read or write these same fields, so a value
 * set through one is seen through the others. The constructor fills only the path and the name.
 * Every other text stays null until a caller sets it, and Loaded marks when that has been done.
 * The click count is the only number: it is kept as an int and handed out as text.
 */
namespace TA.Main
{
    /// <summary>
    /// One row of the main window's task list: a file of the selected folder and the details the
    /// list shows for it (filled on the row's first request).
    /// </summary>
    public class TaskFileInfo
    {
        private string filePath;
        private string name;
        private string type;
        private string size;
        private string description;
        private string schedule;
        private string status;
        private string lastRun;
        private string createdAt;
        private string replaySpeed;
        private string triggers;
        private string hotKey;
        private string duration;
        private string serverDetails;
        /// <summary>
        /// Kept as a number; TotalClicks converts it to and from text, and LastExecutionTime
        /// returns it as is.
        /// </summary>
        private int clickCount;
        private object icon;
        private int label;
        /// <summary>
        /// Shared by the Loaded property and SetPropertiesLoaded; it is never set by the class
        /// itself.
        /// </summary>
        private bool loaded;
        private bool modified;
        private bool isChecked;
        private bool isItemDeleted;

        /// <summary>
        /// A row for the file at path, named by its file name.
        /// </summary>
        public TaskFileInfo(string path)
        {
            // Only the path and the name are set here. For example, "C:\Tasks\Login.task" gives
            // the name "Login.task", and a path ending in a separator gives an empty name.
            this.filePath = path;
            this.name = System.IO.Path.GetFileName(path);
        }

        #region Properties

        public string Path
        {
            get { return this.filePath; }
            set { this.filePath = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public string Type
        {
            get { return this.type; }
            set { this.type = value; }
        }

        /// <summary>
        /// The repeat mode of the task.
        /// </summary>
        public string Schedule
        {
            get { return this.schedule; }
            set { this.schedule = value; }
        }

        public string Status
        {
            get { return this.status; }
            set { this.status = value; }
        }

        public string LastRun
        {
            get { return this.lastRun; }
            set { this.lastRun = value; }
        }

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public string CreatedAt
        {
            get { return this.createdAt; }
            set { this.createdAt = value; }
        }

        public string Duration
        {
            get { return this.duration; }
            set { this.duration = value; }
        }

        /// <summary>
        /// Text view of clickCount, so the list can show and edit it like the other columns.
        /// </summary>
        public string TotalClicks
        {
            get { return this.clickCount.ToString(); }
            // int.TryParse writes 0 when it fails. So "12" stores 12, but "" or "12 clicks" stores
            // 0, and the getter then returns "0" rather than the rejected text.
            set { int.TryParse(value, out this.clickCount); }
        }

        public string Size
        {
            get { return this.size; }
            set { this.size = value; }
        }

        public string ReplaySpeed
        {
            get { return this.replaySpeed; }
            set { this.replaySpeed = value; }
        }

        public string HotKey
        {
            get { return this.hotKey; }
            set { this.hotKey = value; }
        }

        /// <summary>
        /// The schedules and triggers that run the task.
        /// </summary>
        public string Triggers
        {
            get { return this.triggers; }
            set { this.triggers = value; }
        }

        public string ServerDetails
        {
            get { return this.serverDetails; }
            set { this.serverDetails = value; }
        }

        /// <summary>
        /// True once the row's details were read from its file.
        /// </summary>
        public bool Loaded
        {
            get { return this.loaded; }
            set { this.loaded = value; }
        }

        /// <summary>
        /// True when the file could not be read as what its extension says.
        /// </summary>
        public bool Invalid { get; set; }

        #endregion Properties

        #region Getters

        /// <summary>
        /// These four getters all return the same filePath that the Path property returns.
        /// </summary>
        public string GetFilePath()
        {
            return this.filePath;
        }

        public string GetPath()
        {
            return this.filePath;
        }

        public string FilePath()
        {
            return this.filePath;
        }

        public string GetFileInfo()
        {
            return this.filePath;
        }

        public string GetName()
        {
            return this.name;
        }

        public string GetNameOfFile()
        {
            return this.name;
        }

        /// <summary>
        /// Returned exactly as SetIcon stored it, so a caller must check whether it holds a path or
        /// an index.
        /// </summary>
        public object GetIcon()
        {
            return this.icon;
        }

        #endregion Getters

        #region Setters

        /// <summary>
        /// SetFilePath and SetFileInfo both replace filePath only. The name set by the constructor
        /// stays as it was, so a renamed file needs SetName (or one of its aliases) as well.
        /// </summary>
        public void SetFilePath(string value)
        {
            this.filePath = value;
        }

        public void SetFileInfo(string value)
        {
            this.filePath = value;
        }

        public void SetName(string value)
        {
            this.name = value;
        }

        public void SetNameOfFile(string value)
        {
            this.name = value;
        }

        public void SetFileName(string value)
        {
            this.name = value;
        }

        /// <summary>
        /// SetLength and SetFileSize write the same size field that Size reads.
        /// </summary>
        public void SetLength(string value)
        {
            this.size = value;
        }

        public void SetFileSize(string value)
        {
            this.size = value;
        }

        /// <summary>
        /// Writes type, which both Type and TesterName return.
        /// </summary>
        public void SetSortType(string value)
        {
            this.type = value;
        }

        public void SetDescription(string value)
        {
            this.description = value;
        }

        /// <summary>
        /// This is the setter behind the Schedule property; SetSchedule writes a different field.
        /// </summary>
        public void SetRepeatMode(string value)
        {
            this.schedule = value;
        }

        public void SetStatus(string value)
        {
            this.status = value;
        }

        public void SetLastRunTime(string value)
        {
            this.lastRun = value;
        }

        public void SetCreatedAt(string value)
        {
            this.createdAt = value;
        }

        public void SetReplaySpeed(string value)
        {
            this.replaySpeed = value;
        }

        /// <summary>
        /// Writes triggers, which the Triggers property and Importance read, not the Schedule
        /// property.
        /// </summary>
        public void SetSchedule(string value)
        {
            this.triggers = value;
        }

        /// <summary>
        /// Writes duration, which the Duration property and ExecutionCompeleteCount read.
        /// </summary>
        public void SetExtraInfo(string value)
        {
            this.duration = value;
        }

        /// <summary>
        /// Writes serverDetails, which the ServerDetails property and Region read.
        /// </summary>
        public void SetNotes(string value)
        {
            this.serverDetails = value;
        }

        public void SetClickCount(int value)
        {
            this.clickCount = value;
        }

        /// <summary>
        /// The row's picture: a picture path, or an index in the list's large icons.
        /// </summary>
        public void SetIcon(object value)
        {
            this.icon = value;
        }

        /// <summary>
        /// The index of the row's picture in the list's images.
        /// </summary>
        public void SetLabel(int value)
        {
            this.label = value;
        }

        public void SetPropertiesLoaded(bool value)
        {
            this.loaded = value;
        }

        public void SetModified(bool value)
        {
            this.modified = value;
        }

        public void SetChecked(bool value)
        {
            this.isChecked = value;
        }

        public void SetIsItemDeleted(bool value)
        {
            this.isItemDeleted = value;
        }

        #endregion Setters

        #region Sort keys

        /// <summary>
        /// Each key below returns one stored field unchanged. FileName returns the name, TesterName
        /// the type, ThreadCount the creation text, RepetitionCount the schedule, Label the replay
        /// speed, and LastExecutionTimeFilterVersion the last run. LoadTestTagFilter returns the
        /// hot key, Importance the triggers, TaskStatus the status, ExecutionCompeleteCount the
        /// duration and Region the server details. Any key other than the last is null until its
        /// field is set.
        /// </summary>
        public string FileName()
        {
            return this.name;
        }

        public string TesterName()
        {
            return this.type;
        }

        public string ThreadCount()
        {
            return this.createdAt;
        }

        public string RepetitionCount()
        {
            return this.schedule;
        }

        public string Label()
        {
            return this.replaySpeed;
        }

        public string LastExecutionTimeFilterVersion()
        {
            return this.lastRun;
        }

        public string LoadTestTagFilter()
        {
            return this.hotKey;
        }

        public string Importance()
        {
            return this.triggers;
        }

        public string TaskStatus()
        {
            return this.status;
        }

        public string ExecutionCompeleteCount()
        {
            return this.duration;
        }

        public string Region()
        {
            return this.serverDetails;
        }

        /// <summary>
        /// Returns the int rather than the text, so comparing two rows is numeric: 9 orders before
        /// 10. Compared as the text from TotalClicks, "10" would order before "9".
        /// </summary>
        public int LastExecutionTime()
        {
            return this.clickCount;
        }

        #endregion Sort keys
    }
}
