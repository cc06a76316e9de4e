using AppResources;
using Automation.Common.Configuration;
using Microsoft.Win32;
using System;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Security.Principal;
using System.Windows.Forms;

namespace Automation.Common
{
    /// <summary>
    /// Helpers shared by every window: where the product keeps its files, its names, and the
    /// licence state.
    /// </summary>
    internal static class Routines
    {
        internal const string ApplicationPathValue = "ApplicationPath";
        internal const string SchemaFileName = "ReportSchema.xsd";

        /// <summary>
        /// The registry key under HKEY_CURRENT_USER (or HKEY_LOCAL_MACHINE) that holds the
        /// product's settings.
        /// </summary>
        internal static string RegistryKeyPath
        {
            get { return @"Software\" + AppStrings.RegistryRootKey; }
        }

        /// <summary>
        /// The application data folder, without a trailing separator: the path the registry holds
        /// (written by ApplicationPathMethods.UpdateRegistry), else the files folder in the user's
        /// documents.
        /// </summary>
        public static string GetApplicationPath()
        {
            foreach (RegistryKey root in new RegistryKey[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                try
                {
                    using (RegistryKey key = root.OpenSubKey(RegistryKeyPath))
                    {
                        string path = key == null ? null : key.GetValue(ApplicationPathValue) as string;
                        if (!string.IsNullOrEmpty(path))
                        {
                            return path.TrimEnd(Path.DirectorySeparatorChar, '\\');
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
            return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments), AppStrings.AppFilesFolderName);
        }

        public static string GetProductName(bool withEdition)
        {
            if (withEdition && IsTrialVersion())
            {
                return AppStrings.AppName + " " + AppStrings.TrialEdition;
            }
            return AppStrings.AppName;
        }

        public static string GetProductTitle()
        {
            return AppStrings.AppTitle;
        }

        /// <summary>
        /// The folders of the product's files, relative to the application data folder.
        /// </summary>
        public static string[] GetDirectoryStructure()
        {
            string product = GetProductName(false);
            return new string[]
            {
                AppStrings.ProjectsFolderName, AppStrings.DocsFolderName, AppStrings.ExesFolderName, AppStrings.JobsFolderName,
                AppStrings.JobsQueueFolderName, AppStrings.ReportsFolderName, AppStrings.ScriptsFolderName,
                AppStrings.WorkflowFolderName, AppStrings.ListsFolderName, AppStrings.RunSuitesFolderName
            }.Select(folder => Path.Combine(product, folder)).ToArray();
        }

        /// <summary>
        /// A path under the application data folder without that folder and its separator, e.g.
        /// "C:\App\Tasks\a.x" gives "Tasks\a.x"; any other path is returned as it is.
        /// </summary>
        public static string ConvertToRelativePath(string path)
        {
            string root = GetApplicationPath();
            if (path != null && path.Length > root.Length && path.StartsWith(root, StringComparison.OrdinalIgnoreCase))
            {
                return path.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar, '\\');
            }
            return path;
        }

        /// <summary>
        /// A running process of the program file name, started from folder unless anyFolder.
        /// </summary>
        public static Process GetProcessByName(string folder, string fileName, bool anyFolder)
        {
            string name = Path.GetFileNameWithoutExtension(fileName);
            if (string.IsNullOrEmpty(name))
            {
                return null;
            }
            foreach (Process process in Process.GetProcessesByName(name))
            {
                try
                {
                    if (anyFolder || string.Equals(Path.GetDirectoryName(process.MainModule.FileName), folder, StringComparison.OrdinalIgnoreCase))
                    {
                        return process;
                    }
                }
                catch (Exception)
                {
                }
            }
            return null;
        }

        /// <summary>
        /// A runtime client only plays tests; the client's configuration says so.
        /// </summary>
        public static bool IsRuntimeClient()
        {
            return ProductConfiguration.GetValue(ProductComponents.Client, "Settings", "RuntimeClient", "False").Equals("True", StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// The reports' schema file must stand in the given folder.
        /// </summary>
        public static bool CheckSchemaFile(string folder)
        {
            return File.Exists(Path.Combine(folder, SchemaFileName));
        }

        /// <summary>
        /// No valid signed licence: the trial edition.
        /// </summary>
        public static bool IsTrialVersion()
        {
            return ApplicationStatus.GetInstance().LicenseStatus == LicenseStaus.Trial;
        }

        /// <summary>
        /// On Windows with user account control, an action that needs administrator rights is
        /// refused (with a message) unless the program runs elevated.
        /// </summary>
        public static bool CheckUACStatus(string action)
        {
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform != PlatformID.Win32NT || os.Version.Major < 6)
            {
                return true;
            }
            if (new WindowsPrincipal(WindowsIdentity.GetCurrent()).IsInRole(WindowsBuiltInRole.Administrator))
            {
                return true;
            }
            MessageBox.Show("Administrator rights are required" + action + ".", GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
            return false;
        }

        /// <summary>
        /// The extensions of the program's own files, in lower case with the dot.
        /// </summary>
        public static string[] GetProductExensions()
        {
            return new string[]
            {
                EnvironmentVariables.EXT_TASKFILE, EnvironmentVariables.EXT_ZIP, EnvironmentVariables.EXT_TEST, EnvironmentVariables.EXT_REPORT,
                EnvironmentVariables.EXT_SETPRODUCT, EnvironmentVariables.EXT_IDEAS, EnvironmentVariables.EXT_ENCRYPTEDIDEAS,
                EnvironmentVariables.EXT_TASKLIST
            };
        }

        /// <summary>
        /// A picture the windows show by file name. The program's art is not shipped, so each call
        /// gives a new blank placeholder (callers keep their own state in its Tag).
        /// </summary>
        public static Image GetImage(string fileName)
        {
            return new Bitmap(16, 16);
        }

        /// <summary>
        /// The program's version, as its file states it.
        /// </summary>
        public static string ProductVersion
        {
            get { return typeof(Routines).Assembly.GetName().Version.ToString(); }
        }

        /// <summary>
        /// The icon of the program's windows.
        /// </summary>
        public static Icon GetWindowIcon()
        {
            return SystemIcons.Application;
        }

        /// <summary>
        /// The editions of the product.
        /// </summary>
        public enum ProductTypes
        {
            TAI,
            Studio
        }

        /// <summary>
        /// This program's edition.
        /// </summary>
        public static ProductTypes GetProductType()
        {
            return ProductTypes.Studio;
        }

        /// <summary>
        /// The avatar file all tasks share, in the avatar folder of the application data folder.
        /// </summary>
        public static string GetGlobalAvatarFilePath()
        {
            return Path.Combine(Path.Combine(GetApplicationPath(), "Avatars"), "GlobalAvatar.xml");
        }

        /// <summary>
        /// Opens the product's help file at a topic (or, when isKey, at the keyword helpId names).
        /// </summary>
        public static void ShowHelp(int helpId, bool isKey)
        {
            string helpFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, AppStrings.AppName + ".chm");
            if (!File.Exists(helpFile))
            {
                MessageBox.Show(string.Format(AppStrings.FileNotFoundFormat, helpFile), GetProductTitle(), MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            Help.ShowHelp(null, helpFile, isKey ? HelpNavigator.KeywordIndex : HelpNavigator.TopicId, helpId.ToString());
        }

        /// <summary>
        /// The browsers a web task can play in, by the number stored in the task.
        /// </summary>
        internal enum BrowserType
        {
            [StringValue("Internet Explorer")]
            IE = 1,
            [StringValue("Firefox")]
            FF = 2,
            Firefox = 2,
            [StringValue("Chrome")]
            Chrome = 3,
            CHROME = 3
        }

        /// <summary>
        /// The kinds of installation certificate; a demo one hides the play-mode controls.
        /// </summary>
        internal enum CertificateTypes
        {
            Standard,
            Demo
        }

        /// <summary>
        /// The installation's certificate kind, as the product configuration names it.
        /// </summary>
        public static CertificateTypes GetCertificateType()
        {
            string value = ProductConfiguration.GetValue(ProductComponents.Client, "Settings", "Certificate", CertificateTypes.Standard.ToString());
            return value.Equals(CertificateTypes.Demo.ToString(), StringComparison.OrdinalIgnoreCase) ? CertificateTypes.Demo : CertificateTypes.Standard;
        }

        /// <summary>
        /// The player a built executable carries: the release player, the limited-hours player,
        /// the trial edition's player, or none (TrialPlayer, which cannot build).
        /// </summary>
        public enum PlayerTypes
        {
            TrialPlayer,
            ReleasePlayer,
            LimitedHoursPlayer,
            Trial
        }

        /// <summary>
        /// The namespace of the shared routines, named in log entries.
        /// </summary>
        public static readonly string Namespace = typeof(Routines).Namespace;

        /// <summary>
        /// Opens the help page of the topic (or the help's index when showTopic is false) from the
        /// Help folder beside the program, when there is one.
        /// </summary>
        public static void ShowHelp(_HelpStringKey topic, bool showTopic)
        {
            string page = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Help", (showTopic ? topic.ToString() : "index") + ".htm");
            if (File.Exists(page))
            {
                System.Diagnostics.Process.Start(page);
            }
        }
    }
}
