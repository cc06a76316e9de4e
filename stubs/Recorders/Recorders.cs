// Stand-ins for the standard recorder, the web recorder and the object recorder: separate
// recorder programs that drive other applications (mouse and keyboard hooks, Internet Explorer,
// the object repository). Each opens a small recorder window, records what it can see here
// (this program's own windows, through the capture engine stand-in) into a new task, saves it
// through TaskSaver when stopped, and brings the main window back.
using Automation.Core.TaskModel;
using Automation.Core.TaskModel.CommandModel;
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TA.SMARTRecording;
using TaskPersistence;

namespace TA.Recorder.Standard
{
    internal class StandardRecorder
    {
        public const string CommandGroup = "Mouse";
        public const string ClickCommand = "Click";

        private ObjectCaptureEngine engine;

        public ITask Task { get; private set; }

        /// <summary>
        /// Whether a recording can start: not while one is running.
        /// </summary>
        public bool IsRecordingStart()
        {
            return engine == null;
        }

        /// <summary>
        /// Starts recording clicks into a new task; the recorder's own window is not recorded.
        /// </summary>
        public void StartRecording(IntPtr recorderWindow, IntPtr ignoredWindow)
        {
            Task = new Task();
            engine = new ObjectCaptureEngine();
            engine.IgnoreWindow(recorderWindow);
            engine.IgnoreWindow(ignoredWindow);
            engine.ObjectCaptured += captured =>
            {
                ICommand command = new Command(Task, CommandGroup, captured.IsRightClick ? "Right Click" : ClickCommand);
                command.SetParameter("Window", captured.WindowTitle);
                command.SetParameter("Object", captured.ObjectId);
                command.SetParameter("X", captured.ScreenBounds.X + captured.ScreenBounds.Width / 2);
                command.SetParameter("Y", captured.ScreenBounds.Y + captured.ScreenBounds.Height / 2);
                Task.Commands.Add(command);
            };
            engine.Start();
        }

        public void StopRecording()
        {
            if (engine != null)
            {
                engine.Stop();
                engine = null;
            }
        }
    }

    /// <summary>
    /// The recorder's window: its Stop button ends the recording and saves the task.
    /// </summary>
    internal class Recording : Form
    {
        public delegate void stopRecordingEvent();

        public event stopRecordingEvent delStopRecording;

        private readonly StandardRecorder recorder;
        private readonly Form mainForm;
        internal Button StopButton = new Button { Text = "Stop", Location = new Point(10, 10), Width = 160 };

        /// <summary>
        /// mainForm is the main window (frmMain), shown again when recording stops.
        /// </summary>
        public Recording(StandardRecorder recorder, Form mainForm)
        {
            this.recorder = recorder;
            this.mainForm = mainForm;
            Text = "Recorder";
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ClientSize = new Size(180, 45);
            StartPosition = FormStartPosition.Manual;
            Location = new Point(Screen.PrimaryScreen.WorkingArea.Right - Width, Screen.PrimaryScreen.WorkingArea.Top);
            Controls.Add(StopButton);
            StopButton.Click += (sender, e) => stopRecording();
        }

        /// <summary>
        /// Stops the recording, shows the main window again, saves the recorded task (a message
        /// says when nothing was recorded) and closes the window.
        /// </summary>
        public void stopRecording()
        {
            recorder.StopRecording();
            Hide();
            if (mainForm != null)
            {
                mainForm.Show();
            }
            if (recorder.Task.Commands.Count == 0)
            {
                MessageBox.Show("You have not recorded any commands.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                TaskSaver.SaveTask(recorder.Task, true);
            }
            if (delStopRecording != null)
            {
                delStopRecording();
            }
            Close();
        }
    }
}

namespace TA.Main.WebRecorder
{
    using TA.Recorder.Standard;

    internal static class WebRecorder
    {
        /// <summary>
        /// The main window, hidden while recording.
        /// </summary>
        public static Form ObjMainForm;

        public static void StartWebRecorder()
        {
            StandardRecorder recorder = new StandardRecorder();
            if (ObjMainForm != null)
            {
                ObjMainForm.Hide();
            }
            Recording recording = new Recording(recorder, ObjMainForm) { Text = "Web Recorder", TopMost = true };
            recording.Show();
            recorder.StartRecording(recording.Handle, recording.Handle);
        }
    }
}

namespace TA.Main
{
    /// <summary>
    /// The object recorder: lists the controls of the open windows; each one recorded becomes a
    /// step of a new task, saved when the recorder is stopped.
    /// </summary>
    internal class frmObjectRecorder : Form
    {
        internal ListBox Objects = new ListBox { Location = new Point(10, 10), Size = new Size(300, 220) };
        internal Button RecordButton = new Button { Text = "Record", Location = new Point(10, 240) };
        internal Button StopButton = new Button { Text = "Stop", Location = new Point(235, 240) };
        internal readonly ITask Task = new Task();

        private readonly Form mainForm;

        /// <summary>
        /// mainForm is the main window (frmMain), hidden while the recorder is open.
        /// </summary>
        public frmObjectRecorder(Form mainForm)
        {
            this.mainForm = mainForm;
            Text = "Object Recorder";
            ClientSize = new Size(320, 275);
            StartPosition = FormStartPosition.CenterScreen;
            Controls.AddRange(new Control[] { Objects, RecordButton, StopButton });
            foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f != mainForm && f.Visible).ToList())
            {
                AddControls(form);
            }
            RecordButton.Click += (sender, e) => RecordSelected();
            StopButton.Click += (sender, e) => Close();
            FormClosed += (sender, e) => Stop();
            if (mainForm != null)
            {
                mainForm.Hide();
            }
        }

        private void AddControls(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                Objects.Items.Add(new ObjectEntry(control));
                AddControls(control);
            }
        }

        internal void RecordSelected()
        {
            ObjectEntry entry = Objects.SelectedItem as ObjectEntry;
            if (entry == null || entry.Control.IsDisposed)
            {
                return;
            }
            CapturedObject captured = ObjectCaptureEngine.Describe(entry.Control, false);
            ICommand command = new Command(Task, "Object", "Object Click");
            command.SetParameter("Window", captured.WindowTitle);
            command.SetParameter("Object", captured.ObjectId);
            command.SetParameter("Role", captured.Node.objNode.Role.ToString());
            Task.Commands.Add(command);
        }

        private void Stop()
        {
            if (Task.Commands.Count > 0)
            {
                TaskSaver.SaveTask(Task, true);
            }
            if (mainForm != null)
            {
                mainForm.Show();
            }
        }

        private class ObjectEntry
        {
            public ObjectEntry(Control control)
            {
                Control = control;
            }

            public Control Control { get; }

            public override string ToString()
            {
                Form form = Control.FindForm();
                return (form == null ? string.Empty : form.Text + " / ") + Control.GetType().Name + " " + Control.Name;
            }
        }
    }
}
