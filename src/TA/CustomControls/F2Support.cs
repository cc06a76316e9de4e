using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace TA.CustomControls
{
    /// <summary>
    /// Picture helpers of the program's controls.
    /// </summary>
    internal static class F2Support
    {
        /// <summary>
        /// The picture scaled down (never up) to fit the size, keeping its proportions, centred on
        /// a bitmap of exactly that size.
        /// </summary>
        public static Bitmap GetThumbnailImg(Size size, Bitmap image)
        {
            Bitmap thumbnail = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            double scale = Math.Min(1.0, Math.Min((double)size.Width / image.Width, (double)size.Height / image.Height));
            int width = Math.Max(1, (int)(image.Width * scale));
            int height = Math.Max(1, (int)(image.Height * scale));
            using (Graphics graphics = Graphics.FromImage(thumbnail))
            {
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;
                graphics.DrawImage(image, (size.Width - width) / 2, (size.Height - height) / 2, width, height);
            }
            return thumbnail;
        }
    }
}
