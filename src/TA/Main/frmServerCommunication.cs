/*
 * Lists the product folder's task, task-list and report files on the left and the server's files
 * on the right, and moves the selected file from one side to the other through
 * Global.svrCommunication. The constructor builds the layout and then calls RefreshLists. Each
 * transfer handler calls the connection object and then RefreshLists, so both sides show the
 * result. The connection object must exist before the form is created, because the constructor
 * reads its user name and asks it for the server's files.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Automation.Common;

namespace TA.Main
{
    /// <summary>
    /// Exchanges the product's files with the product server: the tasks of the product's folder
    /// (the one the main window's tree shows) on the left, the server's files on the right, and
    /// buttons to send the selected local file and to fetch the selected server file.
    /// </summary>
    public class frmServerCommunication : Form
    {
        /// <summary>
        /// The kinds of file that are exchanged, as TaskListViewControl's filter.
        /// </summary>
        public const string FileFilter = "|" + EnvironmentVariables.EXT_TASKFILE + "|" + EnvironmentVariables.EXT_TASKLIST + "|" + EnvironmentVariables.EXT_REPORTFILE + "|";

        internal TaskListViewControl localList;
        internal ListView serverList;
        internal Button uploadButton;
        internal Button downloadButton;
        internal Button closeButton;

        public frmServerCommunication()
        {
            localList = new TaskListViewControl();
            serverList = new ListView();
            uploadButton = new Button();
            downloadButton = new Button();
            closeButton = new Button();
            // SuspendLayout and ResumeLayout(false) stop the form from laying itself out again
            // after each property set while the controls are placed.
            SuspendLayout();
            localList.Location = new Point(12, 12);
            localList.Size = new Size(330, 300);
            localList.Columns.Add("Name", 150);
            localList.Columns.Add("Type", 70);
            localList.Columns.Add("Modified", 110);
            serverList.Location = new Point(438, 12);
            serverList.Size = new Size(330, 300);
            serverList.View = View.Details;
            serverList.FullRowSelect = true;
            serverList.Columns.Add("On the server", 320);
            uploadButton.Location = new Point(350, 120);
            uploadButton.Size = new Size(80, 23);
            uploadButton.Text = "Send >>";
            uploadButton.Click += OnUploadClick;
            downloadButton.Location = new Point(350, 150);
            downloadButton.Size = new Size(80, 23);
            downloadButton.Text = "<< Fetch";
            downloadButton.Click += OnDownloadClick;
            // Setting a DialogResult on the button closes the form when it is shown as a dialog.
            // CancelButton makes Escape press it too.
            closeButton.DialogResult = DialogResult.Cancel;
            closeButton.Location = new Point(693, 322);
            closeButton.Size = new Size(75, 23);
            closeButton.Text = "Close";
            Controls.AddRange(new Control[] { localList, serverList, uploadButton, downloadButton, closeButton });
            CancelButton = closeButton;
            ClientSize = new Size(780, 357);
            StartPosition = FormStartPosition.CenterParent;
            Text = "Server Communication - " + Global.svrCommunication.UserName;
            ResumeLayout(false);
            // The server is asked for its files as soon as the form is built, before it is shown.
            RefreshLists();
        }

        /// <summary>
        /// Lists the local files and the server's files again.
        /// </summary>
        public void RefreshLists()
        {
            string folder = Path.Combine(Routines.GetApplicationPath(), Routines.GetProductName(false));
            if (Directory.Exists(folder))
            {
                // OnUploadClick joins each item's Tag with its Text to get the file to send, so
                // the items filled here must carry their folder in Tag.
                localList.FillServerCommListViewItems(folder, FileFilter);
            }
            // The list is emptied before it is filled again, so files that are no longer on the
            // server disappear from it.
            serverList.Items.Clear();
            foreach (string file in Global.svrCommunication.GetServerFiles())
            {
                serverList.Items.Add(file);
            }
        }

        private void OnUploadClick(object sender, EventArgs e)
        {
            // Only the first selected item is sent.
            if (localList.SelectedItems.Count > 0)
            {
                ListViewItem item = localList.SelectedItems[0];
                Global.svrCommunication.UploadFile(Path.Combine(item.Tag.ToString(), item.Text));
                RefreshLists();
            }
        }

        private void OnDownloadClick(object sender, EventArgs e)
        {
            if (serverList.SelectedItems.Count > 0)
            {
                // The item's text is the server's file name, passed back unchanged.
                Global.svrCommunication.DownloadFile(serverList.SelectedItems[0].Text);
                RefreshLists();
            }
        }
    }
}
