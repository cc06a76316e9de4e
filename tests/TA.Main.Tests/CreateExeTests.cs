/*
 * Tests building a standalone executable from a saved task. NewTask saves a small task under the
 * product's Tasks folder. Answer queues a handler that answers the next dialog of a given type
 * once the message loop idles. Build runs ExeBuilder's validate-then-create steps in a separate
 * process under mono, through a host program compiled on first use. Each test then checks what was
 * left behind: the executable, the ROI and system log entries, the run log of the built program,
 * or no executable after a refusal.
 */
using Automation.Common;
using Automation.Common.SystemLog;
using Automation.Core.Shared.Enums;
using Automation.Core.TaskModel;
using Automation.Core.TaskModel.CommandModel;
using Microsoft.CSharp;
using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using TA.EditorX.UI;
using TA.Main.CreateExe;
using Xunit;

namespace TA.Main.Tests
{
    /// <summary>
    /// Create EXE as the main window's CreateExeForSelectedTask runs it: the edition's checks,
    /// opening the task (and its password), ExeBuilder's scan and package, the save dialog, the
    /// compile, and what is kept about the new executable.
    /// </summary>
    public class CreateExeTests : IDisposable
    {
        /// <summary>
        /// A new instance is made for each test, and the tests' task, log and executable files go
        /// under its AppPath.
        /// </summary>
        private readonly TestData data = new TestData();

        public void Dispose()
        {
            data.Dispose();
        }

        /// <summary>
        /// A task of two commands under the product's folder, with the password given.
        /// </summary>
        private string NewTask(string name, string password, params ICommand[] extra)
        {
            Task task = new Task();
            Command type = new Command(task, "Keyboard", "Type");
            type.SetParameter("Text", "hello");
            Command close = new Command(task, "General", "CloseActiveWindow");
            close.SetParameter("Window", "Editor");
            // The two fixed commands come first, so any extra commands follow them in the saved
            // order.
            task.Commands.AddRange(new ICommand[] { type, close });
            task.Commands.AddRange(extra);
            // For name "Two" the file is Two plus the task extension, under AppPath, the product's
            // folder and Tasks.
            string path = Path.Combine(data.AppPath, Routines.GetProductName(false), "Tasks", name + EnvironmentVariables.EXT_TASKFILE);
            // Save returns an empty string on success; the last argument turns protection on only
            // when a password is given, so null or empty saves an open task.
            Assert.Equal(string.Empty, task.Save(path, password, false, !string.IsNullOrEmpty(password)));
            return path;
        }

        /// <summary>
        /// Answers the next dialog of type T once it shows.
        /// </summary>
        private static void Answer<T>(Action<T> answer) where T : Form
        {
            // fill is declared before it is assigned so the lambda can refer to itself when it
            // unsubscribes.
            EventHandler fill = null;
            fill = (sender, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault();
                // The handler keeps waiting until the dialog is open and visible, then removes
                // itself before answering, so one call answers one dialog.
                if (dialog != null && dialog.Visible)
                {
                    Application.Idle -= fill;
                    answer(dialog);
                }
            };
            // Call this before ShowDialog: the modal loop blocks the caller, and its idle events
            // are what run the answer.
            Application.Idle += fill;
        }

        /// <summary>
        /// ExeBuilder reads the program's files beside the program (Application.StartupPath), and
        /// under the test host that is the host's folder: so its calls run in a program of their
        /// own beside the program's files. It opens the task, builds and returns the first
        /// non-empty result.
        /// </summary>
        private static string Build(string taskPath, string exePath)
        {
            // The host finds BuildExe by name through reflection and passes it the array
            // [taskPath, exePath].
            return InProgramFolder(typeof(CreateExeTests), nameof(BuildExe), taskPath, exePath);
        }

        /// <summary>
        /// Must stay public, static and take a string[], because the host looks it up with
        /// GetMethod(name), which finds public members only; args[0] is the task path, args[1] the
        /// executable path.
        /// </summary>
        public static string BuildExe(string[] args)
        {
            ExeBuilder builder = new ExeBuilder(new Task(args[0], TaskOpenModes.Normal));
            // ValidateAndPrepareExe returns an empty string when the task passes, and only then
            // does CreateExe run; whichever step answers is returned as the result.
            string error = builder.ValidateAndPrepareExe(args[0]);
            return error.Length == 0 ? builder.CreateExe(args[0], args[1]) : error;
        }

        /// <summary>
        /// Runs type's static method(string[] args) in a small program compiled into the tests'
        /// folder, which holds the program's files: what it returns, or its failure.
        /// </summary>
        internal static string InProgramFolder(Type type, string method, params string[] args)
        {
            // The host is compiled once into the tests' base folder and reused by later calls
            // while that file exists.
            string host = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ProgramFolderHost.exe");
            if (!File.Exists(host))
            {
                // Only System.dll is referenced, since the host reaches every other type through
                // Type.GetType on an assembly-qualified name.
                CompilerParameters parameters = new CompilerParameters(new[] { "System.dll" }, host) { GenerateExecutable = true };
                // The host takes the type name and method name as its first two arguments and
                // passes the rest on as one string[]. It writes the return value to standard
                // output, or the inner exception if the method throws; STAThread gives WinForms
                // code a single-threaded apartment.
                CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters,
                    "class Host { [System.STAThread] static void Main(string[] a) { string[] rest = new string[a.Length - 2]; System.Array.Copy(a, 2, rest, 0, rest.Length);" +
                    " try { System.Console.Write(System.Type.GetType(a[0]).GetMethod(a[1]).Invoke(null, new object[] { rest })); }" +
                    " catch (System.Reflection.TargetInvocationException e) { System.Console.Write(e.InnerException); } } }");
                // Any error in the host's source fails the test here rather than at run time.
                Assert.Empty(results.Errors);
            }
            // The type goes by its assembly-qualified name so that Type.GetType in the host can
            // load the tests' assembly from this folder.
            return Run(host, new[] { type.AssemblyQualifiedName, method }.Concat(args).ToArray());
        }

        /// <summary>
        /// Runs a program under mono; its output, or the failure.
        /// </summary>
        private static string Run(string program, params string[] args)
        {
            // Each argument is wrapped in double quotes so that paths with spaces arrive as one
            // argument.
            ProcessStartInfo start = new ProcessStartInfo("mono", string.Join(" ", new[] { program }.Concat(args).Select(a => "\"" + a + "\"")))
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            };
            using (Process process = Process.Start(start))
            {
                // Mono's own note on the X locale is not the program's output.
                string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd().Replace("Could not set X locale modifiers\n", "");
                // WaitForExit returns false if the program is still running after 120000 ms (two
                // minutes), which fails the test.
                Assert.True(process.WaitForExit(120000));
                return output;
            }
        }

        private static string[] WorkingFolders()
        {
            // Lists the subfolders of the temporary folder's Exe directory, or none when it does
            // not exist; comparing the list before and after a build shows whether the build left
            // a new working folder.
            string folder = Path.Combine(Path.GetTempPath(), "Exe");
            return Directory.Exists(folder) ? Directory.GetDirectories(folder) : new string[0];
        }

        [Fact]
        public void TrialEditionBuildsAnExeWhereTheSaveDialogSays()
        {
            // The test starts in the trial edition, and frmExeEvaluate is shown and answered with
            // OK before the build.
            Assert.True(Routines.IsTrialVersion());
            string taskPath = NewTask("Two", null);
            string folder = Path.Combine(data.AppPath, "Exe");

            Answer<frmExeEvaluate>(dialog => dialog.okButton.PerformClick());
            Assert.Equal(DialogResult.OK, new frmExeEvaluate().ShowDialog());
            // A task saved without a password needs none for Create EXE, so no login box comes up.
            Assert.False(new Task(taskPath, TaskOpenModes.Normal).IsPasswordRequired(PasswordOptions.Exe));
            SaveFile sdr = new SaveFile { DefaultPath = data.AppPath };
            frmSaveExe save = new frmSaveExe(sdr) { Exename = "Two" };
            Answer<frmSaveExe>(dialog =>
            {
                dialog.folderTextBox.Text = folder;
                dialog.okButton.PerformClick();
            });
            Assert.Equal(DialogResult.OK, save.ShowDialog());
            // The save dialog hands back its folder and file name through sdr, here AppPath/Exe
            // and Two.exe, and the path is joined from the two.
            string exePath = sdr.DefaultPath + Path.DirectorySeparatorChar + sdr.Filename;
            Assert.Equal(Path.Combine(folder, "Two.exe"), exePath);
            string[] before = WorkingFolders();
            Assert.Equal(string.Empty, Build(taskPath, exePath));

            Assert.True(File.Exists(exePath));
            // Equal lists mean the build removed any working folder it made under the temporary
            // Exe folder.
            Assert.Equal(before, WorkingFolders());
            // Single: the build writes exactly one ROI entry, with status ExeCreated and the task
            // path relative to the application folder.
            XElement roi = XDocument.Load(Path.Combine(data.AppPath, "ROILog.xml")).Root.Elements("Entry").Single();
            Assert.Equal("ExeCreated", (string)roi.Attribute("Status"));
            Assert.Equal(Routines.ConvertToRelativePath(taskPath), (string)roi.Attribute("TaskName"));
            Assert.Contains(XDocument.Load(LogXml.SystemLogFilePath).Root.Elements("Entry"), e => e.ToString().Contains("Two.exe created, " + exePath));
        }

        [Fact]
        public void BuiltExeRunsUnderMonoAndLeavesTheRunLog()
        {
            string taskPath = NewTask("Played", null);
            string exePath = Path.Combine(data.AppPath, "Exe", "Played.exe");
            // The Exe folder is created first; the refusal test shows that a missing folder stops
            // the build.
            Directory.CreateDirectory(Path.GetDirectoryName(exePath));
            Assert.Equal(string.Empty, Build(taskPath, exePath));

            // The built program, run under mono, writes nothing to either stream.
            Assert.Equal(string.Empty, Run(exePath));
            // The program unpacks beside itself into Exe/Played/Played, where its run's test log
            // is searched for.
            string unpacked = Path.Combine(data.AppPath, "Exe", "Played", "Played");
            string log = Directory.GetFiles(unpacked, "*result.xml", SearchOption.AllDirectories).Single();
            Assert.Equal(new[] { "1", "2" }, XDocument.Load(log).Descendants("Log").Select(l => (string)l.Attribute("Line")));
        }

        [Fact]
        public void RefusalsEndWithTheCodesMessageAndNoExe()
        {
            string notTask = Path.Combine(data.AppPath, "Notes" + EnvironmentVariables.EXT_TASKFILE);
            File.WriteAllText(notTask, "<Notes/>");
            // A file with the task extension but other XML opens with a non-empty
            // LastErrorMessage.
            Assert.NotEqual(string.Empty, new Task(notTask, TaskOpenModes.Normal).LastErrorMessage);

            string locked = NewTask("Locked", "secret");
            Task task = new Task(locked, TaskOpenModes.Normal);
            Assert.True(task.IsPasswordRequired(PasswordOptions.Exe));
            // The login box is given a wrong password; it still closes with OK, and the refusal
            // shows in the task's LastErrorMessage.
            frmLoginBoxUI login = new frmLoginBoxUI(task, TaskOpenModes.Normal) { FilePath = locked };
            Answer<frmLoginBoxUI>(dialog =>
            {
                dialog.passwordTextBox.Text = "wrong";
                dialog.okButton.PerformClick();
            });
            Assert.Equal(DialogResult.OK, login.ShowDialog());
            Assert.NotEqual(string.Empty, login.Task.LastErrorMessage.Trim());

            // Cancelling the evaluate dialog or the save dialog ends the flow, and a cancelled
            // save leaves sdr.Filename empty.
            Answer<frmExeEvaluate>(dialog => dialog.cancelButton.PerformClick());
            Assert.Equal(DialogResult.Cancel, new frmExeEvaluate().ShowDialog());
            SaveFile sdr = new SaveFile { DefaultPath = data.AppPath };
            Answer<frmSaveExe>(dialog => dialog.cancelButton.PerformClick());
            Assert.Equal(DialogResult.Cancel, new frmSaveExe(sdr) { Exename = "Two" }.ShowDialog());
            Assert.Equal(string.Empty, sdr.Filename);

            // A library the scan needs is missing: the message names the file and its folder.
            string exePath = Path.Combine(data.AppPath, "Needs.exe");
            string message = Build(NewTask("Needs", null, new Command(null, "DataEntry", "Numbers")), exePath);
            Assert.Contains("Automation.CommandLibrary.dll file or its directory path", message);
            // No {0} or {1} left in the text means the message's format arguments were filled in.
            Assert.DoesNotContain("{0}", message);
            Assert.DoesNotContain("{1}", message);
            Assert.False(File.Exists(exePath));

            // The folder of this path does not exist, so the build answers with a message and
            // writes nothing.
            exePath = Path.Combine(data.AppPath, "Missing", "Two.exe");
            Assert.NotEqual(string.Empty, Build(NewTask("Two", null), exePath));
            Assert.False(File.Exists(exePath));
        }

        [Fact]
        public void TheMainWindowsCreateExeCarriesTheTasksPropertiesOntoTheExe()
        {
            // Runs MainWindowCommandsTests.CreateExeOfTheSelectedTask in the host with no
            // arguments; empty output means it passed, and any text becomes the failure message.
            string failure = InProgramFolder(typeof(MainWindowCommandsTests), nameof(MainWindowCommandsTests.CreateExeOfTheSelectedTask));
            Assert.True(failure.Length == 0, failure);
        }

        [Fact]
        public void MailAttachmentIsPackedWithTheTask()
        {
            string attachment = NewTask("Attached", null);
            Command mail = new Command(null, "General", "SendSMTPMail");
            // The mail command's Attachment points at another saved task, so the build has to pack
            // that task as well.
            mail.SetParameter("Attachment", attachment);
            string exePath = Path.Combine(data.AppPath, "Mail.exe");
            Assert.Equal(string.Empty, Build(NewTask("Mail", null, mail), exePath));

            // The run's output is not checked; only the unpacked files are.
            Run(exePath);
            // The attached task and its file with the EXT_TASK_RES_FILE extension are expected
            // under AppPath/Mail after the program has run.
            Assert.True(File.Exists(Path.Combine(data.AppPath, "Mail", "Attached" + EnvironmentVariables.EXT_TASKFILE)));
            Assert.True(File.Exists(Path.Combine(data.AppPath, "Mail", "Attached" + EnvironmentVariables.EXT_TASK_RES_FILE)));
        }
    }
}
