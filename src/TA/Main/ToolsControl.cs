/*
 * Shows one rounded panel with a clickable caption and runs the tool named by that caption when
 * the panel or the label is clicked. Both click handlers lead to HandleToolClick, which compares
 * the label text with fixed captions and calls the matching handler. Some handlers open dialogs
 * directly, after an online check or login where needed, while others only raise
 * OnToolsControlClicked with a Tools value for the hosting form to act on. The host sets Caption
 * to choose the tool; any text that matches no case, including the default "Tools", makes a click
 * do nothing.
 */
namespace TA.Main
{
    using Automation.Common;
    using Orchestration;
    using ReportRegistry;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using TA.CustomControls;
    using Workflow;

    /// <summary>
    /// Summary description for ToolsControl.
    /// </summary>
    public class ToolsControl : UserControl
    {
        #region Fields (4)

        private IContainer components;
        
        /// <summary>
        /// Caption label; its text both shows the tool name and selects which handler a click runs.
        /// </summary>
        AALabel lblApplications;
        
        /// <summary>
        /// Transparent area over the rounded panel that takes clicks outside the label.
        /// </summary>
        Panel pnlToggler;
        
        AAPanel panel11;
        #endregion Fields

        #region Enumerations (2)

        /// <summary>
        /// Names of Tools Control Buttons
        /// </summary>
        public enum Tools
        {
            /// <summary>
            /// These values are passed to OnToolsControlClicked so the host can tell which tool was
            /// chosen.
            /// </summary>
            ServerCommunication = 0,
            ReportDesigner = 1,
            DeploymentManager = 2,
            WorkflowDesigner = 3,
            Orchestradesigner = 4,
            TriggerManager = 5,
            ScheduleManager = 6,
            AvatarRepository = 7
        }

        #endregion Enumerations

        /// <summary>
        /// Class Constructor
        /// </summary>
        public ToolsControl()
        {
            InitializeComponent();
        }
        #region Delegates (1)

        /// <summary>
        /// Signature of OnToolsControlClicked; the argument names the tool whose action the host
        /// should carry out.
        /// </summary>
        public delegate void OnToolsControlClickedHandler(Tools tool);

        #endregion Delegates

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #endregion Dispose

        #region Initialize Component (OPTIONAL CODE)

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            lblApplications = new AALabel();
            panel11 = new TA.CustomControls.AAPanel();
            pnlToggler = new System.Windows.Forms.Panel();
            panel11.SuspendLayout();
            pnlToggler.SuspendLayout();
            SuspendLayout();
            //
            // panel11
            //
            panel11.BackColor = System.Drawing.Color.FromArgb(
                (System.Byte)(210),
                (System.Byte)(210),
                (System.Byte)(190));
            panel11.Controls.Add(pnlToggler);
            panel11.Dock = System.Windows.Forms.DockStyle.Fill;
            panel11.Font = new System.Drawing.Font(
                System.Drawing.FontFamily.GenericSansSerif,
                8.25F,
                System.Drawing.FontStyle.Regular,
                System.Drawing.GraphicsUnit.Point,
                ((System.Byte)(0)));
            panel11.InnerPanelColor = System.Drawing.Color.FromArgb(
                (System.Byte)(238),
                (System.Byte)(238),
                (System.Byte)(230));
            panel11.IsRoundedPanel = true;
            panel11.Location = new System.Drawing.Point(0, 2);
            panel11.Name = "panel11";
            panel11.OuterBorderColor = System.Drawing.Color.FromArgb(
                (System.Byte)(190),
                (System.Byte)(190),
                (System.Byte)(160));
            panel11.Size = new System.Drawing.Size(259, 41);
            panel11.TabIndex = 0;
            panel11.XPosition = 3;
            panel11.YPosition = 3;
            //
            // pnlToggler
            //
            pnlToggler.Anchor = (
                (AnchorStyles)
                ((AnchorStyles.Top | AnchorStyles.Bottom)
                | AnchorStyles.Left)
                | AnchorStyles.Right);
            pnlToggler.BackColor = System.Drawing.Color.Transparent;
            pnlToggler.Controls.Add(lblApplications);
            pnlToggler.Cursor = Cursors.Hand;
            pnlToggler.Location = new System.Drawing.Point(12, 7);
            pnlToggler.Name = "pnlToggler";
            pnlToggler.Size = new System.Drawing.Size(235, 27);
            pnlToggler.TabIndex = 38;
            pnlToggler.Click += new EventHandler(pnlToggler_Click);
            //
            // lblApplications
            //
            lblApplications.AutoSize = true;
            lblApplications.BackColor = System.Drawing.Color.FromArgb(
                (System.Byte)(238),
                (System.Byte)(238),
                (System.Byte)(230));
            lblApplications.Cursor = Cursors.Hand;
            lblApplications.DoNotChangeFont = true;
            lblApplications.Font = new System.Drawing.Font(
                "Tahoma", 
                9.75F, 
                System.Drawing.FontStyle.Bold, 
                System.Drawing.GraphicsUnit.Point, 
                ((System.Byte)(0)));
            lblApplications.ForeColor = System.Drawing.Color.FromArgb(
                (System.Byte)(100),
                (System.Byte)(50),
                (System.Byte)(0));
            lblApplications.Location = new System.Drawing.Point(3, 5);
            lblApplications.Name = "lblApplications";
            lblApplications.Size = new System.Drawing.Size(54, 16);
            lblApplications.TabIndex = 37;
            lblApplications.Text = "Tools";
            lblApplications.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            lblApplications.Click += new EventHandler(lblToolsControl_Click);
            //
            // ToolsControl
            //
            AutoScaleMode = AutoScaleMode.None;
            BackColor = System.Drawing.Color.FromArgb(
                (System.Byte)(210),
                (System.Byte)(210),
                (System.Byte)(190));
            Controls.Add(panel11);
            Font = new System.Drawing.Font(
                "Tahoma", 
                9F, 
                System.Drawing.FontStyle.Regular, 
                System.Drawing.GraphicsUnit.Point, 
                ((System.Byte)(0)));
            Name = "ToolsControl";
            Padding = new System.Windows.Forms.Padding(0, 2, 0, 0);
            Size = new System.Drawing.Size(259, 43);
            panel11.ResumeLayout(false);
            pnlToggler.ResumeLayout(false);
            pnlToggler.PerformLayout();
            ResumeLayout(false);
        }

        #endregion Initialize Component

        #region Properties (1)

        /// <summary>
        /// Setting this changes behaviour, not just display: HandleToolClick matches the exact,
        /// case-sensitive text, e.g. "Trigger Manager" raises the event with Tools.TriggerManager.
        /// </summary>
        public string Caption
        {
            get
            {
                return this.lblApplications.Text;
            }
            set
            {
                this.lblApplications.Text = value;
            }
        }

        #endregion Properties

        #region Events (1)

        /// <summary>
        /// Raised by the handlers that leave the work to the host; each raise checks for null
        /// first, so with no subscriber those tools do nothing.
        /// </summary>
        public event ToolsControl.OnToolsControlClickedHandler OnToolsControlClicked;

        #endregion Events

        #region Methods (19)

        // Private Methods (9) 

        /// <summary>
        /// User clicks a Tool Button or text
        /// </summary>
        private void HandleToolClick()
        {
            // Matching is by exact string; "Avatar Properties" raises Tools.AvatarRepository, and
            // "Report Manager" opens the report designer without raising the event.
            switch (this.lblApplications.Text)
            {
                case "Server Communication":
                    HandleServerCommunication();
                    break;

                case "Report Manager":
                    HandleReportManager();
                    break;

                case "Deployment Manager":
                    HandleDeploymentManager();
                    break;

                case "Workflow Designer":
                    HandleWorkflow();
                    break;
                case "Orchestra":
                    HandleOrchestradesigner();
                    break;
                case "Trigger Manager":
                    HandleTriggerManager();
                    break;

                case "Schedule Manager":
                    HandleScheduleManager();
                    break;
                case "Avatar Properties":
                    OnToolsControlClickedTool();
                    break;
            }
        }

        /// <summary>
        /// Handled click on Deployment Manager Tool
        /// </summary>
        public void HandleDeploymentManager()
        {
            try
            {
                // When offline, a login dialog runs first, and the tool goes on only if the dialog
                // returned OK and the global state is online afterwards.
                if (!Global.IsOnline)
                {
                    frmSMLogin frm = new frmSMLogin();
                    frm.ShowDialog();
                    if ((frm.DialogResult == DialogResult.OK) && Global.IsOnline)
                    {
                        //  We need this event to change tasks when user Logged In.
                        if (this.OnToolsControlClicked != null)
                        {
                            // The event fires only on this just-logged-in path; when already
                            // online the dialog opens without raising it.
                            this.OnToolsControlClicked(Tools.DeploymentManager);
                        }

                        frmServerCommunication dlg = new frmServerCommunication();
                        dlg.ShowDialog();
                    }
                }
                else
                {
                    frmServerCommunication dlg = new frmServerCommunication();
                    dlg.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Errors from the login or the dialog are logged and not rethrown.
                Log.Write(Log.Modules.HelperClasses, Log.LogTypes.Error, "ToolsControl.HandleDeploymentManager()", string.Empty, ex);
            }
        }

        public void HandleWorkflow()
        {
            try
            {
                // Function to open new workflow designer.
                ArchiveOpenHandler.ShowWorkflowDesinger();
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.HelperClasses, Log.LogTypes.Error, "ToolsControl.HandleWorkflow()", string.Empty, ex);
            }
        }

        public void HandleOrchestradesigner()
        {
            try
            {
                FileOpenHandler.ShowOrchestraDesigner();
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.HelperClasses, Log.LogTypes.Error, "ToolsControl.HandleOrchestradesigner()", string.Empty, ex);
            }
        }

        /// <summary>
        /// Handled click on Server Communication Tool
        /// </summary>
        public void HandleServerCommunication()
        {
            try
            {
                // Offline users go through the login process and online users through a client
                // validity check; if either fails the method returns with no dialog and no event.
                if (!Global.IsOnline)
                {
                    if (!Global.svrCommunication.ProcessUserLogin(false))
                    {
                        return;
                    }
                }
                else
                {
                    if (!Global.svrCommunication.IsValidClient(null, ServerCommunication.CommunicationOperartion.None, true))
                    {
                        return;
                    }
                }

                //  We need this event to change tasks when user Logged In.
                if (this.OnToolsControlClicked != null)
                {
                    // Unlike HandleDeploymentManager, the event is raised on both the online and
                    // the offline path once the checks pass.
                    this.OnToolsControlClicked(Tools.ServerCommunication);
                }

                frmServerCommunication dlg = new frmServerCommunication();
                dlg.ShowDialog();
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.HelperClasses, Log.LogTypes.Error, "ToolsControl.HandleServerCommunication()", string.Empty, ex);
            }
        }

        /// <summary>
        /// Handled click on Trigger Manager Tool
        /// </summary>
        public void HandleTriggerManager()
        {
            if (this.OnToolsControlClicked != null)
            {
                // Only raises the event; opening the manager is left to the subscribers.
                this.OnToolsControlClicked(Tools.TriggerManager);
            }
        }

        /// <summary>
        /// Handled click on Schedule Manager Tool
        /// </summary>
        public void HandleScheduleManager()
        {
            if (this.OnToolsControlClicked != null)
            {
                this.OnToolsControlClicked(Tools.ScheduleManager);
            }
        }

        /// <summary>
        /// Handle Report Manager request.
        /// </summary>
        public void HandleReportManager()
        {
            // Has no try/catch, so an exception from opening the designer reaches the click
            // handler that called it.
            DocumentOpener.OpenReportDesigner("", false, false);
        }

        /// <summary>
        /// pnlToggler Click method.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void pnlToggler_Click(object sender, EventArgs e)
        {
            // Panel and label both call HandleToolClick, so a click anywhere on the control acts
            // the same.
            HandleToolClick();
        }

        private void OnToolsControlClickedTool()
        {            
            if (OnToolsControlClicked != null)
            {
                OnToolsControlClicked(Tools.AvatarRepository);
            }
        }
        #endregion Methods

        private void lblToolsControl_Click(object sender, EventArgs e)
        {
            HandleToolClick();
        }

    }
}
