using Licensing;
using System.ComponentModel;

namespace Automation.Common
{
    internal enum LicenseStaus
    {
        Trial,
        Licensed,
        WinAppDriver,
        XamarinTest
    }

    /// <summary>
    /// The mode the program's window works in: the normal one, or a guided mode (learning,
    /// flow) that keeps the user on one path.
    /// </summary>
    internal enum TAAppMode
    {
        Normal,
        LearningMode,
        FlowMode
    }

    /// <summary>
    /// The state the program runs in, decided once at start by the licence check.
    /// </summary>
    internal class ApplicationStatus
    {
        private static ApplicationStatus instance;

        public LicenseStaus LicenseStatus { get; private set; }

        public TAAppMode AppMode { get; set; }

        public static ApplicationStatus GetInstance()
        {
            if (instance == null)
            {
                instance = new ApplicationStatus();
                instance.CheckLicense();
            }
            return instance;
        }

        /// <summary>
        /// Asks the program's licence provider: without a licence it hands out, the trial edition.
        /// </summary>
        internal void CheckLicense()
        {
            License license = new BigIntegerProvider().GetLicense(LicenseManager.CurrentContext, typeof(ApplicationStatus), this, false);
            LicenseStatus = license == null ? LicenseStaus.Trial : LicenseStaus.Licensed;
        }
    }
}
