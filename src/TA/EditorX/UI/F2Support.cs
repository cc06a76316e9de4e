using Automation.Core.SystemVariables;
using Automation.Core.TaskModel.CommandModel;
using Automation.Core.TaskModel.VariableModel;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TA.EditorX.UI
{
    /// <summary>
    /// Lets the user put a variable ($name$) into a command's input: lists of the variables a
    /// command's task has, and the picker that F2 opens on an input.
    /// </summary>
    public static class F2Support
    {
        /// <summary>
        /// Fills the combo with the names ($name$) of the task's variables: value variables of the
        /// given types (comma separated; empty means any) when includeValues, list variables when
        /// includeLists, system variables when includeSystem. Names are sorted when sorted; an
        /// empty first entry is added when addEmptyItem.
        /// </summary>
        public static void FillVariableCombo(ICommand command, ComboBox combo, string types, bool includeLists, bool includeSystem,
            bool includeValues, bool twoDimensionalOnly, bool sorted, bool addEmptyItem)
        {
            List<string> names = VariableNames(command, types, includeValues, includeLists, includeSystem, twoDimensionalOnly);
            if (sorted)
            {
                names.Sort(StringComparer.OrdinalIgnoreCase);
            }
            combo.DataSource = null;
            combo.Items.Clear();
            if (addEmptyItem)
            {
                combo.Items.Add(string.Empty);
            }
            foreach (string name in names)
            {
                combo.Items.Add(name);
            }
        }

        /// <summary>
        /// Opens the variable picker for the input control; the chosen $name$ replaces the
        /// control's text, or is put in at the caret when insertAtCaret.
        /// </summary>
        public static void ShowVaribleSelector(Control control, ICommand command, bool includeValues, bool includeLists, bool includeSystem,
            bool insertAtCaret, bool numbersOnly, bool twoDimensionalOnly, bool sorted)
        {
            List<string> names = VariableNames(command, numbersOnly ? "Number" : string.Empty, includeValues, includeLists, includeSystem, twoDimensionalOnly);
            if (sorted)
            {
                names.Sort(StringComparer.OrdinalIgnoreCase);
            }
            using (Form picker = new Form())
            {
                ListBox list = new ListBox { Dock = DockStyle.Fill };
                list.Items.AddRange(names.ToArray());
                Button ok = new Button { Text = "OK", Dock = DockStyle.Bottom, DialogResult = DialogResult.OK };
                picker.Text = "Variables";
                picker.ClientSize = new Size(240, 260);
                picker.StartPosition = FormStartPosition.CenterParent;
                picker.TopMost = true;
                picker.Controls.Add(list);
                picker.Controls.Add(ok);
                picker.AcceptButton = ok;
                list.DoubleClick += (sender, e) => picker.DialogResult = DialogResult.OK;
                if (picker.ShowDialog() != DialogResult.OK || list.SelectedItem == null)
                {
                    return;
                }
                string chosen = list.SelectedItem.ToString();
                TextBox textBox = control as TextBox;
                if (insertAtCaret && textBox != null)
                {
                    textBox.SelectedText = chosen;
                }
                else
                {
                    control.Text = chosen;
                }
            }
        }

        /// <summary>
        /// True when the command's task has a variable of that name ($name$).
        /// </summary>
        public static bool IsValidVariable(string name, ICommand command)
        {
            return command != null && command.ParentTask != null && command.ParentTask.Variables[name] != null;
        }

        private static List<string> VariableNames(ICommand command, string types, bool includeValues, bool includeLists, bool includeSystem,
            bool twoDimensionalOnly)
        {
            List<string> names = new List<string>();
            string[] typeNames = (types ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Trim()).ToArray();
            if (command != null && command.ParentTask != null)
            {
                foreach (Variable variable in command.ParentTask.Variables)
                {
                    bool wanted = variable.IsList
                        ? includeLists && (!twoDimensionalOnly || variable.ArrayOption == Variable.ArrayOptions.Double)
                        : includeValues;
                    if (wanted && (typeNames.Length == 0 || typeNames.Contains(variable.Type.ToString())))
                    {
                        names.Add(variable.Name);
                    }
                }
            }
            if (includeSystem)
            {
                names.AddRange(Manager.Categories.SelectMany(c => c.Variables).Select(v => v.Name));
            }
            return names;
        }

        /// <summary>
        /// The picture scaled down (never up) to fit the size, keeping its proportions, centred on
        /// a bitmap of exactly that size.
        /// </summary>
        public static System.Drawing.Bitmap GetThumbnailImg(System.Drawing.Size size, System.Drawing.Bitmap image)
        {
            System.Drawing.Bitmap thumbnail = new System.Drawing.Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            double scale = Math.Min(1.0, Math.Min((double)size.Width / image.Width, (double)size.Height / image.Height));
            int width = Math.Max(1, (int)(image.Width * scale));
            int height = Math.Max(1, (int)(image.Height * scale));
            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(thumbnail))
            {
                graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, (size.Width - width) / 2, (size.Height - height) / 2, width, height);
            }
            return thumbnail;
        }

        /// <summary>
        /// F1 opens the help of the window the key was pressed in.
        /// </summary>
        public static void ShowHelpOnKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F1)
            {
                Automation.Common.Routines.ShowHelp(Automation.Common._HelpStringKey.h_TestLogViewer, false);
            }
        }
    }
}
