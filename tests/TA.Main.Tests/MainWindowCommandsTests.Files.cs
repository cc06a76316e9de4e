/*
 * Drives the main window's run-suite, visual-log, activation and credential-import commands, and
 * checks what each leaves on disk, in RunSuiteManager or in the window it opens. Pump spins the
 * message loop until a condition holds. Select uses Pump to keep re-selecting a folder and then a
 * task row until the selection sticks. Modal windows and message boxes are answered through
 * Dialogs handlers registered before the click that shows them, so each Answer or AnswerMessage
 * call comes ahead of its trigger. ImportCredentialFile runs in the program folder through
 * CreateExeTests.InProgramFolder, and its Fact passes only on an empty result.
 */
using AppResources;
using Automation.Common;
using Automation.Core.CommonFiles.RunSuite;
using Automation.Core.Shared.Enums;
using Automation.Core.TaskModel;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TA.Main.RunSuiteEditor;
using TA.Main.RunSuiteLogViewer;
using TA.Main.TestLogViewer;
using Xunit;

namespace TA.Main.Tests
{
    /// <summary>
    /// Run suites, the visual log, activation and the credential file, from the main window.
    /// </summary>
    public partial class MainWindowCommandsTests
    {
        /// <summary>
        /// Runs the loop in 20 ms steps until done returns true or 60 seconds pass, then asserts
        /// done once more. A timeout therefore fails the test instead of returning quietly, and
        /// done must tolerate being called again.
        /// </summary>
        private static void Pump(Func<bool> done)
        {
            // The deadline is fixed once on entry; the Sleep is the loop's step and runs after
            // each DoEvents.
            for (DateTime end = DateTime.Now.AddSeconds(60); !done() && DateTime.Now < end; System.Threading.Thread.Sleep(20))
            {
                // DoEvents lets queued messages, timers and invokes run on this thread, and those
                // are what change the state done inspects.
                Application.DoEvents();
            }
            Assert.True(done());
        }

        /// <summary>
        /// Selects the folder in the tree, then the row of path in the task list (again, while
        /// the tree's watchers move the selection).
        /// </summary>
        private void Select(string folder, string path)
        {
            TreeView tree = Field<TreeView>("directoryView");
            ListView list = Field<ListView>("taskListView");
            // Evaluated anew on each call because taskItems changes when the folder changes. A
            // value of -1 means the path is not listed yet.
            Func<int> row = () => Field<List<TaskFileInfo>>("taskItems").FindIndex(i => i.GetFilePath() == path);
            Pump(() =>
            {
                // The folder is selected only when another node, or none, is selected and exactly
                // one node anywhere in the tree has that key. With zero or several matches the row
                // step is tried instead.
                if ((tree.SelectedNode == null || !folder.Equals(tree.SelectedNode.Tag)) && tree.Nodes.Find(folder, true).Length == 1)
                {
                    tree.SelectedNode = tree.Nodes.Find(folder, true)[0];
                }
                else if (row() >= 0 && row() < list.VirtualListSize && !list.SelectedIndices.Contains(row()))
                {
                    // The row is set only when it lies within VirtualListSize and is not already
                    // selected. Clearing first leaves it as the only selection, which the return
                    // check below requires.
                    list.SelectedIndices.Clear();
                    list.SelectedIndices.Add(row());
                }
                // Done only when exactly this row is selected. If a watcher moves the tree
                // afterwards, the next pass selects the folder again.
                return list.SelectedIndices.Count == 1 && list.SelectedIndices[0] == row();
            });
        }

        /// <summary>
        /// Builds a suite in the editor from every listed task and saves it as Smoke. The Launch
        /// button then reopens it, and the reopened suite must keep the tasks in the order they
        /// were added.
        /// </summary>
        [Fact]
        public void RunSuitesButtonMakesASuiteOfTheListedTasksThatMyRunSuitesListsAndEditReopens()
        {
            // The task paths the main window lists at the start, taken before the editor opens.
            string[] tasks = Field<List<TaskFileInfo>>("taskItems").Select(i => i.GetFilePath()).ToArray();
            try
            {
                Dialogs.Raise(Field<Control>("SecondaryCommandButton"), "OnClick");
                // Single throws unless the button opened exactly one editor.
                frmRunSuiteEditor editor = Application.OpenForms.OfType<frmRunSuiteEditor>().Single();
                Pump(() => editor.Text.EndsWith(" - Untitled"));
                // The editor's tree lists the tasks the main window lists; each is added.
                TreeView tree = (TreeView)typeof(frmRunSuiteEditor).GetField("dirView", Any).GetValue(editor);
                // Keeps only the root's direct children whose FullPath, which includes the root's
                // text, names an existing file under AppPath. Folder nodes and other nodes drop
                // out.
                TreeNode[] listed = tree.Nodes[0].Nodes.Cast<TreeNode>().Where(n => File.Exists(Path.Combine(data.AppPath, n.FullPath))).ToArray();
                // Both sides are sorted, so this compares the editor's tasks with the main
                // window's as collections regardless of order, duplicates included.
                Assert.Equal(tasks.OrderBy(t => t), listed.Select(n => Path.Combine(data.AppPath, n.FullPath)).OrderBy(t => t));
                foreach (TreeNode node in listed)
                {
                    // The node double-click handler is invoked by reflection with a null sender
                    // and a two-click left-button event, once per node in tree order.
                    typeof(frmRunSuiteEditor).GetMethod("dirView_NodeMouseDoubleClick", Any).Invoke(editor, new object[] { null, new TreeNodeMouseClickEventArgs(node, MouseButtons.Left, 2, 0, 0) });
                }
                // Registered before btnSave_Click shows the save dialog; the suite gets the name
                // Smoke.
                Dialogs.Answer<frmSaveRunSuite>(dialog =>
                {
                    dialog.txtFileName.Text = "Smoke";
                    dialog.btnOK.PerformClick();
                });
                typeof(frmRunSuiteEditor).GetMethod("btnSave_Click", Any).Invoke(editor, new object[] { null, EventArgs.Empty });
                // Exactly one suite must be registered after the save. Its key is then used as the
                // file path that Select matches against GetFilePath.
                string suite = RunSuiteManager.RunSuites.Keys.Single();
                editor.Close();

                // Run suites are kept in the run-suites folder of the product folder under
                // AppPath.
                Select(Path.Combine(data.AppPath, Routines.GetProductName(false), AppStrings.RunSuitesFolderName), suite);
                Field<Button>("LaunchButton").PerformClick();
                // Indexing RunSuites by the same key requires Launch to have registered the
                // reopened editor there. Its private tarunsuite holds the loaded suite.
                TARunSuite reopened = (TARunSuite)typeof(frmRunSuiteEditor).GetField("tarunsuite", Any).GetValue(RunSuiteManager.RunSuites[suite]);
                // Unlike the check above, order matters here: TestList must follow the order in
                // which the nodes were double-clicked.
                Assert.Equal(listed.Select(n => Path.Combine(data.AppPath, n.FullPath)), reopened.TestList.Select(t => t.TestFilePath));
            }
            finally
            {
                // The copy made by ToArray lets forms be disposed while OpenForms changes. The
                // editors and RunSuites are cleared even after a failed assertion.
                foreach (Form editor in Application.OpenForms.OfType<frmRunSuiteEditor>().ToArray())
                {
                    editor.Dispose();
                }
                RunSuiteManager.RunSuites = null;
            }
        }

        [Fact]
        public void APlayedSuiteListsItsRunUnderVisualLogsAndTheRunOpensInTheRunSuiteLogViewer()
        {
            string[] tasks = Field<List<TaskFileInfo>>("taskItems").Select(i => i.GetFilePath()).ToArray();
            // Each task is added as an enabled entry with an empty second argument.
            RunSuite saved = new RunSuite();
            foreach (string task in tasks)
            {
                saved.AddTestEntry(new TestInfo(task, string.Empty, true));
            }
            // For example, AppPath, then the product folder, then the run-suites folder, then
            // Nightly followed by the task-list extension.
            string suite = Path.Combine(data.AppPath, Routines.GetProductName(false), AppStrings.RunSuitesFolderName, "Nightly" + EnvironmentVariables.EXT_TASKLIST);
            // Save is expected to return an empty string; any other text appears in the
            // assertion's output.
            Assert.Equal(string.Empty, saved.Save(suite));
            Select(Path.GetDirectoryName(suite), suite);
            Field<Button>("PlayButton").PerformClick();
            // ChangeExtension with null drops the extension, so the suite's run folder is the
            // suite path without it. The run counts as done once that folder holds exactly one
            // file.
            Pump(() => Directory.Exists(Path.ChangeExtension(suite, null)) && Directory.GetFiles(Path.ChangeExtension(suite, null)).Length == 1);
            // Selected again after the run so the properties panel shows the suite.
            Select(Path.GetDirectoryName(suite), suite);

            PropertiesControl panel = Field<PropertiesControl>("propertiesPanel");
            // Control.OnMouseDown is protected, so the left mouse-down at (50, 10) on the panel's
            // layout is raised by reflection.
            typeof(Control).GetMethod("OnMouseDown", Any).Invoke(panel.tableLayoutPanel1, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 50, 10, 0) });
            ListView runs = (ListView)typeof(PropertiesControl).GetField("taskListView", Any).GetValue(panel);
            // The runs list is virtual; one run gives a VirtualListSize of 1.
            Pump(() => runs.VirtualListSize == 1);
            string shown = null;
            // Registered before the double-click opens the viewer. It records the total label and
            // the row count, then closes the viewer.
            Dialogs.Answer<frmRunSuiteLogViewer>(f =>
            {
                ListView rows = (ListView)f.Controls.Find("lvTestEntries", true).Single();
                shown = f.Controls.Find("lblTotal", true).Single().Text + " " + rows.Items.Count;
                f.Close();
            });
            typeof(ListView).GetMethod("OnMouseDoubleClick", Any).Invoke(runs, new object[] { new MouseEventArgs(MouseButtons.Left, 2, 5, 30, 0) });
            // With three tasks the expected text is "3 3": the total label shows the task count
            // and the viewer lists one row per task.
            Assert.Equal(tasks.Length + " " + tasks.Length, shown);
        }

        [Fact]
        public void ShowVisualLogOpensTheLastRunsLogOfTheSelectedTask()
        {
            // Takes the first listed task.
            string task = Field<List<TaskFileInfo>>("taskItems")[0].GetFilePath();
            Select(Path.GetDirectoryName(task), task);
            Field<Button>("PlayButton").PerformClick();
            // The tree selects each folder the run makes; once the run is done, the task again.
            Pump(() => new Task(task, TaskOpenModes.ReadOnly).Properties.LastRunTime.Length > 0);
            // A fixed two-second wait, with the loop still pumping, lets the late selection
            // changes end before Select runs.
            DateTime quiet = DateTime.Now.AddSeconds(2);
            Pump(() => DateTime.Now > quiet);
            Select(Path.GetDirectoryName(task), task);
            // Single requires exactly one log file anywhere under the folder named like the task
            // without its extension.
            string log = Directory.GetFiles(Path.ChangeExtension(task, null), "*" + FileExtensions.TestLogFileExtension, SearchOption.AllDirectories).Single();
            string shown = null;
            // Answers the first window other than the main one. When it is not the log viewer, its
            // type name is recorded so that the failed assertion names the window that opened.
            Dialogs.Answer(f => f != window, f =>
            {
                shown = f is frmTestLogViewer ? typeof(frmTestLogViewer).GetField("logFilePath", Any).GetValue(f) + ((frmTestLogViewer)f).TaskFilePath : f.GetType().Name;
                f.Close();
            });
            MenuItem("helpMenu", "&Show Visual Log").PerformClick();
            // The viewer's private logFilePath joined with its TaskFilePath must equal the log
            // path followed by the task path.
            Assert.Equal(log + task, shown);
        }

        [Fact]
        public void ActivateWithoutAValidLicenceIsRefusedAndTheTrialStays()
        {
            string text = null;
            Dialogs.Answer<frmActivation>(f =>
            {
                f.userNameTextBox.Text = "user";
                f.productKeyTextBox.Text = "key";
                // Points at a licence file the test never creates.
                f.licenseFileTextBox.Text = Path.Combine(data.AppPath, "none.license");
                // Registered inside the handler, before OK is clicked, so it answers the message
                // that the click raises.
                Dialogs.AnswerMessage(DialogResult.OK, t => text = t);
                f.okButton.PerformClick();
            });
            // The activate command is the frmMain field named reportMenuItem.
            ToolStripMenuItem activate = Field<ToolStripMenuItem>("reportMenuItem");
            activate.PerformClick();
            Assert.Equal(AppStrings.InvalidKeyMessage, text);
            // After the refusal the program is still a trial, and the menu item still shows the
            // trial status.
            Assert.True(Routines.IsTrialVersion());
            Assert.Equal(Strings.trialStatus, activate.Text);
        }

        /// <summary>
        /// Imports file through the File menu, answering the prompt and the file dialog: the text
        /// of the message that ends it.
        /// </summary>
        private string Import(string file)
        {
            // Null unless the message ending the import appears.
            string text = null;
            // The handlers are chained. The prompt's OK callback registers the answer for the file
            // dialog, which is found by its type name DialogForm; that answer in turn registers
            // the answer for the final message.
            Dialogs.AnswerMessage(DialogResult.OK, prompt => Dialogs.Answer(f => f.GetType().Name == "DialogForm", f =>
            {
                // The form's owner field holds the FileDialog. The dialog's private file-name
                // combo box and open button are set and clicked by reflection.
                object dialog = f.GetType().GetField("owner", Any).GetValue(f);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Any).GetValue(dialog)).Text = file;
                Dialogs.AnswerMessage(DialogResult.OK, t => text = t);
                ((Button)typeof(FileDialog).GetField("openSaveButton", Any).GetValue(dialog)).PerformClick();
            }));
            // This click starts the chain registered above. By the time it returns, text holds the
            // final message.
            Field<ToolStripMenuItem>("closeMenuItem").PerformClick();
            return text;
        }

        [Fact]
        public void ImportCredentialFileKeepsOneFileBesideTheProgram()
        {
            // ImportCredentialFile is started by name beside the program's files. An empty result
            // passes; any other text is shown as the failure message.
            string failure = CreateExeTests.InProgramFolder(typeof(MainWindowCommandsTests), nameof(ImportCredentialFile));
            Assert.True(failure.Length == 0, failure);
        }

        /// <summary>
        /// Run beside the program's files: the trial's credential file replaces the old one in
        /// AUTOLOGON_FILES; another extension, another name and the installed file itself are
        /// refused. Empty when so.
        /// </summary>
        public static string ImportCredentialFile(string[] args)
        {
            // The install target under StartupPath. It is deleted at the end with its contents,
            // whether or not it existed before.
            string folder = Path.Combine(Application.StartupPath, ApplicationConstants.AUTOLOGON_FILES);
            // A fresh instance, because the method is static; disposing it closes the window and
            // removes the test data.
            using (MainWindowCommandsTests test = new MainWindowCommandsTests())
            {
                try
                {
                    Directory.CreateDirectory(folder);
                    // Seeds a stale file so the check below can show that the import leaves only
                    // the installed file.
                    File.WriteAllText(Path.Combine(folder, "old.enc"), "old");
                    // The file to import is created in AppPath under the name held by that
                    // constant, with the content "new".
                    string file = Path.Combine(test.data.AppPath, ApplicationConstants.CHECK_IF_TESTINGANYWHERE_EXE);
                    File.WriteAllText(file, "new");
                    Assert.StartsWith("Encrypted Credential file applied", test.Import(file));
                    string installed = Path.Combine(folder, ApplicationConstants.CHECK_IF_TESTINGANYWHERE_EXE);
                    // Exactly one file remains: old.enc is gone and the imported file is in its
                    // place.
                    Assert.Equal(new[] { installed }, Directory.GetFiles(folder));
                    Assert.Equal("new", File.ReadAllText(installed));

                    // Three refusals follow: a .txt extension, a wrongly named .enc file, and the
                    // installed file itself. The installed content must still read "new"
                    // afterwards.
                    File.WriteAllText(file + ".txt", "");
                    Assert.StartsWith("Please select encrypted credential file", test.Import(file + ".txt"));
                    File.WriteAllText(Path.Combine(test.data.AppPath, "other.enc"), "");
                    Assert.StartsWith("Selected file must be", test.Import(Path.Combine(test.data.AppPath, "other.enc")));
                    Assert.StartsWith("EncryptedCredentialaag.enc file is already copied", test.Import(installed));
                    Assert.Equal("new", File.ReadAllText(installed));
                }
                finally
                {
                    Directory.Delete(folder, true);
                }
            }
            // Reached only when no assertion has thrown; a failing assertion leaves the method by
            // its exception.
            return string.Empty;
        }
    }
}
