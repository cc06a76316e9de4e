// Stand-in for the Windows shell's shortcut service (a .lnk file made through COM). It writes a
// plain shortcut file at the path given, holding the target it points at.
using System.IO;

namespace Automation
{
    internal class AACommandExClass
    {
        public void CreateShortcut(string targetPath, string shortcutPath)
        {
            shortcutPath = shortcutPath.Replace('\\', Path.DirectorySeparatorChar);
            Directory.CreateDirectory(Path.GetDirectoryName(shortcutPath));
            File.WriteAllText(shortcutPath, "[Shortcut]\nTarget=" + targetPath + "\n");
        }
    }
}
