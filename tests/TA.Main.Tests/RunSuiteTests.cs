/*
 * Drives the run suite editor window end to end under xUnit. Each test saves task files into its
 * own application folder, opens an editor through RunSuiteManager as the main window does, and
 * works the editor by invoking its private handlers and reading its private fields through
 * reflection. Modal dialogs and message boxes are answered ahead of time through Dialogs, so each
 * answer must be registered before the call that shows that dialog. Pump runs the message loop
 * until a condition holds, which is how the tests wait for the tree, the HPQC lists, run logs and
 * a started editor process. Dispose closes editor and drag windows and clears the open-suite
 * table, so the next test starts without them.
 */
using Automation.Common;
using Automation.Common.Configuration;
using Automation.Common.Security;
using Automation.Common.SystemLog;
using Automation.Core.CommonFiles.RunSuite;
using Automation.Core.CommonFiles.RunSuiteLog;
using Automation.Core.TaskModel;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using TA.AATMSIntegration.AAHPQCIntegration;
using TA.CustomControls;
using TA.Main.RunSuiteEditor;
using Xunit;

namespace TA.Main.Tests
{
    public class RunSuiteTests : IDisposable
    {
        /// <summary>
        /// Lets Get and Call reach private members of the editor as well as public ones.
        /// </summary>
        private const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance;
        /// <summary>
        /// Per-test application folder; every path built below sits under data.AppPath.
        /// </summary>
        private readonly TestData data = new TestData();

        public RunSuiteTests()
        {
            // Application setup must report no error, shown as an empty string, before the test
            // body runs; the setup flag is then cleared.
            Assert.Equal(string.Empty, new ApplicationSetup.ApplicationPathInstaller().InitializeApplication());
            ApplicationSetup.ApplicationPathInstaller.isSetupRunning = false;
        }

        public void Dispose()
        {
            // ToArray takes a snapshot first, because disposing a form removes it from
            // Application.OpenForms while the loop is still going through that collection.
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f is frmRunSuiteEditor || f is frmItemDrag).ToArray())
            {
                form.Dispose();
            }
            // The table of open suites is static, so it is reset here or the next test would see
            // this test's editors.
            RunSuiteManager.RunSuites = null;
            data.Dispose();
        }

        /// <summary>
        /// A path in the product's folder, the one the main window shows.
        /// </summary>
        private string Product(params string[] parts)
        {
            // For example, Product("Smoke", "a.atmx") gives AppPath, then the product name, then
            // Smoke, then a.atmx.
            return Path.Combine(new[] { data.AppPath, Routines.GetProductName(false) }.Concat(parts).ToArray());
        }

        private string NewTask(string relative, short repeatType, string repeatTimes)
        {
            Task task = new Task();
            task.Properties.RepeatType = repeatType;
            task.Properties.RepeatTimes = repeatTimes;
            // The relative path always uses '/', and splitting it lets Path.Combine put in the
            // platform's separator. The parent folder is created before saving, and an empty
            // result from Save counts as success.
            string path = Product(relative.Split('/'));
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            Assert.Equal(string.Empty, task.Save(path));
            return path;
        }

        private static T Get<T>(object owner, string name)
        {
            // A wrong field name makes GetField return null, and GetValue then throws, so a
            // renamed control fails the test at once.
            return (T)owner.GetType().GetField(name, Members).GetValue(owner);
        }

        private static object Call(object owner, string name, params object[] args)
        {
            // The arguments must match the named method's parameter count and types, or Invoke
            // throws.
            return owner.GetType().GetMethod(name, Members).Invoke(owner, args);
        }

        private static void Pump(Func<bool> done)
        {
            // Allows at most 1500 rounds of event processing plus a 10 ms sleep, which is at least
            // fifteen seconds, before the final assert fails the test.
            for (int i = 0; i < 1500 && !done(); i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(done());
        }

        /// <summary>
        /// Opens an editor as the main window does, and waits for its tree.
        /// </summary>
        private static frmRunSuiteEditor Open(string path)
        {
            // Constructing the manager is what shows the editor. Without a path it starts a new
            // Untitled suite, and with a path it loads that file.
            if (path == null)
            {
                new RunSuiteManager();
            }
            else
            {
                new RunSuiteManager(path);
            }
            // The newest editor in the open-forms list is taken as the one just opened.
            frmRunSuiteEditor editor = Application.OpenForms.OfType<frmRunSuiteEditor>().Last();
            // The tree can still be empty when the constructor returns, so messages are pumped
            // until its root node appears.
            Pump(() => Tree(editor).Nodes.Count > 0);
            return editor;
        }

        private static DirectoryViewControl Tree(frmRunSuiteEditor editor)
        {
            return Get<DirectoryViewControl>(editor, "dirView");
        }

        private static AAListView List(frmRunSuiteEditor editor)
        {
            return Get<AAListView>(editor, "lvwList");
        }

        private static List<TestInfo> Tests(frmRunSuiteEditor editor)
        {
            return Get<TARunSuite>(editor, "tarunsuite").TestList;
        }

        private static TreeNode Node(frmRunSuiteEditor editor, string fullPath)
        {
            // Walks down from the root by '/'-separated node texts. For example, "Smoke/a.atmx"
            // goes from the root to Smoke to a.atmx. Single throws if a level has no match or has
            // more than one.
            TreeNode node = Tree(editor).Nodes[0];
            foreach (string part in fullPath.Split('/'))
            {
                node = node.Nodes.Cast<TreeNode>().Single(n => n.Text == part);
            }
            return node;
        }

        private static void DoubleClick(frmRunSuiteEditor editor, string fullPath)
        {
            // Simulates a left-button double-click (click count 2) on the node by calling the
            // handler directly with a null sender.
            Call(editor, "dirView_NodeMouseDoubleClick", null, new TreeNodeMouseClickEventArgs(Node(editor, fullPath), MouseButtons.Left, 2, 0, 0));
        }

        private static void Select(frmRunSuiteEditor editor, int row)
        {
            // The selection is cleared first, so exactly the one given row is selected.
            List(editor).SelectedIndices.Clear();
            List(editor).SelectedIndices.Add(row);
        }

        /// <summary>
        /// Saves as a user does: Save, then the name in the save dialog.
        /// </summary>
        private static void Save(frmRunSuiteEditor editor, string name)
        {
            // The answer is registered before btnSave_Click because the save dialog is modal and
            // would block that call until it is answered.
            Dialogs.Answer<frmSaveRunSuite>(dialog =>
            {
                dialog.txtFileName.Text = name;
                dialog.btnOK.PerformClick();
            });
            Call(editor, "btnSave_Click", null, EventArgs.Empty);
        }

        private static string[] Names(IEnumerable<TestInfo> tests)
        {
            return tests.Select(t => Path.GetFileName(t.TestFilePath)).ToArray();
        }

        [Fact]
        public void NewSuiteOpensEmptyAndTheTreeListsTheTaskFiles()
        {
            NewTask("Smoke/a.atmx", 0, "");
            NewTask("b.atmx", 0, "");
            // A file that is not a task sits in the product folder, and the tree must leave it
            // out.
            File.WriteAllText(Product("notes.txt"), "not a task");

            frmRunSuiteEditor editor = Open(null);

            Assert.EndsWith(" - Untitled", editor.Text);
            Assert.Empty(Tests(editor));
            Assert.Equal(0, List(editor).VirtualListSize);
            TreeNode root = Tree(editor).Nodes[0];
            Assert.Equal(Routines.GetProductName(false), root.Text);
            // The product's folders (those the main window shows) come first, then its task.
            Assert.Equal(Directory.GetDirectories(Product()).Select(Path.GetFileName).Concat(new[] { "b.atmx" }), root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("a.atmx", Node(editor, "Smoke").Nodes[0].Text);
            // The editor's image list holds three images.
            Assert.Equal(3, Get<ImageList>(editor, "AAImageList").Images.Count);
        }

        [Fact]
        public void TestsAreAddedByDoubleClickDragAndFolderButNotOtherFiles()
        {
            string a = NewTask("Smoke/a.atmx", 0, "");
            string c = NewTask("Smoke/c.atmx", 0, "");
            // A file that is not a task sits inside a folder, so the folder double-click below
            // must skip it.
            File.WriteAllText(Product("Smoke", "notes.txt"), "not a task");
            string b = NewTask("b.atmx", 0, "");
            frmRunSuiteEditor editor = Open(null);
            Assert.DoesNotContain("notes.txt", Node(editor, "Smoke").Nodes.Cast<TreeNode>().Select(n => n.Text));

            DoubleClick(editor, "b.atmx");
            Assert.Equal(new[] { b }, Tests(editor).Select(t => t.TestFilePath));

            AAListView list = List(editor);
            // This point is two pixels above the list's bottom edge, in screen coordinates as
            // DragEventArgs carries them. It lies below the rows, so the dropped task goes after
            // b.
            Point below = list.PointToScreen(new Point(5, list.Height - 2));
            // The data object wraps the tree node itself, as a drag from the tree would.
            Call(editor, "lvwList_DragDrop", list, new DragEventArgs(new DataObject(Node(editor, "Smoke/a.atmx")), 0, below.X, below.Y, DragDropEffects.Copy, DragDropEffects.Copy));
            Assert.Equal(new[] { b, a }, Tests(editor).Select(t => t.TestFilePath));

            // The folder adds its task files that are not in the suite yet, and no other file.
            list.SelectedIndices.Clear();
            // Smoke holds a.atmx, which is already in the suite. The message naming it is answered
            // OK and its text is kept, and only c.atmx is added.
            string duplicate = null;
            Dialogs.AnswerMessage(DialogResult.OK, text => duplicate = text);
            DoubleClick(editor, "Smoke");
            Assert.Contains("a.atmx", duplicate);
            Assert.Equal(new[] { b, a, c }, Tests(editor).Select(t => t.TestFilePath));
            Assert.Equal(3, list.VirtualListSize);
            // Adding tests marks the suite as changed, so Save is enabled.
            Assert.True(Get<AACommandButton>(editor, "btnSave").ButtonEnabled);
        }

        [Fact]
        public void TheListIsEditedFromTheMenusAndTheKeyboard()
        {
            // Repeat type 1 with "3" and type 3 with "5" produce the list texts checked below:
            // "Repeat 3 times" and "Repeat every 5 minutes".
            NewTask("one.atmx", 1, "3");
            NewTask("two.atmx", 3, "5");
            NewTask("three.atmx", 0, "");
            frmRunSuiteEditor editor = Open(null);
            AAListView list = List(editor);
            foreach (string name in new[] { "one", "two", "three" })
            {
                // The selection is cleared before each double-click, and the order checked below
                // is one, two, three.
                list.SelectedIndices.Clear();
                DoubleClick(editor, name + ".atmx");
            }
            // Column 1 joins the test's path, relative to the application folder, with its repeat
            // text.
            Assert.Equal("Testfile:" + Path.Combine(Routines.GetProductName(false), "one.atmx") + " -> testcase:Repeat 3 times", list.Items[0].SubItems[1].Text);
            Assert.EndsWith("testcase:Repeat every 5 minutes", list.Items[1].SubItems[1].Text);

            // Context menu: disable the second test, which is drawn greyed.
            Select(editor, 1);
            // The menu state is prepared through ToolstripmenuVisible before a menu item is
            // clicked.
            Call(editor, "ToolstripmenuVisible");
            Get<ToolStripMenuItem>(editor, "cmnuDisable").PerformClick();
            Assert.False(Tests(editor)[1].Enabled);
            // A disabled row's fore colour differs from the colour of an enabled row.
            Color enabled = list.Items[0].SubItems[1].ForeColor;
            Assert.NotEqual(enabled, list.Items[1].SubItems[1].ForeColor);
            // Edit menu: enable it again, move it up, then move it down.
            Call(editor, "ToolstripmenuVisible");
            Get<ToolStripMenuItem>(editor, "mnuEnableTest").PerformClick();
            Assert.True(Tests(editor)[1].Enabled);
            Get<ToolStripMenuItem>(editor, "mnuMoveUp").PerformClick();
            Assert.Equal(new[] { "two.atmx", "one.atmx", "three.atmx" }, Names(Tests(editor)));
            // Row 0 now holds two.atmx, so moving it down restores the first order.
            Select(editor, 0);
            Get<ToolStripMenuItem>(editor, "cmnuMoveDown").PerformClick();
            Assert.Equal(new[] { "one.atmx", "two.atmx", "three.atmx" }, Names(Tests(editor)));

            // Find: Enter finds the next match, Shift+Enter the previous one.
            AATextBox find = Get<AATextBox>(editor, "txtFind");
            Call(editor, "imgBrowse_Click", null, EventArgs.Empty);
            // The search ignores case here. "E.ATMX" matches one.atmx (row 0) and three.atmx (row
            // 2) but not two.atmx, so Enter gives 0, Enter again gives 2, and Shift+Enter goes
            // back to 0.
            find.Text = "E.ATMX";
            Call(editor, "txtFind_KeyDown", find, new KeyEventArgs(Keys.Enter));
            // The state is fetched once and then read after each key, so the asserts see the
            // editor's updates on this same object.
            SearchEngine.SearchState state = Get<SearchEngine.SearchState>(editor, "endRecord");
            Assert.Equal(0, state.FoundRecord);
            Call(editor, "txtFind_KeyDown", find, new KeyEventArgs(Keys.Enter));
            Assert.Equal(2, state.FoundRecord);
            Call(editor, "txtFind_KeyDown", find, new KeyEventArgs(Keys.Enter | Keys.Shift));
            Assert.Equal(0, state.FoundRecord);

            // Keyboard: Delete removes the selection after the user agrees.
            Select(editor, 0);
            string question = null;
            // The delete confirmation is answered Yes and its text kept, so row 0 (one.atmx) is
            // removed.
            Dialogs.AnswerMessage(DialogResult.Yes, text => question = text);
            Call(editor, "lvwList_KeyDown", list, new KeyEventArgs(Keys.Delete));
            Assert.NotNull(question);
            Assert.Equal(new[] { "two.atmx", "three.atmx" }, Names(Tests(editor)));
            Assert.Equal(2, list.VirtualListSize);
        }

        [Fact]
        public void SavingWritesTheSuiteAndReopeningShowsTheSameTests()
        {
            NewTask("one.atmx", 0, "");
            NewTask("two.atmx", 0, "");
            frmRunSuiteEditor editor = Open(null);
            DoubleClick(editor, "one.atmx");
            DoubleClick(editor, "two.atmx");
            Select(editor, 0);
            // Disables the selected first test, so the saved suite holds one disabled test and one
            // enabled test.
            Call(editor, "DisAbleTestsItem", null, EventArgs.Empty);

            Save(editor, "Smoke");

            // Saved suites go into the run-suites folder under the product folder, with the
            // task-list extension added to the typed name.
            string path = Product(AppResources.AppStrings.RunSuitesFolderName, "Smoke" + EnvironmentVariables.EXT_TASKLIST);
            Assert.True(File.Exists(path));
            // The open-suite table is keyed by the saved file path and maps it to the editor
            // showing the suite.
            Assert.Same(editor, RunSuiteManager.RunSuites[path]);
            Assert.True(Get<AACommandButton>(editor, "btnRun").ButtonEnabled);
            // The last system log entry records the creation, with the suite's file name.
            XElement entry = XDocument.Load(LogXml.SystemLogFilePath).Root.Elements("Entry").Last();
            Assert.Equal(SysLogSubCat.RunSuiteCreated.ToString(), (string)entry.Attribute("SubCategory"));
            Assert.Equal("Smoke" + EnvironmentVariables.EXT_TASKLIST, (string)entry.Attribute("FileName"));
            editor.Close();
            // Closing the editor removes its entry from the table.
            Assert.False(RunSuiteManager.RunSuites.ContainsKey(path));

            frmRunSuiteEditor reopened = Open(path);
            Assert.Equal(new[] { "one.atmx", "two.atmx" }, Names(Tests(reopened)));
            // The enabled flags survive the save: the first test stays disabled and the second
            // enabled.
            Assert.Equal(new[] { false, true }, Tests(reopened).Select(t => t.Enabled));
            Assert.Equal(2, List(reopened).VirtualListSize);
            Assert.Same(reopened, RunSuiteManager.RunSuites[path]);

            // File > Exit: the list, drawn again as the window goes (where the menu was), shows no
            // error (an error's box is answered by hiding the window, which ends the redraws).
            string error = null;
            Dialogs.AnswerMessage(DialogResult.OK, text => { error = text; reopened.Hide(); });
            // item_control is a private field declared on ListView itself, so it is read through
            // typeof(ListView) rather than through the AAListView type.
            reopened.FormClosing += (sender, e) => ((Control)typeof(ListView).GetField("item_control", Members).GetValue(List(reopened))).Refresh();
            Get<ToolStripMenuItem>(reopened, "mnuExit").PerformClick();
            Assert.Null(error);
        }

        [Fact]
        public void RunPlaysTheSavedSuiteAndWritesItsLog()
        {
            NewTask("one.atmx", 0, "");
            frmRunSuiteEditor editor = Open(null);
            // Run stays disabled while the new suite has not been saved.
            Assert.False(Get<AACommandButton>(editor, "btnRun").ButtonEnabled);
            DoubleClick(editor, "one.atmx");
            Save(editor, "Nightly");

            Call(editor, "btnRun_Click", null, EventArgs.Empty);

            // Results are written into a folder named after the suite, beside the suite file.
            RunSuiteLogFile log = ReadRunLog(Product(AppResources.AppStrings.RunSuitesFolderName, "Nightly"));
            // Total is held as a string, so one test gives "1".
            Assert.Equal("1", log.Properties.Total);
            Assert.Equal(Path.Combine(Routines.GetProductName(false), "one.atmx"), ((RunSuiteLog)log.Logs.Single()).Name);
        }

        [Fact]
        public void AnEmptySuiteIsSavedOnlyWhenWantedAndRunsNoTest()
        {
            frmRunSuiteEditor editor = Open(null);
            // With no tests, Save first asks whether to save an empty suite. No stops before any
            // save dialog, so the folder stays empty.
            Dialogs.AnswerMessage(DialogResult.No, text => { });
            Call(editor, "btnSave_Click", null, EventArgs.Empty);
            Assert.Empty(Directory.GetFiles(Product(AppResources.AppStrings.RunSuitesFolderName)));

            // Yes lets the save go on to the dialog that Save answers.
            Dialogs.AnswerMessage(DialogResult.Yes, text => { });
            Save(editor, "Empty");
            Call(editor, "btnRun_Click", null, EventArgs.Empty);

            RunSuiteLogFile log = ReadRunLog(Product(AppResources.AppStrings.RunSuitesFolderName, "Empty"));
            // An empty suite gives a total of "0" and no log entries.
            Assert.Equal("0", log.Properties.Total);
            Assert.Empty(log.Logs);
        }

        private static RunSuiteLogFile ReadRunLog(string folder)
        {
            string[] logs = null;
            // logs is assigned inside the condition, so the array that satisfied the condition is
            // the one read afterwards.
            Pump(() => Directory.Exists(folder) && (logs = Directory.GetFiles(folder, "*result.html")).Length > 0);
            // The file counts as found as soon as it appears, so a further half second is given
            // for it to be fully written before it is parsed.
            Thread.Sleep(500);
            return new RunSuiteLogFile(logs[0]);
        }

        [Fact]
        public void EditOpensTheTestInTheTaskEditor()
        {
            string task = NewTask("one.atmx", 0, "");
            frmRunSuiteEditor editor = Open(null);
            DoubleClick(editor, "one.atmx");
            Select(editor, 0);

            // Edit launches the task editor as a separate process with the test's path on its
            // command line.
            Get<ToolStripMenuItem>(editor, "mnuEditTest").PerformClick();

            Process started = null;
            Pump(() => (started = EditorProcess(task)) != null);
            // The started editor is killed so it does not outlive the test.
            started.Kill();
        }

        /// <summary>
        /// The running task editor whose command line names the task.
        /// </summary>
        private static Process EditorProcess(string task)
        {
            // Scans /proc, so this only finds processes where that file system exists. Each
            // numeric folder is a process, and its cmdline file holds the arguments separated by
            // NUL characters.
            foreach (string folder in Directory.GetDirectories("/proc"))
            {
                int id;
                string commandLine = null;
                try
                {
                    // A process can end between listing and reading, or its file can be
                    // unreadable; such folders are skipped.
                    commandLine = File.ReadAllText(Path.Combine(folder, "cmdline")).Replace('\0', ' ');
                }
                catch (Exception)
                {
                }
                // The program name and the task path must both appear. Non-numeric folders fail
                // the parse, and the folder name of a match gives the process id.
                if (commandLine != null && commandLine.Contains("TAEditor.exe") && commandLine.Contains(task) && int.TryParse(Path.GetFileName(folder), out id))
                {
                    return Process.GetProcessById(id);
                }
            }
            return null;
        }

        [Fact]
        public void TheSuiteIsLinkedToAnHpqcTestSetAndTheLinkIsSaved()
        {
            // A local folder tree stands in for the HPQC server: domains at the first level,
            // projects at the second and test sets at the third. users.txt holds the account
            // configured below.
            string server = Path.Combine(data.AppPath, "QC");
            Directory.CreateDirectory(Path.Combine(server, "Dom1", "ProjA", "SetX"));
            Directory.CreateDirectory(Path.Combine(server, "Dom1", "ProjB"));
            Directory.CreateDirectory(Path.Combine(server, "Dom2"));
            File.WriteAllText(Path.Combine(server, "users.txt"), "qa:secret\n");
            string section = Constants.RegSubKeys.TESTMANAGEMENTSETTINGS;
            // Turns push updates on, points the host at the folder, and stores the account. The
            // password is stored encrypted with the product's key.
            ProductConfiguration.SetValue(ProductComponents.AAVATAR, section, AAOptionEnums.PushUpdate.ToString(), bool.TrueString);
            ProductConfiguration.SetValue(ProductComponents.AAVATAR, section, AAOptionEnums.HostName.ToString(), server);
            ProductConfiguration.SetValue(ProductComponents.AAVATAR, section, AAOptionEnums.PortNumber.ToString(), "8080");
            ProductConfiguration.SetValue(ProductComponents.AAVATAR, section, AAOptionEnums.UserNam.ToString(), "qa");
            ProductConfiguration.SetValue(ProductComponents.AAVATAR, section, AAOptionEnums.Passwd.ToString(), new SecurityMethods().EncryptString("secret", Constants.AAEncryptKey));
            NewTask("one.atmx", 0, "");
            // The suite file is written directly through RunSuite, so the editor opens an existing
            // suite.
            RunSuite suite = new RunSuite();
            suite.AddTestEntry(new TestInfo(Product("one.atmx"), string.Empty, true));
            string path = Product(AppResources.AppStrings.RunSuitesFolderName, "Linked" + EnvironmentVariables.EXT_TASKLIST);
            Assert.Equal(string.Empty, suite.Save(path));

            frmRunSuiteEditor editor = Open(path);
            HPQCViewer viewer = Get<HPQCViewer>(editor, "hpqcviewer");
            // Waits until the projects list has filled and the HPQC button is enabled.
            Pump(() => viewer.cmbProjects.Items.Count > 0 && Get<PictureBox>(editor, "imgHPQC").Enabled);
            Assert.Equal(new object[] { "Dom1", "Dom2" }, viewer.cmbDomains.Items.Cast<object>());
            // Only the first domain's projects are listed: ProjA and ProjB.
            Assert.Equal(new object[] { "ProjA", "ProjB" }, viewer.cmbProjects.Items.Cast<object>());

            // Raises the picture box's click as a user click would.
            Dialogs.Raise(Get<PictureBox>(editor, "imgHPQC"), "OnClick");
            Assert.True(viewer.Visible);
            viewer.cmbDomains.SelectedIndex = 0;
            viewer.cmbProjects.SelectedIndex = 0;
            viewer.cmbTestSets.SelectedItem = "SetX";
            viewer.btnLink.PerformClick();
            // Linking shows the set as domain/project/set. It also writes LinkedRunSuite.txt into
            // the set's folder, holding the suite path relative to the product folder.
            Assert.Equal("Dom1/ProjA/SetX", viewer.txtlinkedtovalue.Text);
            Assert.Equal(Path.Combine(AppResources.AppStrings.RunSuitesFolderName, "Linked" + EnvironmentVariables.EXT_TASKLIST), File.ReadAllText(Path.Combine(server, "Dom1", "ProjA", "SetX", "LinkedRunSuite.txt")));
            Assert.Single(viewer.LstviewHPQC.Items);
            // Linking counts as a change, so Save becomes enabled.
            Assert.True(Get<AACommandButton>(editor, "btnSave").ButtonEnabled);

            Call(editor, "btnSave_Click", null, EventArgs.Empty);
            // Reloading the file shows the link was saved as the suite's TestSet value.
            Assert.Equal("Dom1/ProjA/SetX", new RunSuite(path).TestSet);
        }

        [Fact]
        public void NewOpenAndExitAskToSaveUnsavedChanges()
        {
            NewTask("one.atmx", 0, "");
            frmRunSuiteEditor editor = Open(null);
            DoubleClick(editor, "one.atmx");

            // Cancel stays; Yes with a cancelled save dialog stays too.
            Dialogs.AnswerMessage(DialogResult.Cancel, text => { });
            Call(editor, "btnNew_Click", null, EventArgs.Empty);
            Assert.Single(Tests(editor));
            Dialogs.AnswerMessage(DialogResult.Yes, text => { });
            // The answers are queued in the order the dialogs show: first the question, then the
            // save dialog.
            Dialogs.Answer<frmSaveRunSuite>(dialog => dialog.btnCancel.PerformClick());
            Call(editor, "mnuopen_Click", null, EventArgs.Empty);
            Assert.Single(Tests(editor));

            // Yes saves, then the new suite starts empty.
            Dialogs.AnswerMessage(DialogResult.Yes, text => { });
            Dialogs.Answer<frmSaveRunSuite>(dialog =>
            {
                dialog.txtFileName.Text = "Kept";
                dialog.btnOK.PerformClick();
            });
            Call(editor, "btnNew_Click", null, EventArgs.Empty);
            // The suite saved as Kept holds the one test added before.
            Assert.Single(new RunSuite(Product(AppResources.AppStrings.RunSuitesFolderName, "Kept" + EnvironmentVariables.EXT_TASKLIST)).TestFiles);
            Assert.Empty(Tests(editor));

            // No discards: File > Exit asks once and closes.
            DoubleClick(editor, "one.atmx");
            int asked = 0;
            // Counts the questions asked; No discards the change.
            Dialogs.AnswerMessage(DialogResult.No, text => asked++);
            Get<ToolStripMenuItem>(editor, "mnuExit").PerformClick();
            // Waits until the window is either disposed or hidden.
            Pump(() => editor.IsDisposed || !editor.Visible);
            Assert.Equal(1, asked);
            // Answering No saves nothing under the Untitled name.
            Assert.False(File.Exists(Product(AppResources.AppStrings.RunSuitesFolderName, "Untitled" + EnvironmentVariables.EXT_TASKLIST)));
        }

        [Fact]
        public void AMissingSuiteFileOpensNoEditor()
        {
            string missing = Product(AppResources.AppStrings.RunSuitesFolderName, "Gone" + EnvironmentVariables.EXT_TASKLIST);
            string message = null;
            Dialogs.AnswerMessage(DialogResult.OK, text => message = text);

            // With a missing file, the manager shows a message naming the path instead of opening
            // an editor.
            new RunSuiteManager(missing);

            Assert.Contains(missing, message);
            Assert.Empty(Application.OpenForms.OfType<frmRunSuiteEditor>());
        }

        [Fact]
        public void DisablingHpqcBeforeItWasEverEnabledHidesThePanel()
        {
            frmRunSuiteEditor editor = Open(null);
            // Turning HPQC off on a fresh editor hides its button.
            Call(editor, "ToggleHPQC", false);
            Assert.False(Get<PictureBox>(editor, "imgHPQC").Visible);
        }
    }
}
