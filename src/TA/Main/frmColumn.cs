using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace TA.Main
{
    /// <summary>
    /// The column chooser of the task list: every column the list can show, the shown ones ticked
    /// in their order. OK writes the ticked columns to the settings (keeping the widths they have)
    /// and sets BtnCancelFlag, so the caller reloads the list's columns.
    /// </summary>
    public class frmColumn : Form
    {
        internal CheckedListBox columnsListBox;
        internal Button okButton;
        internal Button cancelButton;
        private readonly List<string> columns;

        /// <summary>
        /// columns: the shown columns, "name|width@description$position" each.
        /// </summary>
        public frmColumn(List<string> columns)
        {
            this.columns = columns;
            InitializeComponent();
            List<string> shown = new List<string>();
            foreach (string spec in columns)
            {
                shown.Add(NameOf(spec));
            }
            foreach (string name in shown)
            {
                this.columnsListBox.Items.Add(name, true);
            }
            foreach (string name in LanguageInfoCollector.AllColumns)
            {
                if (!shown.Contains(name))
                {
                    this.columnsListBox.Items.Add(name, false);
                }
            }
        }

        /// <summary>
        /// True once OK wrote the chosen columns; false when the chooser was cancelled.
        /// </summary>
        public bool BtnCancelFlag { get; private set; }

        private void InitializeComponent()
        {
            this.Text = "Choose Columns";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ClientSize = new Size(260, 330);
            this.columnsListBox = new CheckedListBox { Location = new Point(10, 10), Size = new Size(240, 270), CheckOnClick = true };
            this.okButton = new Button { Text = "OK", Location = new Point(94, 292), Size = new Size(75, 25) };
            this.cancelButton = new Button { Text = "Cancel", Location = new Point(175, 292), Size = new Size(75, 25), DialogResult = DialogResult.Cancel };
            this.okButton.Click += new EventHandler(this.OnOkClick);
            this.Controls.AddRange(new Control[] { this.columnsListBox, this.okButton, this.cancelButton });
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
        }

        private static string NameOf(string spec)
        {
            int pipe = spec.IndexOf('|');
            return pipe < 0 ? spec : spec.Substring(0, pipe);
        }

        /// <summary>
        /// Writes the ticked columns in their order: a column shown before keeps its width and
        /// description, a new one gets the list's default width.
        /// </summary>
        private void OnOkClick(object sender, EventArgs e)
        {
            List<string> chosen = new List<string>();
            foreach (object item in this.columnsListBox.CheckedItems)
            {
                string name = item.ToString();
                string spec = this.columns.Find(c => NameOf(c) == name);
                string widthAndDescription = "150@";
                if (spec != null)
                {
                    widthAndDescription = spec.Substring(spec.IndexOf('|') + 1);
                    if (widthAndDescription.Contains("$"))
                    {
                        widthAndDescription = widthAndDescription.Substring(0, widthAndDescription.LastIndexOf('$'));
                    }
                }
                chosen.Add(name + "|" + widthAndDescription + "$" + (chosen.Count + 1));
            }
            new DisplayColumns().AddColumnSetting(chosen);
            this.BtnCancelFlag = true;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
