/*
 * Turns a task into a standalone executable in two steps that must run in order on one instance.
 * ValidateAndPrepareExe walks the task's variables and enabled commands and collects the files
 * they need into extraFilePaths, opening referenced task files recursively. It then packs those
 * files into a package in a per-build temp directory and encrypts that package into a resource.
 * CreateExe then compiles C# source held in the application resources with the CodeDOM compiler,
 * using the parameters prepared in the first step. Helpers return an empty string on success and a
 * message on the first failure, and CreateExe removes the working directory, so one builder serves
 * one build.
 */
#region Using directives

using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using Automation.Core.Shared.Enums;
using Automation.Core.TaskModel;
using Automation.Core.TaskModel.CommandModel;
using Microsoft.CSharp;
using System.CodeDom.Compiler;
using Automation.Common;
using System.Security;
using System.IO.Packaging;
using System.Configuration;
using TA.EditorX.UI;
using Automation.Core.TaskModel.VariableModel;

#endregion

namespace TA.Main
{
    public class ExeBuilder
    {
        /// <summary>
        /// Upper bound on the copy buffer in CopyStream, 4,096 bytes. Smaller files get a buffer of
        /// their own length, so a 1,000-byte file is copied in one 1,000-byte read. A 10,000-byte
        /// file takes reads of 4,096, 4,096 and 1,808 bytes.
        /// </summary>
        internal const long CopyBufferSize = 1024 * 4;
        /// <summary>
        /// Folder under the system temp path that holds each builder's GUID-named working
        /// directory, for example %TEMP%\Exe\ followed by 32 hex digits and a separator.
        /// </summary>
        const string FOLDER_NAME = "Exe";
        /// <summary>
        /// Licence names passed as licenseType to CreateLimitedResourceFile, both for the task
        /// being built and for every task file opened through GetLoginDetailsAsString with
        /// randomExe set; the constructor chooses between LICENSE_WithDone and LICENSE_NoDone.
        /// </summary>
        const string LICENSE_WithDone = "teayir.license";
        const string LICENSE_NoDone = "ayir.license";
        const string LICENSE_RecordingOnly = "ilap.license";

        /// <summary>
        /// Each path here becomes one part of the package in ValidateAndPrepareExe, packed in list
        /// order after the task and its resource file. Most additions check Contains first, and the
        /// recursive task checks use Contains as their guard, so a listed path is neither packed
        /// twice nor reopened. Parts are named by file name only, so two different paths ending in
        /// the same file name map to one part, and the later one replaces the earlier.
        /// </summary>
        internal List<string> extraFilePaths = new List<string>();
        /// <summary>
        /// Assembly names or paths added to the compiler's ReferencedAssemblies in
        /// ValidateAndPrepareExe, on top of System.dll, System.Core.dll and WindowsBase.dll from
        /// the constructor; they must be in place before that call to take effect.
        /// </summary>
        internal List<string> assemblyReferences = new List<String>();
        internal string extraNotes;

        /// <summary>
        /// Which player the built program ships with, worked out by LoadPlayerType from the player
        /// executables beside the application. ValidateAndPrepareExe refuses to build when it is
        /// TrialPlayer, and LoadAAExeSettings uses it to choose the player executable to pack.
        /// </summary>
        internal Automation.Common.Routines.PlayerTypes playerType;

        /// <summary>
        /// Key passed to SecurityMethods.EncryptBytes when the finished package becomes the
        /// embedded resource. The constructor sets it, and SetEncryptionKey may replace it at any
        /// time before ValidateAndPrepareExe reaches encryption.
        /// </summary>
        private string encryptionKey;

        internal string GetEncryptionKey()
        {
            return encryptionKey;
        }

        internal void SetEncryptionKey(string value)
        {
            encryptionKey = value;
        }

        /// <summary>
        /// Compiler settings shared by the two public steps. ValidateAndPrepareExe sets
        /// GenerateExecutable, the references, the embedded resources and CompilerOptions, while
        /// CreateExe only adds OutputAssembly, so CreateExe depends on ValidateAndPrepareExe having
        /// returned an empty string first.
        /// </summary>
        CompilerParameters createExe_CompilerParams;
        /// <summary>
        /// Name of the package file inside workingDirectory; AddFileToPackage appends parts to it
        /// and encryptAndWriteTaskToFile reads it whole.
        /// </summary>
        internal string packageName;
        /// <summary>
        /// The task being built: logOrRoiGen and the command walk read its Commands and Variables,
        /// and its FilePath names the package and the task's resource file.
        /// </summary>
        internal Automation.Core.TaskModel.Task task;
        internal string workingDirectory;
        /// <summary>
        /// Licence name used for every resource file this builder writes, fixed once in the
        /// constructor.
        /// </summary>
        private string licenseType;

        /// <summary>
        /// Prepares one build of task: a working directory of its own (under the temporary
        /// folder, in FOLDER_NAME), the package name, the compiler parameters with the framework
        /// assemblies the built program uses, the licence file of this edition and the key the
        /// package is encrypted with.
        /// </summary>
        public ExeBuilder(Automation.Core.TaskModel.Task task)
        {
            this.task = task;
            // The directory ends with a separator, since file names are appended to it directly.
            workingDirectory = Path.Combine(Path.GetTempPath(), FOLDER_NAME, Guid.NewGuid().ToString("N")) + Path.DirectorySeparatorChar;
            // Package.Open and the resource writes expect the folder to exist, so it is made here
            // before any file is added.
            Directory.CreateDirectory(workingDirectory);
            // Example: a task file named Login with any extension gives Login.package. Only the
            // name part of task.FilePath is used, so the package always sits directly in
            // workingDirectory.
            packageName = Path.GetFileNameWithoutExtension(task.FilePath) + ".package";
            // Framework assemblies the generated source compiles against; ValidateAndPrepareExe
            // later appends assemblyReferences to the same collection.
            createExe_CompilerParams = new CompilerParameters(new string[] { "System.dll", "System.Core.dll", "WindowsBase.dll" });
            // A trial edition's executable carries the licence without the done marks.
            licenseType = Automation.Common.Routines.IsTrialVersion() ? LICENSE_NoDone : LICENSE_WithDone;
            // The built program decrypts its package with the same key (Properties.Resources.AAExeCode).
            SetEncryptionKey(TA.Main.Constants.AAEncryptKey);
            // The player plays the task through the program's own classes, so the program's
            // assembly is packed beside it.
            extraFilePaths.Add(typeof(ExeBuilder).Assembly.Location);
        }

        /// <summary>
        /// Checks one task file and collects what it needs into extraFilePaths, returning an empty
        /// string on success or the first failure message. With randomExe false it works on the
        /// builder's own task. With randomExe true it opens taskPath read-only as a further task
        /// (an attachment, a referenced or a mobile file), prompts for its password if needed,
        /// writes its limited resource file and lists both files. Its variables and enabled
        /// commands are then mapped to libraries, and some commands lead back here with randomExe
        /// true for the files they name.
        /// </summary>
        private string GetLoginDetailsAsString(string taskPath, bool randomExe)
        {
            string exceptionMsg = string.Empty;
            string licenseFileName = string.Empty;
            Automation.Core.TaskModel.Task taskHandler = null;

            #region [script for creating configuration file]
            try
            {
                #region [code for validating taskpath or task]
                if (randomExe)
                {
                    taskHandler = new Automation.Core.TaskModel.Task(taskPath, TaskOpenModes.ReadOnly);
                    // Any opening error other than the password notice ends the check with a
                    // message box, and that error text is returned so the caller stops. A
                    // password-protected file goes on to the prompt below.
                    if (!string.IsNullOrEmpty(taskHandler.LastErrorMessage) && !taskHandler.LastErrorMessage.Equals("Password Required."))
                    {
                        MessageBox.Show(taskHandler.LastErrorMessage, "Error", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Error);
                        if (taskHandler != null)
                        {
                            taskHandler.Close();
                        }
                        return taskHandler.LastErrorMessage;
                    }
                    // A read-only password prompt. On OK with no error, the task opened by the
                    // dialog replaces taskHandler, so later steps work on the unlocked task. A
                    // wrong password or Cancel returns the original handler's error text.
                    if (taskHandler.IsPasswordRequired(PasswordOptions.ReadOnly))
                    {
                        frmLoginBoxUI frmEnterPassword = new frmLoginBoxUI(taskHandler, TaskOpenModes.ReadOnly);
                        frmEnterPassword.FilePath = taskPath;
                        if (frmEnterPassword.ShowDialog() == DialogResult.OK)
                        {
                            if (frmEnterPassword.Task.LastErrorMessage.Trim().Length > 0)
                            {
                                MessageBox.Show("Wrong Password", "FAILED, in TestNow Exe Task", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                                frmEnterPassword.Task.Close();
                                return taskHandler.LastErrorMessage;
                            }
                            else
                            {
                                taskHandler = frmEnterPassword.Task;
                            }
                        }
                        else
                        {
                            return taskHandler.LastErrorMessage;
                        }
                    }
                    // A leftover error of two or more characters, for example one carried by the
                    // dialog's task, still stops the check here.
                    if (taskHandler.LastErrorMessage.Length > 1)
                    {
                        return taskHandler.LastErrorMessage;
                    }
                    // The resource name is the task file name with the task extension swapped for
                    // the resource extension, so Sub plus the task extension becomes Sub plus the
                    // resource extension; Replace swaps every occurrence in the name.
                    licenseFileName = Path.GetFileName(taskHandler.FilePath).Replace(Automation.Common.EnvironmentVariables.EXT_TASKFILE, Automation.Common.EnvironmentVariables.EXT_TASK_RES_FILE);
                    // The resource file's presence in workingDirectory marks a referenced task as
                    // already handled, so only its first reference writes the file and lists it.
                    // The task's path joins extraFilePaths before its own commands are walked, so
                    // callers that check Contains before recursing skip a repeat reference to the
                    // same path, which keeps circular references from looping.
                    if (!File.Exists(workingDirectory + @"\" + licenseFileName))
                    {
                        taskHandler.CreateLimitedResourceFile(workingDirectory + @"\" + licenseFileName, licenseType, workingDirectory + @"\");
                        extraFilePaths.Add(taskHandler.FilePath);
                        extraFilePaths.Add(workingDirectory + @"\" + licenseFileName);
                    }
                }
                else
                {
                    taskHandler = task;
                }
                #endregion
                #region [code for variables]
                // Variables of type Filename need Variables.dll, and those of type
                // DynamicLookupService need SimpleDynamicLib.dll, both from the application
                // folder. The first library that is not there returns its message, and other
                // variable types add nothing.
                foreach (Automation.Core.TaskModel.VariableModel.Variable detail in taskHandler.Variables)
                {
                    switch (detail.Type)
                    {
                        case Variable.ValueTypes.Filename:
                            licenseFileName = Application.StartupPath + @"\Variables.dll";
                            exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);
                            if (!string.IsNullOrEmpty(exceptionMsg))
                            {
                                return exceptionMsg;
                            }
                            break;
                        case Variable.ValueTypes.DynamicLookupService:
                            licenseFileName = Application.StartupPath + @"\SimpleDynamicLib.dll";
                            exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);

                            if (string.IsNullOrEmpty(exceptionMsg))
                            {
                                licenseFileName = Application.StartupPath + @"\SimpleDynamicLib.dll";
                                exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);
                            }
                            else
                            {
                                return exceptionMsg;
                            }
                            break;
                    }
                }
                #endregion
                #region [code for commands]
                string dllName, dllPath;
                int pos;
                string ext, tempFilePath;
                // Only enabled commands are mapped, and group and command names are compared in
                // lower case. Each branch leaves its result in exceptionMsg, and the check after
                // the switch returns on the first non-empty one, so commands after a failing one
                // are not inspected. Groups and names without a case add nothing.
                foreach (ICommand taskCommand in taskHandler.Commands)
                {
                    if (taskCommand.IsDisabled)
                        continue;
                    switch (taskCommand.Group.ToLower())
                    {
                        // Data entry commands need the command library, and some also need the
                        // editor UI library and the recorder libraries, all from the application
                        // folder. Each further library is checked only while exceptionMsg is still
                        // empty, so for grid a missing TA.EditorX.UI.dll is reported and the two
                        // recorder libraries after it are never checked.
                        case "dataentry":
                            switch (taskCommand.Name.ToLower())
                            {
                                case "numbers":
                                case "text":
                                    dllName = "Automation.CommandLibrary";
                                    licenseFileName = Application.StartupPath + @"\" + dllName + @".dll";
                                    exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);
                                    break;
                                case "dates":
                                    dllName = "Automation.CommandLibrary";
                                    licenseFileName = Application.StartupPath + @"\" + dllName + @".dll";
                                    exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);
                                    if (string.IsNullOrEmpty(exceptionMsg))
                                    {
                                        dllName = "TA.EditorX.UI";
                                        licenseFileName = Application.StartupPath + @"\" + dllName + @".dll";
                                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);
                                    }
                                    break;
                                case "variables":
                                    dllName = "SimpleDynamicLib";
                                    licenseFileName = Application.StartupPath + @"\" + dllName + @".dll";
                                    exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);
                                    break;
                                case "filedialog":
                                    dllName = "Variables";
                                    licenseFileName = Application.StartupPath + @"\" + dllName + @".dll";
                                    exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);
                                    break;
                                case "checkbox":
                                    dllName = "Automation.CommandLibrary";
                                    licenseFileName = Application.StartupPath + @"\" + dllName + @".dll";
                                    exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);

                                    if (string.IsNullOrEmpty(exceptionMsg))
                                    {
                                        dllName = "TA.EditorX.UI";
                                        licenseFileName = Application.StartupPath + @"\" + dllName + @".dll";
                                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);
                                    }
                                    break;
                                case "radiobutton":
                                    dllName = "Automation.CommandLibrary";
                                    licenseFileName = Application.StartupPath + @"\" + dllName + @".dll";
                                    exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);

                                    if (string.IsNullOrEmpty(exceptionMsg))
                                    {
                                        dllName = "TA.EditorX.UI";
                                        licenseFileName = Application.StartupPath + @"\" + dllName + @".dll";
                                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);
                                    }
                                    break;
                                case "applyfilter":

                                    dllName = "Automation.CommandLibrary";
                                    licenseFileName = Application.StartupPath + @"\" + dllName + @".dll";
                                    exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);
                                    if (string.IsNullOrEmpty(exceptionMsg))
                                    {
                                        dllName = "TA.EditorX.UI";
                                        licenseFileName = Application.StartupPath + @"\" + dllName + @".dll";
                                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);
                                    }
                                    if (string.IsNullOrEmpty(exceptionMsg))
                                    {
                                        dllName = "SMARTRecording";
                                        licenseFileName = Application.StartupPath + @"\" + dllName + @".dll";
                                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);
                                    }
                                    if (string.IsNullOrEmpty(exceptionMsg))
                                    {
                                        dllName = "SMARTRecorder_Windows";
                                        licenseFileName = Application.StartupPath + @"\" + dllName + @".dll";
                                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);
                                    }
                                    break;
                                case "grid":
                                    dllName = "Automation.CommandLibrary";
                                    licenseFileName = Application.StartupPath + @"\" + dllName + @".dll";
                                    exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);

                                    if (string.IsNullOrEmpty(exceptionMsg))
                                    {
                                        dllName = "TA.EditorX.UI";
                                        licenseFileName = Application.StartupPath + @"\" + dllName + @".dll";
                                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);
                                    }
                                    if (string.IsNullOrEmpty(exceptionMsg))
                                    {
                                        dllName = "SMARTRecording";
                                        licenseFileName = Application.StartupPath + @"\" + dllName + @".dll";
                                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);
                                    }
                                    if (string.IsNullOrEmpty(exceptionMsg))
                                    {
                                        dllName = "SMARTRecorder_Windows";
                                        licenseFileName = Application.StartupPath + @"\" + dllName + @".dll";
                                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(taskPath, licenseFileName);
                                    }
                                    break;
                            }
                            break;
                        case "general":
                            switch (taskCommand.Name.ToLower())
                            {
                                // ExePath names either a variable or a file. A variable's value is
                                // only known when the program runs, so the user is asked whether
                                // to go on: Yes lists the plugin controller dll and exe, and No
                                // returns a cancel message. A real path that exists is listed
                                // itself, and one that does not gets the same question. The
                                // variable branch leaves the switch before the extension step
                                // below.
                                case "runexe":
                                    string varExePath = Convert.ToString(taskCommand.GetParameter("ExePath"));
                                    if (taskCommand.ParentTask.Variables[varExePath] != null)
                                    {
                                        exceptionMsg = "The variable \"{0}\" is referring to External exe \r\nbut not a file path. \r\nThe cool factor of this command is that testers can create Release\r\nExe without knowing which other exe to include.\r\nWhen you run “Create Release Exe” the referred exe \r\nwill be picked up automatically and applied. \r\n\r\nDo you want to continue with “Create Release Exe”?".Replace("{0}", varExePath);
                                        if (MessageBox.Show(exceptionMsg, AppResources.AppStrings.ProductTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                                        {
                                            exceptionMsg = "Create release exe cancelled";
                                        }
                                        else
                                        {
                                            exceptionMsg = string.Empty;
                                            dllName = Application.StartupPath + @"\TestNowPluginController.dll";
                                            if (!extraFilePaths.Contains(dllName))
                                            {
                                                extraFilePaths.Add(dllName);
                                            }
                                            dllPath = Application.StartupPath + @"\TestNowPluginController.exe";
                                            if (extraFilePaths.Contains(dllPath))
                                            {
                                                break;
                                            }
                                            extraFilePaths.Add(dllPath);
                                        }
                                        break;
                                    }
                                    else
                                    {
                                        if (File.Exists(varExePath))
                                        {
                                            if (!extraFilePaths.Contains(varExePath))
                                            {
                                                extraFilePaths.Add(varExePath);
                                            }
                                            exceptionMsg = string.Empty;
                                        }
                                        else
                                        {
                                            exceptionMsg = "The variable \"{0}\" is referring to External exe \r\nbut not a file path. \r\nThe cool factor of this command is that testers can create Release\r\nExe without knowing which other exe to include.\r\nWhen you run “Create Release Exe” the referred exe \r\nwill be picked up automatically and applied. \r\n\r\nDo you want to continue with “Create Release Exe”?".Replace("{0}", varExePath);
                                            if (MessageBox.Show(exceptionMsg, AppResources.AppStrings.ProductTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                                            {
                                                exceptionMsg = ResourceStrings.MemoryAccessor.DecryptStringBlock(159306);
                                            }
                                            else
                                            {
                                                exceptionMsg = string.Empty;
                                            }
                                        }
                                    }
                                    // After the path branch, a No answer leaves a message, which
                                    // skips the extension step and is returned by the check after
                                    // the switch.
                                    if (!exceptionMsg.Equals(string.Empty))
                                    {
                                        break;
                                    }
                                    // The text after the last dot picks a helper library:
                                    // C:\tools\setup.zip gives zip and lists ZipLib.dll, and a
                                    // .exe path lists ExecRunCommandCode.dll. A path with no dot
                                    // has pos -1, so Substring(0) returns the whole path and
                                    // neither library is added.
                                    pos = varExePath.LastIndexOf('.');
                                    ext = varExePath.Substring(pos + 1);
                                    if (ext.ToLower().Equals("exe"))
                                    {
                                        tempFilePath = Application.StartupPath + @"\ExecRunCommandCode.dll";
                                        if (!extraFilePaths.Contains(tempFilePath))
                                        {
                                            extraFilePaths.Add(tempFilePath);
                                        }
                                        break;
                                    }
                                    else if (ext.ToLower().Equals("zip"))
                                    {
                                        tempFilePath = Application.StartupPath + @"\ZipLib.dll";
                                        if (!extraFilePaths.Contains(tempFilePath))
                                        {
                                            extraFilePaths.Add(tempFilePath);
                                        }
                                        break;
                                    }
                                    break;
                                case "sendsmtpmail":
                                    // A mail that carries an attachment has its file packaged.
                                    if (!string.IsNullOrEmpty(Convert.ToString(taskCommand.GetParameter("Attachment"))))
                                    {
                                        // The Attachment text is read as a variable name first. A
                                        // String variable supplies its current value as the path,
                                        // while any other variable type, or no variable at all,
                                        // leaves the text itself as the path.
                                        string varAttachment = Convert.ToString(taskCommand.GetParameter("Attachment"));
                                        string tempFilename2 = string.Empty;
                                        if (taskCommand.ParentTask.Variables[varAttachment] != null)
                                        {
                                            if (taskCommand.ParentTask.Variables[varAttachment].Type == Variable.ValueTypes.String)
                                            {
                                                tempFilename2 = ((Variable)taskCommand.ParentTask.Variables[varAttachment]).Value.ToString();
                                            }
                                            else
                                            {
                                                tempFilename2 = varAttachment;
                                            }
                                        }
                                        else
                                        {
                                            tempFilename2 = varAttachment;
                                        }
                                        // A file that exists and is not yet listed is opened
                                        // through GetLoginDetailsAsString as a further task, so
                                        // its resource file and its own commands' libraries are
                                        // collected too. A path that does not exist ends the whole
                                        // check at once with a message, without the prompt runexe
                                        // gives.
                                        if (File.Exists(tempFilename2))
                                        {
                                            if (!extraFilePaths.Contains(tempFilename2))
                                            {
                                                exceptionMsg += GetLoginDetailsAsString(tempFilename2, true);
                                            }
                                        }
                                        else
                                        {
                                            exceptionMsg = "The variable \"{0}\" is referring to Attachment \r\nbut not to a file path. \r\nThe cool factor of this command is that testers can create Release \r\nExe without knowing which other exe to include.\r\nWhen you run “Create Release Exe” the referred exe \r\nwill be picked up automatically and applied.";
                                            exceptionMsg = exceptionMsg.Replace("{0}", tempFilename2);
                                            return exceptionMsg;
                                        }
                                    }
                                    break;
                                case "rundos":
                                    // Run-DOS commands go through the recorder-library overload,
                                    // and its first failure is returned at once.
                                    exceptionMsg += GetLoginDetailsAsString(taskCommand);
                                    if (!string.IsNullOrEmpty(exceptionMsg))
                                    {
                                        return exceptionMsg;
                                    }
                                    break;
                                case "runandroid":
                                    // Android commands use the same recorder-library overload.
                                    // AAMobile.dll is taken from GetApplicationPath, not the
                                    // startup folder, and is listed without an existence check, so
                                    // a missing copy only shows up when packing opens it and
                                    // ValidateAndPrepareExe's catch returns its generic message.
                                    exceptionMsg += GetLoginDetailsAsString(taskCommand);
                                    if (!extraFilePaths.Contains(Automation.Common.Routines.GetApplicationPath() + @"\AAMobile.dll"))
                                    {
                                        extraFilePaths.Add(Automation.Common.Routines.GetApplicationPath() + @"\AAMobile.dll");
                                    }
                                    break;
                                case "ervideomgmt":
                                    // Error-recovery video commands take the extra library set
                                    // only when OfflineVideoMgmtErrorRecovery.dll is present in
                                    // the application folder; otherwise the command adds nothing.
                                    if (File.Exists(Application.StartupPath + (@"\OfflineVideoMgmtErrorRecovery.dll")))
                                    {
                                        exceptionMsg += GetLoginDetailsAsString(taskCommand, Application.StartupPath + (@"\OfflineVideoMgmtErrorRecovery.dll"));

                                        if (!string.IsNullOrEmpty(exceptionMsg))
                                        {
                                            return exceptionMsg;
                                        }
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case "validations":
                            switch (taskCommand.Name.ToLower())
                            {
                                case "checkfilepresent":
                                    // Each validation command lists one library, and the Contains
                                    // check skips a library already listed. The result is appended
                                    // to exceptionMsg, which is empty at this point because any
                                    // earlier message has already been returned.
                                    tempFilePath = Application.StartupPath + @"\Automation.CommandLibrary.dll";
                                    if (!extraFilePaths.Contains(tempFilePath))
                                    {
                                        exceptionMsg += createXmlFromStringAndWriteIntoEXe(taskPath, tempFilePath);
                                    }
                                    break;
                                case "comparefilecontents":
                                    tempFilePath = Application.StartupPath + @"\SimpleFileUtil.dll";
                                    if (!extraFilePaths.Contains(tempFilePath))
                                    {
                                        exceptionMsg += createXmlFromStringAndWriteIntoEXe(taskPath, tempFilePath);
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case "mobile":
                        case "mq message":
                            // Mobile and message-queue commands are handled by
                            // GetCommandFilesAsString, whose result replaces exceptionMsg.
                            exceptionMsg = GetCommandFilesAsString(taskCommand);
                            break;
                        default:
                            break;
                    }

                    if (!string.IsNullOrEmpty(exceptionMsg))
                    {
                        return exceptionMsg;
                    }
                }
                #endregion
            }
            catch (Exception exception)
            {
                // An unexpected exception is logged, and its message plus a line break is
                // returned, so the caller sees a non-empty result and stops the build.
                Automation.Common.Log.Write(Automation.Common.Log.Modules.AAExe, Automation.Common.Log.LogTypes.Error, "Error in FrmRunTask->GetLoginDetails()", string.Empty, exception);
                exceptionMsg += exception.Message + Environment.NewLine;
            }
            #endregion
            return exceptionMsg;
        }

        /// <summary>
        /// Checks five libraries from the application folder, each named by a string block, in a
        /// fixed order, and lists each one that exists. It stops at the first missing one and
        /// returns that message, so the libraries after it are neither checked nor listed.
        /// </summary>
        private string AddCommonLibraries(string filePath)
        {
            string exceptionMsg = string.Empty;
            List<string> libraries = new List<string>();
            libraries.Add(Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(159700));
            libraries.Add(Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(159774));
            libraries.Add(Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(159832));
            libraries.Add(Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(159906));
            libraries.Add(Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(159946));
            foreach (string libraryPath in libraries)
            {
                exceptionMsg = createXmlFromStringAndWriteIntoEXe(filePath, libraryPath);
                if (!string.IsNullOrEmpty(exceptionMsg))
                {
                    break;
                }
            }
            return exceptionMsg;
        }

        /// <summary>
        /// Collects the libraries a recorded-object command needs. Four fixed libraries come first,
        /// then a fifth that depends on one of the command's parameters. The recorded object's
        /// technology then decides whether the Android set is checked. Five more libraries are
        /// always checked at the end, plus SMARTRecorder_Windows.dll for environment technologies.
        /// Each chained check runs only while no message has been set, and exceptions are logged
        /// with their message returned.
        /// </summary>
        private string GetLoginDetailsAsString(ICommand command)
        {
            string exceptionMsg;
            string text;
            TA.SMARTRecording.SMARTRecorderCommand smartRecCommand;
            List<string> commandsToExe;
            string result;
            try
            {
                exceptionMsg = string.Empty;
                text = string.Empty;
                text = Application.StartupPath + @"\AAAutomation.dll";
                exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(160066), text);
                if (string.IsNullOrEmpty(exceptionMsg))
                {
                    text = Application.StartupPath + @"\SimpleFileUtil.dll";
                    exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(160142), text);
                }
                if (string.IsNullOrEmpty(exceptionMsg))
                {
                    text = Application.StartupPath + @"\Automation.CommandLibrary.dll";
                    exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(160220), text);
                }
                if (string.IsNullOrEmpty(exceptionMsg))
                {
                    text = Application.StartupPath + @"\Simple2DiffFileViewer.dll";
                    exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(160298), text);
                }
                // The fifth library is checked only when the command's parameter differs from the
                // fixed value read alongside it, and its message is appended rather than assigned.
                if (string.IsNullOrEmpty(exceptionMsg) && !command.GetParameter(ResourceStrings.MemoryAccessor.DecryptStringBlock(160330)).ToString().Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(160346)))
                {
                    text = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(160352);
                    exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(160420), text);
                }
                // The command is loaded into a recorder command so that its recorded object's
                // Technology can be read. This happens for every command passed in, even after a
                // library check has failed.
                smartRecCommand = new TA.SMARTRecording.SMARTRecorderCommand();
                smartRecCommand.MyCommand = command;
                smartRecCommand.LoadCommand();
                // Android mobile objects need thirteen more libraries, checked in a chain that
                // stops at the first missing one.
                if (smartRecCommand.AASmartObject.Technology == Automation.ObjectModel.AAOABTechnologyType.AndroidMobile)
                {
                    if (string.IsNullOrEmpty(exceptionMsg))
                    {
                        text = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(160452);
                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(160510), text);
                    }
                    if (string.IsNullOrEmpty(exceptionMsg))
                    {
                        text = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(160542);
                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(160594), text);
                    }
                    if (string.IsNullOrEmpty(exceptionMsg))
                    {
                        text = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(160626);
                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(160662), text);
                    }
                    if (string.IsNullOrEmpty(exceptionMsg))
                    {
                        text = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(160694);
                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(160730), text);
                    }
                    if (string.IsNullOrEmpty(exceptionMsg))
                    {
                        text = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(160762);
                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(160790), text);
                    }
                    if (string.IsNullOrEmpty(exceptionMsg))
                    {
                        text = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(160822);
                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(160868), text);
                    }
                    if (string.IsNullOrEmpty(exceptionMsg))
                    {
                        text = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(160900);
                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(160940), text);
                    }
                    if (string.IsNullOrEmpty(exceptionMsg))
                    {
                        text = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(160972);
                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(161024), text);
                    }
                    if (string.IsNullOrEmpty(exceptionMsg))
                    {
                        text = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(161056);
                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(161102), text);
                    }
                    if (string.IsNullOrEmpty(exceptionMsg))
                    {
                        text = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(161134);
                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(161186), text);
                    }
                    if (string.IsNullOrEmpty(exceptionMsg))
                    {
                        text = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(161218);
                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(161264), text);
                    }
                    if (string.IsNullOrEmpty(exceptionMsg))
                    {
                        text = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(161296);
                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(161350), text);
                    }
                    if (string.IsNullOrEmpty(exceptionMsg))
                    {
                        text = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(161382);
                        exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(161412), text);
                    }
                    // JavaAPI.IsJavaCreateExe is raised only when every Android library was found.
                    // ValidateAndPrepareExe lowers it at the start of each build, so a value from
                    // an earlier build does not carry over.
                    if (exceptionMsg.Length == 0)
                    {
                        Automation.Common.JavaAPI.IsJavaCreateExe = true;
                    }
                }
                // These five libraries are checked for every command that reaches this method,
                // whatever its technology.
                commandsToExe = new List<string>();
                commandsToExe.Add(Application.StartupPath + @"\Simple2XMLLibrary.dll");
                commandsToExe.Add(Application.StartupPath + @"\Automation.WindowsRuntime.dll");
                commandsToExe.Add(Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(161570));
                commandsToExe.Add(Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(161628));
                commandsToExe.Add(Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(161702));
                // Environment and environment-browser objects also need SMARTRecorder_Windows.dll
                // in the application path. When that file is absent, it is copied from
                // SMARTRecorder_Windows_Environment.dll in the startup folder if that file exists.
                // When neither is there, the path is still listed for checking, and the loop below
                // reports it missing.
                if (smartRecCommand.AASmartObject.Technology == Automation.ObjectModel.AAOABTechnologyType.Environment || smartRecCommand.AASmartObject.Technology == Automation.ObjectModel.AAOABTechnologyType.EnvironmentBrowser)
                {
                    if (!File.Exists(Automation.Common.Routines.GetApplicationPath() + @"\SMARTRecorder_Windows.dll"))
                    {
                        if (File.Exists(Application.StartupPath + @"\SMARTRecorder_Windows_Environment.dll"))
                        {
                            File.Copy(Application.StartupPath + @"\SMARTRecorder_Windows_Environment.dll", Automation.Common.Routines.GetApplicationPath() + @"\SMARTRecorder_Windows.dll");
                        }
                    }
                    commandsToExe.Add(Automation.Common.Routines.GetApplicationPath() + @"\SMARTRecorder_Windows.dll");
                }
                // The libraries are checked in list order, and the loop stops at the first missing
                // one, whose message becomes the result.
                foreach (string dllName in commandsToExe)
                {
                    exceptionMsg = createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(161962), dllName);
                    if (!string.IsNullOrEmpty(exceptionMsg))
                    {
                        break;
                    }
                }
                result = exceptionMsg;
            }
            catch (Exception exception)
            {
                Automation.Common.Log.Write(Automation.Common.Log.Modules.AAExe, Automation.Common.Log.LogTypes.Error, "Error in FrmRunTask->GetLoginDetails(string filePath,string dllpath1,string dllpath2,string dllpath3,string dllpath4)", string.Empty, exception);
                result = exception.Message;
            }
            return result;
        }

        /// <summary>
        /// Collects libraries for error-recovery video commands. When the command has no value for
        /// the selecting parameter, nothing is checked and an empty string comes back. One
        /// parameter value selects fifteen libraries, several under the folder named by folderName,
        /// checked in a chain that stops at the first missing one. Another value selects a single
        /// library, any other value adds nothing, and exceptions are logged with their message
        /// returned.
        /// </summary>
        private string GetLoginDetailsAsString(ICommand command, string dllPath)
        {
            string exceptionMsg = string.Empty;
            string folderName = ResourceStrings.MemoryAccessor.DecryptStringBlock(162044);
            try
            {
                if (command.GetParameter(ResourceStrings.MemoryAccessor.DecryptStringBlock(162070)) != null)
                {
                    if (Convert.ToString(command.GetParameter(ResourceStrings.MemoryAccessor.DecryptStringBlock(162094))).Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(162118)))
                    {
                        dllPath = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(162124) + folderName + ResourceStrings.MemoryAccessor.DecryptStringBlock(162130);
                        exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(162166), dllPath);
                        if (string.IsNullOrEmpty(exceptionMsg))
                        {
                            dllPath = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(162198) + folderName + ResourceStrings.MemoryAccessor.DecryptStringBlock(162204);
                            exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(162240), dllPath);
                        }
                        if (string.IsNullOrEmpty(exceptionMsg))
                        {
                            dllPath = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(162272) + folderName + ResourceStrings.MemoryAccessor.DecryptStringBlock(162278);
                            exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(162318), dllPath);
                        }
                        if (string.IsNullOrEmpty(exceptionMsg))
                        {
                            dllPath = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(162350) + folderName + ResourceStrings.MemoryAccessor.DecryptStringBlock(162356);
                            exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(162394), dllPath);
                        }
                        if (string.IsNullOrEmpty(exceptionMsg))
                        {
                            dllPath = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(162426) + folderName + ResourceStrings.MemoryAccessor.DecryptStringBlock(162432);
                            exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(162464), dllPath);
                        }
                        if (string.IsNullOrEmpty(exceptionMsg))
                        {
                            dllPath = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(162496) + folderName + ResourceStrings.MemoryAccessor.DecryptStringBlock(162502);
                            exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(162530), dllPath);
                        }
                        if (string.IsNullOrEmpty(exceptionMsg))
                        {
                            dllPath = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(162562);
                            exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(162590), dllPath);
                        }
                        if (string.IsNullOrEmpty(exceptionMsg))
                        {
                            dllPath = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(162622);
                            exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(162650), dllPath);
                        }
                        if (string.IsNullOrEmpty(exceptionMsg))
                        {
                            dllPath = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(162682);
                            exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(162714), dllPath);
                        }
                        if (string.IsNullOrEmpty(exceptionMsg))
                        {
                            dllPath = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(162746);
                            exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(162770), dllPath);
                        }
                        if (string.IsNullOrEmpty(exceptionMsg))
                        {
                            dllPath = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(162802);
                            exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(162836), dllPath);
                        }
                        if (string.IsNullOrEmpty(exceptionMsg))
                        {
                            dllPath = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(162868);
                            exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(162906), dllPath);
                        }
                        if (string.IsNullOrEmpty(exceptionMsg))
                        {
                            dllPath = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(162938);
                            exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(162966), dllPath);
                        }
                        if (string.IsNullOrEmpty(exceptionMsg))
                        {
                            dllPath = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(162998);
                            exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(163030), dllPath);
                        }
                        if (string.IsNullOrEmpty(exceptionMsg))
                        {
                            dllPath = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(163062);
                            exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(163092), dllPath);
                        }
                    }
                    else if (Convert.ToString(command.GetParameter(ResourceStrings.MemoryAccessor.DecryptStringBlock(163124))).Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(163148)))
                    {
                        if (string.IsNullOrEmpty(exceptionMsg))
                        {
                            dllPath = Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(163154);
                            exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(163210), dllPath);
                        }
                    }
                }
                return exceptionMsg;
            }
            catch (Exception exception)
            {
                Automation.Common.Log.Write(Automation.Common.Log.Modules.AAExe, Automation.Common.Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(163242), string.Empty, exception);
                return exception.Message;
            }
        }

        /// <summary>
        /// The shared check behind the library lookups. An existing file is listed in
        /// extraFilePaths once and the return is empty. A file that is not there is not listed, and
        /// the return is a message naming the file and the folder it was looked for in, so every
        /// path listed through this method existed when checked.
        /// </summary>
        private string createXmlFromStringAndWriteIntoEXe(string filePath, string dllPath)
        {
            string exceptionMsg = string.Empty;
            string fileName = string.Empty;
            string dirPath = string.Empty;
            if (!File.Exists(dllPath))
            {
                fileName = Path.GetFileName(dllPath);
                // Example: for C:\App\ZipLib.dll the message names ZipLib.dll and the folder
                // C:\App\, found by removing the file name from the path.
                dirPath = dllPath.Replace(fileName, "");
                exceptionMsg = "System could not recover the operation since the {0} file or its directory path \r\n'{1}'\r\ndo not exist.                                          \r\n                                           \r\nCheck if Test Now! Professional is installed correctly";
                exceptionMsg = exceptionMsg.Replace("{0}", fileName);
                exceptionMsg = exceptionMsg.Replace("{1}", dirPath);
            }
            else
            {
                if (!extraFilePaths.Contains(dllPath))
                {
                    extraFilePaths.Add(dllPath);
                }
                exceptionMsg = string.Empty;
            }
            return exceptionMsg;
        }

        /// <summary>
        /// Handles a command that may point at another task. A boolean parameter, false when
        /// absent, says whether it does. A reference path containing a fixed marker returns a fixed
        /// message. An existing path not yet listed is opened as a further task through
        /// GetLoginDetailsAsString, and anything else returns a message with the path put into it.
        /// </summary>
        private string GetTaskReferenceAsString(ICommand command)
        {
            try
            {
                string exceptionMsg = string.Empty;
                // The parameter is read once for the null test and again for its value.
                // Convert.ToBoolean accepts a bool or text such as True; other text throws, and
                // the catch returns that exception's message.
                bool isTaskReference = Convert.ToBoolean(command.GetParameter(ResourceStrings.MemoryAccessor.DecryptStringBlock(163582)) == null ? false : command.GetParameter(ResourceStrings.MemoryAccessor.DecryptStringBlock(163600)));
                if (isTaskReference)
                {
                    string referencePath = Convert.ToString(command.GetParameter(ResourceStrings.MemoryAccessor.DecryptStringBlock(163618)));
                    if (referencePath != null && referencePath.Contains(ResourceStrings.MemoryAccessor.DecryptStringBlock(163638)))
                    {
                        exceptionMsg = ResourceStrings.MemoryAccessor.DecryptStringBlock(163644);
                    }
                    else if (referencePath != null && File.Exists(referencePath))
                    {
                        if (!extraFilePaths.Contains(referencePath))
                        {
                            exceptionMsg += GetLoginDetailsAsString(referencePath, true);
                        }
                    }
                    else
                    {
                        exceptionMsg = ResourceStrings.MemoryAccessor.DecryptStringBlock(163932);
                        exceptionMsg = exceptionMsg.Replace(ResourceStrings.MemoryAccessor.DecryptStringBlock(164042), referencePath);
                        return exceptionMsg;
                    }
                }
                return exceptionMsg;
            }
            catch (Exception exception)
            {
                Automation.Common.Log.Write(Automation.Common.Log.Modules.AAExe, Automation.Common.Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(164058), string.Empty, exception);
                return exception.Message;
            }
        }

        /// <summary>
        /// Collects files for mobile and message-queue commands. Two commands named by string
        /// blocks point at a file that is opened as a further task, like a mail attachment. Get and
        /// send message commands point at an XML file, which is listed along with the library its
        /// kind needs. It returns an empty string on success, a message on the first failure, or
        /// any exception's message.
        /// </summary>
        private string GetCommandFilesAsString(ICommand taskCommand)
        {
            string exceptionMsg = string.Empty;
            try
            {
                string varFilePath, tempFilename2, tempFilePath, def, ghi;
                int pos;
                string ext, dllName, dllPath;
                if (taskCommand.Name.ToLower().Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(164118)) || taskCommand.Name.ToLower().Equals(ResourceStrings.MemoryAccessor.DecryptStringBlock(164150)))
                {
                    varFilePath = Convert.ToString(taskCommand.GetParameter(ResourceStrings.MemoryAccessor.DecryptStringBlock(164186)));
                    tempFilename2 = string.Empty;
                    // A String variable's current value is used as the path; any other variable
                    // type, or no variable, leaves the parameter text itself as the path.
                    if (taskCommand.ParentTask.Variables[varFilePath] != null)
                    {
                        if (taskCommand.ParentTask.Variables[varFilePath].Type == Variable.ValueTypes.String)
                        {
                            tempFilename2 = taskCommand.ParentTask.Variables[varFilePath].Value.ToString();
                        }
                        else
                        {
                            tempFilename2 = varFilePath;
                        }
                    }
                    else
                    {
                        tempFilename2 = varFilePath;
                    }
                    // An existing file not yet listed is opened as a further task, while a missing
                    // one returns a message with its path put in.
                    if (File.Exists(tempFilename2))
                    {
                        if (!extraFilePaths.Contains(tempFilename2))
                        {
                            exceptionMsg += GetLoginDetailsAsString(tempFilename2, true);
                        }
                    }
                    else
                    {
                        exceptionMsg = ResourceStrings.MemoryAccessor.DecryptStringBlock(164206);
                        exceptionMsg = exceptionMsg.Replace(ResourceStrings.MemoryAccessor.DecryptStringBlock(164316), tempFilename2);
                        return exceptionMsg;
                    }
                }
                else if (taskCommand.Name.ToLower().Equals("getmessage") || taskCommand.Name.ToLower().Equals("sendmessage"))
                {
                    tempFilePath = Convert.ToString(taskCommand.GetParameter("XMLFilePath"));
                    // When XMLFilePath names a variable, the file is only known when the program
                    // runs, so the user is asked. Yes lists the two MQ libraries without checking
                    // that they exist, and No returns a cancel message. Either way the extension
                    // step below is skipped.
                    if (taskCommand.ParentTask.Variables[tempFilePath] != null)
                    {
                        exceptionMsg = "The variable \"{0}\" is referring to MQ XML File\r\nbut not to a file path. \r\nThe cool factor of this command is that testers can create Release\r\nExe without knowing which other exe to include.\r\nWhen you run “Create Release Exe” the referred exe \r\nwill be picked up automatically and applied.".Replace("{0}", tempFilePath);
                        if (MessageBox.Show(exceptionMsg, AppResources.AppStrings.ProductTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                        {
                            exceptionMsg = "Create release exe cancelled";
                        }
                        else
                        {
                            exceptionMsg = string.Empty;
                            def = Application.StartupPath + @"\TAMQLibrary.dll";
                            if (!extraFilePaths.Contains(def))
                            {
                                extraFilePaths.Add(def);
                            }
                            ghi = Application.StartupPath + @"\IBM.WMQ.dll";
                            if (!extraFilePaths.Contains(ghi))
                            {
                                extraFilePaths.Add(ghi);
                            }
                        }
                    }
                    else
                    {
                        // A real path that exists is listed itself, and one that does not gets the
                        // same question. After a Yes, the extension step still runs on the path
                        // text.
                        if (File.Exists(tempFilePath))
                        {
                            if (!extraFilePaths.Contains(tempFilePath))
                            {
                                extraFilePaths.Add(tempFilePath);
                            }
                            exceptionMsg = string.Empty;
                        }
                        else
                        {
                            exceptionMsg = "The variable \"{0}\" is referring to MQ XML File\r\nbut not to a file path. \r\nThe cool factor of this command is that testers can create Release\r\nExe without knowing which other exe to include.\r\nWhen you run “Create Release Exe” the referred exe \r\nwill be picked up automatically and applied.".Replace("{0}", tempFilePath);
                            if (MessageBox.Show(exceptionMsg, AppResources.AppStrings.ProductTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No)
                            {
                                exceptionMsg = "Create release exe cancelled";
                            }
                            else
                            {
                                exceptionMsg = string.Empty;
                            }
                        }
                        if (exceptionMsg.Equals(string.Empty))
                        {
                            // The extension picks one more library: C:\mq\orders.xml gives xml and
                            // lists TAXMLLibrary.dll, and a .file path lists the command library.
                            // A path with no dot yields the whole path as ext, which matches
                            // neither.
                            pos = tempFilePath.LastIndexOf('.');
                            ext = tempFilePath.Substring(pos + 1);
                            if (ext.ToLower().Equals("xml"))
                            {
                                dllName = Application.StartupPath + @"\TAXMLLibrary.dll";
                                if (!extraFilePaths.Contains(dllName))
                                {
                                    extraFilePaths.Add(dllName);
                                }
                            }
                            else if (ext.ToLower().Equals("file"))
                            {
                                dllPath = Application.StartupPath + @"\Automation.CommandLibrary.dll";
                                if (!extraFilePaths.Contains(dllPath))
                                {
                                    extraFilePaths.Add(dllPath);
                                }
                            }
                        }
                    }
                }

                // This check runs after the branches above, and its recorder-library result
                // replaces any message they left.
                if (taskCommand.Name.ToLower().Equals("sendqmessage"))
                {
                    exceptionMsg = GetLoginDetailsAsString(taskCommand);
                }
                return exceptionMsg;
            }
            catch (Exception exception)
            {
                return exception.Message;
            }
        }

        /// <summary>
        /// First public step. It works out the player, writes the ROI entry, validates the task and
        /// collects its files, and writes the task's limited resource file. It then packs the task,
        /// its resource file, the player executable and every listed file, encrypts the package
        /// into a resource file and fills the compiler parameters. It returns an empty string when
        /// CreateExe may follow, or a message; any exception returns one fixed message without its
        /// details.
        /// </summary>
        public string ValidateAndPrepareExe(string taskPath)
        {
            // The Android path of the recorder-library check raises this flag, so it is lowered
            // first to make the value belong to this build.
            Automation.Common.JavaAPI.IsJavaCreateExe = false;
            string exceptionMsg = string.Empty;
            string resourceFileName = string.Empty;
            try
            {
                LoadPlayerType();
                // TrialPlayer means no usable player executable was found, so the build ends here
                // with a fixed message before anything is logged or packed.
                if (playerType == Automation.Common.Routines.PlayerTypes.TrialPlayer)
                {
                    return ResourceStrings.MemoryAccessor.DecryptStringBlock(165620);
                }
                // The ROI entry is written before validation, so it is logged even when the checks
                // below fail.
                logOrRoiGen(taskPath);
                exceptionMsg = GetLoginDetailsAsString(taskPath, false);
                if (!string.IsNullOrEmpty(exceptionMsg))
                {
                    return exceptionMsg;
                }
                // The builder's own resource file is named from task.FilePath the same way as for
                // referenced tasks, and is written into workingDirectory with this edition's
                // licence.
                string licenseFileName = Path.GetFileName(task.FilePath).Replace(Automation.Common.EnvironmentVariables.EXT_TASKFILE, Automation.Common.EnvironmentVariables.EXT_TASK_RES_FILE);
                task.CreateLimitedResourceFile(workingDirectory + ResourceStrings.MemoryAccessor.DecryptStringBlock(165840) + licenseFileName, licenseType, workingDirectory + ResourceStrings.MemoryAccessor.DecryptStringBlock(165846));
                // A further file in workingDirectory, named by a string block, is checked and
                // listed only when it exists, and a message from that check ends the build.
                if (File.Exists(workingDirectory + ResourceStrings.MemoryAccessor.DecryptStringBlock(165886)))
                {
                    exceptionMsg += createXmlFromStringAndWriteIntoEXe(ResourceStrings.MemoryAccessor.DecryptStringBlock(165926), workingDirectory + ResourceStrings.MemoryAccessor.DecryptStringBlock(165958));
                    if (!string.IsNullOrEmpty(exceptionMsg))
                    {
                        return exceptionMsg;
                    }
                }
                // The task goes in first and is the only part added with isTask set; the resource
                // file follows under its own file name.
                AddFileToPackage(packageName, taskPath, true);
                AddFileToPackage(packageName, workingDirectory + ResourceStrings.MemoryAccessor.DecryptStringBlock(165998) + licenseFileName, false);
                createExe_CompilerParams.GenerateExecutable = true;
                // Adds the player executable for playerType straight to the package.
                LoadAAExeSettings(createExe_CompilerParams);
                // References are added after the three framework assemblies set in the
                // constructor.
                foreach (string reference in assemblyReferences)
                {
                    createExe_CompilerParams.ReferencedAssemblies.Add(reference);
                }
                // Each listed file is packed in list order, with the package opened and saved once
                // per file. A listed path that cannot be opened throws, and the catch below
                // returns the generic message.
                foreach (string filePath in extraFilePaths)
                {
                    AddFileToPackage(packageName, filePath, false);
                }
                // After packing, a file in workingDirectory named by a string block is removed if
                // present, and a failure to delete it is ignored.
                if (File.Exists(workingDirectory + ResourceStrings.MemoryAccessor.DecryptStringBlock(166004)))
                {
                    try
                    {
                        File.Delete(workingDirectory + ResourceStrings.MemoryAccessor.DecryptStringBlock(166044));
                    }
                    catch
                    {
                    }
                }
                // Encryption reads the package as it stands now, so every part must be added
                // before this call.
                exceptionMsg = encryptAndWriteTaskToFile(out resourceFileName);
                if (!string.IsNullOrEmpty(exceptionMsg))
                {
                    return exceptionMsg;
                }
                // The encrypted package is embedded from workingDirectory plus a string block plus
                // the resource file name returned by encryptAndWriteTaskToFile.
                createExe_CompilerParams.EmbeddedResources.Add(workingDirectory + ResourceStrings.MemoryAccessor.DecryptStringBlock(166084) + resourceFileName);
                // Only a file can be embedded; a name that leaves the bare folder embeds nothing.
                if (File.Exists(Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(166090)))
                {
                    createExe_CompilerParams.EmbeddedResources.Add(Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(166090));
                }
                // CompilerOptions depend on whether a file named by a string block exists beside
                // the application. When it does, the application folder is placed between two
                // fixed parts of the options.
                if (File.Exists(Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(166140)))
                {
                    createExe_CompilerParams.CompilerOptions = ResourceStrings.MemoryAccessor.DecryptStringBlock(166174) + Application.StartupPath + ResourceStrings.MemoryAccessor.DecryptStringBlock(166232);
                }
                else
                {
                    createExe_CompilerParams.CompilerOptions = ResourceStrings.MemoryAccessor.DecryptStringBlock(166268);
                }
                return exceptionMsg;
            }
            catch
            {
                return ResourceStrings.MemoryAccessor.DecryptStringBlock(166300);
            }
        }

        /// <summary>
        /// Second public step. It writes the program source and assembly info from the application
        /// resources into workingDirectory and compiles them into exePath with the parameters
        /// ValidateAndPrepareExe prepared. It then deletes the two source files and writes a system
        /// log entry on success. It returns an empty string, the compiler's messages, a message
        /// when the source files are not there, or a fixed message after a logged exception.
        /// </summary>
        public string CreateExe(string taskPath, string exePath)
        {
            string exceptionMsg = string.Empty;
            try
            {
                CodeDomProvider provider = CodeDomProvider.CreateProvider("CSharp");
                // The file names start with the literal text {0}, and the same strings are used to
                // write, check, compile and delete, so they stay in step.
                File.WriteAllText(workingDirectory + "{0}AAExe.cs", Properties.Resources.AAExeCode);
                File.WriteAllText(workingDirectory + "{0}AssemblyInfo.cs", Properties.Resources.AssemblyInfo);
                CompilerResults results = null;
                if (File.Exists(workingDirectory + "{0}AAExe.cs") && File.Exists(workingDirectory + "{0}AssemblyInfo.cs"))
                {
                    String[] fileNames = { workingDirectory + "{0}AAExe.cs", workingDirectory + "{0}AssemblyInfo.cs" };
                    createExe_CompilerParams.OutputAssembly = exePath;

                    // CompileAssemblyFromFile runs the C# compiler over both files and writes the
                    // executable to OutputAssembly.
                    results = provider.CompileAssemblyFromFile(createExe_CompilerParams, fileNames);
                    // Application.DoEvents processes pending window messages, so the calling form
                    // can repaint after a long compile.
                    Application.DoEvents();
                    File.Delete(workingDirectory + "{0}AssemblyInfo.cs");
                    File.Delete(workingDirectory + "{0}AAExe.cs");
                    // CompilerResults.Errors also holds warnings, so a compile that only warns is
                    // reported as a failure here and no system log entry is written.
                    if (results.Errors.Count > 0)
                    {
                        foreach (CompilerError err in results.Errors)
                        {
                            // Each compiler entry adds its line, error number and text to the
                            // message.
                            exceptionMsg = exceptionMsg + "Error in Line Number {0}{1}Error Code {2}{3}Message {4}{5}" + err.Line + "{1}" + err.ErrorNumber + "{3}" + err.ErrorText + "\n" + Environment.NewLine;
                        }
                    }
                    else
                    {
                        SetValuesToWriteSysLog(taskPath, exePath);
                    }
                }
                else
                {
                    exceptionMsg = "Check if Test Now! Professional is installed correctly System could not recover the operation since the AAExe.cs or AssemblyInfo.cs file or its directory path \"\\TaskFiles\" do not exist";
                }
            }
            catch (Exception exception)
            {
                Automation.Common.Log.Write(Automation.Common.Log.Modules.AAExe, Automation.Common.Log.LogTypes.Error, "Error in FrmRunTask->CreateExe()", string.Empty, exception);
                exceptionMsg = "To fix this, reinstall test now by copy & paste all the files from test now Install to appData as well as C:\\Program Files (x86)\\Testing Anywhere";
            }
            finally
            {
                // The working directory, with the package and the encrypted resource, is removed
                // whatever the outcome, so the builder cannot serve another build. A failure to
                // delete escapes this method.
                System.IO.Directory.Delete(workingDirectory, true);
            }
            return exceptionMsg;
        }

        /// <summary>
        /// Writes one system log entry for a created executable. The entry holds the current time,
        /// the create-exe subcategory, the task file, a main type taken from its trimmed,
        /// lower-cased extension, and a description naming the output. Errors are logged and not
        /// thrown, so a logging problem does not turn a successful compile into a failure.
        /// </summary>
        public void SetValuesToWriteSysLog(string taskPath, string exePath)
        {
            try
            {
                Automation.Common.SystemLog.LogXml logXml = new Automation.Common.SystemLog.LogXml();
                string description = string.Empty;
                logXml.SetDateTime();
                logXml.SysLogSubC = Convert.ToInt32(Automation.Common.SystemLog.SysLogSubCat.CreateExe);
                logXml.SetFileNameAndPath(taskPath, string.Empty);
                logXml.SetSysLogMainType(Path.GetExtension(logXml.FileRelPath).Trim().ToLower());
                // Example: exePath C:\Out\Login.exe gives Login.exe, then CreatedC, then CommaC,
                // then C:\Out\Login.exe.
                description = Path.GetFileName(exePath) + logXml.CreatedC;
                description = description + logXml.CommaC + exePath;
                logXml.Description = description;
                logXml.WriteToSystemLog();
            }
            catch (Exception exception)
            {
                Automation.Common.Log.Write(Automation.Common.Log.Modules.AAExe, Automation.Common.Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(167328), string.Empty, exception);
            }
        }

        /// <summary>
        /// Writes the task's ROI entry before the build. Each enabled command adds its value from
        /// getROIValues. It also counts as one snapshot when it has a snap point or, with
        /// screenshot capture turned on in the client configuration, when it allows snaps. Only a
        /// positive total is logged, raised by the snapshot count and the exe-creation constant.
        /// Example: values 1, 0 and 2 with one snapshot give 3 + 1 + ExeCreation. Errors in the
        /// loop are logged, not thrown.
        /// </summary>
        private void logOrRoiGen(string taskPath)
        {
            double snapCount = 0;
            double roiValue = 0;
            // The configuration is read outside the try, so an exception here reaches
            // ValidateAndPrepareExe's catch rather than this method's log.
            bool captureScreenShot = Automation.Common.Configuration.ProductConfiguration.GetValue(Automation.Common.Configuration.ProductComponents.Client, ResourceStrings.MemoryAccessor.DecryptStringBlock(167376), AAOptionEnums.CaptureScreenShotPlay.ToString(), string.Empty) == ResourceStrings.MemoryAccessor.DecryptStringBlock(167428);
            try
            {
                foreach (ICommand command in task.Commands)
                {
                    if (!command.IsDisabled)
                    {
                        if (command.HasSnapPoint || (captureScreenShot && command.AllowSnap))
                        {
                            snapCount++;
                        }
                        roiValue += getROIValues(command);
                    }
                }
                // A task whose enabled commands all score 0, or that has none, writes no entry at
                // all, whatever its snapshot count.
                if (roiValue > 0)
                {
                    if (snapCount > 0)
                    {
                        roiValue += snapCount;
                    }
                    // ExeCreation is an ROIConstant member converted to its number and added once
                    // per entry.
                    roiValue += Convert.ToDouble(Automation.Common.ROI.ROIConstant.ExeCreation);
                    Automation.Common.ROI.ROILogClass roiLog = new Automation.Common.ROI.ROILogClass(new Automation.Common.ROI.TaskROIProperty()
                    {
                        taskName = Automation.Common.Routines.ConvertToRelativePath(taskPath.Trim()),
                        taskStatus = Automation.Common.ROI.TaskStatusEnum.ExeCreated,
                        taskRoi = roiValue
                    });
                    roiLog.WriteToRoiLogFile();
                }
            }
            catch (Exception exception)
            {
                Automation.Common.Log.Write(Automation.Common.Log.Modules.AAExe, Automation.Common.Log.LogTypes.Error, ResourceStrings.MemoryAccessor.DecryptStringBlock(167434), string.Empty, exception);
            }
        }

        /// <summary>
        /// Maps a command's group and name, compared in lower case, to its ROI value: either
        /// ROIConstant members converted to their numbers, or the fixed values 0, 1 and 3. A
        /// command without an entry scores 1, while entries set to 0 add nothing; for example,
        /// general/runexe gives 0, and general with an unlisted name gives 1.
        /// </summary>
        private double getROIValues(ICommand command)
        {
            double roiVal = default(double);

            // -1 marks that no case matched. It is replaced by 1 at the end, so the method never
            // returns -1.
            roiVal = -1;

            switch (command.Group.ToLower())
            {
                // Only the names listed here score differently; any other data entry command keeps
                // -1 and so scores 1.
                case "dataentry":
                    switch (command.Name.ToLower())
                    {
                        case "ocrrunstring":
                        case "ocrverifystring":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.OCRStringRead);
                            break;
                        case "sendstring":
                        case "verifystring":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.SendStringLow);
                            break;
                        case "ocrreadalllines":
                        case "ocrbuildtext":
                        case "ocrsetdocsize":
                        case "ocrcapturetext":
                            roiVal = 0;
                            break;
                        case "screenshot":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.SendStringLow);
                            break;
                    }
                    break;
                case "runnrecover":
                    // Recover scores the RecoveryAdded constant, next scores 1 and stop 0; any
                    // other name in this group keeps -1 and so scores 1.
                    if ((command.Name.ToLower()) == "recover")
                    {
                        roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.RecoveryAdded);
                    }
                    else if ((command.Name.ToLower()) == "next")
                    {
                        roiVal = 1;
                    }
                    else if ((command.Name.ToLower()) == "stop")
                    {
                        roiVal = 0;
                    }
                    break;
                case "serialcom":
                    switch (command.Name.ToLower())
                    {
                        case "send":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.Sendstring);
                            break;
                        case "receive":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.ReadString2);
                            break;
                    }
                    break;
                case "tcpip":
                    switch (command.Name.ToLower())
                    {
                        case "send":
                        case "write":
                        case "gethostbyname":
                        case "getsocketoption":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.SendStringLow);
                            break;
                        case "read":
                        case "listen":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.ReadString2);
                            break;
                        case "createsocket":
                        case "connect":
                        case "accept":
                        case "setsocketoption":
                        case "setsocketblocking":
                        case "freesocket":
                            roiVal = 0;
                            break;
                    }
                    break;
                case "webhandling":
                    switch (command.Name.ToLower())
                    {
                        case "xhrrequestsendasync":
                        case "synchronousrequest":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.WebVerificationLow);
                            break;
                    }
                    break;
                case "filesutil":
                    switch (command.Name.ToLower())
                    {
                        case "readfrom":
                        case "readfileandstorelines":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.FileReadWrite);
                            break;
                        case "writeto":
                        case "writeexttofile":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.FileReadWrite2);
                            break;
                        case "trimcharacters":
                        case "replacecharacters":
                        case "shafilecreator":
                        case "shafilechecker":
                        case "comparefilecontents":
                            roiVal = 0;
                            break;
                    }
                    break;
                case "fileoperations":
                    switch (command.Name.ToLower())
                    {
                        case "filerename":
                        case "directoryrename":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.FileRename);
                            break;
                        case "filedelete":
                        case "directorydelete":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.FileDelete2);
                            break;
                        case "filecopy-advanced":
                        case "filecopy":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.FileCopy1);
                            break;
                        case "filemove-advanced":
                        case "filemove":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.FileMove2);
                            break;
                        case "filecreate":
                        case "directorycreate":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.FileCreate);
                            break;
                    }
                    break;
                case "hostcode":
                    switch (command.Name.ToLower())
                    {
                        case "readcode":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.HostCode);
                            break;
                        case "writecode":
                            roiVal = 1;
                            break;
                        case "pastecode":
                            roiVal = 0;
                            break;
                    }
                    break;
                case "validations":
                    switch (command.Name.ToLower())
                    {
                        case "checkfolderfilespresent":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.folderAvailable);
                            break;
                        case "recordexists":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.recordExists);
                            break;
                        case "comparestrings":
                        case "checkvariable":
                        case "countrecords":
                            roiVal = 0;
                            break;
                    }
                    break;
                case "webbrowsercontrols":
                    switch (command.Name.ToLower())
                    {
                        case "screenshot":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.SendStringLow);
                            break;
                    }
                    break;
                // These groups score one value whatever the command name.
                case "opencontrol":
                case "sendkeysgbl":
                    roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.SendStringLow);
                    break;
                case "ervideomgmt":
                case "bluestack":
                    roiVal = 0;
                    break;
                case "rundos":
                case "grabscroll":
                case "genericdialog":
                case "resouceimg":
                case "opencontrolex":
                case "qtcommand":
                case "javaobject":
                    roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.ObjectMethod);
                    break;
                case "general":
                    switch (command.Name.ToLower())
                    {
                        case "selectvaluefromlist":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.ObjectMethod);
                            break;
                        case "entervalueinright":
                        case "entervalueinleft":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.HighsendString);
                            break;
                        case "readleft":
                        case "readright":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.ReadString);
                            break;
                        case "closeactivewindow":
                            roiVal = 1;
                            break;
                        case "cancelmytask":
                            roiVal = 3;
                            break;
                        case "enabledisablemyallcommands":
                        case "enabledisableselectedcommands":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.EnableDisableLow);
                            break;
                        case "tabforwardtemp":
                        case "tabbacktemp":
                        case "entervalueintemp":
                        case "readtemp":
                        case "runexe":
                        case "setaafocustotask":
                            roiVal = 0;
                            break;
                        case "launchapplication":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.LaunchApplication);
                            break;
                        case "callsharedtask":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.ObjectMethod);
                            break;
                        case "switchwindow":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.switchWindow);
                            break;
                        case "closeapplication":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.CloseApplicattion);
                            break;
                        case "typeintowindow":
                            roiVal = Convert.ToDouble(Automation.Common.ROI.ROIConstant.TypeIntoWindow);
                            break;
                    }
                    break;
            }
            if (roiVal == -1)
            {
                roiVal = 1;
            }
            return roiVal;
        }

        /// <summary>
        /// Packs the player executable that matches playerType, all from the application folder:
        /// AA.exe for ReleasePlayer, AALh.exe for LimitedHoursPlayer and AAF.exe for Trial. Any
        /// other value is set to TrialPlayer and nothing is packed. The file is opened without an
        /// existence check, so a player executable that is not there throws to the caller.
        /// </summary>
        public void LoadAAExeSettings(CompilerParameters parameters)
        {
            string aaExePath = string.Empty;
            if (playerType == Automation.Common.Routines.PlayerTypes.ReleasePlayer)
            {
                aaExePath = Application.StartupPath + Path.DirectorySeparatorChar + "AA.exe";
            }
            else if (playerType == Automation.Common.Routines.PlayerTypes.LimitedHoursPlayer)
            {
                aaExePath = Application.StartupPath + Path.DirectorySeparatorChar + "AALh.exe";
            }
            else if (playerType == Automation.Common.Routines.PlayerTypes.Trial)
            {
                aaExePath = Application.StartupPath + Path.DirectorySeparatorChar + "AAF.exe";
            }
            else
            {
                playerType = Automation.Common.Routines.PlayerTypes.TrialPlayer;
            }
            if (!string.IsNullOrEmpty(aaExePath))
            {
                AddFileToPackage(packageName, aaExePath, false);
            }
        }

        /// <summary>
        /// Chooses playerType from the edition and the player executables in the application
        /// folder. A licensed edition takes ReleasePlayer when AA.exe exists, otherwise
        /// LimitedHoursPlayer when AALh.exe exists, otherwise TrialPlayer. A trial edition takes
        /// Trial when AATrial.EXE exists, otherwise TrialPlayer. With both AA.exe and AALh.exe
        /// present, ReleasePlayer wins.
        /// </summary>
        private void LoadPlayerType()
        {
            if (!Automation.Common.Routines.IsTrialVersion())
            {
                if (File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + "AA.exe"))
                {
                    playerType = Automation.Common.Routines.PlayerTypes.ReleasePlayer;
                }
                else if (File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + "AALh.exe"))
                {
                    playerType = Automation.Common.Routines.PlayerTypes.LimitedHoursPlayer;
                }
                else
                {
                    playerType = Automation.Common.Routines.PlayerTypes.TrialPlayer;
                }
            }
            else
            {
                if (File.Exists(Application.StartupPath + Path.DirectorySeparatorChar + "AATrial.EXE"))
                {
                    playerType = Automation.Common.Routines.PlayerTypes.Trial;
                }
                else
                {
                    playerType = Automation.Common.Routines.PlayerTypes.TrialPlayer;
                }
            }
        }

        /// <summary>
        /// Copies one file into the package as a part named by its file name. The package is opened
        /// (and created on first use) and closed on every call, so each file is saved before the
        /// next is added. A part with the same name is deleted first, so the last file with a given
        /// name wins. Exceptions, such as a file that cannot be opened, go to the caller.
        /// </summary>
        internal void AddFileToPackage(string packageFileName, string assemblyPath, bool isTask)
        {
            string tempFileName = string.Empty;
            string mediatypeString = "";
            try
            {
                using (Package package = Package.Open(Path.Combine(workingDirectory, packageFileName), FileMode.OpenOrCreate))
                {
                    if (assemblyPath.ToLower().Contains("{0}ELogPlusLib.exe"))
                    {
                        tempFileName = "{0}" + playerType + "/Data_{0}.dat";
                    }
                    else
                    {
                        tempFileName = "{0}" + Path.GetFileName(assemblyPath);
                    }

                    // Placeholders become part-name characters: C:\App\ZipLib.dll gives
                    // {0}ZipLib.dll and then /ZipLib.dll, which CreatePartUri turns into the
                    // part's URI.
                    tempFileName = tempFileName.Replace("{0}", "/");
                    tempFileName = tempFileName.Replace("{1}", "_");

                    // The task's part name gets the literal suffix {2}, so the task's part differs
                    // from that of a listed file with the same file name.
                    if (isTask)
                    {
                        tempFileName += "{2}";
                    }

                    Uri uri = PackUriHelper.CreatePartUri(new Uri(tempFileName, UriKind.Relative));
                    if (package.PartExists(uri))
                    {
                        package.DeletePart(uri);
                    }
                    // Parts carry an empty content type and normal compression.
                    PackagePart packagePart = package.CreatePart(uri, mediatypeString, CompressionOption.Normal);
                    using (FileStream fileStream = new FileStream(assemblyPath, FileMode.Open, FileAccess.Read))
                    {
                        using (Stream destination = packagePart.GetStream())
                        {
                            CopyStream(fileStream, destination);
                        }
                    }
                }
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// Copies source to target from its current position, in chunks of at most CopyBufferSize
        /// bytes, until Read returns 0. An empty file gets a zero-length buffer, so the first Read
        /// returns 0 and the part stays empty. Exceptions are swallowed here, so AddFileToPackage
        /// carries on with whatever part data was written.
        /// </summary>
        internal void CopyStream(FileStream source, Stream target)
        {
            try
            {
                long buffer = source.Length < CopyBufferSize ? source.Length : CopyBufferSize;
                byte[] buf = new byte[buffer];
                int bytesRead = 0;
                long totalRead = 0;
                while ((bytesRead = source.Read(buf, 0, buf.Length)) != 0)
                {
                    target.Write(buf, 0, bytesRead);
                    totalRead += buffer;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Reads the whole package into memory, encrypts it with the builder's key and writes the
        /// result into workingDirectory under the fixed name returned through loggingAndROIByte. It
        /// returns an empty string on success or the exception's message. The name is set before
        /// the try, so the caller has it either way.
        /// </summary>
        private string encryptAndWriteTaskToFile(out string loggingAndROIByte)
        {
            string exceptionMsg = string.Empty;
            byte[] loginByte = null, encrpLoginByte = null;
            loggingAndROIByte = "TestNowRes.res";
            try
            {
                Automation.Common.Security.SecurityMethods securityMethods = new Automation.Common.Security.SecurityMethods();
                loginByte = File.ReadAllBytes(Path.Combine(workingDirectory, packageName));
                encrpLoginByte = securityMethods.EncryptBytes(loginByte, GetEncryptionKey());
                // workingDirectory already ends with a separator, so this path carries a doubled
                // one, which Windows path handling accepts.
                File.WriteAllBytes(workingDirectory + Path.DirectorySeparatorChar + loggingAndROIByte, encrpLoginByte);
                return exceptionMsg;
            }
            catch (Exception exception)
            {
                return exception.Message;
            }
        }

        public class SerializeDeserialize
        {
            public static string SerializeObject(object pObject, Type type)
            {
                try
                {
                    return "";
                }
                catch (Exception exception)
                {
                    Automation.Common.Log.Write(Automation.Common.Log.Modules.AAExe, Automation.Common.Log.LogTypes.Error, "Error in FrmRunTask->SerializeDeserialize.SerializeObject()", string.Empty, exception);
                    return null;
                }
            }

            public static object DeserializeObject(string pXmlizedString, Type type)
            {
                return null;
            }
        }
    }
}
