/*
 * Paints a separator by splitting the control along its shorter side into two bands, a darker
 * shade of BackColor first and a much lighter one after. It takes no focus and repaints whole on
 * each resize.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TA.CustomControls
{
    /// <summary>
    /// A separator line: an etched line along the control's longer side, a shade darker than
    /// its BackColor above (or left of) a lighter one.
    /// </summary>
    public class AALineControl : Control
    {
        public AALineControl()
        {
            // ResizeRedraw makes every size change repaint, so the two bands always follow the
            // current size.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.Selectable, false);
            TabStop = false;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            bool horizontal = Width >= Height;
            // A 200x5 control gives half = 2: dark rows 0–1, light rows 2–4. Max keeps the dark
            // band at least one pixel, so a 1-pixel-high control is all dark with an empty light
            // band.
            int half = horizontal ? System.Math.Max(1, Height / 2) : System.Math.Max(1, Width / 2);
            Rectangle dark = horizontal ? new Rectangle(0, 0, Width, half) : new Rectangle(0, 0, half, Height);
            Rectangle light = horizontal ? new Rectangle(0, half, Width, Height - half) : new Rectangle(half, 0, Width - half, Height);
            using (SolidBrush darkBrush = new SolidBrush(ControlPaint.Dark(BackColor)))
            using (SolidBrush lightBrush = new SolidBrush(ControlPaint.LightLight(BackColor)))
            {
                e.Graphics.FillRectangle(darkBrush, dark);
                e.Graphics.FillRectangle(lightBrush, light);
            }
        }
    }
}
