using AppResources;
using Microsoft.Win32;

namespace Automation.Common
{
    /// <summary>
    /// What the user gave the program, kept under the product's registry key.
    /// </summary>
    internal static class UserConfiguration
    {
        /// <summary>
        /// The product key entered at activation, or "" when none was.
        /// </summary>
        public static string Productkey
        {
            get
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(Routines.RegistryKeyPath))
                {
                    return key == null ? string.Empty : (key.GetValue(AppStrings.KeyName) as string ?? string.Empty);
                }
            }
        }
    }
}
