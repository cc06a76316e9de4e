using AppResources;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.IO;

namespace Automation.Common
{
    /// <summary>
    /// The steps of moving the application data folder. Each returns string.Empty when it
    /// succeeds and the message to show otherwise.
    /// </summary>
    internal class ApplicationPathMethods
    {
        /// <summary>
        /// The player whose running stops the folder from being changed.
        /// </summary>
        internal const string PlayerProcessName = "TAPlayer";

        public static string NewApplicationPath;

        public string ValidatePath()
        {
            if (string.IsNullOrEmpty(NewApplicationPath) || !Path.IsPathRooted(NewApplicationPath))
            {
                return AppStrings.AppPathNotFoundMessage;
            }
            string parent = Path.GetDirectoryName(NewApplicationPath.TrimEnd(Path.DirectorySeparatorChar, '\\'));
            if (!Directory.Exists(NewApplicationPath) && (parent == null || !Directory.Exists(parent)))
            {
                return AppStrings.AppPathNotFoundMessage;
            }
            return string.Empty;
        }

        public string CreateApplicationFolder(string path)
        {
            try
            {
                Directory.CreateDirectory(path);
                return string.Empty;
            }
            catch (Exception ex)
            {
                return AppStrings.AppPathChangeFailedMessage + " " + ex.Message;
            }
        }

        public string CheckAccessOfApplicationPath()
        {
            try
            {
                string probe = Path.Combine(NewApplicationPath, Guid.NewGuid().ToString("N") + ".tmp");
                File.WriteAllText(probe, string.Empty);
                File.Delete(probe);
                return string.Empty;
            }
            catch (Exception)
            {
                return AppStrings.AppPathNoWriteMessage;
            }
        }

        /// <summary>
        /// Stores NewApplicationPath as the application data folder, for this user or, with
        /// allUsers, for the machine.
        /// </summary>
        public string UpdateRegistry(bool allUsers)
        {
            try
            {
                RegistryKey root = allUsers ? Registry.LocalMachine : Registry.CurrentUser;
                using (RegistryKey key = root.CreateSubKey(Routines.RegistryKeyPath))
                {
                    key.SetValue(Routines.ApplicationPathValue, NewApplicationPath);
                }
                return string.Empty;
            }
            catch (Exception)
            {
                return AppStrings.RegistryCreateFailedMessage;
            }
        }

        /// <summary>
        /// The folder cannot change while the player runs a test from the old one.
        /// </summary>
        public string CloseApplications()
        {
            return Process.GetProcessesByName(PlayerProcessName).Length > 0 ? AppStrings.AppPathPlayerRunningMessage : string.Empty;
        }
    }
}
