/*
 * Loads and saves the tool's option groups through ProductConfiguration. Each group is held in a
 * public struct field that a caller edits between a load and a save. GetOptionsFromSettings fills
 * every struct by reading keyed values with a default for each key, and it decrypts the stored
 * passwords. SetOptionsToSettings writes the groups back, encrypting passwords first, and for most
 * groups it writes only when that group's isChanged flag is set. Java installations are also kept
 * as Path/Bit entries in an XML file in the application folder: FillJavaSettings shows them in a
 * ListView, SetJavaSettings appends to them and DeleteJavaSetting prunes them. The get and set
 * helpers log a failure and rethrow it, so one failing group stops the rest of the load or save
 * sequence.
 */
using System;
using System.Windows.Forms;
using Automation.Common.Security;
using Automation.Common;
using Automation.Common.Configuration;
using System.IO;
using System.Xml;

namespace TA.Main
{
    /// <summary>
    /// AAoptions is used to store the settings after retrieiving them from the configuration file or assign default settings and save settings file.
    /// </summary>
    public class AAoptions
    {
        /// <summary>
        /// Represents the hot key id of dynamic hot key for Start Recording in interop technology
        /// </summary>
        public static int StartRecordingHotKeyID = 0;

        /// <summary>
        /// Each option group is a struct stored directly in a field. Callers must change its
        /// members through the field, for example options._optView.isChanged = true. Editing a copy
        /// taken into a local variable leaves this object unchanged, and SetOptionsToSettings then
        /// sees the old values and flags.
        /// </summary>
        public ROI _optROI;
        /// <summary>
        /// Filled by GetEmailSettings with the password already decrypted. SetEmailSettings writes
        /// it back only when its isChanged flag is true.
        /// </summary>
        public EmailSettings _optEmailSettings;
        /// <summary>
        /// Holds the three hotkey names as text. Its struct has no isChanged flag, so every save
        /// rewrites all three.
        /// </summary>
        public Hotkey _optHotkey;
        /// <summary>
        /// Written by SetViewSettings only when isChanged is true.
        /// </summary>
        public View _optView;
        /// <summary>
        /// Holds the recording options as "True"/"False" strings plus a path and a recorder value.
        /// Written only when isChanged is true.
        /// </summary>
        public AdvancedSettings _optAdvanceSettings;
        /// <summary>
        /// Holds the notification addresses, subject and HTML body. SetEmailNotificationSettings
        /// writes every member on each save without consulting isChanged.
        /// </summary>
        public EmailNotification _optEmailNotification;
        /// <summary>
        /// Filled with a decrypted password by GetAutoLogoSettings. It is re-encrypted on save only
        /// when isChanged is true.
        /// </summary>
        public AutoLogin _optAutoLogin;
        /// <summary>
        /// Loaded in GetOptionsFromSettings with defaults taken from Settings.ReadServerSettings.
        /// Saved inline in SetOptionsToSettings when isChanged is true.
        /// </summary>
        public ServerSettings _optServerSettings;
        /// <summary>
        /// Written in full on every save by SetRuntimeSettings, whatever its isChanged value.
        /// </summary>
        public RuntimeSettings _optRuntimeSettings;
        /// <summary>
        /// Password is decrypted on load and encrypted on save, and it is written only when
        /// isChanged is true.
        /// </summary>
        public TestManagementSettings _optTestMgmtSettings;
        /// <summary>
        /// Same password handling as the test management group, stored under its own subkey.
        /// </summary>
        public IssueManagementSettings _optIssueMgmtSettings;
        /// <summary>
        /// Mirrors the last Java path and bitness saved to the configuration. The full list of Java
        /// entries lives in the XML file instead.
        /// </summary>
        public JavaSettings _optJavaSettings;
        /// <summary>
        /// HTML default for the notification body, used only when no body template is stored. It
        /// has one header row and one row of empty cells whose ids are col1, total, pass, fail,
        /// incomplete and error.
        /// </summary>
        public readonly string defaultMsgBody = "Hi,Test Automation Execution Status:<br>" +
                                                        "<table border=\"1\" cellpadding=\"0\" cellspacing=\"0\" width=\"100%\" id=\"mailResult\">" +
                                                        "<tr>" +
                                                            "<td rowspan=\"2\">S.No</td>" +
                                                            "<td rowspan=\"2\">Project name</td>" +
                                                            "<td rowspan=\"2\">Task name</td>" +
                                                            "<td colspan=\"1\">Date and Time</td>" +
                                                            "<td colspan=\"5\">Status</td>" +
                                                        "</tr>" +
                                                        "<tr>" +
                                                            "<td id=\"col1\"></td>" +
                                                            "<td id=\"total\" colspan=\"1\"></td>" +
                                                            "<td id=\"pass\" colspan=\"1\"></td>" +
                                                            "<td id=\"fail\" colspan=\"1\"></td>" +
                                                            "<td id=\"incomplete\" colspan=\"1\"></td>" +
                                                            "<td id=\"error\" colspan=\"1\"></td>" +
                                                        "</tr>" +
                                                    "</table>";

        /// <summary>
        /// This method is used to get the options/settings from the configuration file.
        /// </summary>
        public void GetOptionsFromSettings()
        {
            // This read sits outside any try block, so a failure here propagates without being
            // logged and no later group is loaded. "Red" is passed as the default value.
            this._optROI.val_aaOpt_ROIVal = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ROIKEY, AAOptionEnums.ROIVal.ToString(), "Red");

            //Loading server list
            string[] _servers = Settings.ReadServerSettings();
            // ReadServerSettings runs on every load, even when a stored value exists, because the
            // default arguments are evaluated before GetValue is called. The returned array must
            // have at least two entries: index 0 is the default address and index 1 the default
            // port, and a shorter array throws IndexOutOfRangeException.
            this._optServerSettings.val_aaOpt_ServerSettings_IPAddress = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.SERVERSETTINGS, AAOptionEnums.IPAddress.ToString(), _servers[0]);
            this._optServerSettings.val_aaOpt_ServerSettings_Port = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.SERVERSETTINGS, AAOptionEnums.ServerPort.ToString(), _servers[1]);

            // The groups load one after another. Because each helper rethrows, an error in one
            // leaves every later struct as it was, which on a fresh instance means null strings.
            GetAdvanceSettings();
            GetEmailSettings();
            GetEmailNotificationSettings();
            GetHotkeySettings();
            GetAutoLogoSettings();
            GetAdvanceSettings();
            GetViewSettings();
            GetRuntimeSettings();

            //Get Global Values for TestManagement Settings
            GetTestManagementSettings();

            //Get Global Values for IssueManagement Settings
            GetIssueManagementSettings();

            //Get Global Values for Java Settings
            GetJavaSettings();
        }

        /// <summary>
        /// This method is used to set the user defined options/settings to the configuration file.
        /// </summary>
        public void SetOptionsToSettings()
        {
            // ROI is written only when the caller flagged it as changed, so an untouched value
            // keeps whatever is already stored.
            if (this._optROI.isChanged)
            {
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ROIKEY, AAOptionEnums.ROIVal.ToString(), _optROI.val_aaOpt_ROIVal);
            }

            // Advanced, auto-login, email and view are written only when their isChanged flag is
            // true. Notification and hotkey values are always written. A failure in any call skips
            // every later group.
            SetAdvanceSettings();
            SetAutoLogoSettings();
            SetEmailNotificationSettings();
            SetEmailSettings();
            SetHotkeySettings();
            SetViewSettings();

            // Address and port are written as a pair, so the flag must be set even when only one
            // of them was edited.
            if(this._optServerSettings.isChanged)
            {
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.SERVERSETTINGS, AAOptionEnums.IPAddress.ToString(), this._optServerSettings.val_aaOpt_ServerSettings_IPAddress);
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.SERVERSETTINGS, AAOptionEnums.ServerPort.ToString(), this._optServerSettings.val_aaOpt_ServerSettings_Port);
            }
            // Runtime values are written on every save, regardless of the flag.
            SetRuntimeSettings();

            //Set Global Values for TestManagement Settings
            SetTestManagementSettings();

            //Set Global Values for IssueManagement Settings
            SetIssueManagementSettings();

            //Set Global Java Settings
            SetJavaSettings();
        }

        /// <summary>
        /// This method used to get the Advance settings values from registry
        /// </summary>
        private void GetAdvanceSettings()
        {
            // Every value is kept as a string, including the booleans ("True"/"False") and the
            // recorder value, whose default is "0". Callers parse them as needed.
            try
            {
                this._optAdvanceSettings.val_aaOpt_Advanced_RecordMouseMove = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.RecordMouseMove.ToString(), "False");
                this._optAdvanceSettings.val_aaOpt_Advanced_RecordMouseClicks = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.RecordMouseClicks.ToString(), "True");
                this._optAdvanceSettings.val_aaOpt_Advanced_RecordKeystrokes = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.RecordKeystrokes.ToString(), "True");
                this._optAdvanceSettings.val_aaOpt_Advanced_CaptureScreenShotRecord = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.CaptureScreenShotRecord.ToString(), "False");
                this._optAdvanceSettings.val_aaOpt_Advanced_EditOnDoubleClick = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.EditOnDoubleClick.ToString(), "False");
                this._optAdvanceSettings.val_aaOpt_Advanced_EnableLogging = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.EnableLogging.ToString(), "False");
                // The default is computed from the application path on each load, so an unset
                // value follows wherever the program currently runs from.
                this._optAdvanceSettings.val_aaOpt_Advanced_ApplicationPath = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.ApplicationPath.ToString(), Routines.GetApplicationPath());
                this._optAdvanceSettings.val_aaOpt_Advanced_EnableVisualLog = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.EnableVisualLog.ToString(), "False");
                this._optAdvanceSettings.val_aaOpt_Advanced_VisualLogValue = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.VisualLogValue.ToString(), "Active Application");
                this._optAdvanceSettings.val_aaOpt_Advanced_WRRecordMouseDown = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.RecordFromMouseDown.ToString(), "False");
                this._optAdvanceSettings.val_aaOpt_Advanced_RecorderTech = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.RecorderTechnology.ToString(), "0");
            }
            catch (Exception ex)
            {
                // Logs the error, then rethrows with a bare throw, which keeps the original stack
                // trace for the caller.
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while getting Recording Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// This method used to get the Email settings values from registry
        /// </summary>
        private void GetEmailSettings()
        {
            try
            {
                // Host defaults to an empty string and port to "25", both stored as text.
                _optEmailSettings.val_aaOpt_HostServer = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILSETTINGS, AAOptionEnums.HostServer.ToString(), "");
                _optEmailSettings.val_aaOpt_port = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILSETTINGS, AAOptionEnums.port.ToString(), "25");
                _optEmailSettings.val_aaOpt_ExchangeServer = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILSETTINGS, AAOptionEnums.ExchangeServer.ToString(), "False");
                _optEmailSettings.val_aaOpt_ShowGreenImage = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILSETTINGS, AAOptionEnums.ShowGreenImage.ToString(), "False");
                _optEmailSettings.val_aaOpt_UseSSL = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILSETTINGS, AAOptionEnums.UseSSL.ToString(), "False");
                _optEmailSettings.val_aaOpt_User = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILSETTINGS, AAOptionEnums.User.ToString(), "");
                // An absent password comes back as an empty string and is still passed to
                // DecryptString. SetEmailSettings encrypts with the same Constants.AAEncryptKey,
                // which is what lets the value round-trip.
                string password = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILSETTINGS, AAOptionEnums.EmailPassWord.ToString(), "");
                SecurityMethods securityMethods = new SecurityMethods(); //Get Password and make it Equal to Decrypted Value
                string decryptedPassword = securityMethods.DecryptString(password, Constants.AAEncryptKey);
                _optEmailSettings.val_aaOpt_PassWord = decryptedPassword;
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while getting Email Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// Reads the test management group: flags and port as text, where an unset port becomes
        /// "8080" and PushUpdate becomes "False". The stored password is decrypted with the shared
        /// key before it is kept in the struct.
        /// </summary>
        private void GetTestManagementSettings()
        {
            try
            {
                this._optTestMgmtSettings.val_aaOpt_TestMgmtSettings_PushUpdate = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.TESTMANAGEMENTSETTINGS, AAOptionEnums.PushUpdate.ToString(), "False");
                this._optTestMgmtSettings.val_aaOpt_TestMgmtSettings_TestCenter = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.TESTMANAGEMENTSETTINGS, AAOptionEnums.TestCenter.ToString(), "OpenText Application Quality Management");
                this._optTestMgmtSettings.val_aaOpt_TestMgmtSettings_Host = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.TESTMANAGEMENTSETTINGS, AAOptionEnums.HostName.ToString(), "");
                this._optTestMgmtSettings.val_aaOpt_TestMgmtSettings_Port = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.TESTMANAGEMENTSETTINGS, AAOptionEnums.PortNumber.ToString(), "8080");
                // These keys use the UserNam and Passwd enum members. SetTestManagementSettings
                // writes the same members, so renaming one side alone breaks the round trip.
                this._optTestMgmtSettings.val_aaOpt_TestMgmtSettings_UserName = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.TESTMANAGEMENTSETTINGS, AAOptionEnums.UserNam.ToString(), "");
                string encryptedPassword = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.TESTMANAGEMENTSETTINGS, AAOptionEnums.Passwd.ToString(), "");
                SecurityMethods securityMethods = new SecurityMethods();
                string decryptedPassword = securityMethods.DecryptString(encryptedPassword, Constants.AAEncryptKey);
                this._optTestMgmtSettings.val_aaOpt_TestMgmtSettings_Password = decryptedPassword;
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while getting Email Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// Reads the issue tracker group. The connect flag defaults to "False", the URL and user
        /// name to empty, and the stored password is decrypted before it is kept.
        /// </summary>
        private void GetIssueManagementSettings()
        {
            try
            {
                this._optIssueMgmtSettings.val_aaOpt_IssueMgmtSettings_ConJira = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ISSUEMANAGEMENTSETTINGS, AAOptionEnums.ConfigureJira.ToString(), "False");
                this._optIssueMgmtSettings.val_aaOpt_IssueMgmtSettings_JiraUrl = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ISSUEMANAGEMENTSETTINGS, AAOptionEnums.JiraUrl.ToString(), "");
                this._optIssueMgmtSettings.val_aaOpt_IssueMgmtSettings_UserName = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ISSUEMANAGEMENTSETTINGS, AAOptionEnums.JiraUName.ToString(), "");
                string encryptedPassword = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ISSUEMANAGEMENTSETTINGS, AAOptionEnums.JiraPwd.ToString(), "");
                SecurityMethods securityMethods = new SecurityMethods();
                string decryptedPassword = securityMethods.DecryptString(encryptedPassword, Constants.AAEncryptKey);
                this._optIssueMgmtSettings.val_aaOpt_IssueMgmtSettings_Password = decryptedPassword;
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while getting Email Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// Reads the last saved Java path and bitness. The path key is the literal "JavaPath" and
        /// the bitness key is the enum name lowercased. SetJavaSettings writes exactly these two
        /// keys, so both sides must change together.
        /// </summary>
        private void GetJavaSettings()
        {
            try
            {
                this._optJavaSettings.val_aaOpt_JavaSettings_JavaPath = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.JAVASETTINGS, "JavaPath", "");
                this._optJavaSettings.val_aaOpt_JavaSettings_Bit = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.JAVASETTINGS, AAOptionEnums.Bit.ToString().ToLower(), "");
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while getting Java Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// This method is used to fill the list view with the Java settings stored in the application's Java settings file
        /// </summary>
        /// <param name="listView">List view filled with the path and bitness of each java setting</param>
        public void FillJavaSettings(ListView listView)
        {
            try
            {
                // Clearing first keeps repeated calls from duplicating rows. If loading then
                // fails, the list is left empty.
                listView.Items.Clear();
                XmlDocument document = new XmlDocument();
                // With no resolver, loading does not fetch external DTDs or entities that the file
                // might reference.
                document.XmlResolver = null;
                // A missing or malformed file throws here. The exception is logged and rethrown to
                // the caller.
                document.Load(Path.Combine(Routines.GetApplicationPath(), "AAvatarJavaSetting.xml"));
                // ".//Java" matches Java elements at any depth, not only those under a Javas
                // element, and the match is case-sensitive.
                XmlNodeList nodes = document.SelectNodes(".//Java");
                if (nodes != null)
                {
                    ListViewItem item;
                    foreach (XmlNode node in nodes)
                    {
                        item = new ListViewItem();
                        // Each Java element must have Path and Bit children. A missing one makes
                        // the indexer return null and throws, and rows added before that point
                        // remain in the list.
                        item.Text = node["Path"].InnerText;
                        // The bitness text gets "bit" appended in the second column, so a Bit of
                        // 64 shows as "64bit".
                        item.SubItems.Add(node["Bit"].InnerText + "bit");
                        listView.Items.Add(item);
                    }
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while filling java path", "", ex);
                throw;
            }
        }

        /// <summary>
        /// This method is used to read Email Notification Settings from AAvatar Registry
        /// </summary>
        private void GetEmailNotificationSettings()
        {
            try
            {
                // All recipient fields default to empty strings. The From field defaults to the
                // text "False".
                this._optEmailNotification.val_aaOpt_EmailNotification_To = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILNOTIFICATIONSETTINGS, AAOptionEnums.To.ToString(), "");
                this._optEmailNotification.val_aaOpt_EmailNotification_From = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILNOTIFICATIONSETTINGS, AAOptionEnums.From.ToString(), "False");
                this._optEmailNotification.val_aaOpt_EmailNotification_Bcc = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILNOTIFICATIONSETTINGS, AAOptionEnums.Bcc.ToString(), "");
                this._optEmailNotification.val_aaOpt_EmailNotification_Cc = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILNOTIFICATIONSETTINGS, AAOptionEnums.Cc.ToString(), "");
                this._optEmailNotification.val_aaOpt_EmailNotification_Subject = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILNOTIFICATIONSETTINGS, AAOptionEnums.Subject.ToString(), "");
                // Falls back to defaultMsgBody, so a fresh configuration still has the HTML table
                // template to send.
                this._optEmailNotification.val_aaOpt_EmailNotification_Msg = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILNOTIFICATIONSETTINGS, AAOptionEnums.BodyTemplateMsg.ToString(), defaultMsgBody);
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while getting Email Notification Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// Reads the three hotkeys as key-name text: F9 starts recording, F10 stops it and F8 stops
        /// a task when nothing is stored. Hotkey has no isChanged flag, so SetHotkeySettings later
        /// writes these back unconditionally.
        /// </summary>
        private void GetHotkeySettings()
        {
            try
            {
                this._optHotkey.val_aaOpt_Hotkey_RecStart = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.HOTKEYSETTINGS, AAOptionEnums.Start.ToString(), "F9");
                this._optHotkey.val_aaOpt_Hotkey_RecStop = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.HOTKEYSETTINGS, AAOptionEnums.Stop.ToString(), "F10");
                this._optHotkey.val_aaOpt_Hotkey_TaskStop = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.HOTKEYSETTINGS, AAOptionEnums.TaskStop.ToString(), "F8");
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while getting Hotkey Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// Reads the auto-login group. It defaults to enabled ("True"), with the current Windows
        /// account name as the user and "{ENTER}" for both keystroke fields. The stored password is
        /// decrypted with the shared key.
        /// </summary>
        private void GetAutoLogoSettings()
        {
            try
            {
                this._optAutoLogin.val_aaOpt_AutoLogin_Autologin = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.AUTOLOGINSETTINGS, AAOptionEnums.Autologin.ToString(), "True");
                // Environment.UserName is evaluated on every load, so an unset user name follows
                // whichever account runs the process.
                this._optAutoLogin.val_aaOpt_AutoLogin_UserName = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.AUTOLOGINSETTINGS, AAOptionEnums.UserName.ToString(), Environment.UserName);
                this._optAutoLogin.val_aaOpt_AutoLogin_LoginKeystrokes = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.AUTOLOGINSETTINGS, AAOptionEnums.LoginKeystrokes.ToString(), "{ENTER}");
                this._optAutoLogin.val_aaOpt_AutoLogin_UnlockKeystrokes = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.AUTOLOGINSETTINGS, AAOptionEnums.UnlockKeystrokes.ToString(), "{ENTER}");
                string _pwd = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.AUTOLOGINSETTINGS, AAOptionEnums.Password.ToString(), "");
                SecurityMethods sm = new SecurityMethods();
                string _pwd1 = sm.DecryptString(_pwd, Constants.AAEncryptKey);
                this._optAutoLogin.val_aaOpt_AutoLogin_Password = _pwd1;
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while getting Autologin Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// Reads the four view flags as text. ShowIntro defaults to "True" and the other three to
        /// "False".
        /// </summary>
        private void GetViewSettings()
        {
            try
            {
                this._optView.val_aaOpt_View_RunTimeWin = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.VIEWSETTINGS, AAOptionEnums.RunTimeWin.ToString(), "False");
                this._optView.val_aaOpt_View_QueWin = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.VIEWSETTINGS, AAOptionEnums.QueWin.ToString(), "False");
                this._optView.val_aaOpt_View_ShowError = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.VIEWSETTINGS, AAOptionEnums.ShowError.ToString(), "False");
                this._optView.val_aaOpt_View_ShowIntro = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.VIEWSETTINGS, AAOptionEnums.ShowIntro.ToString(), "True");
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while getting View Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// Reads the runtime group. The timeout is kept as text with a default of "180". The
        /// startup path defaults to the process's current working directory, taken at the moment of
        /// the load, so it depends on how the program was launched.
        /// </summary>
        private void GetRuntimeSettings()
        {
            try
            {
                this._optRuntimeSettings.val_aaOpt_Runtime_CaptureScreenShotPlay = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.RUNTIMESETTINGS, AAOptionEnums.CaptureScreenShotPlay.ToString(), "True");
                this._optRuntimeSettings.val_aaOpt_Runtime_IETimeoutCheck = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.RUNTIMESETTINGS, AAOptionEnums.IETimeoutCheck.ToString(), "False");
                this._optRuntimeSettings.val_aaOpt_Runtime_IETimeoutValue = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.RUNTIMESETTINGS, AAOptionEnums.IETimeoutValue.ToString(), "180");
                this._optRuntimeSettings.val_aaOpt_Runtime_RunTaskAsAdmin = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.RUNTIMESETTINGS, AAOptionEnums.RunTaskAsAdmin.ToString(), "False");
                this._optRuntimeSettings.val_aaOpt_Runtime_StartupPathToPlayTask = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.RUNTIMESETTINGS, AAOptionEnums.StartUpPathToPlayTask.ToString(), Directory.GetCurrentDirectory());
                this._optRuntimeSettings.val_aaOpt_Runtime_StartupPathToPlayTaskCheck = ProductConfiguration.GetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.RUNTIMESETTINGS, AAOptionEnums.StartupPathToPlayTaskCheck.ToString(), "False");
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while getting Runtime Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// This method is to save Runtime Settings in AAvatar Registry
        /// </summary>
        private void SetRuntimeSettings()
        {
            try
            {
                // All six values are written on every save; the struct's isChanged flag is not
                // read here.
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.RUNTIMESETTINGS, AAOptionEnums.CaptureScreenShotPlay.ToString(), this._optRuntimeSettings.val_aaOpt_Runtime_CaptureScreenShotPlay);
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.RUNTIMESETTINGS, AAOptionEnums.IETimeoutCheck.ToString(), this._optRuntimeSettings.val_aaOpt_Runtime_IETimeoutCheck);
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.RUNTIMESETTINGS, AAOptionEnums.IETimeoutValue.ToString(), this._optRuntimeSettings.val_aaOpt_Runtime_IETimeoutValue);
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.RUNTIMESETTINGS, AAOptionEnums.RunTaskAsAdmin.ToString(), this._optRuntimeSettings.val_aaOpt_Runtime_RunTaskAsAdmin);
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.RUNTIMESETTINGS, AAOptionEnums.StartUpPathToPlayTask.ToString(), this._optRuntimeSettings.val_aaOpt_Runtime_StartupPathToPlayTask);
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.RUNTIMESETTINGS, AAOptionEnums.StartupPathToPlayTaskCheck.ToString(), this._optRuntimeSettings.val_aaOpt_Runtime_StartupPathToPlayTaskCheck);
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while setting Runtime Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// This method is to save Autologin Settings in AAvatar Registry
        /// </summary>
        private void SetAutoLogoSettings()
        {
            try
            {
                // Nothing in this group is written unless the flag is set, including the password.
                if (this._optAutoLogin.isChanged)
                {
                    SecurityMethods sm = new SecurityMethods();
                    // The password is encrypted before any value is written. If encryption throws,
                    // none of the group's values are stored.
                    string pwd = sm.EncryptString(this._optAutoLogin.val_aaOpt_AutoLogin_Password, Constants.AAEncryptKey);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.AUTOLOGINSETTINGS, AAOptionEnums.Autologin.ToString(), this._optAutoLogin.val_aaOpt_AutoLogin_Autologin);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.AUTOLOGINSETTINGS, AAOptionEnums.UserName.ToString(), this._optAutoLogin.val_aaOpt_AutoLogin_UserName);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.AUTOLOGINSETTINGS, AAOptionEnums.Password.ToString(), pwd);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.AUTOLOGINSETTINGS, AAOptionEnums.LoginKeystrokes.ToString(), this._optAutoLogin.val_aaOpt_AutoLogin_LoginKeystrokes);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.AUTOLOGINSETTINGS, AAOptionEnums.UnlockKeystrokes.ToString(), this._optAutoLogin.val_aaOpt_AutoLogin_UnlockKeystrokes);
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while setting Autologin Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// This method is to save Recording Options Settings in AAvatar Registry
        /// </summary>
        private void SetAdvanceSettings()
        {
            try
            {
                // When the flag is false, the stored recording options stay as they are.
                if (this._optAdvanceSettings.isChanged)
                {

                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.RecordMouseMove.ToString(), this._optAdvanceSettings.val_aaOpt_Advanced_RecordMouseMove);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.RecordMouseClicks.ToString(), this._optAdvanceSettings.val_aaOpt_Advanced_RecordMouseClicks);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.RecordKeystrokes.ToString(), this._optAdvanceSettings.val_aaOpt_Advanced_RecordKeystrokes);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.CaptureScreenShotRecord.ToString(), this._optAdvanceSettings.val_aaOpt_Advanced_CaptureScreenShotRecord);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.EditOnDoubleClick.ToString(), this._optAdvanceSettings.val_aaOpt_Advanced_EditOnDoubleClick);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.EnableLogging.ToString(), this._optAdvanceSettings.val_aaOpt_Advanced_EnableLogging);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.ApplicationPath.ToString(), this._optAdvanceSettings.val_aaOpt_Advanced_ApplicationPath);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.EnableVisualLog.ToString(), this._optAdvanceSettings.val_aaOpt_Advanced_EnableVisualLog);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.VisualLogValue.ToString(), this._optAdvanceSettings.val_aaOpt_Advanced_VisualLogValue);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.RecordFromMouseDown.ToString(), this._optAdvanceSettings.val_aaOpt_Advanced_WRRecordMouseDown);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.RecorderTechnology.ToString(), this._optAdvanceSettings.val_aaOpt_Advanced_RecorderTech.ToString());
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while setting Recording Options Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// This method is to save Email Notification Settings in AAvatar Registry
        /// </summary>
        private void SetEmailNotificationSettings()
        {
            try
            {
                // The six notification values are written on every save, whatever the struct's
                // isChanged value.
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILNOTIFICATIONSETTINGS, AAOptionEnums.To.ToString(), this._optEmailNotification.val_aaOpt_EmailNotification_To);
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILNOTIFICATIONSETTINGS, AAOptionEnums.From.ToString(), this._optEmailNotification.val_aaOpt_EmailNotification_From);
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILNOTIFICATIONSETTINGS, AAOptionEnums.Bcc.ToString(), this._optEmailNotification.val_aaOpt_EmailNotification_Bcc);
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILNOTIFICATIONSETTINGS, AAOptionEnums.Cc.ToString(), this._optEmailNotification.val_aaOpt_EmailNotification_Cc);
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILNOTIFICATIONSETTINGS, AAOptionEnums.BodyTemplateMsg.ToString(), this._optEmailNotification.val_aaOpt_EmailNotification_Msg);
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILNOTIFICATIONSETTINGS, AAOptionEnums.Subject.ToString(), this._optEmailNotification.val_aaOpt_EmailNotification_Subject);
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while setting Email Notification Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// This method is to save Email Settings in AAvatar Registry
        /// </summary>
        private void SetEmailSettings()
        {
            try
            {
                // The whole group, including the re-encrypted password, is written only when the
                // flag is set.
                if (_optEmailSettings.isChanged)
                {
                    SecurityMethods securityMethods = new SecurityMethods();
                    // Encrypting first means a failure here leaves every stored email value
                    // untouched rather than half updated.
                    string encryptedPassword = securityMethods.EncryptString(_optEmailSettings.val_aaOpt_PassWord, Constants.AAEncryptKey);

                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILSETTINGS, AAOptionEnums.HostServer.ToString(), _optEmailSettings.val_aaOpt_HostServer);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILSETTINGS, AAOptionEnums.port.ToString(), _optEmailSettings.val_aaOpt_port);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILSETTINGS, AAOptionEnums.ExchangeServer.ToString(), _optEmailSettings.val_aaOpt_ExchangeServer);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILSETTINGS, AAOptionEnums.ShowGreenImage.ToString(), _optEmailSettings.val_aaOpt_ShowGreenImage);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILSETTINGS, AAOptionEnums.UseSSL.ToString(), _optEmailSettings.val_aaOpt_UseSSL);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILSETTINGS, AAOptionEnums.User.ToString(), _optEmailSettings.val_aaOpt_User);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.EMAILSETTINGS, AAOptionEnums.EmailPassWord.ToString(), encryptedPassword);
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while setting Email Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// Writes the test management group under its subkey only when isChanged is true. The
        /// password is encrypted first, so a failed encryption writes nothing. The key names match
        /// those read by GetTestManagementSettings.
        /// </summary>
        private void SetTestManagementSettings()
        {
            try
            {
                if (_optTestMgmtSettings.isChanged)
                {
                    SecurityMethods securityMethods = new SecurityMethods();
                    // Uses the same key as the decryption in GetTestManagementSettings, which
                    // keeps the stored password readable on the next load.
                    string encryptedPassword = securityMethods.EncryptString(_optTestMgmtSettings.val_aaOpt_TestMgmtSettings_Password, Constants.AAEncryptKey);

                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.TESTMANAGEMENTSETTINGS, AAOptionEnums.PushUpdate.ToString(), _optTestMgmtSettings.val_aaOpt_TestMgmtSettings_PushUpdate);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.TESTMANAGEMENTSETTINGS, AAOptionEnums.TestCenter.ToString(), _optTestMgmtSettings.val_aaOpt_TestMgmtSettings_TestCenter);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.TESTMANAGEMENTSETTINGS, AAOptionEnums.HostName.ToString(), _optTestMgmtSettings.val_aaOpt_TestMgmtSettings_Host);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.TESTMANAGEMENTSETTINGS, AAOptionEnums.PortNumber.ToString(), _optTestMgmtSettings.val_aaOpt_TestMgmtSettings_Port);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.TESTMANAGEMENTSETTINGS, AAOptionEnums.UserNam.ToString(), _optTestMgmtSettings.val_aaOpt_TestMgmtSettings_UserName);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.TESTMANAGEMENTSETTINGS, AAOptionEnums.Passwd.ToString(), encryptedPassword);
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while setting Test Management Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// Writes the issue tracker group only when isChanged is true. The password is encrypted
        /// before the four writes, using the key that GetIssueManagementSettings decrypts with.
        /// </summary>
        private void SetIssueManagementSettings()
        {
            try
            {
                if (_optIssueMgmtSettings.isChanged)
                {
                    SecurityMethods securityMethods = new SecurityMethods();
                    string encryptedPassword = securityMethods.EncryptString(_optIssueMgmtSettings.val_aaOpt_IssueMgmtSettings_Password, Constants.AAEncryptKey);

                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ISSUEMANAGEMENTSETTINGS, AAOptionEnums.ConfigureJira.ToString(), _optIssueMgmtSettings.val_aaOpt_IssueMgmtSettings_ConJira);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ISSUEMANAGEMENTSETTINGS, AAOptionEnums.JiraUrl.ToString(), _optIssueMgmtSettings.val_aaOpt_IssueMgmtSettings_JiraUrl);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ISSUEMANAGEMENTSETTINGS, AAOptionEnums.JiraUName.ToString(), _optIssueMgmtSettings.val_aaOpt_IssueMgmtSettings_UserName);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.ISSUEMANAGEMENTSETTINGS, AAOptionEnums.JiraPwd.ToString(), encryptedPassword);
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while setting Test Management Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// Deletes the specified java settings
        /// </summary>
        /// <param name="path">path to java instance</param>
        public void DeleteJavaSetting(string path)
        {
            try
            {
                // A null or empty path returns at once, without opening the XML file.
                if (string.IsNullOrEmpty(path))
                {
                    return;
                }
                XmlDocument document = new XmlDocument();
                document.XmlResolver = null;
                document.Load(Path.Combine(Routines.GetApplicationPath(), "AAvatarJavaSetting.xml"));
                // Only the first Javas element is searched. If there is none, nothing is removed
                // and the file is not saved.
                XmlNode nodes = document.SelectSingleNode(".//Javas");
                if (nodes != null)
                {
                    for (int i = 0; i < nodes.ChildNodes.Count; i++)
                    {
                        // Children without a Path child are skipped, which also covers text and
                        // comment nodes, since their indexer returns null.
                        if (nodes.ChildNodes[i]["Path"] != null)
                        {
                            // A child matches when it is named "java" and its Path text equals the
                            // argument, both ignoring case. Bit is not compared, so every bitness
                            // recorded for that path is removed.
                            if ((nodes.ChildNodes[i].Name.ToLower().Equals("java") && nodes.ChildNodes[i]["Path"].InnerText.ToLower().Equals(path.ToLower()))
                                || (nodes.ChildNodes[i].Name.ToLower().Equals("java") && nodes.ChildNodes[i]["Path"].InnerText.ToLower().Equals(path.ToLower())))
                            {
                                nodes.RemoveChild(nodes.ChildNodes[i]);
                                // Removing a child shifts the later ones down, so the scan
                                // restarts from the first child. For example, with children [A, B]
                                // both matching: i=0 removes A, i becomes -1 and then 0, B is now
                                // at index 0 and is removed, and the loop ends with no children.
                                i = -1;
                            }
                        }

                    }
                    // The file is saved whenever a Javas element exists, even when nothing
                    // matched.
                    document.Save(Path.Combine(Routines.GetApplicationPath(), "AAvatarJavaSetting.xml"));
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Public, and also called at the end of SetOptionsToSettings. It adds the current path and
        /// bitness to the XML list unless an identical entry exists, then records them in the
        /// configuration. Nothing happens unless isChanged is true and the path is non-empty.
        /// </summary>
        public void SetJavaSettings()
        {
            try
            {
                if (this._optJavaSettings.isChanged)
                {
                    // With an empty path, neither the XML file nor the configuration values are
                    // changed.
                    if (string.IsNullOrEmpty(this._optJavaSettings.val_aaOpt_JavaSettings_JavaPath))
                    {
                        return;
                    }
                    XmlDocument document = new XmlDocument();
                    document.XmlResolver = null;
                    document.Load(Path.Combine(Routines.GetApplicationPath(), "AAvatarJavaSetting.xml"));
                    XmlNode nodesNode = null;
                    // When no Javas element exists, one is created here and later attached under
                    // the first Setting element.
                    XmlNode nodes = document.SelectSingleNode(".//Javas");
                    if (nodes == null)
                    {
                        nodesNode = document.SelectSingleNode(".//Setting");
                        nodes = document.CreateElement("Javas");
                    }
                    else
                    {
                        // This duplicate check runs only when a Javas element already exists; a
                        // newly created one has no children to compare.
                        foreach (XmlNode node1 in nodes.ChildNodes)
                        {
                            // An entry counts as a duplicate only when both Path and Bit match,
                            // ignoring case. The Bit value must be non-null here, because ToLower
                            // is called on it once an entry with both children exists.
                            if (node1["Path"] != null && node1["Bit"] != null && node1["Path"].InnerText.ToLower().Equals(this._optJavaSettings.val_aaOpt_JavaSettings_JavaPath.ToLower())
                                && node1["Bit"].InnerText.ToLower().Equals(this._optJavaSettings.val_aaOpt_JavaSettings_Bit.ToLower())
                                )
                            {
                                //found an entry
                                return;
                            }
                        }
                    }

                    // Builds <Java><Path>..</Path><Bit>..</Bit></Java>, the shape that
                    // FillJavaSettings and DeleteJavaSetting read back.
                    XmlNode node = document.CreateElement("Java");
                    XmlNode pathNode = document.CreateElement("Path");
                    XmlNode bitNode = document.CreateElement("Bit");
                    pathNode.InnerText = this._optJavaSettings.val_aaOpt_JavaSettings_JavaPath;
                    bitNode.InnerText = this._optJavaSettings.val_aaOpt_JavaSettings_Bit;
                    node.AppendChild(pathNode);
                    node.AppendChild(bitNode);
                    nodes.AppendChild(node);
                    // nodesNode is set only on the path where Javas was just created, so an
                    // existing Javas element is not appended a second time.
                    if (nodesNode != null)
                    {
                        nodesNode.AppendChild(nodes);
                    }

                    // The XML file is saved before the configuration is written. If saving throws,
                    // the configuration keeps its previous Java path and bitness.
                    document.Save(Path.Combine(Routines.GetApplicationPath(), "AAvatarJavaSetting.xml"));
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.JAVASETTINGS, "JavaPath", this._optJavaSettings.val_aaOpt_JavaSettings_JavaPath);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.JAVASETTINGS, AAOptionEnums.Bit.ToString().ToLower(), this._optJavaSettings.val_aaOpt_JavaSettings_Bit);
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while setting Recording Options Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// This method is to save Hotkey Settings in AAvatar Registry
        /// </summary>
        private void SetHotkeySettings()
        {
            try
            {
                // The three hotkeys are written on every save, because their struct has no change
                // flag.
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.HOTKEYSETTINGS, AAOptionEnums.Start.ToString(), this._optHotkey.val_aaOpt_Hotkey_RecStart);
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.HOTKEYSETTINGS, AAOptionEnums.Stop.ToString(), this._optHotkey.val_aaOpt_Hotkey_RecStop);
                ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.HOTKEYSETTINGS, AAOptionEnums.TaskStop.ToString(), this._optHotkey.val_aaOpt_Hotkey_TaskStop);
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while setting Hotkey Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// This method is to save View Settings in AAvatar Registry
        /// </summary>
        private void SetViewSettings()
        {
            try
            {
                // When the flag is false, the stored view options remain as they are.
                if (this._optView.isChanged)
                {
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.VIEWSETTINGS, AAOptionEnums.RunTimeWin.ToString(), this._optView.val_aaOpt_View_RunTimeWin);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.VIEWSETTINGS, AAOptionEnums.QueWin.ToString(), this._optView.val_aaOpt_View_QueWin);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.VIEWSETTINGS, AAOptionEnums.ShowError.ToString(), this._optView.val_aaOpt_View_ShowError);
                    ProductConfiguration.SetValue(ProductComponents.AAVATAR, Constants.RegSubKeys.VIEWSETTINGS, AAOptionEnums.ShowIntro.ToString(), this._optView.val_aaOpt_View_ShowIntro);
                }
            }
            catch (Exception ex)
            {
                Log.Write(Log.Modules.AAvatarAgent, Log.LogTypes.Error, "Error while setting View Settings", "", ex);
                throw;
            }
        }

        /// <summary>
        /// Holds one string setting plus the flag that SetOptionsToSettings checks before writing
        /// it.
        /// </summary>
        public struct ROI
        {
            public bool isChanged;
            public string val_aaOpt_ROIVal;
        }

        /// <summary>
        /// Email server settings, with every value kept as text; the port, for example, is "25"
        /// rather than a number. The password here is plain text in memory and is encrypted only
        /// when saved.
        /// </summary>
        public struct EmailSettings
        {
            public bool isChanged;
            public string val_aaOpt_HostServer;
            public string val_aaOpt_port;
            public string val_aaOpt_User;
            public string val_aaOpt_ShowGreenImage;
            public string val_aaOpt_ExchangeServer;
            public string val_aaOpt_UseSSL;
            public string val_aaOpt_PassWord;
        }

        /// <summary>
        /// Hotkey names as text. It has no isChanged member, so it is always written on save.
        /// </summary>
        public struct Hotkey
        {
            public string val_aaOpt_Hotkey_RecStart;
            public string val_aaOpt_Hotkey_RecStop;
            public string val_aaOpt_Hotkey_TaskStop;
        }

        /// <summary>
        /// View flags as "True"/"False" strings, written only when isChanged is true.
        /// </summary>
        public struct View
        {
            public bool isChanged;
            public string val_aaOpt_View_RunTimeWin;
            public string val_aaOpt_View_QueWin;
            public string val_aaOpt_View_ShowError;
            public string val_aaOpt_View_ShowIntro;
        }

        /// <summary>
        /// Recording options as strings. isChanged controls whether all eleven values are written
        /// together.
        /// </summary>
        public struct AdvancedSettings
        {
            public bool isChanged;
            public string val_aaOpt_Advanced_RecordMouseMove;
            public string val_aaOpt_Advanced_RecordMouseClicks;
            public string val_aaOpt_Advanced_RecordKeystrokes;
            public string val_aaOpt_Advanced_EnableLogging;
            public string val_aaOpt_Advanced_CaptureScreenShotRecord;
            public string val_aaOpt_Advanced_EditOnDoubleClick;
            public string val_aaOpt_Advanced_ApplicationPath;
            public string val_aaOpt_Advanced_EnableVisualLog;
            public string val_aaOpt_Advanced_VisualLogValue;
            public string val_aaOpt_Advanced_WRRecordMouseDown;
            public string val_aaOpt_Advanced_RecorderTech;
        }

        /// <summary>
        /// Notification addresses, subject and HTML body. Its isChanged member is not read anywhere
        /// in this class.
        /// </summary>
        public struct EmailNotification
        {
            public bool isChanged;
            public string val_aaOpt_EmailNotification_To;
            public string val_aaOpt_EmailNotification_From;
            public string val_aaOpt_EmailNotification_Bcc;
            public string val_aaOpt_EmailNotification_Cc;
            public string val_aaOpt_EmailNotification_Msg;
            public string val_aaOpt_EmailNotification_Subject;
        }

        /// <summary>
        /// Auto-login values. The password is held decrypted and is re-encrypted on save.
        /// </summary>
        public struct AutoLogin
        {
            public bool isChanged;
            public string val_aaOpt_AutoLogin_UserName;
            public string val_aaOpt_AutoLogin_Password;
            public string val_aaOpt_AutoLogin_UnlockKeystrokes;
            public string val_aaOpt_AutoLogin_LoginKeystrokes;
            public string val_aaOpt_AutoLogin_Autologin;
        }

        /// <summary>
        /// Server address and port as text. Both are written together when isChanged is true.
        /// </summary>
        public struct ServerSettings
        {
            public bool isChanged;
            public string val_aaOpt_ServerSettings_IPAddress;
            public string val_aaOpt_ServerSettings_Port;
        }

        /// <summary>
        /// Runtime options as text. Its isChanged member is not read anywhere in this class.
        /// </summary>
        public struct RuntimeSettings
        {
            public bool isChanged;
            public string val_aaOpt_Runtime_CaptureScreenShotPlay;
            public string val_aaOpt_Runtime_IETimeoutValue;
            public string val_aaOpt_Runtime_IETimeoutCheck;
            public string val_aaOpt_Runtime_RunTaskAsAdmin;
            public string val_aaOpt_Runtime_StartupPathToPlayTaskCheck;
            public string val_aaOpt_Runtime_StartupPathToPlayTask;
        }

        /// <summary>
        /// Test management connection values. The password is held decrypted in memory.
        /// </summary>
        public struct TestManagementSettings
        {
            public bool isChanged;
            public string val_aaOpt_TestMgmtSettings_PushUpdate;
            public string val_aaOpt_TestMgmtSettings_TestCenter;
            public string val_aaOpt_TestMgmtSettings_Host;
            public string val_aaOpt_TestMgmtSettings_Port;
            public string val_aaOpt_TestMgmtSettings_UserName;
            public string val_aaOpt_TestMgmtSettings_Password;
        }

        /// <summary>
        /// Issue tracker connection values. The password is held decrypted in memory.
        /// </summary>
        public struct IssueManagementSettings
        {
            public bool isChanged;
            public string val_aaOpt_IssueMgmtSettings_ConJira;
            public string val_aaOpt_IssueMgmtSettings_JiraUrl;
            public string val_aaOpt_IssueMgmtSettings_UserName;
            public string val_aaOpt_IssueMgmtSettings_Password;
        }

        /// <summary>
        /// The Java path and bitness used by SetJavaSettings to add an XML entry. The Selected
        /// member is neither read nor written in this class.
        /// </summary>
        public struct JavaSettings
        {
            public bool isChanged;
            public string val_aaOpt_JavaSettings_JavaPath;
            public string val_aaOpt_JavaSettings_Bit;
            public string val_aaOpt_JavaSettings_Selected;
        }
    }
}
