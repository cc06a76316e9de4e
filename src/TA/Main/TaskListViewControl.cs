/*
 * Lists task files and service-communication files from a folder in a details-style list view, and
 * deletes the chosen task file after the user confirms. FillListViewWithItems builds the column
 * headers once through ApplyLayout from an XML settings file. It then opens each matching task
 * read-only and turns its properties into one row, looking up the hotkey through the shared
 * trigger collection in GetHotKeyForTask. Each row keeps its folder in Tag and its file name in
 * Text, and DeleteTask joins the two to find the file to remove, so the list must be filled before
 * deleting. FillServerCommListViewItems fills the same list with plain file details instead.
 */
namespace TA.Main
{
    using Automation.Common;
    using Automation.Core;
    using Automation.Core.Shared.Enums;
    using Automation.Core.TaskModel;
    using Automation.EventWatcherLibrary.Triggers;
    using Formatting;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using TA.CustomControls;

    ///<summary>
    ///Custom List View control to display Task list Page at Main Screen.
    ///</summary>
    public class TaskListViewControl : AAListView
    {
        #region Fields (4)

        private IContainer components;

        /// <summary>
        /// Holds the files found by the last fill call; each fill replaces it.
        /// </summary>
        private FileInfo[] files;

        private int itemHeight;

        /// <summary>
        /// Shared by every GetHotKeyForTask call so hotkey lookups for all rows go through one
        /// collection; both constructors create it.
        /// </summary>
        private TriggerCollection triggerCollection = null;

        #endregion Fields

        #region Constructors (2)

        /// <summary>
        /// Public Constructor for the class.
        /// </summary>
        public TaskListViewControl()
        {
            this.itemHeight = -1;
            InitializeComponent();
            // Only this constructor sets the font, details view, full-row single selection and
            // grid lines; the container constructor leaves them at their defaults.
            this.Font = new Font("Tahoma", 9F);
            this.View = View.Details;
            this.FullRowSelect = true;
            this.MultiSelect = false;
            this.GridLines = true;
            this.triggerCollection = new TriggerCollection();
        }

        /// <summary>
        /// Class Constructor
        /// </summary>
        /// <param name="container"></param>
        public TaskListViewControl(IContainer container)
        {
            this.itemHeight = -1;
            InitializeComponent();
            this.triggerCollection = new TriggerCollection();

            //
            // Required for Windows.Forms Class Composition Designer support
            //
            container.Add(this); 
        }

        #endregion Constructors

        #region Methods

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from a finalizer;
            // the base list view is disposed in both cases.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Initialize Component (OPTIONAL CODE)

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
        }

        #endregion Initialize Component

        #region Public Methods

        /// <summary>
        /// Delete current Task (File) based on selected item.
        /// </summary>
        public void DeleteTask()
        {
            try
            {
                string fullFileName = "";
                string selectedItemTest = "";
                // With a selection the first selected row is used; without one the first row is
                // used, and on an empty list the indexer throws and the catch below logs it, so
                // nothing is deleted.
                if (this.SelectedIndices.Count > 0)
                {
                    // Tag holds the row's folder and Text its file name, as set by the fill
                    // methods, so joining them with a backslash rebuilds the full path.
                    fullFileName = this.Items[this.SelectedIndices[0]].Tag.ToString() + "\\" + this.Items[this.SelectedIndices[0]].Text;
                    selectedItemTest = this.Items[this.SelectedIndices[0]].Text;
                }
                else
                {
                    fullFileName = this.Items[0].Tag.ToString() + "\\" + this.Items[0].Text;
                    selectedItemTest = this.Items[0].Text;
                }

                DialogResult result = MessageBox.Show("Are you sure you want to delete Task named \"" + selectedItemTest + "?\"\n\nTask file will be permanently deleted!\n(You can always insert a new Task).", AppResources.AppStrings.ProductTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (result == DialogResult.Yes)
                {
                    // Runs only on Yes; the row stays in the list until the list is filled again.
                    File.Delete(fullFileName);
                }
            }
            catch (Exception e)
            {
                // Failures are logged, not rethrown, so the caller gets no signal that the delete
                // did not happen.
                Log.Write(Log.Modules.HelperClasses, Log.LogTypes.Error, "TaskListViewControl.Delete()", string.Empty, e);
            }
        }

        /// <summary>
        /// Fill up the list view based on a folder and a filter pattern. It shows each file record
        /// in a separate view at the main screen.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="filter"></param>
        public void FillListViewWithItems(string path, string filter)
        {
            // Headers are built only while the list has none, so repeated fills reuse them; if the
            // layout file is missing this is tried again on every fill.
            if (this.Columns.Count == 0)
            {
                ApplyLayout();
            }

            DirectoryInfo d = new DirectoryInfo(path);

            // A missing folder leaves the current rows and the stored files untouched rather than
            // clearing them.
            if (Directory.Exists(path))
            {
                // Only the top folder is searched, and filter is a wildcard pattern passed to
                // GetFiles.
                this.files = d.GetFiles(filter, SearchOption.TopDirectoryOnly);
                this.Items.Clear();

                foreach (FileInfo file in this.files)
                {
                    Task taskObject = new Task(file.FullName, TaskOpenModes.ReadOnly);
                    // Files the task loader reports an error for are skipped and get no row.
                    if(!string.IsNullOrEmpty(taskObject.LastErrorMessage))
                    {
                        continue;
                    }

                    ListViewItem item = new ListViewItem(file.Name.ToString());
                    // Without properties the row keeps only the file name and gets no Tag.
                    if (taskObject.Properties != null)
                    {
                        // The order of the sub-items must follow the column order read from the
                        // layout file, because cells are matched to headers by position.
                        item.SubItems.Add("unknown");
                        switch (taskObject.Properties.RepeatType)
                        {
                            case (int)TaskRepeatIntervalTypes.RunOnce:
                                item.SubItems.Add("Run once");
                                break;
                            case (int)TaskRepeatIntervalTypes.RepeatCount:
                                // RepeatTimes is shown as a count here and as minutes in the
                                // interval case, e.g. 5 gives "Repeat 5 time(s)" or "Repeat in
                                // every 5 minute(s)".
                                item.SubItems.Add("Repeat " + taskObject.Properties.RepeatTimes + " time(s)");
                                break;
                            case (int)TaskRepeatIntervalTypes.RepeatUntilStopped:
                                item.SubItems.Add("Repeat satisfying condition");
                                break;
                            case (int)TaskRepeatIntervalTypes.RepeatInterval:
                                item.SubItems.Add("Repeat in every " + taskObject.Properties.RepeatTimes + " minute(s)");
                                break;
                        }
                        item.SubItems.Add(taskObject.Properties.Status);
                        // A missing run time becomes an empty cell so that later cells stay in
                        // their columns.
                        if (string.IsNullOrEmpty(taskObject.Properties.LastRunTime))
                        {
                            item.SubItems.Add(string.Empty);
                        }
                        else
                        {
                            item.SubItems.Add(taskObject.Properties.LastRunTime);
                        }
                        item.SubItems.Add(taskObject.Properties.Description);
                        if (string.IsNullOrEmpty(taskObject.Properties.Created))
                        {
                            item.SubItems.Add(string.Empty);
                        }
                        else
                        {
                            item.SubItems.Add(taskObject.Properties.Created);
                        }

                        // The hotkey comes from the trigger settings, not the task file, and is
                        // stored into the properties so the hotkey cell below shows it.
                        taskObject.Properties.HotKey = this.GetHotKeyForTask(taskObject.FilePath);
                        item.SubItems.Add(taskObject.Properties.RunDuration);
                        item.SubItems.Add(taskObject.Properties.TotalClicks.ToString());
                        item.SubItems.Add(taskObject.Properties.FileSize.ToString());
                        switch (taskObject.Properties.ReplaySpeedType)
                        {
                            case (int)ReplaySpeeds.Normal:
                                item.SubItems.Add("Normal");
                                break;
                            case (int)ReplaySpeeds.Fast:
                                item.SubItems.Add("Fast");
                                break;
                            case (int)ReplaySpeeds.Fastest:
                                item.SubItems.Add("Fastest");
                                break;
                        }
                        item.SubItems.Add(taskObject.Properties.HotKey);
                        item.SubItems.Add(taskObject.Properties.Schedule);
                        // The folder, not the full path, is kept in Tag; DeleteTask appends the
                        // row text to it.
                        item.Tag = file.Directory.ToString();
                    }
                    this.Items.Add(item);
                    // Each task that loaded without error is closed once its row is built.
                    taskObject.Close();
                }
            }
        }

        /// <summary>
        /// Read the Trigger Settings and return hotkey for specified Task
        /// </summary>
        /// <param name="taskFilePath"></param>
        /// <returns>Empty string if no Hotkey/Trigger is found or SHIFT+C.</returns>
        public string GetHotKeyForTask(string taskFilePath)
        {
            string hotKeyForTask = string.Empty;
            try
            {
                string executionPath = Routines.GetApplicationPath();
                // Strips the application folder plus one separator to get the key the triggers are
                // stored under, e.g. an application path C:\App and a task C:\App\Tasks\a.tsk give
                // Tasks\a.tsk. A path shorter than that makes Substring throw, which is logged,
                // and an empty string is returned.
                string relativeFilePath = taskFilePath.Substring(executionPath.Length + 1);
                ITrigger[] hotKeyTriggers = this.triggerCollection.GetCollection(TriggerType.HOTKEY, relativeFilePath);

                // Only the first hotkey trigger for the task is reported, even when several exist.
                if (hotKeyTriggers != null && hotKeyTriggers.Length > 0)
                {
                    HotKeyTrigger hotkey = (HotKeyTrigger)hotKeyTriggers[0];
                    return hotkey.Key;
                }
            }
            catch (Exception e)
            {
                Log.Write(Log.Modules.HelperClasses, Log.LogTypes.Error, "GetHotKeyForTask()", string.Empty, e);
            }

            // Reached when there is no trigger or the lookup failed; the value here is always
            // empty.
            return hotKeyForTask;
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Fill up the list view with Service Communication Items.
        /// </summary>
        /// <param name="path"></param>
        /// <param name="filter"></param>
        public void FillServerCommListViewItems(string path, string filter)
        {
            DirectoryInfo d = new DirectoryInfo(path);

            // All files are listed and the filter is applied by extension below; a missing folder
            // makes GetFiles throw to the caller, since there is no catch here.
            this.files = d.GetFiles("*.*", SearchOption.TopDirectoryOnly);
            this.Items.Clear();

            foreach (FileInfo file in this.files)
            {
                string fileExtension, fileType, fileExtensionPattern;
                fileExtension = Path.GetExtension(file.FullName);
                // The filter is a pipe-delimited extension list, e.g. a filter of "|.txt|.log|"
                // matches a.log through the pattern "|.log|", and an empty filter accepts every
                // file.
                fileExtensionPattern = "|" + fileExtension + "|";
                if (filter.Contains(fileExtensionPattern) || filter == string.Empty)
                {
                    ListViewItem item = new ListViewItem(file.Name.ToString());
                    FileDetailFormatter fileDetails = new FileDetailFormatter();
                    fileType = fileDetails.GetFileType(file.Name);
                    item.SubItems.Add(fileType);
                    item.SubItems.Add(file.LastWriteTime.ToString());
                    item.SubItems.Add(string.Empty);
                    // Same folder-in-Tag rule as the task rows, so DeleteTask can rebuild paths
                    // for these rows too.
                    item.Tag = file.Directory.ToString();
                    this.Items.Add(item);
                }
            }
        }

        /// <summary>
        /// Read Layout Settings from xml file.
        /// </summary>
        private void ApplyLayout()
        {
            
            try
            {
                // The layout file is read from the application folder; if it is absent no columns
                // are created and nothing is logged.
                string xmlPath = Routines.GetApplicationPath() + "\\Infotips.xml";
                if (File.Exists(xmlPath))
                {
                    XmlDocument document = new XmlDocument();
                    // With no resolver, external DTDs and entities referenced by the file are not
                    // fetched during Load.
                    document.XmlResolver = null;
                    document.Load(xmlPath);

                    XmlNode columnNode = document.SelectSingleNode("Settings/Task/Columns");
                    if (columnNode != null)
                    {
                        foreach (XmlNode childNode in columnNode.ChildNodes)
                        {
                            // Each child of Columns needs name and width attributes; a missing one
                            // throws, which is logged, and the columns added before it remain.
                            XmlAttribute columnName = childNode.Attributes["name"];
                            XmlAttribute width = childNode.Attributes["width"];

                            ColumnHeader createdColumn = new ColumnHeader();

                            createdColumn.Text = columnName.Value;
                            createdColumn.Name = createdColumn.Text;
                            createdColumn.Width = Convert.ToInt32(width.Value);

                            this.Columns.Add(createdColumn);
                        }

                        // The first column keeps its width from the file and the rest share what
                        // is left after 250 pixels, e.g. a 1250-pixel-wide control with 11 columns
                        // gives (1250 - 250) / 10 = 100 each. With exactly one column the divisor
                        // is zero, and the exception is logged after that column was added.
                        int newWidth = (this.Width - 250) / (this.Columns.Count - 1);                        
                        for(int i=1; i < this.Columns.Count; i++)
                        {
                            this.Columns[i].Width = newWidth;
                        }
                    }
                }
            }
            catch (Exception ee)
            {
                Log.Write(Log.Modules.HelperClasses, Log.LogTypes.Error, "ApplyLayout()", string.Empty, ee);
            }            
        }
        #endregion Private Methods

        #endregion Methods        
    }
}
