/*
 * Saves a task or project to disk, either through a save dialog or to its existing path, and shows
 * any failure in a message box. After a successful save, SaveTask calls
 * SaveProductEssentialsAndImages to write missing command images into a folder beside the task
 * file. It then sets the static modifyFile flag and calls WriteToSystemLog, which reads that flag
 * to record the save as a creation or a rewrite, so the flag must be set before the log call. The
 * helpers catch and log their own exceptions, so a failed image or log write does not turn a
 * successful save into a failure.
 */
using Automation;
using Automation.Common;
using Automation.Core.TaskModel;
using System;
using System.Windows.Forms;
using TA.EditorX.UI;
using TA.Main;

namespace TaskPersistence
{
    internal class TaskSaver
    {
        /// <summary>
        /// Saves a task or project, optionally letting the user choose where and how in a dialog
        /// </summary>
        /// <param name="task">Currently select task to save</param>
        /// <param name="showDialog">When true shows the save dialog, otherwise saves to the task's current path</param>
        public static string SaveTask(ITask task, bool showDialog = true)
        {
            // Holds the error text returned by task.Save; an empty string means the save
            // succeeded.
            string st = string.Empty;
            try
            {
                if (showDialog)
                {
                    SaveFile sf = new SaveFile();
                    // Only a project task changes the dialog's file type; other task types keep
                    // the SaveFile default.
                    if (task.TaskType == Automation.Core.Shared.Enums.TaskTypes.Project)
                        sf.FileType = SaveFile.FileTypes.Project;

                    BaseCommandUI saveBCUI = new BaseCommandUI(sf);
                    DialogResult dr = saveBCUI.ShowSaveDialog(string.Empty);
                    if (dr.Equals(DialogResult.OK))
                    {
                        // The user's choices are read from SaveFileAfterDialog, which replaces the
                        // instance built above.
                        sf = saveBCUI.SaveFileAfterDialog;
                        // For example, DefaultPath "C:\Tasks" and Filename "My.atmx" give
                        // "C:\Tasks\My.atmx".
                        string fPath = System.IO.Path.Combine(sf.DefaultPath, sf.Filename);
                        // Set before saving so the image folder and the returned value use the
                        // chosen path.
                        task.FilePath = fPath;
                        st = task.Save(fPath, sf.Password, sf.WhileEditingTask, sf.WhileRunningTask);
                        if (st != string.Empty)
                        {
                            MessageBox.Show(st, AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            // An empty return value means nothing was saved, the same as a
                            // cancelled dialog.
                            return string.Empty;
                        }
                        // The shortcut keeps the full file name, so "My.atmx" becomes
                        // "My.atmx.lnk" on the desktop.
                        if (sf.CreateDesktopShortcut && st == string.Empty)
                        {
                            AACommandExClass tproj = new AACommandExClass();
                            string shortcutPath = Environment.GetFolderPath(Environment.SpecialFolder.DesktopDirectory) + @"\" +
                                    System.IO.Path.GetFileName(sf.Filename) + ".lnk";
                            tproj.CreateShortcut(System.IO.Path.Combine(sf.DefaultPath, sf.Filename), shortcutPath);

                        }
                        if (st == string.Empty)
                        {
                            SaveProductEssentialsAndImages(task);
                            // A save made through the dialog is logged as a creation, even if the
                            // file already existed.
                            modifyFile = false;
                            WriteToSystemLog(fPath, string.Empty, string.Empty);
                        }

                        return task.FilePath;
                    }
                }
                else
                {
                    // Only the path is passed here, so no password or editing and running options
                    // are supplied.
                    st = task.Save(task.FilePath);
                    if (st != string.Empty)
                    {
                        MessageBox.Show(st, AppResources.AppStrings.ProductTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return string.Empty;
                    }
                    if (st == string.Empty)
                    {
                        SaveProductEssentialsAndImages(task);
                        // A save to the current path is logged as a rewrite.
                        modifyFile = true;
                        WriteToSystemLog(task.FilePath, string.Empty, string.Empty);
                    }

                    return task.FilePath;
                }
            }
            catch (Exception e)
            {
                // Any exception, including one from the dialog, is logged and shown, and an empty
                // path is returned.
                Log.Write(Log.Modules.Core, Log.LogTypes.Error, "FNcx57Sg5lKaKRgi9T7b", string.Empty, e);
                MessageBox.Show(e.Message);
                return string.Empty;
            }
            // Reached only when the dialog is closed without OK.
            return string.Empty;
        }

        /// <summary>
        /// Writes each snapped image that a command references into a folder named after the task
        /// file, skipping images already on disk.
        /// </summary>
        private static void SaveProductEssentialsAndImages(ITask project)
        {
            try
            {
                string UIName = string.Empty;
                // A null task or one with no commands has no images, so it returns before creating
                // any folder.
                if (project == null || project.Commands == null || project.Commands.Count == 0)
                {
                    return;
                }
                if (string.IsNullOrEmpty(project.FilePath))
                {
                    return;
                }

                // The task's pictures go beside it: for example, "C:\Tasks\My.atmx" gives
                // "C:\Tasks\" + ImageStorageFolder + "\My".
                string absPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(project.FilePath),
                    TAAUtil.ImageStorageFolder, System.IO.Path.GetFileNameWithoutExtension(project.FilePath));

                // CreateDirectory also creates any missing parent folders, such as the image
                // storage folder itself.
                if (!System.IO.Directory.Exists(absPath))
                    System.IO.Directory.CreateDirectory(absPath);

                foreach (Automation.Core.TaskModel.CommandModel.ICommand cmd in project.Commands)
                {
                    if (cmd.AllowSnap && cmd.Parameters != null)
                    {
                        foreach (Automation.Core.TaskModel.CommandModel.ParameterModel.IParameter par in cmd.Parameters)
                        {
                            // Only a parameter named FileNameString whose value type prints as
                            // "String" names an image.
                            if (par.Name.Equals(TAAUtil.FileNameString) &&
                                par.BaseValue.Type.ToString().Equals("String"))
                            {
                                // Screen-click and image-click commands keep their image name
                                // under ImageReferenceString rather than in the file-name
                                // parameter.
                                if (cmd.Group.Contains(TAAUtil.ScreenclickID) ||
                                    cmd.Group.Contains(TAAUtil.ImageclickID))
                                {
                                    UIName = (string)cmd.GetParameter(TAAUtil.ImageReferenceString);
                                }
                                else
                                {
                                    UIName = (string)cmd.GetParameter(par.Name);
                                }
                                if (!string.IsNullOrEmpty(UIName))
                                {
                                    // Path.Combine returns the second path unchanged when it is
                                    // rooted, so "\a.jpg" would bypass absPath; stripping the
                                    // slash gives absPath + "\a.jpg".
                                    if (UIName.StartsWith(@"\")) //Will remove "\"
                                    {
                                        UIName = UIName.Substring(1);
                                    }
                                    // Existing files are never overwritten, so an edited image
                                    // with an unchanged name is not rewritten.
                                    if (!System.IO.File.Exists(System.IO.Path.Combine(absPath, UIName)))
                                    {
                                        System.Drawing.Image img = null;

                                        if (cmd.Group.Contains(TAAUtil.ScreenclickID) ||
                                            cmd.Group.Contains(TAAUtil.ImageclickID))
                                        {
                                            // The value is cast with "as", so anything that is not
                                            // an Image becomes null and is skipped.
                                            img = cmd.GetParameter(TAAUtil.ImageReferenceString, true)
                                                as System.Drawing.Image;
                                        }
                                        else
                                        {
                                            img = cmd.GetParameter(par.Name, true)
                                                as System.Drawing.Image;
                                        }
                                        if (img != null)
                                        {
                                            // Always written as JPEG, whatever extension UIName
                                            // carries.
                                            img.Save(System.IO.Path.Combine(absPath, UIName),
                                                System.Drawing.Imaging.ImageFormat.Jpeg);
                                        }
                                    }//file exists so ignore
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are only logged; the save that called this method still counts as
                // successful.
                Log.Write(Log.Modules.Core, Log.LogTypes.Error, "FNcx57Sg5lKaKRgi9T8b", string.Empty, e);
            }
        }

        /// <summary>
        /// Shared by all calls, because it is static: SaveTask sets it and WriteToSystemLog reads
        /// it on the next line of the same save.
        /// </summary>
        private static bool modifyFile = false;
        /// <summary>
        /// Additional sys log entry
        /// </summary>
        /// <param name="ulFilePath">file path full path</param>
        /// <param name="gszComment">comments</param>
        /// <param name="szMethod">saved from where, if applicable</param>
        private static void WriteToSystemLog(string ulFilePath,
            string gszComment, string szMethod)
        {
            try
            {
                Automation.Common.SystemLog.LogXml logEntryX
                    = new Automation.Common.SystemLog.LogXml();

                string ulCategoryAll = string.Empty;

                logEntryX.SetDateTime();         //Set reading date and time

                // The sub-category follows modifyFile: rewrite when true, creation when false.
                if (modifyFile)
                {
                    logEntryX.SysLogSubC =
                        Convert.ToInt32(Automation.Common.SystemLog.SysLogSubCat.ProjRewrite);
                }
                else
                {
                    logEntryX.SysLogSubC =
                        Convert.ToInt32(Automation.Common.SystemLog.SysLogSubCat.ProjCreation);
                }

                string lwFileName
                    = logEntryX.SetFileNameAndPath(ulFilePath, gszComment);

                // The extension is trimmed and lower-cased first, so ".ATMX" and ".atmx" give the
                // same main type.
                string lsMainType = logEntryX.SetSysLogMainType(System.IO.Path.GetExtension(logEntryX.FileRelPath).
                                                    Trim().ToLower());

                if (modifyFile)
                {
                    // The description joins main type, the modify marker, a comma and the file
                    // name.
                    ulCategoryAll = lsMainType + logEntryX.ModifyC
                                        + logEntryX.CommaC + lwFileName;
                }
                else
                {
                    ulCategoryAll = lsMainType + logEntryX.CreatedC
                                        + logEntryX.CommaC + lwFileName;
                }

                logEntryX.Description = ulCategoryAll;

                logEntryX.WriteToSystemLog();

            }
            catch (Exception ex)
            {
                // Logging failures are recorded but never reach the user or the caller.
                Log.Write(Log.Modules.Core, Log.LogTypes.Error,
                    "FNcx57Sg5lKaKRgi9OWX",
                    string.Empty, ex);
            }
        }
    }
}
