/*
 * Captures the primary screen into captureImage when the form is built and shows that picture
 * full-screen as the form's background. A mouse press records the drag start, each move while
 * dragging updates _LastLoc and _LastSize and repaints a red outline, and the release fixes the
 * rectangle and sets DialogResult to OK. Escape sets DialogResult to Cancel instead.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TA.EditorX.UI.Shared
{
    /// <summary>
    /// Lets the user drag a rectangle over a picture of the screen. The picture is captureImage;
    /// the rectangle (in screen coordinates) is _LastLoc and _LastSize. Escape cancels.
    /// </summary>
    public class CaptureAreaForm : Form
    {
        public Size _LastSize;
        public Point _LastLoc;
        public Bitmap captureImage;

        private Point start;
        private bool dragging;

        public CaptureAreaForm(string title)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.Manual;
            Bounds = Screen.PrimaryScreen.Bounds;
            TopMost = true;
            Cursor = Cursors.Cross;
            KeyPreview = true;
            DoubleBuffered = true;
            // The bitmap has the form's size and is copied from its top-left corner, so image
            // pixels line up with the form's client pixels.
            captureImage = new Bitmap(Bounds.Width, Bounds.Height);
            using (Graphics g = Graphics.FromImage(captureImage))
            {
                g.CopyFromScreen(Bounds.Location, Point.Empty, Bounds.Size);
            }
            BackgroundImage = captureImage;
            KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.Escape)
                {
                    DialogResult = DialogResult.Cancel;
                }
            };
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            start = e.Location;
            dragging = true;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging)
            {
                SetSelection(e.Location);
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A release with no press on this form first is ignored.
            if (!dragging)
            {
                return;
            }
            dragging = false;
            SetSelection(e.Location);
            DialogResult = DialogResult.OK;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // _LastLoc is in screen coordinates, so it is turned back into client coordinates for
            // drawing.
            Rectangle selection = new Rectangle(PointToClient(_LastLoc), _LastSize);
            e.Graphics.DrawRectangle(Pens.Red, selection);
        }

        private void SetSelection(Point end)
        {
            // Both corners go to screen coordinates and are ordered, so a drag in any direction
            // works: a drag from (100,50) to (40,80) gives location (40,50) and size (60,30),
            // before the form's offset is added.
            Point a = PointToScreen(start);
            Point b = PointToScreen(end);
            _LastLoc = new Point(Math.Min(a.X, b.X), Math.Min(a.Y, b.Y));
            _LastSize = new Size(Math.Abs(a.X - b.X), Math.Abs(a.Y - b.Y));
        }
    }
}
