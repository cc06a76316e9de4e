using AppResources;
using Automation.Common;
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Text.RegularExpressions;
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
            using (frmActivation activation = new frmActivation())
            {
                activation.userNameTextBox.Text = userName;
                activation.productKeyTextBox.Text = key;
                activation.licenseFileTextBox.Text = licenseFile;
                activation.Show();
                activation.okButton.PerformClick();
                return activation.Status;
            }
        }

        [Fact]
        public void TheDialogShowsThisMachinesCode()
        {
            using (frmActivation activation = new frmActivation())
            {
                Assert.Matches(new Regex("^[0-9A-F]{4}(-[0-9A-F]{4}){5}$"), activation.machineCodeLabel.Text);
            }
        }

        [Fact]
        public void WithoutALicenceFileActivationIsRefused()
        {
            EventHandler fill = null;
            fill = (sender, e) =>
            {
                frmActivation activation = Application.OpenForms.OfType<frmActivation>().FirstOrDefault();
                if (activation != null && activation.Visible)
                {
                    Application.Idle -= fill;
                    activation.userNameTextBox.Text = "user";
                    activation.productKeyTextBox.Text = "key";
                    activation.licenseFileTextBox.Text = Path.Combine(data.AppPath, "none.license");
                    activation.okButton.PerformClick();
                }
            };
            Application.Idle += fill;
            Assert.Equal(AppStrings.InvalidKeyMessage, CommonMethods.InstallLicense());
            Assert.True(Routines.IsTrialVersion());
            Assert.Equal(string.Empty, UserConfiguration.Productkey);
        }

        [Fact]
        public void ALicenceFileWithABadSignatureIsRefused()
        {
            string file = Path.Combine(data.AppPath, "bad.license");
            File.WriteAllBytes(file, new byte[] { 4, 0, 0, 0, 1, 2, 3, 4, 5, 6, 7, 8 });
            Assert.Equal(AppStrings.InvalidKeyMessage, Activate("user", "key", file));
            Assert.True(Routines.IsTrialVersion());
        }

        [Fact]
        public void UserNameAndKeyAreAskedForFirst()
        {
            Assert.Equal(AppStrings.EnterUserNameFirstMessage, Activate(" ", "key", ""));
            Assert.Equal(AppStrings.EnterProductKeyFirstMessage, Activate("user", "", ""));
        }
    }
}
