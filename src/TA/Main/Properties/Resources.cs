using System.IO;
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

        /// <summary>
        /// The hand cursor: missing art, so a blank 32x32 cursor (CUR format) stands in.
        /// </summary>
        internal static byte[] H_POINT
        {
            get
            {
                using (MemoryStream stream = new MemoryStream())
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    writer.Write((short)0);
                    writer.Write((short)2);
                    writer.Write((short)1);
                    writer.Write((byte)32);
                    writer.Write((byte)32);
                    writer.Write((byte)2);
                    writer.Write((byte)0);
                    writer.Write((short)0);
                    writer.Write((short)0);
                    writer.Write(40 + 8 + 128 + 128);
                    writer.Write(22);
                    writer.Write(40);
                    writer.Write(32);
                    writer.Write(64);
                    writer.Write((short)1);
                    writer.Write((short)1);
                    writer.Write(0);
                    writer.Write(256);
                    writer.Write(0);
                    writer.Write(0);
                    writer.Write(0);
                    writer.Write(0);
                    writer.Write(0);
                    writer.Write(0x00FFFFFF);
                    writer.Write(new byte[128]);
                    for (int index = 0; index < 128; index++)
                    {
                        writer.Write((byte)0xFF);
                    }
                    writer.Flush();
                    return stream.ToArray();
                }
            }
        }
    }
}
