/*
 * Tests the reports window and its chart end to end. Tasks are saved and run through the real
 * player so run logs exist, report files are written with ReportManager, and they are opened
 * through DocumentOpener. Private fields and methods of the windows are reached through
 * reflection. Every message box is closed on Application.Idle and its text recorded, so tests
 * assert the exact sequence of messages shown. Other dialogs are answered by one-shot Idle
 * handlers set up inside each test. Dispose unhooks the message handler, closes the windows that
 * were opened, clears DocumentOpener's loaded-report list and disposes the test data.
 */
using Automation.Common;
using Automation.Common.Configuration;
using Automation.Common.Security;
using Automation.Common.SystemLog;
using Automation.Core.CommonFiles.Report;
using Automation.Core.TaskModel;
using Automation.Core.TaskModel.CommandModel;
using ChartFX.WinForms;
using ReportRegistry;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Linq;
using TA.CustomControls;
using TA.EditorX.UI;
using TAReports;
using TAUserChartControl;
using Xunit;

namespace TA.Main.Tests
{
    public class ReportsTests : IDisposable
    {
        private readonly TestData data = new TestData();
        /// <summary>
        /// Texts of message boxes in the order they appeared, filled by AnswerMessageBoxes.
        /// </summary>
        private readonly List<string> messages = new List<string>();
        /// <summary>
        /// Every window opened through Open or directly, so Dispose can close those still alive.
        /// </summary>
        private readonly List<frmReports> windows = new List<frmReports>();

        public ReportsTests()
        {
            // Hooked in the constructor so boxes shown while a window is still opening are closed
            // as well.
            Application.Idle += AnswerMessageBoxes;
        }

        public void Dispose()
        {
            Application.Idle -= AnswerMessageBoxes;
            foreach (frmReports window in windows.Where(w => !w.IsDisposed))
            {
                window.Close();
                window.Dispose();
            }
            // A static list on DocumentOpener; clearing it keeps one test's reports out of the
            // next.
            DocumentOpener.loadedReportPDF.Clear();
            data.Dispose();
        }

        /// <summary>
        /// Closes every message box as it opens and keeps its text.
        /// </summary>
        private void AnswerMessageBoxes(object sender, EventArgs e)
        {
            // ToList takes a snapshot first, because closing a form changes Application.OpenForms
            // during the loop. The text is read from the box's private msgbox_text field.
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && f.Visible).ToList())
            {
                messages.Add((string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
                box.Close();
            }
        }

        private static object Field(object target, string name)
        {
            // Looks up public and non-public instance fields; an unknown name makes GetField
            // return null and this call throw.
            return target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).GetValue(target);
        }

        private static T Field<T>(object target, string name)
        {
            return (T)Field(target, name);
        }

        private static object Call(object target, string name, params object[] arguments)
        {
            // Picks the first non-public instance method with this name and argument count, so
            // overloads with the same count are not told apart; the result comes back boxed.
            return target.GetType().GetMethods(BindingFlags.NonPublic | BindingFlags.Instance)
                .First(m => m.Name == name && m.GetParameters().Length == arguments.Length).Invoke(target, arguments);
        }

        private static bool Listening(int port)
        {
            try
            {
                // Opening a connection succeeds only once something accepts on the loopback port;
                // a refused connection throws SocketException and returns false.
                using (System.Net.Sockets.TcpClient client = new System.Net.Sockets.TcpClient("127.0.0.1", port))
                {
                    return true;
                }
            }
            catch (System.Net.Sockets.SocketException)
            {
                return false;
            }
        }

        private static void Click(Control button)
        {
            // Invokes the OnClick found on Control; the call still reaches any override on the
            // button's own type.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(button, new object[] { EventArgs.Empty });
        }

        private static void Pump()
        {
            // Five passes let queued messages, idle handlers and the dialogs they answer settle
            // before the test asserts.
            for (int i = 0; i < 5; i++)
            {
                Application.DoEvents();
            }
        }

        /// <summary>
        /// A task of one step, played by the player stand-in as often as asked.
        /// </summary>
        private string PlayedTask(string name, int runs)
        {
            // One Keyboard Type step typing "hello". It is saved under the product's Tasks folder
            // and played runs times, each run waiting up to 60 seconds for the player to exit.
            Task task = new Task();
            Command type = new Command(task, "Keyboard", "Type");
            type.SetParameter("Text", "hello");
            task.Commands.Add(type);
            string path = Path.Combine(data.AppPath, Routines.GetProductName(false), "Tasks", name + EnvironmentVariables.EXT_TASKFILE);
            Assert.Equal(string.Empty, task.Save(path));
            for (int run = 0; run < runs; run++)
            {
                using (Process player = CommonMethods.PlayTask(path))
                {
                    Assert.True(player.WaitForExit(60000));
                }
            }
            return path;
        }

        /// <summary>
        /// A report file, written by the program's report class, showing the chosen task files.
        /// </summary>
        private string NewReport(string name, ReportType type, DateRange range, DateTime start, params string[] tasks)
        {
            // The report covers today's runs of the given tasks listed by file path, with Passed
            // and Failed on the timeline. Its extension is ".rpt", as the mail test's body shows.
            string path = Path.Combine(data.AppPath, name + EnvironmentVariables.EXT_REPORT);
            new ReportManager(path).SaveReport(new TAReport
            {
                ReportType = type,
                ReportStartDate = start,
                ReportEndDate = DateTime.Today,
                reportOption = reportOptionType.FilePaths,
                SpecificFilesPath = tasks,
                DateOptionText = range,
                TimeLineFilter = new List<Status> { Status.Passed, Status.Failed }
            });
            return path;
        }

        private frmReports Open(string path)
        {
            // An empty path opens a blank report window.
            frmReports window = DocumentOpener.OpenDocument(path, false, false);
            windows.Add(window);
            Pump();
            return window;
        }

        private static TAChartUserControl ChartOf(frmReports window)
        {
            return Field<TAChartUserControl>(window, "chartControl");
        }

        [Fact]
        public void ChoosingChartTypeSourceStatusAndDatesSetsTheWindowUp()
        {
            frmReports window = DocumentOpener.OpenReportDesigner("", false, false);
            windows.Add(window);
            Pump();
            // A new designer starts with pendingRadio checked and ten date range choices.
            Assert.True(Field<RadioButton>(window, "pendingRadio").Checked);
            Assert.Equal(10, Field<AACombobox>(window, "dateRangeComboBox").Items.Count);

            // noRepeatRadio selects the executed chart with all four statuses on the timeline;
            // unticking the second box drops Failed.
            Field<RadioButton>(window, "noRepeatRadio").Checked = true;
            Assert.Equal(ReportType.TestCasesExecutedChart, Field<ReportType>(window, "reportType"));
            Assert.Equal(4, Field<List<Status>>(window, "timeLineFilter").Count);
            Field<AACheckBox>(window, "StatusTwoCheckBox").Checked = false;
            Assert.DoesNotContain(Status.Failed, Field<List<Status>>(window, "timeLineFilter"));

            Field<RadioButton>(window, "folderOptionRadio").Checked = true;
            Assert.Equal(reportOptionType.Folder, Field<reportOptionType>(window, "reportOption"));
            Assert.True(Field<AATextBox>(window, "folderPathTextBox").Enabled);
            Field<RadioButton>(window, "filesOptionRadio").Checked = true;
            Assert.Equal(reportOptionType.FilesAtRuntime, Field<reportOptionType>(window, "reportOption"));

            Field<RadioButton>(window, "dateRangeRadio").Checked = true;
            DateTimePicker start = Field<DateTimePicker>(window, "chartStartPicker");
            DateTimePicker end = Field<DateTimePicker>(window, "chartEndPicker");
            Assert.True(start.Enabled && end.Enabled);
            // A 400-day span exceeds one year, 10 days passes, and an end before the start fails.
            start.Value = DateTime.Today.AddDays(-400);
            end.Value = DateTime.Today;
            Assert.False((bool)Call(window, "ValidateDates"));
            start.Value = DateTime.Today.AddDays(-10);
            Assert.True((bool)Call(window, "ValidateDates"));
            end.Value = DateTime.Today.AddDays(-20);
            Assert.False((bool)Call(window, "ValidateDates"));
            // Reselecting the date range radio before the 21-year span is checked.
            Field<RadioButton>(window, "pendingRadio").Checked = true;
            Field<RadioButton>(window, "dateRangeRadio").Checked = true;
            start.Value = DateTime.Today.AddYears(-21);
            end.Value = DateTime.Today;
            Assert.False((bool)Call(window, "ValidateDates"));
            Pump();
            // One message for each failed check, in order; the 21-year span gives only the age
            // message.
            Assert.Equal(new[] { "Range should not exceeds 1 year.", "Todate should be greater than or equal to from date.", "Start date should not be  20 years old." }, messages);
        }

        [Fact]
        public void OpeningAReportShowsTheChartOfItsRuns()
        {
            string task = PlayedTask("Job", 2);
            frmReports window = Open(NewReport("Times", ReportType.TestCaseExecutionTimeChart, DateRange.All, DateTime.Today, task));
            TAChartUserControl chart = ChartOf(window);
            Assert.Same(chart, Field<AAPanel>(window, "chartHostPanel").Controls[0]);
            Chart drawn = chart.Controls.OfType<Chart>().Single();
            // Two runs give two points in the first series, and no message is shown.
            Assert.Equal(2, drawn.Series[0].Values.Count);
            Assert.Empty(messages);
        }

        [Fact]
        public void NoRecordMessageIsShownForAReportWhoseDatesHoldNoRun()
        {
            string task = PlayedTask("Job", 1);
            string report = NewReport("Empty", ReportType.TestCaseExecutionTimeChart, DateRange.None, DateTime.Today.AddYears(-3), task);
            XDocument file = XDocument.Load(report);
            // Moves the end date back to two years ago, in round-trip format, so the
            // three-to-two-years-ago window holds no run of today's task.
            file.Root.Element("Chart").Element("ReportEndDate").Value = DateTime.Today.AddYears(-2).ToString("o");
            file.Save(report);
            frmReports window = Open(report);
            Pump();
            Assert.Equal(new[] { TAConstants.ReportsConstants.NO_RECORD_FOUND }, messages);
            Assert.True(Field<Panel>(window, "errorPanel").Visible);
        }

        [Fact]
        public void SaveAsWritesTheReportLogsItPinsItAndOpenRestoresEveryChoice()
        {
            string task = PlayedTask("Job", 1);
            frmReports statuses = Open(NewReport("Statuses", ReportType.TestCasesExecutedChart, DateRange.LastWeek, DateTime.Today, task));
            Assert.True(Field<RadioButton>(statuses, "noRepeatRadio").Checked);
            Assert.True(Field<AACheckBox>(statuses, "StatusTwoCheckBox").Checked);
            Assert.False(Field<AACheckBox>(statuses, "StatusThreeCheckBox").Checked);
            frmReports window = Open(NewReport("First", ReportType.ResultSummaryChart, DateRange.LastWeek, DateTime.Today, task));

            // Slot 1 is taken, so saving puts the report in slot 2.
            ProductConfiguration.SetValue(ProductComponents.TestAccelerator, Constants.CLIENT_CONFIG_SECTION, "MRLogspeedStatus1", "other.rpt");
            string folder = Path.Combine(data.AppPath, "Saved");
            EventHandler fill = null;
            fill = (sender, e) =>
            {
                BaseCommandUI dialog = Application.OpenForms.OfType<BaseCommandUI>().FirstOrDefault(d => d.Visible);
                if (dialog != null)
                {
                    Application.Idle -= fill;
                    dialog.folderTextBox.Text = folder;
                    dialog.fileNameTextBox.Text = "Second" + EnvironmentVariables.EXT_REPORT;
                    dialog.okButton.PerformClick();
                }
            };
            Application.Idle += fill;
            // With no report path and a new report pending, SaveReport asks for a folder and name
            // through the BaseCommandUI dialog that fill answers.
            Field<TAChartUserControl>(window, "chartControl").ReportFilePath = null;
            typeof(frmReports).GetField("isNewReportPending", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(window, true);
            Assert.True((bool)Call(window, "SaveReport"));

            string saved = Path.Combine(folder, "Second" + EnvironmentVariables.EXT_REPORT);
            // The pinned slot stores the saved file's relative path, and the system log gains an
            // entry naming it.
            Assert.Equal(Routines.ConvertToRelativePath(saved), ProductConfiguration.GetValue(ProductComponents.Gateway, Constants.CLIENT_CONFIG_SECTION, "MRLogspeedStatus2", ""));
            Assert.Equal(true.ToString(), new ReportFile(saved).Properties.OnReportDashBoard);
            Assert.Contains(XDocument.Load(LogXml.SystemLogFilePath).Root.Elements("Entry"), entry => entry.ToString().Contains("Second"));

            frmReports reopened = Open(saved);
            Assert.True(Field<RadioButton>(reopened, "failureRadio").Checked);
            // Reopening restores each choice: failureRadio for the summary chart, index 5 for
            // LastWeek, and the files option with the task path.
            Assert.Equal(5, Field<AACombobox>(reopened, "dateRangeComboBox").SelectedIndex);
            Assert.True(Field<RadioButton>(reopened, "filesOptionRadio").Checked);
            Assert.Equal(task, Field<AATextBox>(reopened, "filePathsTextBox").Text);
        }

        [Fact]
        public void ExportWritesPictureAndPdfAndHtmlAndCopyPutsTheChartOnTheClipboard()
        {
            string task = PlayedTask("Job", 2);
            frmReports window = Open(NewReport("Results", ReportType.ResultSummaryChart, DateRange.All, DateTime.Today, task));
            string picture = Path.Combine(data.AppPath, "chart.bmp");
            EventHandler fill = null;
            fill = (sender, e) =>
            {
                frmExportImage dialog = Application.OpenForms.OfType<frmExportImage>().FirstOrDefault(d => d.Visible);
                if (dialog != null)
                {
                    Application.Idle -= fill;
                    dialog.pathTextBox.Text = picture;
                    dialog.okButton.PerformClick();
                }
            };
            Application.Idle += fill;
            // The image menu item opens the export dialog, which fill answers with a bitmap path;
            // the saved picture is at least 640 pixels wide.
            Field<ToolStripMenuItem>(window, "generateMenuItem").PerformClick();
            using (Bitmap image = new Bitmap(picture))
            {
                Assert.True(image.Width >= 640);
            }

            TAChartUserControl chart = ChartOf(window);
            string pdf = Path.Combine(data.AppPath, "chart.pdf"), html = Path.Combine(data.AppPath, "chart.html");
            Assert.True(chart.ExportChart(FileFormat.Pdf, pdf) && chart.ExportChart(FileFormat.Html, html));
            Assert.StartsWith("%PDF-", File.ReadAllText(pdf));
            // The HTML export shows a Passed row of 2 for the task's two runs.
            Assert.Contains("<td>Passed</td><td>2</td>", File.ReadAllText(html));

            Field<ToolStripMenuItem>(window, "copyImageMenuItem").PerformClick();
            Assert.True(Clipboard.ContainsImage());
        }

        [Fact]
        public void SnapshotsListThePlayedRunsAndViewShowsTheirPictures()
        {
            Task task = new Task();
            Command click = new Command(task, "Object", "Click") { AllowSnap = true };
            // The click step allows snapshots and carries a 40×30 picture, which is the size
            // checked later.
            click.SetParameter("Picture", new Bitmap(40, 30));
            task.Commands.Add(click);
            string path = Path.Combine(data.AppPath, Routines.GetProductName(false), "Tasks", "Pictured" + EnvironmentVariables.EXT_TASKFILE);
            Assert.Equal(string.Empty, task.Save(path));
            List<DateTime[]> runs = new List<DateTime[]>();
            for (int run = 0; run < 2; run++)
            {
                // A run's snapshots are named by its time to the second.
                System.Threading.Thread.Sleep(1000);
                DateTime before = DateTime.Now;
                using (Process player = CommonMethods.PlayTask(path))
                {
                    Assert.True(player.WaitForExit(60000));
                }
                // Keeps each run's start and end times to check the times the window lists.
                runs.Add(new[] { before, DateTime.Now });
            }

            frmReports window = Open("");
            Field<RadioButton>(window, "lastRunRadio").Checked = true;
            // The task path is given to Dialogs.AnswerFile before actionButton is clicked, which
            // then lists that task's runs.
            Dialogs.AnswerFile(path);
            Click(Field<AACommandButton>(window, "actionButton"));
            Assert.Equal(new object[] { runs[0][0].ToString("yyyy/MM/dd") }, Field<AACombobox>(window, "categoryComboBox").Items.Cast<object>());
            AACombobox times = Field<AACombobox>(window, "fileCombo");
            // The listed times are read as times of day on the first run's date and sorted, so
            // both runs must fall on that date.
            DateTime[] listed = times.Items.Cast<string>().Select(time => runs[0][0].Date + TimeSpan.Parse(time)).OrderBy(time => time).ToArray();
            Assert.Equal(2, listed.Length);
            for (int run = 0; run < 2; run++)
            {
                // The lower bound is one second before the start because snapshot names drop the
                // fraction of a second; for example a start at 10:00:05.7 can be listed as
                // 10:00:05.
                Assert.InRange(listed[run], runs[run][0].AddSeconds(-1), runs[run][1]);
                times.SelectedItem = listed[run].ToString("HH:mm:ss");
                Click(Field<AACommandButton>(window, "cancelButton"));
                Pump();
                FilmStripItemControl shown = Field<FlowLayoutPanel>(window, "commandFlowPanel").Controls.OfType<FilmStripItemControl>().Single();
                Assert.Equal("1", shown.LineNo);
                Assert.Equal(new Size(40, 30), shown.VisualizeImage.Size);
            }
            Assert.True(Field<Panel>(window, "innerPanel").Visible);
        }

        [Fact]
        public void ClickingARunOfTheExecutionTimeChartOpensItsRuns()
        {
            string task = PlayedTask("Job", 2);
            frmReports window = Open(NewReport("Times", ReportType.TestCaseExecutionTimeChart, DateRange.All, DateTime.Today, task));
            int runs = -1;
            EventHandler answer = null;
            answer = (sender, e) =>
            {
                FrmVisualizeReport visualize = Application.OpenForms.OfType<FrmVisualizeReport>().FirstOrDefault(f => f.Visible);
                if (visualize != null)
                {
                    Application.Idle -= answer;
                    runs = visualize.runList.Items.Count;
                    visualize.Close();
                }
            };
            Application.Idle += answer;
            TAChartUserControl chart = ChartOf(window);
            // Invokes the chart's point-click handler with a hit on point 1, which opens the
            // visualize window listing the task's two runs.
            typeof(TAChartUserControl).GetMethod("OnChartPointClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(chart, new object[] { chart, new HitTestEventArgs(0, 1, 1) });
            Assert.Equal(2, runs);
        }

        [Fact]
        public void HeadlessRunMailsTheChartToTheReportsRecipientWithItsJpeg()
        {
            string task = PlayedTask("Job", 2);
            string report = NewReport("Mailed", ReportType.TestCaseExecutionTimeChart, DateRange.All, DateTime.Today, task);
            ReportFile properties = new ReportFile(report);
            properties.Properties.Email = "team@example.com";
            properties.Save();
            // Derives a port from the process id to keep parallel test processes apart; pid 12345
            // gives 20000 + 12345 = 32345, and every port falls between 20000 and 39999.
            int port = 20000 + Process.GetCurrentProcess().Id % 20000;
            string mailbox = Path.Combine(data.AppPath, "mailbox");
            ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILSETTINGS, AAOptionEnums.HostServer.ToString(), "127.0.0.1");
            ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILSETTINGS, AAOptionEnums.port.ToString(), port.ToString());
            ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILSETTINGS, AAOptionEnums.EmailPassWord.ToString(), new SecurityMethods().EncryptString("secret", Constants.AAEncryptKey));
            // The body template's placeholders are filled with the report file name and project
            // name, and the semicolon CC list appears comma-separated in the mail header.
            ProductConfiguration.SetValue(ProductComponents.Ta, "TMSChartHolder", "MailBody", "Report [REPORTPATH] of [PROJECTNAME]");
            ProductConfiguration.SetValue(ProductComponents.Ta, "TMSChartHolder", "CC", "lead@example.com;qa@example.com");
            // Starts a Python aiosmtpd server that stores each message it receives in a Maildir
            // under mailbox.
            using (Process sink = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m aiosmtpd -n -l 127.0.0.1:" + port + " -c aiosmtpd.handlers.Mailbox " + mailbox) { UseShellExecute = false }))
            {
                try
                {
                    // Waits up to 100 × 100 ms = 10 seconds for the server to accept connections.
                    for (int wait = 0; wait < 100 && !Listening(port); wait++)
                    {
                        System.Threading.Thread.Sleep(100);
                    }
                    // Passing true as the second argument makes the window build the chart JPEG
                    // and mail it without being shown.
                    new frmReports(report, true, false);
                }
                finally
                {
                    // The server is killed even when mailing throws, so it never outlives the
                    // test.
                    sink.Kill();
                }
            }
            Assert.True(File.Exists(Path.Combine(data.AppPath, "ReportsFiles", "Mailed- 3.JPG")));
            // Exactly one message must have reached the Maildir's new folder.
            string mail = File.ReadAllText(Directory.GetFiles(Path.Combine(mailbox, "new")).Single());
            Assert.Contains("To: team@example.com", mail);
            Assert.Contains("Cc: lead@example.com, qa@example.com", mail);
            Assert.Contains("Report Mailed.rpt of Mailed", mail);
            Assert.Contains("name=\"Mailed- 3.JPG\"", mail);
            Assert.Contains("image/jpeg", mail);
        }

        [Fact]
        public void WithoutTheSchemaFileNoReportOpensAndTheWindowCloses()
        {
            string schema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ReportSchema.xsd");
            // Moves the schema aside; the finally block puts it back even when an assertion fails,
            // so later tests still find it.
            File.Move(schema, schema + ".off");
            try
            {
                string task = PlayedTask("Job", 1);
                frmReports window = Open(NewReport("Times", ReportType.TestCaseExecutionTimeChart, DateRange.All, DateTime.Today, task));
                Pump();
                // Opening shows "Order of Reports" and then the missing-schema message, after
                // which the window is closed or hidden.
                Assert.Equal(new[] { "Order of Reports", TAConstants.ReportsConstants.NO_SCHEMA_FILE }, messages);
                Assert.True(window.IsDisposed || !window.Visible);
            }
            finally
            {
                File.Move(schema + ".off", schema);
            }
        }

        [Fact]
        public void ATimelineReportNeedsATickedStatusAndGenerateNeedsTheFilterFile()
        {
            frmReports window = Open("");
            Field<RadioButton>(window, "customRangeRadio").Checked = true;
            foreach (string box in new[] { "StatusOneCheckBox", "StatusTwoCheckBox", "StatusThreeCheckBox", "StatusFourCheckBox" })
            {
                Field<AACheckBox>(window, box).Checked = false;
            }
            // With every status unticked, no status is checked and the timeline filter is empty.
            Assert.False((bool)Call(window, "AnyCheckBoxChecked"));
            Assert.Empty(Field<List<Status>>(window, "timeLineFilter"));
            // cancelButton then reports the missing filter file as the only message.
            Click(Field<AACommandButton>(window, "cancelButton"));
            Pump();
            Assert.Equal(new[] { "Filter file is not available." }, messages);
        }
    }
}
