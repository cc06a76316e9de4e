/*
 * Deletes, copies, links and reports on the file selected in the form's task list, as part of the
 * main form. Commands that act on the selection read the first selected index of taskListView and
 * use it to index taskItems. Deletion asks for confirmation by file type, then removes the file
 * together with its companion result file and, for some types, a result directory, and records the
 * deletion in the system log. The copy, shortcut and report commands derive the same companion
 * result paths by swapping the extension, so each type-to-result mapping appears in several places
 * here.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using ApplicationSetup;
using Automation.Common;
using Automation.Common.Configuration;
using Automation.Common.SystemLog;
using Automation;

namespace TA.Main
{
    public partial class frmMain : Form, IMessageFilter
    {
        /// <summary>
        /// Deletes a file
        /// </summary>
        private void DeleteTaskFile(string filePath)
        {
            // A null path throws here; an empty path only shows a message. A path that does not
            // exist on disk passes this check and then falls through silently, with no prompt and
            // no message.
            if (!filePath.Equals(string.Empty))
            {
                if (File.Exists(filePath))
                {
                    // Starts at No so that nothing is deleted unless one of the prompts below
                    // returns Yes. Every prompt uses Button2 as its default, so pressing Enter
                    // also answers No.
                    DialogResult dialogResult = DialogResult.No;
                    // The extension checks in this prompt chain use string.Equals, which is
                    // ordinal and case-sensitive. A file named "Suite.ATESTPROJ" therefore gets
                    // the generic "Delete File" prompt, while the later switch lowercases the
                    // extension.
                    if (Path.GetExtension(filePath).Equals(EnvironmentVariables.EXT_TASKFILE))
                    {
                        dialogResult = MessageBox.Show(
                            string.Format("Are you sure you want to delete the task '{0}'?",
                                Path.GetFileName(filePath)), "Delete Task", MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                    }
                    else
                    {
                        if (Path.GetExtension(filePath).Equals(".atestproj"))
                        {
                            dialogResult = MessageBox.Show(
                                string.Format("Are you sure you want to delete the test suite '{0}'?",
                                    Path.GetFileName(filePath)), "Delete Test Suite", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        }
                        else if (Path.GetExtension(filePath).Equals(".atestset"))
                        {
                            dialogResult = MessageBox.Show(
                                string.Format("Are you sure you want to delete the test set '{0}'?",
                                    Path.GetFileName(filePath)), "Delete Test Set", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        }
                        else if (Path.GetExtension(filePath).Equals(".atestcon"))
                        {
                            dialogResult = MessageBox.Show(
                                string.Format("Are you sure you want to delete the test container '{0}'?",
                                    Path.GetFileName(filePath)), "Delete Test Container", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        }
                        else if (Path.GetExtension(filePath).Equals(".aschem"))
                        {
                            dialogResult = MessageBox.Show(
                                string.Format("Are you sure you want to delete the flowchart '{0}'?",
                                    Path.GetFileName(filePath)), "Delete Flowchart", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        }
                        else if (Path.GetExtension(filePath).Equals(".atestrep"))
                        {
                            dialogResult = MessageBox.Show(
                                string.Format("Are you sure you want to delete the test report '{0}'?",
                                    Path.GetFileName(filePath)), "Delete Test Report", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        }
                        else if (Path.GetExtension(filePath).Equals(".atestrepres") ||
                                 Path.GetExtension(filePath).Equals(".ataskrepres"))
                        {
                            dialogResult = MessageBox.Show(
                                string.Format("Are you sure you want to delete the test report result '{0}'?",
                                    Path.GetFileName(filePath)), "Delete Test Report Result", MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question, MessageBoxDefaultButton.Button2);
                        }
                        else
                        {
                            // Reached by any extension not matched above, for example ".wproj" or
                            // ".wcon", so those files still get a confirmation, just a generic
                            // one.
                            dialogResult = MessageBox.Show(
                                string.Format("Are you sure you want to delete the file: ") + Path.GetFileName(filePath) +
                                " ?", "Delete File", MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                MessageBoxDefaultButton.Button2);
                        }
                    }
                    if (dialogResult == DialogResult.Yes)
                    {
                        // The installer's DeleteTask is called here, before any file is touched,
                        // and again after the file is gone.
                        ApplicationPathInstaller pathInstaller = new ApplicationPathInstaller();
                        pathInstaller.DeleteTask(filePath);
                        // text holds the companion result file path. It stays empty for types
                        // without one, and File.Exists then returns false, so no extra delete
                        // happens.
                        string text = "";
                        switch (Path.GetExtension(filePath).ToLower())
                        {
                            // The result file sits beside the source and shares its base name,
                            // e.g. "C:\f\Flow.aschem" becomes "C:\f\Flow.aschemres".
                            case ".aschem":
                                text = Path.Combine(Path.GetDirectoryName(filePath),
                                    Path.GetFileNameWithoutExtension(filePath) + ".aschemres");
                                break;
                            case ".wproj":
                                text = Path.Combine(Path.GetDirectoryName(filePath),
                                    Path.GetFileNameWithoutExtension(filePath) + ".wprojres");
                                break;
                            case ".wcon":
                                text = Path.Combine(Path.GetDirectoryName(filePath),
                                    Path.GetFileNameWithoutExtension(filePath) + ".wconres");
                                // directoryPath is a form field, not a local. It is set only in
                                // this case and in the task-file branch below. Replace swaps every
                                // ".wcon" in the whole path, e.g. "C:\p\Run.wcon" becomes
                                // "C:\p\Run.wconres".
                                directoryPath = filePath.Replace(".wcon", ".wconres");
                                break;
                        }
                        // This check sits outside the switch because EXT_TASKFILE is not a
                        // compile-time case label here. It overrides text and sets directoryPath
                        // for task files.
                        if (Path.GetExtension(filePath).ToLower() == EnvironmentVariables.EXT_TASKFILE)
                        {
                            text = Path.Combine(Path.GetDirectoryName(filePath),
                                Path.GetFileNameWithoutExtension(filePath) + EnvironmentVariables.EXT_TASK_RES_FILE);
                            directoryPath = filePath.Replace(".ataskxml", ".ataskres");
                        }
                        // For flowcharts, the configuration slot that points at this file is
                        // cleared before the file is removed. That step runs even if the delete
                        // below then fails.
                        if (Path.GetExtension(filePath).Equals(".aschem"))
                        {
                            ClearFlowchartUserControlEntry(filePath);
                        }
                        try
                        {
                            // The delete order is result file, then result directory, then the
                            // source file. Once the try is entered, an exception skips every
                            // remaining step, including the logging and the index reset.
                            if (File.Exists(text))
                            {
                                File.Delete(text);
                            }
                            // For types that do not assign directoryPath above, this check uses
                            // whatever value the field already holds.
                            if (Directory.Exists(directoryPath))
                            {
                                DeleteDirectoryRecursive(directoryPath);
                            }
                            File.Delete(filePath);
                            pathInstaller.DeleteTask(filePath);
                            LogFileDeletion(filePath, string.Empty, string.Empty);
                            LogRoiEntry(filePath);
                            // Resets the remembered list selection, since the item at that index
                            // no longer exists.
                            previousItemIndex = -1;
                        }
                        catch (Exception ex)
                        {
                            Log.Write(Log.Modules.Main, Log.LogTypes.Error, ex.Message, string.Empty, ex);
                            MessageBox.Show(ex.Message, ex.Source, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                    }
                }
            }
            else
            {
                // Reached only for an empty path. DeleteSelectedTask never calls this method with
                // one, so this message appears only for other callers.
                MessageBox.Show("Żaden plik nie został wybrany!", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK,
                    MessageBoxIcon.Asterisk);
            }
        }

        /// <summary>
        /// Clears the flowchart user control entry of the configuration that refers to the file
        /// </summary>
        private void ClearFlowchartUserControlEntry(string filePath)
        {
            try
            {
                // Scans the three configured flowchart slots, UC1 to UC3. Each stored value is
                // compared with the relative form of filePath, so absolute and relative spellings
                // of the same file match. Only the first matching slot is cleared, because of the
                // break; a second slot holding the same path keeps its value.
                if (!string.IsNullOrEmpty(filePath))
                {
                    for (int i = 1; i < 4; i++)
                    {
                        string value =
                            ProductConfiguration.GetValue(ProductComponents.Main, "FlowchartUserSubUserControls",
                                "FlowchartUserSubUserControl-UC" + i, string.Empty);
                        if (!string.IsNullOrEmpty(value) && Automation.Common.Routines.ConvertToRelativePath(filePath) == value)
                        {
                            ProductConfiguration.SetValue(ProductComponents.Main, "FlowchartUserSubUserControls",
                                "FlowchartUserSubUserControl-UC" + i, string.Empty);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Configuration errors are logged and swallowed, so deletion of the flowchart file
                // still goes ahead.
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, ex.Message, string.Empty, ex);
            }
        }

        /// <summary>
        /// Recursive method to delete all files and folders including subdirs and files
        /// </summary>
        private void DeleteDirectoryRecursive(string directory)
        {
            // Both listings are taken before anything is deleted. A missing directory throws here
            // and propagates to the caller's try block.
            string[] files = Directory.GetFiles(directory);
            string[] directories = Directory.GetDirectories(directory);
            foreach (string path in files)
            {
                try
                {
                    // Resetting attributes to Normal clears read-only flags, which File.Delete
                    // would otherwise refuse. A file that still cannot be deleted is skipped
                    // silently.
                    System.IO.File.SetAttributes(path, System.IO.FileAttributes.Normal);
                    System.IO.File.Delete(path);
                }
                catch
                {
                }
            }
            string[] array = directories;
            foreach (string text in array)
            {
                // Recurses depth-first, so each subdirectory is emptied and removed before its
                // parent is.
                DeleteDirectoryRecursive(text);
            }
            try
            {
                // The non-recursive delete only succeeds if the directory is now empty. If any
                // file survived the loops above, the directory stays and the error is swallowed.
                Directory.Delete(directory, false);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Add an entry into the syslog file
        /// </summary>
        private void LogFileDeletion(string filePath, string relatedPath, string detail)
        {
            try
            {
                LogXml logXml = new LogXml();
                string empty = string.Empty;
                logXml.SetDateTime();
                // The deletion subcategory is stored as its integer enum value.
                logXml.SysLogSubC = Convert.ToInt32(SysLogSubCat.Delete);
                // SetFileNameAndPath returns the text used at the end of the description and also
                // sets FileRelPath, which the next line reads. Their order therefore matters.
                string text = logXml.SetFileNameAndPath(filePath, relatedPath);
                string text2 = logXml.SetSysLogMainType(Path.GetExtension(logXml.FileRelPath).Trim().ToLower());
                // The description is built as main type, then the delete marker, then the
                // separator, then the file text. Its main type is chosen from the lowercased
                // extension of the relative path.
                empty = text2 + logXml.DeleteC + logXml.CommaC + text;
                logXml.Description = empty;
                logXml.WriteToSystemLog();
            }
            catch (Exception ex)
            {
                // Logging failures are swallowed so that they never interrupt the delete that
                // called this method.
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, ex.Message, string.Empty, ex);
            }
        }

        /// <summary>
        /// Add an task to startup
        /// </summary>
        private void CreateStartupShortcut(object sender, EventArgs e)
        {
            // With no selection, the message below reads directoryView.SelectedNode.FullPath,
            // which throws if no tree node is selected.
            if (this.taskListView.SelectedIndices.Count > 0)
            {
                // When the selected item has an empty path, the method ends without any message.
                if (this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath().Length > 0)
                {
                    AACommandExClass shortcutCreator = new AACommandExClass();
                    // The link is named after the item's display name, not its file name. For
                    // example, an item named "Nightly" becomes "Nightly.lnk" in a subfolder of the
                    // user's Startup folder, so the task is launched at logon.
                    string text = Environment.GetFolderPath(Environment.SpecialFolder.Startup) +
                                  @"\TestingAnywhere\Tasks\" +
                                  Path.GetFileName(this.taskItems[this.taskListView.SelectedIndices[0]].GetName()) +
                                  ".lnk";
                    shortcutCreator.CreateShortcut(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath(),
                        text);
                    return;
                }
            }
            else
            {
                MessageBox.Show(
                    "A task could not be added to startup. Configuration File Path: " +
                    this.currentFolder + "Current Directory: " + this.directoryView.SelectedNode.FullPath, AppResources.AppStrings.ProductTitle,
                    MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>
        /// Copies the selected file and its result file to the documents folder
        /// </summary>
        private void CopyToDocuments(object sender, EventArgs e)
        {
            try
            {
                if (this.taskListView.SelectedIndices.Count > 0)
                {
                    if (this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath().Length > 0)
                    {
                        // This instance is created but never kept.
                        new AACommandExClass();
                        string text = "";
                        // Destination for the main file, named from the item's display name rather
                        // than the file name on disk.
                        text = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\TestingAnywhere\Tasks\" +
                               Path.GetFileName(this.taskItems[this.taskListView.SelectedIndices[0]].GetName());
                        string text2 = "";
                        string text3 = this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath();
                        // Selects the companion result file to copy alongside the main file. For
                        // ".wset", for example, "C:\s\Set1.wset" becomes "C:\s\Set1.wsetres".
                        switch (Path.GetExtension(text3).ToLower())
                        {
                            case ".aschem":
                                text2 = Path.Combine(Path.GetDirectoryName(text3),
                                    Path.GetFileNameWithoutExtension(text3) + ".aschemres");
                                break;
                            case ".wproj":
                                text2 = Path.Combine(Path.GetDirectoryName(text3),
                                    Path.GetFileNameWithoutExtension(text3) + ".wprojres");
                                break;
                            case ".wcon":
                                text2 = Path.Combine(Path.GetDirectoryName(text3),
                                    Path.GetFileNameWithoutExtension(text3) + ".wconres");
                                break;
                            case ".wset":
                                text2 = Path.Combine(Path.GetDirectoryName(text3),
                                    Path.GetFileNameWithoutExtension(text3) + ".wsetres");
                                break;
                            default:
                                // With no known result type, text2 is the file itself, so the
                                // second copy below writes it again under its on-disk file name.
                                text2 = text3;
                                break;
                        }
                        // Task files override the switch result with their own result extension,
                        // as in DeleteTaskFile.
                        if (Path.GetExtension(text3).ToLower() == EnvironmentVariables.EXT_TASKFILE)
                        {
                            text2 = Path.Combine(Path.GetDirectoryName(text3),
                                Path.GetFileNameWithoutExtension(text3) + EnvironmentVariables.EXT_TASK_RES_FILE);
                        }
                        // Both copies overwrite existing files. This method creates no folders, so
                        // a missing destination folder makes File.Copy throw, and the error is
                        // only logged.
                        File.Copy(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath(), text, true);
                        text = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + @"\TestingAnywhere\Tasks\" +
                               Path.GetFileName(text2);
                        // A missing result file throws here after the main file has already been
                        // copied, so the main file's copy is left in place.
                        File.Copy(text2, text, true);
                    }
                }
                else
                {
                    MessageBox.Show("No file selected.", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, ex.Message, string.Empty, ex);
            }
        }

        /// <summary>Create a shortcut on desktop</summary>
        private void CreateDesktopShortcut(object sender, EventArgs e)
        {
            // Mirrors CreateStartupShortcut, but writes the link straight into the desktop folder.
            // An item named "Nightly" becomes "Nightly.lnk" on the desktop.
            if (this.taskListView.SelectedIndices.Count > 0)
            {
                if (this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath().Length > 0)
                {
                    AACommandExClass shortcutCreator = new AACommandExClass();
                    string text =
                        Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + @"\" +
                        Path.GetFileName(this.taskItems[this.taskListView.SelectedIndices[0]].GetName()) + ".lnk";
                    shortcutCreator.CreateShortcut(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath(),
                        text);
                    return;
                }
            }
            else
            {
                MessageBox.Show(
                    "A desktop link could not be created. Configuration File Path: " +
                    this.currentFolder + "Current Directory: " + this.directoryView.SelectedNode.FullPath,
                    AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
        }

        /// <summary>Show properties for the selected file</summary>
        private void ExportTaskReport(object sender, EventArgs e)
        {
            // Builds a text header of a title, the item's name and a "Lastly Modified: " label.
            // ReportBuilder is given the file and, for three types, its result file.
            if (this.taskListView.SelectedIndices.Count > 0)
            {
                StringBuilder stringBuilder = new StringBuilder();
                stringBuilder.Append("Fileprosperties" + Environment.NewLine + Environment.NewLine);
                stringBuilder.Append(this.taskItems[this.taskListView.SelectedIndices[0]].GetName() + Environment.NewLine + Environment.NewLine);
                stringBuilder.Append("Lastly Modified: ");
                ReportBuilder frmPropertiesWin = new ReportBuilder();
                // The result path comes from Replace on the whole path, e.g.
                // "D:\t\Login.atestproj" becomes "D:\t\Login.atestprojres". Each file is added
                // only if it exists.
                if (Path.GetExtension(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath()).Equals(EnvironmentVariables.EXT_TASKFILE))
                {
                    if (File.Exists(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath()))
                    {
                        frmPropertiesWin.AddFile(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath());
                    }
                    if (File.Exists(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath().Replace(
                        EnvironmentVariables.EXT_TASKFILE, EnvironmentVariables.EXT_TASK_RES_FILE)))
                    {
                        frmPropertiesWin.AddFile(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath().Replace(
                            EnvironmentVariables.EXT_TASKFILE, EnvironmentVariables.EXT_TASK_RES_FILE));
                    }
                }
                else if (Path.GetExtension(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath())
                         .Equals(".atestproj"))
                {
                    if (File.Exists(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath()))
                    {
                        frmPropertiesWin.AddFile(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath());
                    }
                    if (File.Exists(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath().Replace(
                        ".atestproj", ".atestprojres")))
                    {
                        frmPropertiesWin.AddFile(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath().Replace(
                            ".atestproj", ".atestprojres"));
                    }
                }
                else if (Path.GetExtension(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath())
                         .Equals(".atestcon"))
                {
                    if (File.Exists(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath()))
                    {
                        frmPropertiesWin.AddFile(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath());
                    }
                    if (File.Exists(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath().Replace(
                        ".atestcon", ".atestconres")))
                    {
                        frmPropertiesWin.AddFile(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath().Replace(
                            ".atestcon", ".atestconres"));
                    }
                }
                else
                {
                    // For any other type, the file is added without an existence check and with no
                    // result file.
                    frmPropertiesWin.AddFile(this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath());
                }
                // The StringBuilder text is passed as the report body, and the window title uses
                // the item's display name.
                frmPropertiesWin.ShowReport("File properties: " + this.taskItems[this.taskListView.SelectedIndices[0]].GetName(),
                    stringBuilder.ToString());
                return;
            }
            // Reached only when nothing is selected; the branch above always returns.
            MessageBox.Show("No file selected.", AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        /// <summary>Deletes the selected task file</summary>
        private void DeleteSelectedTask(object sender, EventArgs e)
        {
            try
            {
                string filePath = string.Empty;
                // Checks the selection index against taskItems before using it, because the list
                // view and taskItems can differ in length. If the check fails, filePath stays
                // empty and nothing is deleted or shown.
                if (this.taskListView.Items.Count > 0 && this.taskListView.SelectedIndices.Count > 0 &&
                    this.taskItems.Count > this.taskListView.SelectedIndices[0])
                {
                    filePath = this.taskItems[this.taskListView.SelectedIndices[0]].GetFilePath();
                }
                if (filePath.Length > 0)
                {
                    this.DeleteTaskFile(filePath);
                }
            }
            catch (Exception ex)
            {
                // Catches anything DeleteTaskFile throws outside its own try, such as failures in
                // the installer call, so the event handler never crashes the form.
                Log.Write(Log.Modules.Main, Log.LogTypes.Error, ex.Message, string.Empty, ex);
            }
        }
    }
}
