/*
 * Handles the main window's open, help, tray, link, list double-click and upload commands, plus a
 * column-width tweak and a name-prefix filter test. The two open handlers set up the shared
 * openFileDialog's filter and selection mode, show it, and send the chosen file to a handler
 * picked by its extension. Handlers that check isBusy return before touching the tray menu. Once
 * SuspendTrayMenu has run, the open handlers call ResumeTrayMenu on each exit path, including
 * after logging a caught exception. Several methods run or skip their work depending on a
 * ValidateKeyBlock result, and most of their text comes from DecryptStringBlock lookups.
 */
namespace TA.Main
{
    using System;
    using System.Diagnostics;
    using System.IO;
    using System.Linq;
    using System.Windows.Forms;

    using Automation.Common;
    using Automation.Common.Configuration;

    public partial class frmMain : Form, IMessageFilter
    {
        #region Event Handlers

        private void OnOpenTaskClick(object sender, EventArgs e)
        {
            // A true result skips the handler entirely, before the busy check and before the tray
            // menu is suspended, so no resume is needed here.
            if (ResourceStrings.MemoryAccessor.ValidateKeyBlock(924))
            {
                return;
            }

            try
            {
                // This returns before SuspendTrayMenu, so the suspend and resume calls stay
                // paired.
                if (this.isBusy)
                {
                    return;
                }

                SuspendTrayMenu();
                // The filter is rebuilt from scratch on each call by assigning first and then
                // appending. This matters because the same dialog is shared with OnOpenFileClick,
                // which sets its own filter.
                this.openFileDialog.Filter = ResourceStrings.MemoryAccessor.DecryptStringBlock(91018) + EnvironmentVariables.EXT_TASKFILE + ResourceStrings.MemoryAccessor.DecryptStringBlock(91048) + EnvironmentVariables.EXT_TASKFILE;
                this.openFileDialog.Filter += ResourceStrings.MemoryAccessor.DecryptStringBlock(91060);
                this.openFileDialog.Filter += ResourceStrings.MemoryAccessor.DecryptStringBlock(91126);
                this.openFileDialog.Filter += ResourceStrings.MemoryAccessor.DecryptStringBlock(91184);
                this.openFileDialog.Filter += ResourceStrings.MemoryAccessor.DecryptStringBlock(91252);
                this.openFileDialog.Filter += ResourceStrings.MemoryAccessor.DecryptStringBlock(91322);
                // OnOpenFileClick leaves the shared dialog in multi-select mode after a pick, so
                // single selection is set again here before showing it.
                this.openFileDialog.Multiselect = false;

                if (this.openFileDialog.ShowDialog() == DialogResult.OK)
                {
                    string filePath = this.openFileDialog.FileName;
                    FileInfo fileInfo = new FileInfo(filePath);

                    // FileInfo.Extension includes the leading dot, and Equals is an ordinal,
                    // case-sensitive match. For example, a task file typed with different letter
                    // case fails this test and falls through to the final Process.Start branch.
                    if (fileInfo.Extension.Equals(EnvironmentVariables.EXT_TASKFILE))
                    {
                        CommonMethods.PlayTask(filePath);
                    }
                    else if (fileInfo.Extension.Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(91386)))
                    {
                        Process.Start(filePath);
                    }
                    else if (fileInfo.Extension.Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(91398)))
                    {
                        CommonMethods.PlayTask(filePath);
                    }
                    else if (fileInfo.Extension.Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(91412)))
                    {
                        CommonMethods.PlayTask(filePath);
                    }
                    else if (fileInfo.Extension.Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(91426)))
                    {
                        // Opens a workspace with the flag pair (false, true). OnOpenFileClick uses
                        // (false, false) for its own workspace branch.
                        ReportRegistry.DocumentOpener.OpenWorkspace(filePath, false, true);
                    }
                    else
                    {
                        // Any extension not matched above is passed to Process.Start as it stands.
                        Process.Start(filePath);
                    }
                }

                ResumeTrayMenu();
            }
            catch (Exception ex)
            {
                // The menu is resumed after logging so a failure in the dialog or an opener does
                // not leave the tray suspended.
                Log.Write(Log.Modules.Unknown, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(91440), string.Empty, ex);
                ResumeTrayMenu();
            }
        }

        private void OnOpenFileClick(object sender, EventArgs e)
        {
            // Unlike OnOpenTaskClick, the work runs only when this result is true, and nothing
            // happens when it is false.
            if (ResourceStrings.MemoryAccessor.ValidateKeyBlock(928))
            {
                try
                {
                    if (this.isBusy)
                    {
                        return;
                    }

                    SuspendTrayMenu();
                    this.openFileDialog.Filter = ResourceStrings.MemoryAccessor.DecryptStringBlock(91480) + EnvironmentVariables.EXT_TASKFILE + ResourceStrings.MemoryAccessor.DecryptStringBlock(91510) + EnvironmentVariables.EXT_TASKFILE;
                    this.openFileDialog.Filter += ResourceStrings.MemoryAccessor.DecryptStringBlock(91522);
                    this.openFileDialog.Filter += ResourceStrings.MemoryAccessor.DecryptStringBlock(91588);
                    this.openFileDialog.Filter += ResourceStrings.MemoryAccessor.DecryptStringBlock(91646);
                    this.openFileDialog.Filter += ResourceStrings.MemoryAccessor.DecryptStringBlock(91714);
                    this.openFileDialog.Filter += ResourceStrings.MemoryAccessor.DecryptStringBlock(91784);
                    this.openFileDialog.Multiselect = false;

                    if (this.openFileDialog.ShowDialog() == DialogResult.OK)
                    {
                        string filePath = this.openFileDialog.FileName;
                        // Switching to multi-select here leaves the shared dialog in that state
                        // for its next user, which is why both open handlers set it back to false
                        // before showing it.
                        this.openFileDialog.Multiselect = true;

                        // When the chosen file no longer exists, no branch runs and control drops
                        // to the ResumeTrayMenu call below.
                        if (File.Exists(filePath))
                        {
                            FileInfo fileInfo = new FileInfo(filePath);
                            // Contains matches the key anywhere in the extension text. So an
                            // extension that merely includes the task extension as a substring
                            // also opens in the editor, which is looser than the Equals test in
                            // OnOpenTaskClick.
                            if (fileInfo.Extension.Contains(EnvironmentVariables.EXT_TASKFILE))
                            {
                                Global.OpenEditor(fileInfo.FullName);
                            }
                            else
                            {
                                // This branch and the unknown-extension branch below each resume
                                // the menu before returning early, because they skip the shared
                                // resume at the end of the try block.
                                if (fileInfo.Extension.Contains(ResourceStrings.MemoryAccessor.DecryptStringBlock(91848)))
                                {
                                    MessageBox.Show(ResourceStrings.MemoryAccessor.DecryptStringBlock(91860) + filePath + ResourceStrings.MemoryAccessor.DecryptStringBlock(91938), AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    ResumeTrayMenu();
                                    return;
                                }
                                else if (fileInfo.Extension.Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(91966)))
                                {
                                    Workflow.ArchiveOpenHandler.OpenRoute(fileInfo.FullName);
                                }
                                else if (fileInfo.Extension.Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(91980)))
                                {
                                    Orchestration.FileOpenHandler.EditLogicFile(fileInfo.FullName);
                                }
                                else if (fileInfo.Extension.Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(91994)))
                                {
                                    ReportRegistry.DocumentOpener.OpenWorkspace(filePath, false, false);
                                }
                                else if (fileInfo.Extension.Contains(ResourceStrings.MemoryAccessor.DecryptStringBlock(92008)) || fileInfo.Extension.Contains(ResourceStrings.MemoryAccessor.DecryptStringBlock(92018)))
                                {
                                    // The path is wrapped in quotes so that a path containing
                                    // spaces reaches the started program as a single argument.
                                    Process.Start(ResourceStrings.MemoryAccessor.DecryptStringBlock(92030), "\"" + filePath + "\"");
                                }
                                else
                                {
                                    MessageBox.Show(ResourceStrings.MemoryAccessor.DecryptStringBlock(92056), AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    ResumeTrayMenu();
                                    return;
                                }
                            }
                        }
                    }

                    ResumeTrayMenu();
                }
                catch (Exception ex)
                {
                    Log.Write(Log.Modules.Unknown, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(92130), string.Empty, ex);
                    ResumeTrayMenu();
                }
            }
        }

        private void OnHelpClick(object sender, EventArgs e)
        {
            // Opens help with topic argument 0, while OnHelpContentsClick passes 5009.
            Routines.ShowHelp(0, false);
        }

        private void OnTrayCheckUpdateClick(object sender, EventArgs e)
        {
            if (this.isBusy)
            {
                return;
            }

            SuspendTrayMenu();
            // Passing null for sender and arguments runs the same handler the main menu uses,
            // bracketed by the tray suspend and resume. If that handler throws, the resume line is
            // not reached.
            OnCheckUpdateClick(null, null);
            ResumeTrayMenu();
        }

        private void OnTrayAboutClick(object sender, EventArgs e)
        {
            if (this.isBusy)
            {
                return;
            }

            SuspendTrayMenu();
            OnAboutClick(null, null);
            ResumeTrayMenu();
        }

        private void OnStepClick(object sender, EventArgs e)
        {
            if (this.isBusy)
            {
                return;
            }

            SuspendTrayMenu();
            // Reuses the toolbar handler with null arguments, wrapped in the same busy check and
            // tray suspend and resume as the other tray items.
            OnToolbarItemClick(null, null);
            ResumeTrayMenu();
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            // The flag is set before Close so any code that runs during closing already sees it
            // set.
            CommonMethods.allowExitApplication = true;
            this.Close();
        }

        private void OnHelpContentsClick(object sender, EventArgs e)
        {
            Routines.ShowHelp(5009, false);
        }

        private void OnWebsiteClick(object sender, EventArgs e)
        {
            StartLink(ResourceStrings.MemoryAccessor.DecryptStringBlock(92172));
        }

        private void OnPlayMenuClick(object sender, EventArgs e)
        {
            // Runs the update-check handler directly, without the busy check or tray suspension
            // used by OnTrayCheckUpdateClick.
            OnCheckUpdateClick(null, null);
        }

        private void OnSupportClick(object sender, EventArgs e)
        {
            StartLink(ResourceStrings.MemoryAccessor.DecryptStringBlock(92274));
        }

        private void OnForumClick(object sender, EventArgs e)
        {
            StartLink(ResourceStrings.MemoryAccessor.DecryptStringBlock(92402));
        }

        private void OnDocumentationClick(object sender, EventArgs e)
        {
            StartLink(ResourceStrings.MemoryAccessor.DecryptStringBlock(92572));
        }

        private void OnReleaseNotesClick(object sender, EventArgs e)
        {
            StartLink(ResourceStrings.MemoryAccessor.DecryptStringBlock(92740));
        }

        private void OnAboutWebClick(object sender, EventArgs e)
        {
            StartLink(ResourceStrings.MemoryAccessor.DecryptStringBlock(92902));
        }

        /// <summary>
        /// Starts the shell with a product page; an empty address (a hidden one not given here)
        /// opens nothing.
        /// </summary>
        private static void StartLink(string url)
        {
            if (!string.IsNullOrEmpty(url))
            {
                Process.Start(url);
            }
        }

        private void OnListDoubleClick(object sender, MouseEventArgs e)
        {
            // Reads a Record component setting, passing a fallback for when the setting is absent.
            // Any value other than the compared string opens the selected task, but only when
            // createPermitted is set; otherwise the double-click does nothing. The compared value
            // itself opens the selected file instead.
            if (ProductConfiguration.GetValue(ProductComponents.Record, ResourceStrings.MemoryAccessor.DecryptStringBlock(93048), ((object)AAOptionEnums.EditOnDoubleClick).ToString(), ResourceStrings.MemoryAccessor.DecryptStringBlock(93100)) != ResourceStrings.MemoryAccessor.DecryptStringBlock(93106))
            {
                if (this.createPermitted)
                {
                    OpenSelectedTask(null, null);
                    return;
                }
            }
            else
            {
                OpenSelectedFile(null, null);
            }
        }

        private void OnUploadClick(object sender, EventArgs e)
        {
            // The upload runs only when this result is false, which is the reverse of the test in
            // OnOpenFileClick.
            if (!ResourceStrings.MemoryAccessor.ValidateKeyBlock(932))
            {
                // validate if user has selected file to upload
                if (this.taskListView.SelectedIndices.Count == 0)
                {
                    MessageBox.Show(ResourceStrings.MemoryAccessor.DecryptStringBlock(93112), AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                // set the communication type
                Global.commType = CommunicationType.Upload;

                //declare variable
                try
                {
                    string relativePath = string.Empty;

                    // connecting to server when server is offline
                    if (!Global.IsOnline)
                    {
                        // When offline, a login is attempted first. A failed login ends the upload
                        // quietly, because the login call has the final say on what the user sees.
                        if (!Global.svrCommunication.ProcessUserLogin(false))
                        {
                            return;
                        }
                    }

                    // getting selected node path as relative path
                    relativePath = this.directoryView.SelectedNode.Tag.ToString();
                    // Replace removes every occurrence of the application path plus suffix, not
                    // only a leading one. A null SelectedNode or Tag on the line above throws, and
                    // that exception is caught and logged below.
                    relativePath = relativePath.Replace(Routines.GetApplicationPath() + ResourceStrings.MemoryAccessor.DecryptStringBlock(93186), "");

                    // Only the first selected item is uploaded, even when several are selected. On
                    // failure the method returns without refreshing the buttons.
                    if (!Global.svrCommunication.UploadFileToServer(this.taskListView.Items[this.taskListView.SelectedIndices[0]].Text, relativePath, true))
                    {
                        return;
                    }

                    this.ShowPermittedButtons();
                }
                catch (Exception ex)
                {
                    // The log entry is labelled with the current method's name, taken from the top
                    // stack frame.
                    Log.Write(Log.Modules.Unknown, Log.LogTypes.Error, new StackFrame(0).GetMethod().Name, string.Empty, ex);
                }
            }
        }

        private void ShrinkLastColumn()
        {
            if (ResourceStrings.MemoryAccessor.ValidateKeyBlock(936))
            {
                // The width changes only at exactly 13 or exactly 1 columns. For example, a last
                // column 120 wide becomes 105 with 13 columns, or 115 with a single column. Any
                // other count leaves the widths unchanged.
                if (this.taskListView.Columns.Count == 13)
                {
                    this.taskListView.Columns[this.taskListView.Columns.Count - 1].Width = this.taskListView.Columns[this.taskListView.Columns.Count - 1].Width - 15;
                }
                if (this.taskListView.Columns.Count == 1)
                {
                    this.taskListView.Columns[this.taskListView.Columns.Count - 1].Width = this.taskListView.Columns[this.taskListView.Columns.Count - 1].Width - 5;
                }
            }
        }
        #endregion Event Handlers

        #region Helper Functions

        private bool MatchesFilter(TaskFileInfo item)
        {
            try
            {
                // The filter text is trimmed before its length is taken, but the name is not. For
                // example, a filter of " ab " takes the first 2 characters of "Abc", which gives
                // "Ab", and that matches. An empty filter takes zero characters and so matches
                // every item.
                string prefix = item.GetName().Substring(0, this.CurrentColumnIndex.Trim().Length);

                // Both sides are lowercased with ToLower, so the match ignores letter case under
                // the current culture's rules.
                if (prefix.ToLower().Equals(this.CurrentColumnIndex.ToLower().Trim()))
                {
                    return true;
                }

                return false;
            }
            catch (Exception ex)
            {
                // A name shorter than the trimmed filter makes Substring throw. That case, along
                // with a null name or filter, is logged here and counted as no match.
                Log.Write(Log.Modules.Unknown, Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(93192), string.Empty, ex);
                return false;
            }
        }

        #endregion Helper Functions
    }
}
