/*
 * Tests drive the activation form without a user. Activate fills the user name, product key and
 * license file boxes, shows the form, clicks OK and returns the form's Status text. The tests
 * compare that text with resource messages.
 */
using AppResources;
using Automation.Common;
using System;
using System.IO;
using Xunit;

namespace TA.Main.Tests
{
    public class ActivationTests : IDisposable
    {
        private readonly TestData data = new TestData();

        public void Dispose()
        {
            data.Dispose();
        }

        private static string Activate(string userName, string key, string licenseFile)
        {
            // The using block disposes the form after Status is read, so each call works on a
            // fresh form.
            using (frmActivation activation = new frmActivation())
            {
                activation.userNameTextBox.Text = userName;
                activation.productKeyTextBox.Text = key;
                activation.licenseFileTextBox.Text = licenseFile;
                // Show comes before the click because WinForms' PerformClick raises Click only for
                // a control that can be selected, which needs a visible form.
                activation.Show();
                activation.okButton.PerformClick();
                return activation.Status;
            }
        }

        [Fact]
        public void ALicenceFileWithABadSignatureIsRefused()
        {
            string file = Path.Combine(data.AppPath, "bad.license");
            File.WriteAllBytes(file, new byte[] { 4, 0, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8 });
            // The form refuses a license file whose content it does not accept, and afterwards the
            // product is still a trial edition.
            Assert.Equal(AppStrings.InvalidKeyMessage, Activate("user", "key", file));
            Assert.True(Routines.IsTrialVersion());
        }

        [Fact]
        public void UserNameAndKeyAreAskedForFirst()
        {
            // A user name of one space counts as not entered.
            Assert.Equal(AppStrings.EnterUserNameFirstMessage, Activate(" ", "key", ""));
            Assert.Equal(AppStrings.EnterProductKeyFirstMessage, Activate("user", "", ""));
        }
    }
}
