using System;
using System.IO;

namespace TA.Main.Properties
{
    /// <summary>
    /// The main window's resources. Its art is not shipped: the pointing-hand cursor is a blank
    /// placeholder cursor (32 by 32, transparent, hot spot at its top left).
    /// </summary>
    internal static class Resources
    {
        public static byte[] H_POINT
        {
            get
            {
                using (MemoryStream stream = new MemoryStream())
                using (BinaryWriter writer = new BinaryWriter(stream))
                {
                    // Header: reserved, type 2 (cursor), one image.
                    writer.Write((short)0);
                    writer.Write((short)2);
                    writer.Write((short)1);
                    // Directory entry: 32 by 32, no palette count, hot spot (0, 0), data size and
                    // offset.
                    writer.Write((byte)32);
                    writer.Write((byte)32);
                    writer.Write((byte)0);
                    writer.Write((byte)0);
                    writer.Write((short)0);
                    writer.Write((short)0);
                    writer.Write(40 + 8 + 128 + 128);
                    writer.Write(22);
                    // Bitmap header: 32 wide, 64 high (image and mask), one plane, 1 bit per pixel.
                    writer.Write(40);
                    writer.Write(32);
                    writer.Write(64);
                    writer.Write((short)1);
                    writer.Write((short)1);
                    writer.Write(new byte[24]);
                    // Palette: black and white.
                    writer.Write(new byte[] { 0, 0, 0, 0, 255, 255, 255, 0 });
                    // Image all black, mask all set: every pixel transparent.
                    writer.Write(new byte[128]);
                    byte[] mask = new byte[128];
                    for (int i = 0; i < mask.Length; i++)
                    {
                        mask[i] = 0xFF;
                    }
                    writer.Write(mask);
                    writer.Flush();
                    return stream.ToArray();
                }
            }
        }
    }
}
