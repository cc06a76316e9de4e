/*
 * Static helpers that answer modal WinForms windows the way a user would. Each Answer call
 * subscribes one Application.Idle handler. On the first idle tick where a visible open form
 * matches, the handler unsubscribes itself and runs the answer, so it must be set up before the
 * blocking ShowDialog. The message box, folder and file helpers match forms by runtime type name
 * and reach their private fields by reflection, and Raise calls a control's protected event
 * method.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;

namespace TA.Main.Tests
{
    /// <summary>
    /// Answers modal windows from Application.Idle, as a user would, and raises control events.
    /// </summary>
    internal static class Dialogs
    {
        public static void Answer(Func<Form, bool> match, Action<Form> answer)
        {
            EventHandler handler = null;
            handler = (sender, e) =>
            {
                // Only the first visible matching form is answered; a form not yet visible is
                // tried again on a later idle.
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Visible && match(f));
                if (form != null)
                {
                    Application.Idle -= handler;
                    answer(form);
                }
            };
            Application.Idle += handler;
        }

        public static void Answer<T>(Action<T> answer) where T : Form
        {
            // Wraps the typed answer in the general one, matching by type and casting before the
            // call.
            Answer(f => f is T, f => answer((T)f));
        }

        /// <summary>
        /// Answers the next message box with result and returns its text through text.
        /// </summary>
        public static void AnswerMessage(DialogResult result, Action<string> text)
        {
            Answer(f => f.GetType().Name == "MessageBoxForm", f =>
            {
                // The shown text is read from the form's private msgbox_text field, and setting
                // DialogResult closes the modal box with that result.
                text((string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f));
                f.DialogResult = result;
            });
        }

        /// <summary>
        /// Answers the next folder dialog with path (OK).
        /// </summary>
        public static void AnswerFolder(string path)
        {
            Answer(f => f.GetType().Name == "DialogForm", f =>
            {
                FolderBrowserDialog dialog = (FolderBrowserDialog)f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                // The path is written to the dialog's private selectedPath field, so SelectedPath
                // returns it once the dialog closes with OK.
                typeof(FolderBrowserDialog).GetField("selectedPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(dialog, path);
                f.DialogResult = DialogResult.OK;
            });
        }

        /// <summary>
        /// Answers the next file dialog with path (Open).
        /// </summary>
        public static void AnswerFile(string path)
        {
            Answer(f => f.GetType().Name == "DialogForm", f =>
            {
                object dialog = f.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).Text = path;
                ((Button)typeof(FileDialog).GetField("openSaveButton", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(dialog)).PerformClick();
            });
        }

        public static void Raise(Control control, string onEvent)
        {
            // onEvent names a non-public Control method taking one EventArgs, such as "OnClick";
            // it is called on the given control with EventArgs.Empty, so an override in a derived
            // control runs.
            typeof(Control).GetMethod(onEvent, BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(EventArgs) }, null)
                .Invoke(control, new object[] { EventArgs.Empty });
        }
    }
}
