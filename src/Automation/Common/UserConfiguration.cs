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

        /// <summary>
        /// A user setting of a component, kept under the product's key as
        /// component\section\key; defaultValue when it was never set.
        /// </summary>
        public static string GetValue(Configuration.ProductComponents component, string section, string key, string defaultValue)
        {
            using (RegistryKey subKey = Registry.CurrentUser.OpenSubKey(SettingKeyPath(component, section)))
            {
                return subKey == null ? defaultValue : (subKey.GetValue(key) as string ?? defaultValue);
            }
        }

        public static void SetValue(Configuration.ProductComponents component, string section, string key, string value)
        {
            using (RegistryKey subKey = Registry.CurrentUser.CreateSubKey(SettingKeyPath(component, section)))
            {
                subKey.SetValue(key, value ?? string.Empty);
            }
        }

        private static string SettingKeyPath(Configuration.ProductComponents component, string section)
        {
            return Routines.RegistryKeyPath + "\\" + component + "\\" + section;
        }
    }
}
