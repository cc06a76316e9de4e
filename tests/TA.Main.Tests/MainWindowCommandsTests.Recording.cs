using Automation.Common;
using Automation.Common.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TA.Recorder.Standard;
using TA.SMARTRecording;
using Xunit;
using Selection = TA.Main.frmNewTest.NewTestSelection;

namespace TA.Main.Tests
{
    /// <summary>
    /// Recording from the main window: New Test, the object recorder and the recording hotkeys.
    /// </summary>
    public partial class MainWindowCommandsTests
    {
        private void NewTest(Selection choice)
        {
            Dialogs.Answer<frmNewTest>(f => { f.choiceListBox.SelectedIndex = (int)choice - 1; f.okButton.PerformClick(); });
            MenuItem("fileMenu", "&New Test...").PerformClick();
        }

        /// <summary>
        /// Presses key in control as the keyboard would (no modifier held).
        /// </summary>
        private static void Press(Control control, Keys key)
        {
            Message m = Message.Create(control.Handle, 0x100, (System.IntPtr)key, System.IntPtr.Zero);
            Application.FilterMessage(ref m);
            Application.DoEvents();
        }

        /// <summary>
        /// The window made itself a message filter for its hotkeys (once per registration) and
        /// stays one for the program's life; a test's window must not take the next test's.
        /// </summary>
        private void DropFilters()
        {
            for (int i = 0; i < 20; i++)
            {
                Application.RemoveMessageFilter(window);
            }
        }

        /// <summary>
        /// The open window of type T of this test's thread (other tests' threads open theirs).
        /// </summary>
        private static T Open<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().Single(f => !f.InvokeRequired);
        }

        private static string CommandLine(int process)
        {
            try
            {
                return File.ReadAllText("/proc/" + process + "/cmdline").TrimEnd('\0');
            }
            catch (System.Exception)
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Stops the recorder that records, answering the "nothing recorded" message.
        /// </summary>
        private static void StopRecording(System.Action stop)
        {
            string text = null;
            Dialogs.AnswerMessage(DialogResult.OK, t => text = t);
            stop();
            Assert.NotNull(text);
        }

        [Fact]
        public void NewTestStartsTheChosenRecorderOrAnEmptyEditor()
        {
            try
            {
                NewTest(Selection.SmartRecorder);
                Assert.True(Open<frmSMARTRecordingUI>().Visible && !window.Visible);
                StopRecording(() => Field<SMARTRecorder>("smartRecorder").StopRecording(false));
                foreach (Selection choice in new[] { Selection.StandardRecorder, Selection.WebRecorder })
                {
                    NewTest(choice);
                    Assert.False(window.Visible);
                    // The main window is back before the "nothing recorded" message.
                    bool shown = false;
                    Dialogs.AnswerMessage(DialogResult.OK, t => shown = window.Visible);
                    Open<Recording>().stopRecording();
                    Assert.True(shown && window.Visible);
                }

                // The editor's command line names no task.
                int[] running = Process.GetProcesses().Select(p => p.Id).ToArray();
                NewTest(Selection.TestEditor);
                Process editor = null;
                for (int i = 0; i < 100 && editor == null; i++)
                {
                    System.Threading.Thread.Sleep(50);
                    editor = Process.GetProcesses().FirstOrDefault(p => !running.Contains(p.Id) && CommandLine(p.Id).EndsWith("TAEditor.exe"));
                }
                Assert.NotNull(editor);
                editor.Kill();
            }
            finally
            {
                DropFilters();
            }
        }

        [Fact]
        public void TheObjectRecorderOpensFromTheRecordMenuInPlaceOfTheMainWindow()
        {
            bool hidden = false;
            Dialogs.Answer<frmObjectRecorder>(f => { hidden = !window.Visible; f.StopButton.PerformClick(); });
            MenuItem("editMenu", "&Object Recorder").PerformClick();
            Assert.True(hidden && window.Visible);
        }

        /// <summary>
        /// The hotkeys as the options save them: the stop key stops the SMART recorder, then the
        /// start key starts the standard one and the stop key stops that too.
        /// </summary>
        [Fact]
        public void TheRecordingHotkeysStartTheStandardRecorderAndStopEither()
        {
            ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.HOTKEYSETTINGS, AAOptionEnums.Start.ToString(), "F9");
            ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.HOTKEYSETTINGS, AAOptionEnums.Stop.ToString(), "F10");
            try
            {
                MenuItem("editMenu", "&SMART Recorder").PerformClick();
                frmSMARTRecordingUI panel = Open<frmSMARTRecordingUI>();
                StopRecording(() => Press(panel, Keys.F10));
                Assert.True(panel.IsDisposed && window.Visible);

                Press(window, Keys.F9);
                Recording recording = Open<Recording>();
                Assert.False(window.Visible);
                StopRecording(() => Press(recording, Keys.F10));
                Assert.True(recording.IsDisposed && window.Visible);
            }
            finally
            {
                DropFilters();
            }
        }
    }
}
