using System.Globalization;
using System.Resources;

namespace TA.Main.Properties
{
    /// <summary>
    /// The program's string resources (Resources.resx): the sources of a built executable.
    /// </summary>
    internal static class Resources
    {
        private static ResourceManager resourceManager;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceManager == null)
                {
                    resourceManager = new ResourceManager("TA.Main.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceManager;
            }
        }

        /// <summary>
        /// The program of a built executable (AAExe.cs.txt).
        /// </summary>
        internal static string AAExeCode
        {
            get { return ResourceManager.GetString("AAExeCode", CultureInfo.InvariantCulture); }
        }

        /// <summary>
        /// The assembly attributes of a built executable (AssemblyInfo.cs.txt).
        /// </summary>
        internal static string AssemblyInfo
        {
            get { return ResourceManager.GetString("AssemblyInfo", CultureInfo.InvariantCulture); }
        }
    }
}
