using Automation.Common;
using Automation.Common.Configuration;
using Automation.Core.CommonFiles.Avatar;
using Automation.Core.TaskModel;
using Automation.Core.TaskModel.CommandModel;
using System;
using System.Drawing;
using System.Windows.Forms;
using TA.EditorX.UI.Shared;
using TA.Main;

namespace TA.SMARTRecording
{
    /// <summary>
    /// The recorder's options.
    /// </summary>
    public class SMARTInfo
    {
        /// <summary>
        /// Records the time the user took between objects as a delay step before each object.
        /// </summary>
        public bool intermediateDelay;

        /// <summary>
        /// How the recorded windows are found again.
        /// </summary>
        public Avatar.AvatarTypes sAvatartype = Avatar.AvatarTypes.Hwnd;
    }

    /// <summary>
    /// The SMART recorder: records the objects the user clicks into a new task, through the
    /// recorder panel where the user picks each object's action, and saves the task when stopped.
    /// The main window is hidden while it records.
    /// </summary>
    public class SMARTRecorder
    {
        /// <summary>
        /// The configuration section and key of the intermediate-delay option.
        /// </summary>
        public const string OptionsSection = "SMARTRecorder";
        public const string IntermediateDelayKey = "IntermediateDelay";
        public const string KeystrokesCommand = "Keystrokes";

        /// <summary>
        /// The main window, shown again when recording stops.
        /// </summary>
        public Form mainForm;

        public SMARTInfo smartInfo = new SMARTInfo();

        public SMARTToolTip smartToolTip;

        private ITask task;
        private ManageRecordingUI managingUI;
        private ObjectCaptureEngine engine;
        private DateTime lastCapture;
        private bool pausedFromOutside;

        /// <summary>
        /// The window of the object captured last.
        /// </summary>
        public IntPtr WindowHandle { get; private set; }

        /// <summary>
        /// The task being recorded.
        /// </summary>
        public ITask Task
        {
            get { return task; }
        }

        public bool IsRecording
        {
            get { return engine != null; }
        }

        public bool IsPaused
        {
            get { return engine != null && engine.Paused; }
        }

        /// <summary>
        /// Starts recording into a new task: shows the recorder panel and hides the main window.
        /// </summary>
        public void OpenSMARTRecorder()
        {
            task = new Task();
            smartInfo.intermediateDelay = ProductConfiguration.GetValue(ProductComponents.Recorder, OptionsSection, IntermediateDelayKey, "False")
                .Equals("True", StringComparison.OrdinalIgnoreCase);
            smartToolTip = new SMARTToolTip();
            managingUI = new ManageRecordingUI(this, task);
            managingUI.LoadRecordinUI();
            if (mainForm != null)
            {
                mainForm.Hide();
            }
            // The main window's stop-recording hotkey stops this recorder (frmMain.PreFilterMessage).
            frmMain main = mainForm as frmMain;
            if (main != null)
            {
                main.UnregisterStartRecordingHotkey();
                main.RegisterHotkeyForStopRecording();
            }
            engine = new ObjectCaptureEngine();
            engine.IgnoreWindow(managingUI.FormHandle);
            engine.IgnoreWindow(smartToolTip.Handle);
            if (mainForm != null)
            {
                engine.IgnoreWindow(mainForm.Handle);
            }
            engine.ObjectCaptured += OnObjectCaptured;
            engine.Start();
            lastCapture = DateTime.Now;
        }

        /// <summary>
        /// Saves the object shown so far as a step, then shows the new one in the panel.
        /// </summary>
        private void OnObjectCaptured(CapturedObject captured)
        {
            managingUI.savePreviousSMARTObject();
            DateTime now = DateTime.Now;
            managingUI.Wait = ((long)(now - lastCapture).TotalMilliseconds).ToString();
            lastCapture = now;
            WindowHandle = captured.WindowHandle;
            managingUI.AAObjNode = captured.Node;
            managingUI.ObjectType = captured.Node.objNode.Role.ToString();
            managingUI.Technology = captured.Node.objNode.Technology.techType;
            managingUI.WindowTitle = captured.WindowTitle;
            managingUI.AvatarId = captured.AvatarId;
            managingUI.ObjectId = captured.ObjectId;
            managingUI.ImageFile = captured.Image;
            managingUI.IsRightClick = captured.IsRightClick;
            managingUI.RectLeft = managingUI.RectTop = managingUI.RectWidth = managingUI.RectHeight = 0;
            task.LocalAvatar.Images[captured.AvatarId ?? string.Empty] = captured.Image;
            smartToolTip.ShowObject(captured.Node.objNode.Role + ": " + captured.Node.objNode.Name, captured.ScreenBounds);
            managingUI.UpdateUI();
        }

        /// <summary>
        /// Stops recording: the last object becomes a step, the task is saved (the save dialog
        /// asks where), the panel closes and the main window comes back.
        /// </summary>
        public void StopRecording(bool pluginInstall)
        {
            if (engine == null)
            {
                return;
            }
            engine.Stop();
            SaveKeystrokesCommandBeforeIC();
            engine = null;
            managingUI.savePreviousSMARTObject();
            smartToolTip.Close();
            managingUI.RecordingUIHideShow(false);
            managingUI.saveSMARTRecorderTest(pluginInstall);
            managingUI.UnloadRecordingUi();
            if (mainForm is frmMain)
            {
                ((frmMain)mainForm).UnregisterStopRecordingHotkey();
            }
            if (mainForm != null)
            {
                mainForm.Show();
            }
        }

        /// <summary>
        /// Stops capturing. A pause from elsewhere (not the panel) is shown on the panel too.
        /// </summary>
        public void PauseRecording(bool fromRecordingUI)
        {
            if (engine == null)
            {
                return;
            }
            engine.Paused = true;
            if (!fromRecordingUI)
            {
                pausedFromOutside = true;
                managingUI.PauseRecordingUI(true);
            }
            managingUI.SetStatusBarCaptionInUI(ManageRecordingUI.RecordingStaus.Pause);
        }

        public void ResumeRecording()
        {
            if (engine == null)
            {
                return;
            }
            engine.Paused = false;
            if (pausedFromOutside)
            {
                pausedFromOutside = false;
                managingUI.PauseRecordingUI(false);
            }
            managingUI.SetStatusBarCaptionInUI(ManageRecordingUI.RecordingStaus.Resume);
        }

        /// <summary>
        /// Keys typed since the last object become a step of their own.
        /// </summary>
        public void SaveKeystrokesCommandBeforeIC()
        {
            string typed = engine == null ? string.Empty : engine.TakeKeystrokes();
            if (typed.Length == 0)
            {
                return;
            }
            ICommand command = new Command(task, TA.Main.Constants.TA_MAIN_ON_RECORDER_INPUT, KeystrokesCommand);
            command.SetParameter(KeystrokesCommand, typed);
            managingUI.AddCommandInQueue(command);
        }

        /// <summary>
        /// The title of a window.
        /// </summary>
        public static string GetWindowText(IntPtr handle)
        {
            return ObjectCaptureEngine.GetWindowText(handle);
        }
    }

    /// <summary>
    /// A small note beside the captured object naming it, kept clear of the recorder panel. It
    /// shows only while switched on.
    /// </summary>
    public class SMARTToolTip : Form
    {
        private readonly Label label = new Label { AutoSize = true, BackColor = SystemColors.Info, Padding = new Padding(3) };
        private RECT panel;

        public SMARTToolTip()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            ShowInTaskbar = false;
            TopMost = true;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;
            BackColor = SystemColors.Info;
            Controls.Add(label);
            IsOn = true;
            CreateHandle();
        }

        /// <summary>
        /// Whether the note is switched on.
        /// </summary>
        public bool IsOn { get; private set; }

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        public void UpdateRecordingUIPositions(RECT rect)
        {
            panel = rect;
        }

        public void ShowToolTipUI(bool isShow)
        {
            IsOn = isShow;
            if (!isShow)
            {
                Hide();
            }
        }

        /// <summary>
        /// Shows the text under the object, moved left of the panel if it would cover it.
        /// </summary>
        public void ShowObject(string text, Rectangle objectBounds)
        {
            label.Text = text;
            Point location = new Point(objectBounds.Left, objectBounds.Bottom + 2);
            Rectangle note = new Rectangle(location, label.PreferredSize);
            Rectangle panelBounds = Rectangle.FromLTRB(panel.Left, panel.Top, panel.Right, panel.Bottom);
            if (note.IntersectsWith(panelBounds))
            {
                location.X = panelBounds.Left - note.Width - 2;
            }
            Location = location;
            if (IsOn)
            {
                Show();
            }
        }
    }
}
