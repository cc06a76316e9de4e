using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Automation.Common;
using Automation.Core.CommonFiles.RunSuite;

namespace TA.AATMSIntegration.AAHPQCIntegration
{
    /// <summary>
    /// The HP QC panel of the run suite editor: it lists the server's domains, the projects of the
    /// chosen domain and their test sets, and links the suite (Runsuite, named RunSuiteLinkTo on
    /// the server) to a test set. The link is kept in the suite's TestSet as
    /// "domain/project/test set"; SaveHPQC(true) then tells the editor the suite has changed, to be
    /// saved. While linked, LstviewHPQC (in PnlLink) lists the suite's tests.
    /// </summary>
    public class HPQCViewer : UserControl
    {
        public delegate void HPQCSaveDelegate(bool isSaved);
        public delegate void HPQCCloseDelegate();

        public static event HPQCSaveDelegate SaveHPQC;
        public static event HPQCCloseDelegate CloseHPQCViewer;

        private const char TestSetSeparator = '/';

        /// <summary>
        /// The connection; the editor sets it, and each action here logs in and out again.
        /// </summary>
        public AAHPQCIntegration hpqc;

        public ComboBox cmbDomains;
        public ComboBox cmbProjects;
        public ComboBox cmbTestSets;
        public Button btnLink;
        public Button btnClose;
        public TextBox txtlinkedtovalue;
        public Panel PnlLink;
        public ListView LstviewHPQC;

        /// <summary>
        /// Set while the lists are filled by code, so filling them does not contact the server.
        /// </summary>
        private bool filling;
        private bool isVisible;

        public HPQCViewer()
        {
            Label lblTitle = new Label { Text = "HP Quality Center", Location = new Point(8, 8), AutoSize = true, Font = new Font(Font, FontStyle.Bold) };
            btnClose = new Button { Text = "x", Location = new Point(280, 4), Size = new Size(24, 22) };
            cmbDomains = new ComboBox { Location = new Point(80, 36), Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
            cmbProjects = new ComboBox { Location = new Point(80, 66), Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
            cmbTestSets = new ComboBox { Location = new Point(80, 96), Width = 220, DropDownStyle = ComboBoxStyle.DropDownList };
            btnLink = new Button { Text = "Link", Location = new Point(225, 126), Width = 75 };
            txtlinkedtovalue = new TextBox { Location = new Point(80, 158), Width = 220, ReadOnly = true };
            LstviewHPQC = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };
            LstviewHPQC.Columns.Add("Test", 180);
            LstviewHPQC.Columns.Add("Name", 100);
            PnlLink = new Panel { Location = new Point(8, 190), Size = new Size(292, 250), Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right, Visible = false };
            PnlLink.Controls.Add(LstviewHPQC);
            Controls.AddRange(new Control[] { lblTitle, btnClose,
                new Label { Text = "Domain", Location = new Point(8, 39), AutoSize = true }, cmbDomains,
                new Label { Text = "Project", Location = new Point(8, 69), AutoSize = true }, cmbProjects,
                new Label { Text = "Test set", Location = new Point(8, 99), AutoSize = true }, cmbTestSets, btnLink,
                new Label { Text = "Linked to", Location = new Point(8, 161), AutoSize = true }, txtlinkedtovalue, PnlLink });
            Size = new Size(311, 450);
            cmbDomains.SelectedIndexChanged += new EventHandler(cmbDomains_SelectedIndexChanged);
            cmbProjects.SelectedIndexChanged += new EventHandler(cmbProjects_SelectedIndexChanged);
            btnLink.Click += new EventHandler(btnLink_Click);
            btnClose.Click += new EventHandler(btnClose_Click);
        }

        /// <summary>
        /// The suite the panel links.
        /// </summary>
        public RunSuite Runsuite { get; set; }

        /// <summary>
        /// The name the linked suite has on the server; empty while the suite is untitled.
        /// </summary>
        public string RunSuiteLinkTo { get; set; }

        /// <summary>
        /// Whether the lists and the link can be used.
        /// </summary>
        public bool IsEnabled
        {
            get { return cmbDomains.Enabled; }
            set
            {
                cmbDomains.Enabled = value;
                cmbProjects.Enabled = value;
                cmbTestSets.Enabled = value;
            }
        }

        public bool IsLinkButtonEnabled
        {
            get { return btnLink.Enabled; }
            set { btnLink.Enabled = value; }
        }

        /// <summary>
        /// Whether the panel is open in the editor.
        /// </summary>
        public bool IsVisible
        {
            get { return isVisible; }
            set
            {
                isVisible = value;
                Visible = value;
            }
        }

        public void FillDomains(List<string> domains)
        {
            Fill(cmbDomains, domains);
        }

        public void Fillprojects(List<string> projects)
        {
            Fill(cmbProjects, projects);
            Fill(cmbTestSets, null);
        }

        /// <summary>
        /// Shows the suite's link: the test set it names is chosen in the lists, and the suite's
        /// tests are listed.
        /// </summary>
        public void SetHPQCData()
        {
            if (Runsuite == null || string.IsNullOrEmpty(Runsuite.TestSet))
            {
                return;
            }
            txtlinkedtovalue.Text = Runsuite.TestSet;
            string[] parts = Runsuite.TestSet.Split(TestSetSeparator);
            if (parts.Length == 3)
            {
                cmbDomains.SelectedItem = parts[0];
                cmbProjects.SelectedItem = parts[1];
                cmbTestSets.SelectedItem = parts[2];
            }
            ShowTests();
        }

        private void Fill(ComboBox combo, List<string> items)
        {
            filling = true;
            try
            {
                combo.DataSource = null;
                combo.Items.Clear();
                if (items != null)
                {
                    combo.Items.AddRange(items.ToArray());
                }
            }
            finally
            {
                filling = false;
            }
        }

        private void cmbDomains_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (filling || hpqc == null || cmbDomains.SelectedItem == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(hpqc.ValidateHPQCSettings()))
            {
                Fillprojects(hpqc.GetProjectList((string)cmbDomains.SelectedItem));
                hpqc.Disconnect();
            }
        }

        private void cmbProjects_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (filling || hpqc == null || cmbDomains.SelectedItem == null || cmbProjects.SelectedItem == null)
            {
                return;
            }
            if (string.IsNullOrEmpty(hpqc.ValidateHPQCSettings()))
            {
                Fill(cmbTestSets, hpqc.GetTestSetList((string)cmbDomains.SelectedItem, (string)cmbProjects.SelectedItem));
                hpqc.Disconnect();
            }
        }

        /// <summary>
        /// Links the saved suite to the chosen test set on the server and keeps the link in the
        /// suite.
        /// </summary>
        private void btnLink_Click(object sender, EventArgs e)
        {
            string message;
            if (Runsuite == null || string.IsNullOrEmpty(RunSuiteLinkTo))
            {
                message = "Save the run suite before linking it.";
            }
            else if (cmbDomains.SelectedItem == null || cmbProjects.SelectedItem == null || cmbTestSets.SelectedItem == null)
            {
                message = "Choose a domain, a project and a test set.";
            }
            else if (hpqc == null)
            {
                message = "HPQC not connected.";
            }
            else
            {
                message = hpqc.ValidateHPQCSettings();
                if (string.IsNullOrEmpty(message))
                {
                    message = hpqc.LinkTestSet((string)cmbDomains.SelectedItem, (string)cmbProjects.SelectedItem, (string)cmbTestSets.SelectedItem, RunSuiteLinkTo);
                    hpqc.Disconnect();
                }
            }
            if (!string.IsNullOrEmpty(message))
            {
                MessageBox.Show(this, message, Routines.GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Runsuite.TestSet = string.Join(TestSetSeparator.ToString(), (string)cmbDomains.SelectedItem, (string)cmbProjects.SelectedItem, (string)cmbTestSets.SelectedItem);
            txtlinkedtovalue.Text = Runsuite.TestSet;
            ShowTests();
            if (SaveHPQC != null)
            {
                SaveHPQC(true);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            if (CloseHPQCViewer != null)
            {
                CloseHPQCViewer();
            }
        }

        /// <summary>
        /// Lists the suite's tests by their path under the application data folder and name, as
        /// the suite adds them.
        /// </summary>
        private void ShowTests()
        {
            LstviewHPQC.Items.Clear();
            foreach (TestInfo test in Runsuite.TestFiles)
            {
                string path = Routines.ConvertToRelativePath(test.TestFilePath);
                ListViewItem item = new ListViewItem(path);
                item.Name = path;
                item.SubItems.Add(string.IsNullOrEmpty(test.TestName) ? "None" : test.TestName);
                LstviewHPQC.Items.Add(item);
            }
            PnlLink.Visible = LstviewHPQC.Items.Count > 0;
        }
    }
}
