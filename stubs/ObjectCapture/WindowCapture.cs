// Stand-in for the Windows window services the editor uses on other programs' windows: their
// bounds, pictures, visibility and bringing them to the front (user32/GDI). It answers for this
// program's own windows, found by handle, and nothing else.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TA.EditorX.UI.Shared
{
    internal static class Capture
    {
        public static bool GetWindowRect(IntPtr handle, out Rectangle rect)
        {
            Control control = Control.FromHandle(handle);
            rect = control == null ? Rectangle.Empty : (control.Parent == null ? control.Bounds : control.RectangleToScreen(control.ClientRectangle));
            return control != null;
        }

        public static Bitmap CaptureWindow(IntPtr handle)
        {
            Control control = Control.FromHandle(handle);
            if (control == null || control.Width <= 0 || control.Height <= 0)
            {
                return null;
            }
            Bitmap image = new Bitmap(control.Width, control.Height);
            control.DrawToBitmap(image, new Rectangle(Point.Empty, image.Size));
            return image;
        }

        /// <summary>
        /// The part of the picture inside the rectangle (clipped to the picture).
        /// </summary>
        public static Bitmap cropImage(Bitmap image, Rectangle rect)
        {
            Rectangle area = Rectangle.Intersect(rect, new Rectangle(Point.Empty, image.Size));
            return area.Width > 0 && area.Height > 0 ? image.Clone(area, image.PixelFormat) : null;
        }
    }

    internal class VisibleWindowList
    {
        public static bool IsWindowVisible(IntPtr handle)
        {
            Control control = Control.FromHandle(handle);
            return control != null && control.Visible;
        }

        public static bool SetForegroundWindow(IntPtr handle)
        {
            Form form = Control.FromHandle(handle) as Form;
            if (form == null)
            {
                return false;
            }
            form.Activate();
            return true;
        }

        public void BringToFront(object process, IntPtr handle)
        {
            SetForegroundWindow(handle);
        }
    }
}

namespace TA.EditorX.UI.WebAutomation.WebRecorder.WebAutomationClass
{
    using TA.EditorX.UI.WebAutomation.CommonFiles;

    /// <summary>
    /// Stand-in for the web recorder's Internet Explorer lookup (COM). No browser window can be
    /// reached here, so no window gives a page to open.
    /// </summary>
    internal static class WRLogger
    {
        public static AAHtmlControl GetOpenBrowserCommandUsingIEWindow(string className, IntPtr handle)
        {
            return null;
        }
    }
}
