/*
 * These tests drive the options dialog through Dialogs.Answer callbacks, which act on the modal
 * form once it shows. Each test then checks what was stored, through ProductConfiguration, the
 * Java settings file and the windows that read the same keys. One test also covers the ROI window,
 * whose hourly rate the options dialog both shows and saves. xUnit builds a new class instance for
 * each test, so each test gets its own TestData, and Dispose releases it afterwards.
 */
using Automation.Common;
using Automation.Common.Configuration;
using Automation.Common.ROI;
using Automation.Common.Security;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace TA.Main.Tests
{
    public class OptionsTests : IDisposable
    {
        private readonly TestData data = new TestData();

        public void Dispose()
        {
            data.Dispose();
        }

        /// <summary>
        /// The answer must be registered before ShowDialog because ShowDialog blocks until the
        /// callback closes the form. The using disposes the form only after it has closed.
        /// </summary>
        private static void ShowOptions(Action<frmOptions> answer)
        {
            Dialogs.Answer(answer);
            using (frmOptions options = new frmOptions())
            {
                options.ShowDialog();
            }
        }

        /// <summary>
        /// The enum member's name is the stored key. The "(none)" default makes an absent value
        /// fail an equality assert with readable text rather than come back null.
        /// </summary>
        private static string Read(ProductComponents component, string section, AAOptionEnums key)
        {
            return ProductConfiguration.GetValue(component, section, key.ToString(), "(none)");
        }

        [Fact]
        public void OptionsShowTheStoredValuesAndOkStoresWhatTheReadersSee()
        {
            // hpqc stays null unless EnableHPQC is raised, so Assert.True(hpqc) at the end fails
            // when the event never fires.
            bool? hpqc = null;
            frmOptions.HPQCEnableDelegate onHpqc = on => hpqc = on;
            // EnableHPQC is subscribed through the type, so it is static; the finally block
            // removes the handler so it cannot outlive this test.
            frmOptions.EnableHPQC += onHpqc;
            string javaFile = Path.Combine(data.AppPath, frmOptions.JavaSettingsFileName);
            try
            {
                ShowOptions(form =>
                {
                    Assert.Equal("F9", form.startHotkeyTextBox.Text);
                    Assert.Equal("25", form.emailPortTextBox.Text);
                    Assert.Equal(string.Empty, form.hourlyRateTextBox.Text);
                    // Every tab header rectangle must lie inside the tab control's client area,
                    // and the tab's text is the failure message so a clipped tab names itself.
                    Assert.All(Enumerable.Range(0, form.optionsTabControl.TabCount), i => Assert.True(form.optionsTabControl.ClientRectangle.Contains(form.optionsTabControl.GetTabRect(i)), form.optionsTabControl.TabPages[i].Text));
                    Assert.True(form.captureScreenShotPlayCheckBox.Checked);
                    Assert.False(form.configureJiraCheckBox.Checked);
                    Assert.Equal(data.AppPath, form.applicationPathTextBox.Text);
                    // These edits, including a Java path added to the list, are all abandoned by
                    // Cancel below.
                    form.hostServerTextBox.Text = "cancelled.example.test";
                    form.optionsTabControl.SelectedTab = form.tpJava;
                    form.javaPathTextBox.Text = "/opt/cancelled";
                    form.addJavaButton.PerformClick();
                    form.cancelButton.PerformClick();
                });
                // Cancel must not create the configuration file at all, not merely leave the old
                // values in it.
                Assert.False(File.Exists(ProductConfiguration.AAConfigurationFilePath));
                // The Java settings file exists before the dialog opens, and Cancel leaves the
                // abandoned path out of it.
                Assert.DoesNotContain("cancelled", File.ReadAllText(javaFile));

                ShowOptions(form =>
                {
                    form.hostServerTextBox.Text = "smtp.example.test";
                    form.useSslCheckBox.Checked = true;
                    form.emailPasswordTextBox.Text = "secret";
                    form.notifyToTextBox.Text = "qa@example.test";
                    form.startHotkeyTextBox.Text = "F6";
                    form.configureJiraCheckBox.Checked = true;
                    form.jiraPasswordTextBox.Text = "jira-secret";
                    form.pushUpdateCheckBox.Checked = true;
                    form.captureScreenShotPlayCheckBox.Checked = false;
                    form.optionsTabControl.SelectedTab = form.tpJava;
                    form.javaPathTextBox.Text = "/opt/java";
                    form.addJavaButton.PerformClick();
                    form.okButton.PerformClick();
                });
                // The readers elsewhere: the reports window's mail server, the notification
                // address, the recording hotkeys, the test log viewer's JIRA switch, the run suite
                // editor's push, the exe builder's screenshot flag.
                Assert.Equal("smtp.example.test", Read(ProductComponents.Ta, "Host", AAOptionEnums.HostServer));
                Assert.Equal("True", Read(ProductComponents.Ta, "Host", AAOptionEnums.UseSSL));
                // The port was never edited, so it is saved as the "25" the dialog showed on
                // opening.
                Assert.Equal("25", Read(ProductComponents.Ta, "Host", AAOptionEnums.port));
                Assert.Equal("qa@example.test", Read(ProductComponents.Settings, "Notify", AAOptionEnums.To));
                Assert.Equal("F6", Read(ProductComponents.Recorder, string.Empty, AAOptionEnums.Start));
                Assert.Equal("True", Read(ProductComponents.ObjectDefinition, "BugIssue", AAOptionEnums.ConfigureJira));
                Assert.Equal("True", Read(ProductComponents.RunSuiteEditor, "HPQC", AAOptionEnums.PushUpdate));
                // An unchecked box is stored as the text "False", not as an absent key.
                Assert.Equal("False", Read(ProductComponents.AAVATAR, Constants.RegSubKeys.RUNTIMESETTINGS, AAOptionEnums.CaptureScreenShotPlay));
                Assert.True(hpqc);
                string configuration = File.ReadAllText(ProductConfiguration.AAConfigurationFilePath);
                // No stored text contains the password literal, yet decrypting the stored Host
                // value with the same key returns it, so only the encrypted form is written.
                Assert.DoesNotContain("secret", configuration);
                Assert.Equal("secret", new SecurityMethods().DecryptString(Read(ProductComponents.Ta, "Host", AAOptionEnums.EmailPassWord), "TaKey"));
                Assert.Contains("/opt/java", File.ReadAllText(javaFile));

                // A third opening shows the saved values, with both passwords shown decrypted, and
                // deletes the Java row added by the second opening.
                ShowOptions(form =>
                {
                    Assert.Equal("smtp.example.test", form.hostServerTextBox.Text);
                    Assert.Equal("secret", form.emailPasswordTextBox.Text);
                    Assert.Equal("jira-secret", form.jiraPasswordTextBox.Text);
                    Assert.Equal("F6", form.startHotkeyTextBox.Text);
                    // The second column of the first Java row shows "64bit" for the path added
                    // earlier.
                    Assert.Equal("64bit", form.javaListView.Items[0].SubItems[1].Text);
                    form.optionsTabControl.SelectedTab = form.tpJava;
                    form.javaListView.Items[0].Selected = true;
                    form.deleteJavaButton.PerformClick();
                    form.okButton.PerformClick();
                });
                Assert.DoesNotContain("/opt/java", File.ReadAllText(javaFile));
            }
            finally
            {
                frmOptions.EnableHPQC -= onHpqc;
            }
        }

        [Fact]
        public void TheRoiPageKeepsTheHourlyRateOfTheRoiWindow()
        {
            string shown = null, refusal = null;
            // The ROI window is answered by typing 25 and saving, so the rate is stored before the
            // options dialog opens.
            Dialogs.Answer<frmROI>(f => { f.rateTextBox.Text = "25"; f.saveButton.PerformClick(); });
            new frmROI().ShowDialog();
            ShowOptions(form =>
            {
                shown = form.hourlyRateTextBox.Text;
                form.okButton.PerformClick();
            });
            Assert.Equal("25", shown);
            // Pressing OK without edits keeps the same 25 that the ROI settings reader returns.
            Assert.Equal("25", new ROILogClass().GetROIValueFromSettings());

            ShowOptions(form =>
            {
                // "Green" is not a number, so the first OK is refused with a message box and the
                // form stays open; the second OK with "30" then saves and closes it.
                form.hourlyRateTextBox.Text = "Green";
                Dialogs.AnswerMessage(DialogResult.OK, text => refusal = text);
                form.okButton.PerformClick();
                form.hourlyRateTextBox.Text = "30";
                form.okButton.PerformClick();
            });
            Assert.Equal(frmROI.HourlyRateMessage, refusal);
            // Reopening the ROI window shows the 30 saved by the options dialog.
            Dialogs.Answer<frmROI>(f => { shown = f.rateTextBox.Text; f.Close(); });
            new frmROI().ShowDialog();
            Assert.Equal("30", shown);
        }

        [Fact]
        public void TheSecurityAndNotificationButtonsOpenTheirPages()
        {
            // Each of the two buttons opens the dialog on its own page.
            foreach (string button in new[] { Global.SECURITY_BUTTON, Global.NOTIFICATION_BUTTON })
            {
                TabPage shown = null;
                Dialogs.Answer<frmOptions>(form =>
                {
                    shown = form.optionsTabControl.SelectedTab;
                    form.cancelButton.PerformClick();
                });
                // OptionSetectedfrmPropertyBtn is set before ShowDialog, so the page is chosen as
                // the form loads.
                using (frmOptions options = new frmOptions { OptionSetectedfrmPropertyBtn = button })
                {
                    options.ShowDialog();
                    // The comparison runs inside the using, after the dialog has closed but before
                    // it is disposed, while its tab pages are still the instances recorded in the
                    // callback.
                    Assert.Same(button == Global.SECURITY_BUTTON ? options.tpAutoLogin : options.tpNotification, shown);
                }
            }
        }

        [Fact]
        public void ChangingTheApplicationFolderMovesAndInitialisesItAndRefusesOneItCannotUse()
        {
            string target = Path.Combine(data.AppPath, "Moved");
            Directory.CreateDirectory(target);
            string refusal = null;
            string shownPath = null;
            ShowOptions(form =>
            {
                // A folder nothing can be written in is refused with the installer's message.
                form.optionsTabControl.SelectedTab = form.tpAdvanced;
                // The first folder answer is refused, and the second click, answered with the
                // target, is accepted.
                Dialogs.AnswerFolder("/proc");
                Dialogs.AnswerMessage(DialogResult.OK, text => refusal = text);
                form.changeApplicationPathButton.PerformClick();
                Dialogs.AnswerFolder(target);
                form.changeApplicationPathButton.PerformClick();
                shownPath = form.applicationPathTextBox.Text;
                form.okButton.PerformClick();
            });
            Assert.Equal(AppResources.AppStrings.AppPathNoWriteMessage, refusal);
            Assert.Equal(target, shownPath);
            Assert.Equal(target, Routines.GetApplicationPath());
            // Accepting a new folder initialises it with a settings file and a projects folder
            // under the product's name, besides storing the path.
            Assert.True(File.Exists(Path.Combine(target, AppResources.AppStrings.SettingsFileName)));
            Assert.True(Directory.Exists(Path.Combine(target, Routines.GetProductName(false), AppResources.AppStrings.ProjectsFolderName)));
            Assert.Equal(target, Read(ProductComponents.AAVATAR, Constants.RegSubKeys.ADVANCEDSETTINGS, AAOptionEnums.ApplicationPath));
        }
    }
}
