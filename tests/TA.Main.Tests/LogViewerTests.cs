/*
 * Tests for the test-log and run-suite log viewer windows. PlayedTask saves a four-command task,
 * plays it in the player process and returns the task path and its one test log. Each test opens a
 * viewer with ShowDialog and drives it from Script, a queue of steps run on Application.Idle that
 * closes message boxes along the way. Steps record labels, grid cells and list sizes in a seen
 * list that is compared after the dialog returns, and private handlers are called by reflection.
 * Script handlers are kept in the static scripts list so that Dispose can unhook them.
 */
using Automation.Common;
using Automation.Common.Configuration;
using Automation.Core.Shared.Enums;
using Automation.Core.TaskModel;
using Automation.Core.TaskModel.CommandModel;
using Automation.Core.TaskModel.VariableModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using TA.CustomControls;
using TA.EditorX.UI;
using TA.Main.RunSuiteLogViewer;
using TA.Main.TestLogViewer;
using Xunit;

namespace TA.Main.Tests
{
    public class LogViewerTests : IDisposable
    {
        private readonly TestData data = new TestData();

        /// <summary>
        /// The scripts' idle handlers, removed when the test ends so that they close no message
        /// box of a later test.
        /// </summary>
        private static readonly System.Collections.Generic.List<EventHandler> scripts = new System.Collections.Generic.List<EventHandler>();

        public void Dispose()
        {
            // Every handler added by Script is unhooked here, even one whose steps never finished.
            foreach (EventHandler script in scripts)
            {
                Application.Idle -= script;
            }
            scripts.Clear();
            data.Dispose();
        }

        /// <summary>
        /// A pictured click, a check that passes, a compare that fails and a step with a warning,
        /// played once by the player; returns the task and its test log.
        /// </summary>
        private string[] PlayedTask(string name, string password)
        {
            Task task = new Task();
            task.Variables.Add(new Variable(task, "Title", Variable.ValueTypes.String, "Home"));
            // AllowSnap and a 6x6 picture give the click a recorded picture; the failing compare
            // expects Away while the variable Title holds Home.
            Command click = new Command(task, "Object", "Click") { AllowSnap = true };
            click.SetParameter("Picture", new Bitmap(6, 6));
            Command pass = new Command(task, "Checkpoint", "compare");
            pass.SetParameter("Title", "Home");
            Command fail = new Command(task, "Checkpoint", "compare");
            fail.SetParameter("Title", "Away");
            fail.SetParameter("Picture", new Bitmap(5, 5));
            Command type = new Command(task, "Keyboard", "Type");
            // An empty Text parameter gives the Type step a warning in the log.
            type.SetParameter("Text", "");
            task.Commands.AddRange(new ICommand[] { click, pass, fail, type });
            string path = Path.Combine(data.AppPath, Routines.GetProductName(false), "Tasks", name + EnvironmentVariables.EXT_TASKFILE);
            Assert.Equal(string.Empty, task.Save(path));
            // PlayTask starts the player as a separate process; the test fails if it runs longer
            // than sixty seconds.
            using (System.Diagnostics.Process player = CommonMethods.PlayTask(path))
            {
                Assert.True(player.WaitForExit(60000));
            }
            // The password is set only after the play, so the run itself is unprotected and only
            // the viewer has to ask for it.
            if (password != null)
            {
                Task played = new Task(path, TaskOpenModes.Normal);
                Assert.Equal(string.Empty, played.Save(path, password, false, true));
            }
            // The log lies in the folder named after the task without its extension, and Single
            // requires exactly one *result.xml from this run.
            return new[] { path, Directory.GetFiles(Path.ChangeExtension(path, null), "*result.xml", SearchOption.AllDirectories).Single() };
        }

        private static T Find<T>(Form form, string name) where T : Control
        {
            // Controls.Find matches names without regard to case, so the Single filter keeps the
            // exact name and throws unless exactly one control has it.
            return (T)form.Controls.Find(name, true).Single(c => c.Name == name);
        }

        /// <summary>
        /// Runs the steps one after another while the program's windows idle (each step returns
        /// true once it is done) and closes any message box that shows meanwhile; the handler stays
        /// for the test's lifetime (Dispose removes it) and does nothing once the steps are done.
        /// </summary>
        private static void Script(params Func<bool>[] steps)
        {
            // next indexes the step to try and running guards against re-entry; the handler
            // captures both, so each Script call keeps its own pair.
            int next = 0;
            bool running = false;
            EventHandler idle = null;
            idle = (sender, e) =>
            {
                // ToList copies the matches before closing, because closing a form changes
                // OpenForms while it is being enumerated.
                foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                {
                    box.Close();
                }
                // A step that opens a dialog idles inside it: the step is not run again meanwhile.
                if (running || next == steps.Length)
                {
                    return;
                }
                running = true;
                // A step that returns false is tried again on the next idle; for example, the
                // viewer test's first step waits until the list holds 4 rows and one is selected.
                if (steps[next]())
                {
                    next++;
                }
                running = false;
            };
            Application.Idle += idle;
            scripts.Add(idle);
        }

        private static T Open<T>() where T : Form
        {
            // Only a visible form counts, so a window created but not yet shown is not returned.
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        private static void Call(object target, string method, params object[] arguments)
        {
            // Calls a non-public instance method by name; the arguments must fit its parameters,
            // for example (null, EventArgs.Empty) for an event handler.
            target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
        }

        [Fact]
        public void TestLogViewerShowsTheStepsSummaryAndDetailsFiltersExportsAndFilesAnIssue()
        {
            string[] played = PlayedTask("Viewed", null);
            string jira = Path.Combine(data.AppPath, "jira");
            Directory.CreateDirectory(jira);
            // The issue settings point the issue URL at a local folder and set a user name, and
            // filing an issue then writes under that folder, where the test later reads
            // TA-1/issue.xml.
            ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ISSUEMANAGEMENTSETTINGS, AAOptionEnums.JiraUrl.ToString(), jira);
            ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ISSUEMANAGEMENTSETTINGS, AAOptionEnums.JiraUName.ToString(), "tester");
            string export = Path.Combine(data.AppPath, "export");
            List<string> seen = new List<string>();
            frmTestLogViewer viewer = new frmTestLogViewer(played[1]) { TaskFilePath = played[0] };
            AAListView list = null;
            Script(
                // The load ends by selecting the first step.
                () => (list = Find<AAListView>(viewer, "logListView")).VirtualListSize == 4 && list.SelectedIndices.Count == 1,
                () =>
                {
                    // With the first step selected, the status and snapshot labels read as the
                    // expected "Failed 2".
                    seen.Add(Find<AALabel>(viewer, "StatusLabel").Text + " " + Find<AALabel>(viewer, "SnapshotLabel").Text);
                    seen.Add(Find<ImageViewer>(viewer, "previewViewer").Visible + " " + Find<TextBox>(viewer, "eventDataTextBox").Text);
                    // Index 2 is the failing compare; its details are read in the next step, after
                    // the selection has been handled.
                    list.Items[2].Selected = true;
                    return true;
                },
                () =>
                {
                    DataGridView grid = Find<DataGridView>(viewer, "detailsGrid");
                    // Row 0 of the details grid holds the expected Away and the actual Home, and
                    // the next-image viewer is visible for this step.
                    seen.Add(grid.Rows[0].Cells[1].Value + " " + grid.Rows[0].Cells[2].Value + " " + Find<ImageViewer>(viewer, "nextImageViewer").Visible);
                    // The issue window opens modally inside this step, which idles there under the
                    // running guard while the second Script clicks its create button.
                    Call(viewer, "OnJiraButtonClick", null, EventArgs.Empty);
                    return true;
                },
                () =>
                {
                    // Unchecking the two filter boxes shrinks the list from 4 rows to 3 and then
                    // to 2, the numbers recorded in seen.
                    Find<AACheckBox>(viewer, "infoCheckBox").Checked = false;
                    seen.Add(list.VirtualListSize.ToString());
                    Find<AACheckBox>(viewer, "showInfoCheckBox").Checked = false;
                    seen.Add(list.VirtualListSize.ToString());
                    // The private export methods are called directly with the target paths for the
                    // HTML, text and PDF reports.
                    Call(viewer, "SaveLogAsHTML", export + ".htm");
                    Call(viewer, "ExportTextReport", export + ".txt");
                    Call(viewer, "ExportPDFLogFile", export + ".pdf");
                    // Closing the viewer ends ShowDialog, after which the asserts run.
                    viewer.Close();
                    return true;
                });
            // This second handler runs alongside the first and does nothing until the issue window
            // appears.
            Script(() =>
            {
                frmJiraIntegration issue = Open<frmJiraIntegration>();
                if (issue != null)
                {
                    issue.createButton.PerformClick();
                }
                return issue != null;
            });
            viewer.ShowDialog();

            // One entry per recorded reading, in order: labels, first step, the failing step's
            // details, then the two list sizes.
            Assert.Equal(new[] { "Failed 2", "True Object Click Picture=", "Away Home True", "3", "2" }, seen);
            XElement filed = XDocument.Load(Path.Combine(jira, "TA-1", "issue.xml")).Root;
            Assert.Equal("Checkpoint compare Title=Away Picture=", filed.Element("Summary").Value);
            Assert.Contains("1. Title Away Home", filed.Element("Description").Value);
            // The step's run picture and its recorded picture go with the issue.
            string recorded = Directory.GetFiles(Path.Combine(Path.ChangeExtension(played[0], null), "SmartFilters")).Single();
            Assert.Equal(new[] { "ActualImg.jpg", Path.GetFileName(recorded) }, filed.Elements("Attachment").Select(a => a.Value));
            Assert.Contains("<td>Checkpoint compare Title=Away Picture=</td>", File.ReadAllText(export + ".htm"));
            Assert.Contains("Result:- Failed", File.ReadAllLines(export + ".txt"));
            string pdf = File.ReadAllText(export + ".pdf");
            // The PDF opens with its version header and holds the run status drawn by a Tj
            // operator and an embedded image.
            Assert.StartsWith("%PDF-1.4", pdf);
            Assert.Contains("(Run Status: Failed) Tj", pdf);
            Assert.Contains("/Subtype /Image", pdf);
        }

        [Fact]
        public void TestLogViewerAsksForTheTasksPasswordAndClosesOnAWrongOne()
        {
            string[] played = PlayedTask("Guarded", "secret");
            int shown = 0;
            // The same log is opened twice, first with the right password and then with a wrong
            // one, and the viewer may be counted as shown only once.
            foreach (string password in new[] { "secret", "wrong" })
            {
                frmTestLogViewer viewer = new frmTestLogViewer(played[1]) { TaskFilePath = played[0] };
                // Each pass adds its own Script; the first pass's handler has run out of steps by
                // then and does nothing more.
                Script(() =>
                {
                    frmLoginBoxUI login = Open<frmLoginBoxUI>();
                    if (login != null)
                    {
                        login.passwordTextBox.Text = password;
                        login.okButton.PerformClick();
                    }
                    return login != null;
                }, () =>
                {
                    // The viewer counts as shown only when it is visible, not fully transparent
                    // and loaded with all 4 rows.
                    if (viewer.Visible && viewer.Opacity > 0 && Find<AAListView>(viewer, "logListView").VirtualListSize == 4)
                    {
                        shown++;
                        viewer.Close();
                    }
                    // On the second pass shown is already 1, so this step finishes on its first
                    // run, and the viewer must close by itself for ShowDialog to return.
                    return !viewer.Visible || shown > 0;
                });
                viewer.ShowDialog();
            }
            Assert.Equal(1, shown);
        }

        [Fact]
        public void RunSuiteLogViewerShowsTheCountsAndOpensATestsLog()
        {
            string[] played = PlayedTask("InSuite", null);
            Automation.Core.CommonFiles.RunSuite.RunSuite suite = new Automation.Core.CommonFiles.RunSuite.RunSuite();
            suite.AddTestEntry(new Automation.Core.CommonFiles.RunSuite.TestInfo(played[0], string.Empty, true));
            // The same task is entered twice, the second time with false as the third argument,
            // and the expected rows list it as Disabled.
            suite.AddTestEntry(new Automation.Core.CommonFiles.RunSuite.TestInfo(played[0], string.Empty, false));
            // Outside the suites folder the viewer shows the log's file name.
            string path = Path.Combine(data.AppPath, Routines.GetProductName(false), "S.suite");
            Assert.Equal(string.Empty, suite.Save(path));
            using (System.Diagnostics.Process player = CommonMethods.PlayTask(path))
            {
                Assert.True(player.WaitForExit(60000));
            }
            // The suite's log is the only file in the folder named after the suite.
            string log = Directory.GetFiles(Path.ChangeExtension(path, null)).Single();
            List<string> seen = new List<string>();
            frmRunSuiteLogViewer viewer = new frmRunSuiteLogViewer(log);
            Script(() =>
            {
                ListView rows = Find<ListView>(viewer, "lvTestEntries");
                seen.Add(Find<AATextBox>(viewer, "txtFilePath").Text);
                // The total, passed, failed and disabled labels are joined with spaces, read here
                // as "2 0 1 1".
                seen.Add(string.Join(" ", new[] { "lblTotal", "lblPassed", "lblFailed", "lblDisabled" }.Select(n => Find<AALabel>(viewer, n).Text)));
                // Sub-items 3 and 4 of each row are left out; the others are joined with "|".
                seen.AddRange(rows.Items.Cast<ListViewItem>().Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).Where((t, c) => c != 3 && c != 4))));
                rows.Items[0].Selected = true;
                Call(viewer, "lvTestEntries_MouseDoubleClick", null, null);
                viewer.Close();
                return true;
            });
            Script(() =>
            {
                frmTestLogViewer opened = Open<frmTestLogViewer>();
                if (opened != null && Find<AAListView>(opened, "logListView").VirtualListSize == 4)
                {
                    // Records "test log" when the opened viewer was given the played task's path,
                    // and the path itself otherwise.
                    seen.Add(opened.TaskFilePath == played[0] ? "test log" : opened.TaskFilePath);
                    opened.Close();
                    return true;
                }
                return false;
            });
            viewer.ShowDialog();
            string test = Path.Combine(Routines.GetProductName(false), "Tasks", "InSuite.atmx");
            // Each row reads index, the task path relative to the application folder, N/A and the
            // result.
            Assert.Equal(new[] { Path.GetFileName(log), "2 0 1 1", "1|" + test + "|N/A|Failed", "2|" + test + "|N/A|Disabled", "test log" }, seen);
        }
    }
}
