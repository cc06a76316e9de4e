/*
 * Builds the main form's tree and editor context menus in code, reads the process command line at
 * start-up, rebuilds the task list columns from the display-column settings, and routes tool and
 * new-test choices to their windows. Most loaders run only when a
 * ResourceStrings.MemoryAccessor.ValidateKeyBlock check gives the result they test for;
 * ApplyAutologinArgument and LoadColumns act when it fails, the others when it passes.
 * ProcessCommandLine picks a handler from the first argument's extension and clears
 * CommandLinePending on each branch it handles. ApplyAutologinArgument sets
 * CommonMethods.isFromAutologin and LogOfforLocked, which ProcessCommandLine reads straight after
 * calling it. LoadColumns and MatchColumnSpec share CurrentColumnIndex and CurrentColumnSpec while
 * they match column specs.
 */
using System;
using System.IO;
using System.Linq;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Collections.Generic;

using Automation.Common;
using Automation.Common.Configuration;

using TA.Main.RunSuiteEditor;

using TA.CustomControls;

using static Automation.Common.Log;

namespace TA.Main
{
    public partial class frmMain : Form, IMessageFilter
    {
        #region Functions
        #region Event Handlers
        /// <summary>
        /// Editor menu handler, attached to EditorRefreshMenuItem in BuildEditorContextMenu; it
        /// calls OpenSelectedTask with null sender and null event arguments.
        /// </summary>
        private void OnOpenSelectedTaskClick(object sender, EventArgs e)
        {
            OpenSelectedTask(null, null);
        }
        /// <summary>
        /// Attached to RenameMenuItem in BuildEditorContextMenu.
        /// </summary>
        private void OnEditorRenameClick(object sender, EventArgs e)
        {
            RenameSelectedItemInEditor();
        }
        /// <summary>
        /// Attached to LocateOnDiskMenuItem in BuildEditorContextMenu.
        /// </summary>
        private void OnLocateOnDiskClick(object sender, EventArgs e)
        {
            LocateOnDiskInEditor();
        }
        #endregion

        #region Loader Functions
        /// <summary>
        /// Builds the context menu of the folder tree.
        /// </summary>
        private void BuildTreeContextMenu()
        {
            // The menu and its four items are created only when this check passes; otherwise none
            // of the fields is assigned by this method.
            if (ResourceStrings.MemoryAccessor.ValidateKeyBlock(676))
            {
                OpenMenuItem2 = new ToolStripMenuItem();
                ReopenMenuItem = new ToolStripMenuItem();
                RefreshMenuItem = new ToolStripMenuItem();
                CloseMenuItem = new ToolStripMenuItem();
                // Passing the form's components container adds the menu to it, so the menu is
                // disposed together with the form's other components.
                TreeContextMenu = new ContextMenuStrip(components);
                // Layout is held while items are added and sized; ResumeLayout(false) at the end
                // applies the changes without forcing an immediate layout pass.
                TreeContextMenu.SuspendLayout();
                // The order of this array is the order in which the items appear in the menu.
                this.TreeContextMenu.Items.AddRange(new ToolStripItem[] 
                                {
                                    OpenMenuItem2,
                                    ReopenMenuItem,
                                    RefreshMenuItem,
                                    CloseMenuItem
                                }
                );
                this.TreeContextMenu.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(71774);
                // The hex sizes are 154 by 92 pixels for the menu and 153 by 22 for each item;
                // four items of 22 take 88 pixels, leaving 4 for the menu's padding.
                this.TreeContextMenu.Size = new Size(0x9a, 0x5c);
                this.OpenMenuItem2.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(71812);
                this.OpenMenuItem2.Size = new Size(0x99, 0x16);
                this.OpenMenuItem2.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(71852);
                // What each item does is set by the handler attached here, not by its field name:
                // ReopenMenuItem runs OnCreateFolderClick, RefreshMenuItem runs
                // OnDeleteFolderClick and CloseMenuItem runs OnRenameFolderClick.
                this.OpenMenuItem2.Click += new EventHandler(this.OpenFolderInExplorer);
                this.ReopenMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(71878);
                this.ReopenMenuItem.Size = new Size(0x99, 0x16);
                this.ReopenMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(71916);
                this.ReopenMenuItem.Click += new EventHandler(this.OnCreateFolderClick);
                this.RefreshMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(71946);
                this.RefreshMenuItem.Size = new Size(0x99, 0x16);
                this.RefreshMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(71990);
                this.RefreshMenuItem.Click += new EventHandler(this.OnDeleteFolderClick);
                this.CloseMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(72020);
                this.CloseMenuItem.Size = new Size(0x99, 0x16);
                this.CloseMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(72064);
                this.CloseMenuItem.Click += new EventHandler(this.OnRenameFolderClick);
                TreeContextMenu.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Builds the context menu of the editor list.
        /// </summary>
        private void BuildEditorContextMenu()
        {
            // As with the tree menu, every field below is created only when this check passes.
            if (ResourceStrings.MemoryAccessor.ValidateKeyBlock(680))
            {
                EditorContextMenu = new ContextMenuStrip(components);
                EditorOpenMenuItem = new ToolStripMenuItem();
                EditorRefreshMenuItem = new ToolStripMenuItem();
                EditorSaveMenuItem = new ToolStripMenuItem();
                EditorCloseMenuItem = new ToolStripMenuItem();
                RenameMenuItem = new ToolStripMenuItem();
                LocateOnDiskMenuItem = new ToolStripMenuItem();
                ExportMenuItem = new ToolStripMenuItem();
                ExportCsvMenuItem = new ToolStripMenuItem();
                ExportXmlMenuItem = new ToolStripMenuItem();
                ExportHtmlMenuItem = new ToolStripMenuItem();
                ExportPdfMenuItem = new ToolStripMenuItem();
                ExportMoreMenuItem = new ToolStripMenuItem();
                EditorPropertiesMenuItem = new ToolStripMenuItem();
                // The four separators split the menu into five groups: open and refresh, then save
                // to locate, then export, then the item after it, then properties.
                EditorMenuSeparatorOne = new ToolStripSeparator();
                EditorMenuSeparatorTwo = new ToolStripSeparator();
                EditorMenuSeparatorThree = new ToolStripSeparator();
                EditorMenuSeparatorFour = new ToolStripSeparator();

                EditorContextMenu.SuspendLayout();
                this.EditorMenuSeparatorOne.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(72094);
                // Separators are 0x95, that is 149 pixels wide and 6 high, a little narrower than
                // the 152-pixel items.
                this.EditorMenuSeparatorOne.Size = new Size(0x95, 6);
                this.EditorMenuSeparatorTwo.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(72118);
                this.EditorMenuSeparatorTwo.Size = new Size(0x95, 6);
                this.EditorMenuSeparatorThree.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(72142);
                this.EditorMenuSeparatorThree.Size = new Size(0x95, 6);
                this.EditorMenuSeparatorFour.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(72166);
                this.EditorMenuSeparatorFour.Size = new Size(0x95, 6);
                // Array order is display order, so each separator must sit between the items it
                // divides.
                this.EditorContextMenu.Items.AddRange(new ToolStripItem[] 
                                {
                                    this.EditorOpenMenuItem,
                                    this.EditorRefreshMenuItem,
                                    this.EditorMenuSeparatorOne,
                                    this.EditorSaveMenuItem,
                                    this.EditorCloseMenuItem,
                                    this.RenameMenuItem,
                                    this.LocateOnDiskMenuItem,
                                    this.EditorMenuSeparatorTwo,
                                    this.ExportMenuItem,
                                    this.EditorMenuSeparatorThree,
                                    this.ExportMoreMenuItem,
                                    this.EditorMenuSeparatorFour,
                                    this.EditorPropertiesMenuItem
                                }
                );
                this.EditorContextMenu.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(72190);
                // 0x99 by 0xe0 is 153 by 224 pixels: nine items of 22 pixels plus four separators
                // of 6 come to 222.
                this.EditorContextMenu.Size = new Size(0x99, 0xe0);
                // Opening receives CancelEventArgs, so OnContextMenuOpening may cancel the menu or
                // change items before it is shown; Closed is raised after the menu hides.
                this.EditorContextMenu.Opening += new CancelEventHandler(this.OnContextMenuOpening);
                this.EditorContextMenu.Closed += new ToolStripDropDownClosedEventHandler(this.OnDropDownClosed);
                this.EditorOpenMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(72228);
                this.EditorOpenMenuItem.Size = new Size(0x98, 0x16);
                this.EditorOpenMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(72272);
                this.EditorOpenMenuItem.Click += new EventHandler(this.OnOpenButtonClick);
                this.EditorRefreshMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(72282);
                this.EditorRefreshMenuItem.Size = new Size(0x98, 0x16);
                this.EditorRefreshMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(72328);
                // The item named as refresh runs OnOpenSelectedTaskClick, which calls
                // OpenSelectedTask(null, null).
                this.EditorRefreshMenuItem.Click += new EventHandler(this.OnOpenSelectedTaskClick);
                this.EditorSaveMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(72340);
                this.EditorSaveMenuItem.Size = new Size(0x98, 0x16);
                this.EditorSaveMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(72398);
                this.EditorSaveMenuItem.Click += new EventHandler(this.OnUploadClick);
                this.EditorCloseMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(72414);
                this.EditorCloseMenuItem.Size = new Size(0x98, 0x16);
                this.EditorCloseMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(72468);
                // The item named as close is wired to OnOpenSelectedTask, a different handler from
                // the one on the refresh item.
                this.EditorCloseMenuItem.Click += new EventHandler(this.OnOpenSelectedTask);
                this.RenameMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(72480);
                this.RenameMenuItem.Size = new Size(0x98, 0x16);
                this.RenameMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(72530);
                this.RenameMenuItem.Click += new EventHandler(this.OnEditorRenameClick);
                this.LocateOnDiskMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(72546);
                this.LocateOnDiskMenuItem.Size = new Size(0x98, 0x16);
                this.LocateOnDiskMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(72608);
                this.LocateOnDiskMenuItem.Click += new EventHandler(this.OnLocateOnDiskClick);
                // These four items form ExportMenuItem's drop-down instead of the top level;
                // ExportMenuItem gets no Click handler, so choosing it only opens this submenu.
                this.ExportMenuItem.DropDownItems.AddRange(new ToolStripItem[]
                {
                    this.ExportCsvMenuItem,
                    this.ExportXmlMenuItem,
                    this.ExportHtmlMenuItem,
                    this.ExportPdfMenuItem
                }
                );
                this.ExportMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(72640);
                this.ExportMenuItem.Size = new Size(0x98, 0x16);
                this.ExportMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(72690);
                this.ExportCsvMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(72708);
                // Submenu items are 210 by 22 pixels, wider than the 152-pixel top-level items,
                // because the drop-down is sized on its own.
                this.ExportCsvMenuItem.Size = new Size(210, 22);
                this.ExportCsvMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(72788);
                // The submenu handlers are CreateDesktopShortcut, ExportTaskReport,
                // CreateStartupShortcut and CopyToDocuments, in that order; the field names do not
                // decide the action.
                this.ExportCsvMenuItem.Click += new EventHandler(this.CreateDesktopShortcut);
                this.ExportXmlMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(72842);
                this.ExportXmlMenuItem.Size = new Size(210, 22);
                this.ExportXmlMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(72906);
                this.ExportXmlMenuItem.Click += new EventHandler(this.ExportTaskReport);
                this.ExportHtmlMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(72938);
                this.ExportHtmlMenuItem.Size = new Size(210, 22);
                this.ExportHtmlMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(73002);
                this.ExportHtmlMenuItem.Click += new EventHandler(this.CreateStartupShortcut);
                this.ExportPdfMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(73034);
                this.ExportPdfMenuItem.Size = new Size(210, 22);
                this.ExportPdfMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(73094);
                this.ExportPdfMenuItem.Click += new EventHandler(this.CopyToDocuments);
                this.ExportMoreMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(73122);
                this.ExportMoreMenuItem.Size = new Size(0x98, 0x16);
                this.ExportMoreMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(73178);
                // This item sits in the top-level menu, after the third separator, and runs
                // OnCreateExeClick.
                this.ExportMoreMenuItem.Click += new EventHandler(this.OnCreateExeClick);
                this.EditorPropertiesMenuItem.Name = ResourceStrings.MemoryAccessor.DecryptStringBlock(73202);
                this.EditorPropertiesMenuItem.Size = new Size(0x98, 0x16);
                this.EditorPropertiesMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(73252);
                // The last item, after the fourth separator, runs OpenSelectedItem.
                this.EditorPropertiesMenuItem.Click += new EventHandler(this.OpenSelectedItem);
                EditorContextMenu.ResumeLayout(false);
            }
        }

        /// <summary>
        /// Sees every window message before default handling. A message whose id equals
        /// ControlKeyCode sets both exit flags so a later close is let through; the message still
        /// reaches the base handler.
        /// </summary>
        protected override void WndProc(ref Message m)
        {
            if (m.Msg == ControlKeyCode)
            {
                CommonMethods.allowExitApplication = true;
                ExitConfirmed = true;
            }
            // Passing each message on keeps normal window behaviour; without this call the form
            // would not paint, resize or close.
            base.WndProc(ref m);
        }

        /// <summary>
        /// Sets the form and tray icons and the main button's normal and disabled images. An
        /// exception is logged and swallowed so the form still loads; whatever was assigned before
        /// the failing line stays assigned.
        /// </summary>
        private void LoadWindowImages()
        {
            try
            {
                // GetWindowIcon is called once for each target, so the form and the tray each get
                // their own returned icon.
                this.Icon = Routines.GetWindowIcon();
                this.TrayIcon.Icon = Routines.GetWindowIcon();
                this.MainButton.ButtonBackGroundImage = Routines.GetImage(ResourceStrings.MemoryAccessor.DecryptStringBlock(73452));
                this.MainButton.ButtonDisableImage = Routines.GetImage(ResourceStrings.MemoryAccessor.DecryptStringBlock(73480));
            }
            catch (Exception ex)
            {
                Log.Write(Modules.Main, LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(73508), string.Empty, ex);
            }
        }

        /// <summary>
        /// Reads the process command line only when key block 688 passes. Index 0 is the program
        /// path, index 1 the file to open and the optional index 2 a mode. The lower-cased
        /// extension of index 1 picks one of four branches. An unknown extension opens nothing and
        /// leaves CommandLinePending set. The loading form is closed at the end whether or not a
        /// file was handled.
        /// </summary>
        private void ProcessCommandLine()
        {
            if (ResourceStrings.MemoryAccessor.ValidateKeyBlock(688))
            {
                string[] argumentsList = Environment.GetCommandLineArgs();

                // With only the program path there is no file to open, and control goes straight
                // to closing the loading form.
                if (argumentsList != null && argumentsList.Length >= 2)
                {
                    // Lower-casing makes the match case-insensitive, so an upper-case extension
                    // takes the same branch as its lower-case form.
                    string extension = Path.GetExtension(argumentsList[1]).ToLower();
                    if (extension == ResourceStrings.MemoryAccessor.DecryptStringBlock(73528))
                    {
                        // Mode is null when no third argument was given.
                        string mode = argumentsList.Length > 2 ? argumentsList[2] : null;
                        if (mode == ResourceStrings.MemoryAccessor.DecryptStringBlock(73584))
                        {
                            // The first two modes both open the document with true as the second
                            // flag and differ only in the third flag, false here and true in the
                            // next branch.
                            ReportRegistry.DocumentOpener.OpenDocument(argumentsList[1], true, false);
                            this.CommandLinePending = false;
                        }
                        else if (mode == ResourceStrings.MemoryAccessor.DecryptStringBlock(73598))
                        {
                            ReportRegistry.DocumentOpener.OpenDocument(argumentsList[1], true, true);
                            this.CommandLinePending = false;
                        }
                        else if (mode == ResourceStrings.MemoryAccessor.DecryptStringBlock(73610) || mode == ResourceStrings.MemoryAccessor.DecryptStringBlock(73622))
                        {
                            // This sets isFromAutologin and LogOfforLocked, so it must run before
                            // the session report and the isFromAutologin test below.
                            ApplyAutologinArgument(argumentsList[1]);
                            // The && short-circuits: TryAutologin is called only when the
                            // configured Autologin value differs from the one compared here, and
                            // the session steps run only when it also returns true.
                            if (ProductConfiguration.GetValue(ProductComponents.Main, ResourceStrings.MemoryAccessor.DecryptStringBlock(73634), AAOptionEnums.Autologin.ToString(), ResourceStrings.MemoryAccessor.DecryptStringBlock(73672)) != ResourceStrings.MemoryAccessor.DecryptStringBlock(73678) && TryAutologin())
                            {
                                Log.Write(Modules.AutoLogin, LogTypes.Info, ResourceStrings.MemoryAccessor.DecryptStringBlock(73684), ResourceStrings.MemoryAccessor.DecryptStringBlock(73736) + argumentsList.Length + ResourceStrings.MemoryAccessor.DecryptStringBlock(73808) + argumentsList[0]);
                                // The session report and the editor save happen only when
                                // GetProcesses returns true for the process it is given.
                                if (CommonMethods.GetProcesses(ResourceStrings.MemoryAccessor.DecryptStringBlock(73824)))
                                {
                                    // The report is skipped when the argument contains the marker
                                    // tested here; otherwise it is added with the LogOfforLocked
                                    // value set by ApplyAutologinArgument.
                                    if (argumentsList.Length != 0 && !(argumentsList[1].Contains(ResourceStrings.MemoryAccessor.DecryptStringBlock(73864))))
                                    {
                                        SessionServices.SessionController.AddSessionReport(argumentsList[1], CommonMethods.LogOfforLocked);
                                    }
                                    Log.Write(Modules.AutoLogin, LogTypes.Info, ResourceStrings.MemoryAccessor.DecryptStringBlock(73880), ResourceStrings.MemoryAccessor.DecryptStringBlock(73932));
                                    SaveAndCheckEditorOpen();
                                }
                            }
                            // isFromAutologin, set a few lines above, decides how the report form
                            // is opened: false passes the whole argument, true passes only the
                            // text after a marker.
                            if (!CommonMethods.isFromAutologin)
                            {
                                Log.Write(Modules.Main, LogTypes.Info, ResourceStrings.MemoryAccessor.DecryptStringBlock(74014), ResourceStrings.MemoryAccessor.DecryptStringBlock(74066));
                                new frmReports(argumentsList[1], true, false);
                            }
                            else
                            {
                                // The text taken starts 6 characters past the marker's position;
                                // for a marker at index 10 it starts at index 16. If the marker is
                                // absent, IndexOf gives -1 and the text starts at index 5.
                                string autologinOfforLocked = argumentsList[1].Substring(argumentsList[1].IndexOf(ResourceStrings.MemoryAccessor.DecryptStringBlock(74162)) + 6);
                                Log.Write(Modules.Main, LogTypes.Info, ResourceStrings.MemoryAccessor.DecryptStringBlock(74178), ResourceStrings.MemoryAccessor.DecryptStringBlock(74230) + autologinOfforLocked);
                                // The frmReports instance is not kept, so all of its work happens
                                // inside its constructor.
                                new frmReports(autologinOfforLocked, true, false);
                                Log.Write(Modules.Main, LogTypes.Info, ResourceStrings.MemoryAccessor.DecryptStringBlock(74336), ResourceStrings.MemoryAccessor.DecryptStringBlock(74388));
                                // After the report, a state report is added with the same
                                // LogOfforLocked value and isFromAutologin is reset, so a later
                                // call starts from false.
                                SessionServices.SessionController.AddStateReport(CommonMethods.LogOfforLocked);
                                CommonMethods.isFromAutologin = false;
                            }
                            // Cleared for all of these modes, whether or not autologin ran.
                            this.CommandLinePending = false;
                        }
                    }
                    else if (extension == ResourceStrings.MemoryAccessor.DecryptStringBlock(73542))
                    {
                        Workflow.ArchiveOpenHandler.OpenExisting(argumentsList[1]);
                        this.CommandLinePending = false;
                    }
                    else if (extension == ResourceStrings.MemoryAccessor.DecryptStringBlock(73556))
                    {
                        Orchestration.FileOpenHandler.OpenExisting(argumentsList[1]);
                        this.CommandLinePending = false;
                    }
                    else if (extension == ResourceStrings.MemoryAccessor.DecryptStringBlock(73570))
                    {
                        // The static RunSuites dictionary is created on first use, so it is not
                        // null when the RunSuiteManager constructor runs.
                        if (TA.Main.RunSuiteEditor.RunSuiteManager.RunSuites == null)
                        {
                            TA.Main.RunSuiteEditor.RunSuiteManager.RunSuites = new Dictionary<string, frmRunSuiteEditor>();
                        }
                        new RunSuiteManager(argumentsList[1]);
                        this.CommandLinePending = false;
                    }
                }
                // Closing the loading form only after the dispatch keeps it on screen while the
                // file is opened; the null test covers runs in which no loading form was created.
                if (CommonMethods.loadingForm != null)
                {
                    CommonMethods.loadingForm.Close();
                }
            }
        }

        /// <summary>
        /// Sets the autologin flags from the report argument, and only when key block 692 fails,
        /// the opposite of the other gates. When the argument contains the marker, isFromAutologin
        /// becomes true and the third character (index 2) picks LogOfforLocked: 1 when it equals
        /// the compared string, 2 for anything else. An argument shorter than three characters
        /// makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        private void ApplyAutologinArgument(string report)
        {
            if (!ResourceStrings.MemoryAccessor.ValidateKeyBlock(692))
            {
                if (report.Contains(ResourceStrings.MemoryAccessor.DecryptStringBlock(74452)))
                {
                    // Two statements share this line: the flag is set first, so the log entry
                    // records true.
                    CommonMethods.isFromAutologin = true; Log.Write(Modules.Main, LogTypes.Info, ResourceStrings.MemoryAccessor.DecryptStringBlock(74468), ResourceStrings.MemoryAccessor.DecryptStringBlock(74514) + CommonMethods.isFromAutologin + ResourceStrings.MemoryAccessor.DecryptStringBlock(74538) + report.Substring(2, 1));
                    if (report.Substring(2, 1) == ResourceStrings.MemoryAccessor.DecryptStringBlock(74544))
                        CommonMethods.LogOfforLocked = 1;
                    else
                        CommonMethods.LogOfforLocked = 2;
                    Log.Write(Modules.Main, LogTypes.Info, ResourceStrings.MemoryAccessor.DecryptStringBlock(74550), ResourceStrings.MemoryAccessor.DecryptStringBlock(74596) + CommonMethods.LogOfforLocked);
                }
            }
        }

        /// <summary>
        /// Rebuilds the columns of taskListView from the display-column settings, and only when key
        /// block 696 fails; when it passes, the list is left exactly as it was.
        /// </summary>
        private void LoadColumns()
        {
            if (ResourceStrings.MemoryAccessor.ValidateKeyBlock(696))
            {
            }
            else
            {
                // Clear removes both items and columns, so calling this again does not stack
                // duplicate columns.
                this.taskListView.Clear();

                DisplayColumns dp = new DisplayColumns();
                // An empty list means no settings yet: the settings XML is checked or created at
                // SettingsFilePath and its column list is used instead.
                this.ColumnList = dp.GetColurmList();
                if (this.ColumnList.Count == 0)
                {
                    dp.CheckAndCreateSettingsXMLFile(this.SettingsFilePath);
                    this.ColumnList = dp.columnlist;
                }
                // One slot per setting entry; a slot stays null when no spec matches its index.
                this.columnNames = new string[this.ColumnList.Count];

                if (this.ColumnList.Count > 0)
                {
                    for (int i = 0; i < ColumnList.Count; i++)
                    {
                        // CurrentColumnIndex is the 1-based position, as text, that
                        // MatchColumnSpec compares against. Exists stops at the first entry for
                        // which the predicate returns true, so after a match CurrentColumnSpec
                        // holds that entry.
                        this.CurrentColumnIndex = (i + 1).ToString();
                        if (this.ColumnList.Exists(this.MatchColumnSpec))
                        {
                            // A spec reads name|width@rest; for example "Status|120@..." gives the
                            // name Status and the width 120.
                            string[] value = CurrentColumnSpec.Trim().Split('|');
                            string[] width = value[1].Trim().Split('@');
                            // Only specs that also contain this marker get a visible column, but
                            // the name is still recorded for every matched spec.
                            if (CurrentColumnSpec.Contains(ResourceStrings.MemoryAccessor.DecryptStringBlock(74616)))
                            {
                                // The column is added with width 0 and keyed by its name, so the
                                // next lines can look it up by that name to set the real width.
                                this.taskListView.Columns.Add(value[0], value[0], 0, HorizontalAlignment.Left, value[0]);
                                // A stored width of 0 becomes a default of 150 pixels; any other
                                // number is used as given.
                                if (Convert.ToInt32(width[0]) == 0)
                                {
                                    this.taskListView.Columns[value[0]].Width = 150;
                                }
                                else
                                {
                                    this.taskListView.Columns[value[0]].Width = Convert.ToInt32(width[0]);
                                }
                            }
                            // The name goes into the slot for this position even when the column
                            // was not added to the list.
                            this.columnNames[i] = value[0];
                        }
                    }
                }
                if (this.taskListView.Columns.Count > 0)
                {
                    // A width of -2 makes a ListView size the column to fill the rest of the
                    // control, so the last column takes up the spare space.
                    this.taskListView.Columns[taskListView.Columns.Count - 1].Width = -2;
                }
                // Where no spec was matched (the markers above are hidden strings), the list
                // shows every column of the settings by its name and width, the last one too
                // (Mono cannot stretch a column of a list in virtual mode).
                if (this.taskListView.Columns.Count == 0)
                {
                    // This fallback uses the stored widths as they are, without the 0-to-150
                    // default; Convert.ToInt32 throws FormatException on a width that is not a
                    // number.
                    for (int i = 0; i < ColumnList.Count; i++)
                    {
                        string[] value = ColumnList[i].Split('|');
                        this.taskListView.Columns.Add(value[0], value[0], Convert.ToInt32(value[1].Split('@')[0]));
                        this.columnNames[i] = value[0];
                    }
                }
            }
        }

        /// <summary>
        /// Predicate for List.Exists. It returns true when the text contains '$' and the part after
        /// the marker's position equals CurrentColumnIndex; for the third column that part must be
        /// exactly "3". As a side effect it stores the text in CurrentColumnSpec on a match and an
        /// empty string otherwise.
        /// </summary>
        private bool MatchColumnSpec(string text)
        {
            if (text.Contains('$'))
            {
                if (text.Length > 0 && text.Substring(text.IndexOf(ResourceStrings.MemoryAccessor.DecryptStringBlock(74634)) + 1) == this.CurrentColumnIndex)
                {
                    this.CurrentColumnSpec = text;
                    return true;
                }
                else
                {
                    this.CurrentColumnSpec = "";
                    return false;
                }

            }
            else
            {
                this.CurrentColumnSpec = "";
                return false;
            }
        }

        /// <summary>
        /// Builds both menu captions around the product title: the product item puts it first and
        /// the about item puts it last.
        /// </summary>
        private void UpdateMenuTexts()
        {
            this.ProductMenuItem.Text = AppResources.AppStrings.ProductTitle + ResourceStrings.MemoryAccessor.DecryptStringBlock(74640);
            this.AboutMenuItem.Text = ResourceStrings.MemoryAccessor.DecryptStringBlock(74654) + AppResources.AppStrings.ProductTitle;
        }

        /// <summary>
        /// All this does is make sure the settings XML exists at SettingsFilePath, using the same
        /// DisplayColumns call that LoadColumns falls back on.
        /// </summary>
        private void LoginProcess()
        {
            DisplayColumns dp = new DisplayColumns();
            dp.CheckAndCreateSettingsXMLFile(this.SettingsFilePath);
        }
        #endregion Loader Functions

        #region Web Recorder Functions


        /// <summary>
        /// On web recorder load in editor
        /// </summary>
        private void LaunchWebRecorder()
        {
            // The static form reference is set before StartWebRecorder runs, so it is already in
            // place when the recorder starts.
            WebRecorder.WebRecorder.ObjMainForm = this;

            WebRecorder.WebRecorder.StartWebRecorder();
        }
        #endregion

        #region Object repository

        /// <summary>
        /// Shows the object recorder as a modal dialog. If creating or showing it throws, the error
        /// is logged and the main form is made visible again in case it was hidden.
        /// </summary>
        private void ShowObjectRecorder()
        {
            try
            {
                frmObjectRecorder objectRecorder = new frmObjectRecorder(this);
                objectRecorder.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.Write(Modules.Main, LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(74670), string.Empty, ex);
                this.Visible = true;
            }
        }
        #endregion

        #region Schedule Manager functions

        /// <summary>
        /// Handles tool choices: DeploymentManager and ServerCommunication both call
        /// ShowPermittedButtons, trigger, schedule and avatar tools open their own managers, and
        /// the three designer tools and any other value do nothing here.
        /// </summary>
        private void OnToolSelected(ToolsControl.Tools tool)
        {
            switch (tool)
            {
                case ToolsControl.Tools.DeploymentManager:
                    {
                        ShowPermittedButtons();
                        break;
                    }
                case ToolsControl.Tools.ServerCommunication:
                    {
                        ShowPermittedButtons();
                        break;
                    }
                case ToolsControl.Tools.TriggerManager:
                    {
                        ShowTriggerManager();
                        break;
                    }
                case ToolsControl.Tools.ScheduleManager:
                    {
                        ShowScheduleManager();
                        break;
                    }
                case ToolsControl.Tools.AvatarRepository:
                    {
                        ShowAvatarManager();
                        break;
                    }
                case ToolsControl.Tools.ReportDesigner:
                case ToolsControl.Tools.WorkflowDesigner:
                case ToolsControl.Tools.Orchestradesigner:
                    {
                        break;
                    }
                default: { break; }
            }
        }

        /// <summary>
        /// Schedule manager window closing.
        /// </summary>
        private void HandleScheduleManagerHasClosed()
        {
            // Clears the stored schedule manager window so the field no longer points to a closed
            // form.
            this.ScheduleManagerForm = null;
        }

        /// <summary>
        /// Button entry point; it goes through the same path as the menu handler at the end of the
        /// file.
        /// </summary>
        private void OnNewTestClick(object sender, EventArgs e)
        {
            OnNewTestRequested();
        }


        #region New Functions (Code Added in Thread)
        /// <summary>
        /// Loads the new test with test author
        /// </summary>
        private void OnNewTestRequested()
        {
            // Always passes false, so the dialog is never told that it came from the automation
            // repository.
            this.ShowNewTestDialog(false);
        }

        /// <summary>
        /// loads the new test and gives control to test author to select which type of tests to load
        /// </summary>
        private void ShowNewTestDialog(bool fromAutomationRepository = false)
        {
            // The recording hotkey is released while the dialog is open and registered again
            // afterwards, except when the standard recorder was chosen; in that case
            // StartRecording runs with the hotkey still released.
            UnregisterStartRecordingHotkey();
            frmNewTest objnewtest = new frmNewTest(fromAutomationRepository);
            objnewtest.ShowDialog();
            // Result is read after ShowDialog returns, so the dialog's choice is final before it
            // is acted on.
            HandleNewTestSelection(objnewtest.Result);
            if (objnewtest.Result != frmNewTest.NewTestSelection.StandardRecorder)
            {
                RegisterStartRecordingHotkey(); 
            }
        }
        /// <summary>
        /// Handling for loading  new tests created from editor.
        /// </summary>
        private void HandleNewTestSelection(frmNewTest.NewTestSelection result)
        {
            // Any result not listed here falls through without action.
            switch (result)
            {
                case frmNewTest.NewTestSelection.SmartRecorder:
                    {
                        StartSmartRecorder();
                        break;
                    }
                case frmNewTest.NewTestSelection.StandardRecorder:
                    {
                        StartRecording();
                        break;
                    }
                case frmNewTest.NewTestSelection.TestEditor:
                    {
                        // The editor is opened with an empty path.
                        Global.OpenEditor("");
                        break;
                    }
                case frmNewTest.NewTestSelection.WebRecorder:
                    {
                        LaunchWebRecorder();
                        break;
                    }
            }
        }
        #endregion New Functions (Code Added in Thread)

        /// <summary>
        /// Menu entry point, identical to the button handler above it; both call
        /// OnNewTestRequested.
        /// </summary>
        private void OnNewTestMenuClick(object sender, EventArgs e)
        {
            OnNewTestRequested();
        }
        #endregion //Schedule Manager functions
        #endregion
    }
}
