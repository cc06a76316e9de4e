using System.IO;

namespace TA.Main.Properties
{
    /// <summary>
    /// The program's embedded art. It ships none: each item is a blank placeholder.
    /// </summary>
    internal static class Resources
    {
        /// <summary>
        /// The hand cursor (a .cur file): a blank 32x32 placeholder whose hot spot is its top left.
        /// </summary>
        internal static byte[] H_POINT
        {
            get
            {
                using (MemoryStream stream = new MemoryStream())
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    // File header (type 2: cursor, one image) and the image's directory entry.
                    writer.Write((short)0);
                    writer.Write((short)2);
                    writer.Write((short)1);
                    writer.Write(new byte[] { 32, 32, 2, 0 });
                    writer.Write((short)0);
                    writer.Write((short)0);
                    writer.Write(40 + 8 + 128 + 128);
                    writer.Write(22);
                    // Bitmap header: 1 bit per pixel, height doubled for the two masks.
                    writer.Write(40);
                    writer.Write(32);
                    writer.Write(64);
                    writer.Write((short)1);
                    writer.Write((short)1);
                    writer.Write(new byte[24]);
                    writer.Write(new byte[] { 0, 0, 0, 0, 255, 255, 255, 0 });
                    // Picture all zero; mask all one: every pixel shows what lies beneath.
                    writer.Write(new byte[128]);
                    for (int i = 0; i < 128; i++)
                    {
                        writer.Write((byte)255);
                    }
                    writer.Flush();
                    return stream.ToArray();
                }
            }
        }
    }
}
