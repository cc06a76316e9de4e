/*
 * Supplies the option handlers of PropertiesControl. They build a browser-type setting string from
 * a colon-separated list, enable or clear a group of three child option checkboxes, and save the
 * general tab only while its radio button is selected. They also warn when the current task file
 * is marked as a hybrid smart recorder, and release the control's components. The enable and clear
 * handlers share SetOptionsEnabled.
 */
namespace TA.Main
{
    using System;
    using System.Windows.Forms;
    using RadioButton = System.Windows.Forms.RadioButton;
    using CheckBox = TA.CustomControls.AACheckBox;
    using Automation.Common;
    using System.IO;
    using Label = System.Windows.Forms.Label;
    using ComboBox = System.Windows.Forms.ComboBox;


    public partial class PropertiesControl : UserControl
    {
        /// <summary>
        /// A flag of 0 returns the BrowserTypeC key with "=null". Otherwise each non-empty
        /// colon-separated token is parsed by name as a Routines.BrowserType and mapped to its
        /// string value, with commas between. Enum.Parse throws on a name the enum lacks.
        /// </summary>
        private string FormatBrowserTypes(string element, int flag)
        {
            Automation.Common.SystemLog.LogXml _logObj = new Automation.Common.SystemLog.LogXml();

            string str;
            str = string.Empty;

            if (flag == 0)
                return _logObj.BrowserTypeC + "=null";
            else
            {
                string[] arr = element.Split(':');
                str = _logObj.BrowserTypeC + "=";
                for (int i = 0; i < arr.Length; i++)
                {
                    if (!string.IsNullOrEmpty(arr[i]))
                    {
                        if (i < arr.Length && i > 0)
                        {
                            str += ",";
                        }
                        str = str + "" + StringEnum.GetStringValue((Routines.BrowserType)Enum.Parse(typeof(Routines.BrowserType), arr[i]));
                    }

                }
                // A single token gets a trailing comma, so "X" becomes key "=" plus value of X
                // plus ",". Two or more tokens get nothing extra.
                if (arr.Length > 1)
                {
                    str += "";
                }
                else
                {
                    str += ",";
                }
            }
            return str;
        }


        #region Event Handlers

        /// <summary>
        /// handles help button
        /// </summary>
        /// <param name="sender">object sender</param>
        /// <param name="e">event args</param>
        private void HelpButtonClick(object sender, System.EventArgs e)
        {
            Routines.ShowHelp(5315, false);
        }

        private void SetOptionsEnabled(bool enabled)
        {
            this.ChildOptionCheckBox3.Enabled = this.ChildOptionCheckBox2.Enabled = this.ChildOptionCheckBox1.Enabled = enabled;
        }

        private void EnableOptionsClick(object sender, System.EventArgs e)
        {
            this.SetOptionsEnabled(true);
        }

        private void ClearOptionsClick(object sender, System.EventArgs e)
        {
            // The boxes are unchecked before they are disabled, so disabled options never stay
            // checked.
            this.ChildOptionCheckBox3.Checked = this.ChildOptionCheckBox2.Checked = this.ChildOptionCheckBox1.Checked = false;
            this.SetOptionsEnabled(false);
        }

        /// <summary>
        /// Saves the general tab when it is selected
        /// </summary>
        private void SaveIfGeneralTab()
        {
            if (GeneralTabRadio.Checked)
            {
                Savegeneraltab();
            }
        }
        #endregion

        private void ValidateTaskFile(object sender, EventArgs e)
        {
            // The extension comparison is an ordinal, case-sensitive match. Files with any other
            // extension are not loaded.
            if (Path.GetExtension(_taskFilePath).Equals(EnvironmentVariables.EXT_TASKFILE))
            {
                TaskFile.LoadFile(_taskFilePath);
                // The flag is held as a string. The emptiness check comes first because
                // Convert.ToBoolean throws on text other than true or false.
                if (!string.IsNullOrEmpty(TaskFile.IsHybridSmartRecorder) && Convert.ToBoolean(TaskFile.IsHybridSmartRecorder))
                {
                    TA.Main.TestLogViewer.ToolTipForm form = new TA.Main.TestLogViewer.ToolTipForm(this.msg_HybridCbs);
                    form.ShowWarning = true;
                    // ShowDialog is modal and blocks until the warning is closed.
                    form.ShowDialog();
                }
            }
        }

        #region Cleanup

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are disposed only on an explicit Dispose call, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion
    }
}
