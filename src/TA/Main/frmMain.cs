/*
 * Declares the state of the main window form, frmMain. This includes its menu bar, context menus,
 * status strip, panels, buttons, labels, list and tree views, file dialog and tray icon. It also
 * holds plain state such as flags, indexes, folder paths, name filters, two file-system watchers,
 * recording objects and a list of task items. Dispose releases the component container when the
 * form is disposed explicitly, then passes control to the base Form. A set of static delegates,
 * each reading one attribute of a TaskFileInfo, is shared by every instance of the window.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Collections.Generic;
using TA.Main;
using TA.Main.UserControls;
using TA.CustomControls;
using TA.Recorder.Standard;
using TA.SMARTRecording;

using TA.EditorX.UI;

namespace TA.Main
{
    /// <summary>
    /// The main application window
    /// </summary>
    public partial class frmMain : Form, IMessageFilter
    {
        /// <summary>
        /// Both values are const, so they are fixed at compile time and cannot be changed while the
        /// program runs. Because the class implements IMessageFilter, an instance registered with
        /// Application.AddMessageFilter sees window messages before they are dispatched.
        /// </summary>
        private const int HotKeyMessage = 786;
        private const int ControlKeyCode = 17;
        /// <summary>
        /// Holds non-control components. It can be null when none were created, which is why
        /// Dispose tests it before releasing it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Each menu field is a separate object, even where names differ only by case or a trailing
        /// 2. For example, saveMenuItem, saveMenuItem2 and SaveMenuItem are three distinct items,
        /// as are aboutMenuItem and AboutMenuItem. Check the exact name before wiring a handler.
        /// </summary>
        private MenuStrip MainMenu;
        private ToolStripMenuItem fileMenu;
        private ToolStripMenuItem NewMenuItem;
        private ToolStripMenuItem saveMenuItem;
        private ToolStripMenuItem exitMenuItem;
        private ToolStripMenuItem editMenu;
        private ToolStripMenuItem copyMenuItem;
        private ToolStripMenuItem ProjectMenuItem;
        private ToolStripMenuItem RunMenuItem;
        private ToolStripMenuItem saveMenuItem2;
        private ToolStripMenuItem findMenuItem;
        private ToolStripSeparator editSeparator;
        private ToolStripMenuItem closeMenuItem;
        private ToolStripMenuItem StopMenuItem;
        private ToolStripMenuItem CloseMenuItem2;
        private ToolStripSeparator menuSeparator2;
        private ToolStripMenuItem settingsMenu;
        private ToolStripMenuItem optionsMenuItem;
        private ToolStripMenuItem scheduleMenuItem;
        private ToolStripMenuItem recordMenu;
        private ToolStripMenuItem startRecordingMenuItem;
        private ToolStripMenuItem stopRecordingMenuItem;
        private ToolStripMenuItem playbackMenuItem;
        private ToolStripMenuItem helpMenu;
        private ToolStripMenuItem aboutMenuItem;
        private ToolStripMenuItem SaveMenuItem;
        private ToolStripMenuItem ExportMenuItem2;
        private ToolStripMenuItem CloseAllMenuItem;
        private ToolStripMenuItem LogMenuItem;
        private ToolStripMenuItem RefreshMenuItem2;
        private ToolStripMenuItem KeysMenuItem;
        private ToolStripMenuItem PrintMenuItem;
        private ToolStripMenuItem windowMenu;
        private ToolStripMenuItem minimizeMenuItem;
        private ToolStripSeparator windowSeparator;
        private ToolStripMenuItem OpenMenuItem;
        private ToolStripMenuItem ProductMenuItem;
        private ToolStripMenuItem cascadeMenuItem;
        private ToolStripMenuItem tileMenuItem;
        private ToolStripMenuItem arrangeMenuItem;
        private ToolStripMenuItem moreMenuItem;
        private ToolStripSeparator moreSeparator;
        private ToolStripMenuItem AboutMenuItem;
        private ToolStripMenuItem logClearMenuItem;
        /// <summary>
        /// These three labels are items of statusStrip, not standalone controls, so they are
        /// reached through the strip's Items collection as well as through these fields.
        /// </summary>
        private StatusStrip statusStrip;
        private ToolStripStatusLabel ItemCountLabel;
        private ToolStripStatusLabel UserStatusLabel;
        private ToolStripStatusLabel statusTimeLabel;
        /// <summary>
        /// The panels and labels below are nested controls. Disposing the form also disposes every
        /// control in its Controls tree.
        /// </summary>
        private Panel mainPanel;
        private Button HelpButton;
        private Button LoginButton;
        private AALabel InfoLabel;
        private AALabel TitleLabel;
        private AALabel pathLabel;
        private AALabel sizeLabel;
        private Panel ToolsPanel;
        private AACommandButton MainButton;
        private AALabel versionLabel;
        private AALabel copyrightLabel;
        private Panel bottomPanel;
        private AAPanel contentPanel;
        private AACommandButton PrimaryCommandButton;
        private AACommandButton SecondaryCommandButton;
        private AACommandButton ToolbarCommandButton;
        private AACommandButton LastCommandButton;
        private Panel footerPanel;
        private AAPanel TreePanel;
        private AALabel footerLabel;
        private ToolStripMenuItem OpenMenuItem2;
        private ToolStripMenuItem ReopenMenuItem;
        private ToolStripMenuItem RefreshMenuItem;
        private ToolStripMenuItem CloseMenuItem;
        /// <summary>
        /// TreeContextMenu and EditorContextMenu are independent ContextMenuStrip instances. A
        /// ToolStripItem can sit on only one strip at a time, and adding it to a second strip
        /// removes it from the first. An entry needed on both menus therefore needs its own field,
        /// as with ExportMenuItem and ExportMenuItem2.
        /// </summary>
        private ContextMenuStrip TreeContextMenu;
        private ContextMenuStrip EditorContextMenu;
        private ToolStripMenuItem EditorOpenMenuItem;
        private ToolStripMenuItem EditorRefreshMenuItem;
        private ToolStripMenuItem EditorSaveMenuItem;
        private ToolStripMenuItem EditorCloseMenuItem;
        private ToolStripMenuItem RenameMenuItem;
        private ToolStripMenuItem LocateOnDiskMenuItem;
        private ToolStripMenuItem ExportMenuItem;
        private ToolStripMenuItem ExportCsvMenuItem;
        private ToolStripMenuItem ExportXmlMenuItem;
        private ToolStripMenuItem ExportHtmlMenuItem;
        private ToolStripMenuItem ExportPdfMenuItem;
        private ToolStripMenuItem ExportMoreMenuItem;
        private ToolStripMenuItem EditorPropertiesMenuItem;
        /// <summary>
        /// propertiesPanel, taskListView and directoryView are custom user controls declared by
        /// type only. Their behaviour comes from those classes, not from this form.
        /// </summary>
        private PropertiesControl propertiesPanel;
        private TaskListViewControl taskListView;
        private OpenFileDialog openFileDialog;
        /// <summary>
        /// A NotifyIcon shows in the notification area only while its Visible property is true.
        /// trayContextMenu and the tray* items are separate objects from the main menu's Exit,
        /// About and Options entries.
        /// </summary>
        private NotifyIcon TrayIcon;
        private AACommandButton exitButton;
        private ToolStripSeparator EditorMenuSeparatorOne;
        private ToolStripSeparator EditorMenuSeparatorTwo;
        private ToolStripSeparator EditorMenuSeparatorThree;
        private ToolStripSeparator EditorMenuSeparatorFour;
        private ToolStripSeparator listSeparator;
        private ToolStripSeparator treeSeparator;
        private ToolStripSeparator exportSeparator;
        private ToolStripSeparator printSeparator;
        private DirectoryViewControl directoryView;
        private ContextMenuStrip trayContextMenu;
        private ToolStripMenuItem ToolsMenuItem;
        private ToolStripMenuItem RunCommandItem;
        private ToolStripSeparator FileSeparator;
        private ToolStripMenuItem trayExitItem;
        private ToolStripMenuItem ViewMenuItem;
        private ToolStripSeparator trayBottomSeparator;
        private ToolStripMenuItem trayAboutItem;
        private ToolStripMenuItem trayHelpItem;
        private ToolStripMenuItem trayOptionsItem;
        private ToolStripSeparator optionsSeparator;
        private ToolStripMenuItem autoStartMenuItem;
        private ToolStripMenuItem minimizeToTrayMenuItem;
        private Label emptyStateLabel;
        /// <summary>
        /// LayoutTable arranges child controls by row and column. A control's position depends on
        /// the cell it is assigned to rather than on its Location.
        /// </summary>
        private TableLayoutPanel LayoutTable;
        private ToolStripSeparator MainSeparator;
        /// <summary>
        /// The type is spelled out in full, which keeps it apart from the field MainButton declared
        /// above, whose type is AACommandButton.
        /// </summary>
        private TA.Main.UserControls.MainButton HomeButton;
        private ToolStripMenuItem reportMenuItem;
        private ToolStripMenuItem MtpMenuItem;
        private AACommandButton actionButton;
        private AACommandButton addButton;
        private Button ReportButton;
        private AALabel UserLabel;
        private Button SettingsButton;
        private AALabel VersionLabel;
        private TA.Main.UserControls.MainButton LaunchButton;
        private TA.Main.UserControls.MainButton PlayButton;
        private ToolStripMenuItem BuildMenuItem;
        private ToolStripMenuItem JobMenuItem;
        private ToolStripMenuItem zoomOutMenuItem;
        /// <summary>
        /// Instance fields start at their defaults: false for bools, 0 for ints and null for
        /// strings and arrays. Code that reads maxRetries, currentFolder or protectedFolders before
        /// assignment sees 0 or null.
        /// </summary>
        private bool CommandLinePending;
        private int currentItemIndex;
        private int previousItemIndex;
        private int maxRetries;
        private bool isRecording;
        private bool isPlaying;
        private bool createPermitted;
        private bool isDirty;
        private int selectedIndex;
        private ListView fileListView;
        private string currentFolder;
        private string[] protectedFolders;
        private bool ctrlHeld;
        private bool isFiltering;
        private bool hasSelectedTask;
        private bool isTopMost;
        /// <summary>
        /// FileSystemWatcher raises its events on thread-pool threads unless SynchronizingObject is
        /// set. Any handler that updates controls must marshal back to the UI thread, for example
        /// with Invoke.
        /// </summary>
        private FileSystemWatcher appWatcher;
        private FileSystemWatcher configWatcher;
        private string[] ignoredPatterns;
        private string changedDirectory;
        private string changedFileName;
        private int lastIndex;
        private string[] extensionFilters;
        private string[] excludedNames;
        /// <summary>
        /// recording and smartRecorder are null until assigned, so calls on them need a prior
        /// assignment or a null check.
        /// </summary>
        private Recording recording;
        private SMARTRecorder smartRecorder;
        /// <summary>
        /// The list is null until created. Reading Count before then throws NullReferenceException
        /// rather than returning 0.
        /// </summary>
        private List<TaskFileInfo> taskItems;
        private string SettingsFilePath;
        private List<string> ColumnList;
        /// <summary>
        /// A Font wraps an unmanaged GDI+ resource and implements IDisposable, so a replaced font
        /// needs disposing.
        /// </summary>
        private Font HeaderFont;
        private string CurrentColumnIndex;
        private string CurrentColumnSpec;
        private string[] columnNames;
        private string outputFolder;
        private string directoryPath;
        private bool ExitConfirmed;
        private int columnCount;
        private int rowCount;
        private int progressValue;
        /// <summary>
        /// Named in full because none of the using directives above import the
        /// Automation.EventWatcherLibrary.Triggers namespace.
        /// </summary>
        private Automation.EventWatcherLibrary.Triggers.TriggerCollection triggers;
        /// <summary>
        /// Holds a reference to a separate form. It stays null until assigned and may refer to a
        /// form that has since been closed.
        /// </summary>
        private frmScheduleManager ScheduleManagerForm;
        private bool isBusy;
        private string previousReportPath;
        private int PendingSelectionIndex;
        /// <summary>
        /// Static, so one set of delegates is shared by every frmMain instance and stays alive for
        /// the whole process. Each is null until assigned, so invoking one unassigned throws
        /// NullReferenceException.
        /// </summary>
        private static Func<TaskFileInfo, string> nameSelector;
        private static Func<TaskFileInfo, string> pathSelector;
        private static Func<TaskFileInfo, string> typeSelector;
        private static Func<TaskFileInfo, string> dateSelector;
        private static Func<TaskFileInfo, string> sizeSelector;
        private static Func<TaskFileInfo, string> ownerSelector;
        private static Func<TaskFileInfo, string> extensionSelector;
        private static Func<TaskFileInfo, string> titleSelector;
        private static Func<TaskFileInfo, string> artistSelector;
        private static Func<TaskFileInfo, string> albumSelector;
        private static Func<TaskFileInfo, string> genreSelector;
        private static Func<TaskFileInfo, string> commentSelector;
        private static Func<TaskFileInfo, string> composerSelector;
        /// <summary>
        /// lengthSelector and indexSelector return int where the others return string. Used as
        /// ordering keys, they compare numerically, so 9 comes before 10, whereas the strings "10"
        /// and "9" order as "10" first.
        /// </summary>
        private static Func<TaskFileInfo, int> lengthSelector;
        private static Func<TaskFileInfo, string> categorySelector;
        private static Func<TaskFileInfo, string> keywordSelector;
        private static Func<TaskFileInfo, string> descriptionSelector;
        private static Func<TaskFileInfo, string> authorSelector;
        private static Func<TaskFileInfo, string> publisherSelector;
        private static Func<TaskFileInfo, string> versionSelector;
        private static Func<TaskFileInfo, string> checksumSelector;
        private static Func<TaskFileInfo, string> sourceSelector;
        private static Func<TaskFileInfo, string> targetSelector;
        private static Func<TaskFileInfo, string> stateSelector;
        private static Func<TaskFileInfo, string> labelSelector;
        private static Func<TaskFileInfo, string> locationSelector;
        private static Func<TaskFileInfo, int> indexSelector;
        /// <summary>
        /// Standard dispose pattern. disposing is true when called through Dispose() and false when
        /// called from a finalizer, where other managed objects may already be gone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose, and only if the
            // container exists.
            if (disposing && (components != null))
                components.Dispose();
            // Always runs, so the base Form releases its window handle and child controls whether
            // or not components was null.
            base.Dispose(disposing);
        }
    }
}
