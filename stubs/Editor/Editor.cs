// Stand-in for the task editor, the separate program (TAEditor.exe) the main window and the run
// suite editor start to edit a task. It opens the task named on its command line through the
// program's own task model and lists its commands in a window titled with the task's path; with
// no task it shows an empty list.
using Automation.Core.Shared.Enums;
using Automation.Core.TaskModel;
using Automation.Core.TaskModel.CommandModel;
using System;
using System.IO;
using System.Windows.Forms;

namespace TAEditor
{
    internal static class Editor
    {
        public const string TitleSuffix = " - Task Editor";

        [STAThread]
        public static int Main(string[] args)
        {
            string path = args.Length > 0 ? args[0] : string.Empty;
            Application.Run(CreateWindow(path));
            return 0;
        }

        public static Form CreateWindow(string path)
        {
            Form window = new Form { Text = (path.Length > 0 ? path : "Untitled") + TitleSuffix, Width = 600, Height = 400 };
            ListView commands = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            commands.Columns.Add("#", 40);
            commands.Columns.Add("Command", 250);
            commands.Columns.Add("Parameters", 280);
            if (path.Length > 0)
            {
                Task task = new Task(path, TaskOpenModes.Normal);
                if (task.LastErrorMessage.Length > 0)
                {
                    commands.Items.Add(new ListViewItem(new[] { string.Empty, task.LastErrorMessage, string.Empty }));
                }
                else
                {
                    int line = 0;
                    foreach (ICommand command in task.Commands)
                    {
                        line++;
                        commands.Items.Add(new ListViewItem(new[] { line.ToString(), command.Group + " " + command.Name,
                            string.Join(", ", command.Parameters.ConvertAll(p => p.Name + "=" + Convert.ToString(p.BaseValue.Value))) }));
                    }
                }
            }
            window.Controls.Add(commands);
            return window;
        }
    }
}
