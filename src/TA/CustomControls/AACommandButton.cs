/*
 * Paints a button entirely in OnPaint from its fields: every appearance setter stores its value
 * and calls Invalidate, so the next paint uses it. A left mouse-down sets the pressed state and
 * mouse-up clears it; while pressed, the fill is darker and the caption moves one pixel. Mouse
 * clicks and Space or Enter both pass through OnClick, so the ButtonEnabled check sits in one
 * place. The tooltip is created on the first ToolTip assignment and disposed with the button.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TA.CustomControls
{
    /// <summary>
    /// The program's button. It draws ButtonBackGroundImage over its area, or ButtonDisableImage
    /// (when set) while ButtonEnabled is false, and ButtonText on top; with neither image nor
    /// ButtonText it shows its Text. A click, or Space or Enter while it has the focus, raises
    /// OnButtonClick, but only while ButtonEnabled is set.
    /// </summary>
    public class AACommandButton : Control
    {
        private Image buttonBackGroundImage;
        private Image buttonDisableImage;
        private string buttonText;
        private Font buttonTextFont;
        private bool buttonEnabled = true;
        private bool isDefault;
        private bool useVisualStyleBackColor;
        /// <summary>
        /// True from a left mouse-down until the next mouse-up of any button; while it is set,
        /// OnPaint darkens the fill and offsets the caption, but only if the button is enabled.
        /// </summary>
        private bool pressed;
        private MouseSymbol mousePointer = MouseSymbol.Default;
        private System.Windows.Forms.ToolTip toolTip;
        private string toolTipText = string.Empty;

        /// <summary>
        /// The pointer shown over the button.
        /// </summary>
        public enum MouseSymbol
        {
            Hand,
            Default
        }

        public event EventHandler OnButtonClick;

        public AACommandButton()
        {
            // UserPaint with AllPaintingInWmPaint and OptimizedDoubleBuffer lets OnPaint draw the
            // whole area without flicker. Selectable lets the button take focus, so OnKeyUp sees
            // Space and Enter. StandardClick has the base class raise Click from the mouse.
            // ResizeRedraw repaints on resize, because the image is stretched to the client area.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw
                | ControlStyles.UserPaint | ControlStyles.Selectable | ControlStyles.StandardClick, true);
        }

        public Image ButtonBackGroundImage
        {
            get
            {
                return buttonBackGroundImage;
            }
            set
            {
                buttonBackGroundImage = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The image shown while ButtonEnabled is false; without one the normal image is shown.
        /// </summary>
        public Image ButtonDisableImage
        {
            get
            {
                return buttonDisableImage;
            }
            set
            {
                buttonDisableImage = value;
                Invalidate();
            }
        }

        public string ButtonText
        {
            get
            {
                return buttonText;
            }
            set
            {
                buttonText = value;
                Invalidate();
            }
        }

        /// <summary>
        /// The font of ButtonText; null uses the control's Font.
        /// </summary>
        public Font ButtonTextFont
        {
            get
            {
                return buttonTextFont;
            }
            set
            {
                buttonTextFont = value;
                Invalidate();
            }
        }

        /// <summary>
        /// False shows the button disabled and stops OnButtonClick.
        /// </summary>
        public bool ButtonEnabled
        {
            get
            {
                return buttonEnabled;
            }
            set
            {
                buttonEnabled = value;
                Invalidate();
            }
        }

        /// <summary>
        /// Marks the default button of its window, drawn with a double border.
        /// </summary>
        public bool IsDefault
        {
            get
            {
                return isDefault;
            }
            set
            {
                isDefault = value;
                Invalidate();
            }
        }

        /// <summary>
        /// True paints the system button colour instead of BackColor.
        /// </summary>
        public bool UseVisualStyleBackColor
        {
            get
            {
                return useVisualStyleBackColor;
            }
            set
            {
                useVisualStyleBackColor = value;
                Invalidate();
            }
        }

        public MouseSymbol MousePointer
        {
            get
            {
                return mousePointer;
            }
            set
            {
                mousePointer = value;
                // The Cursor is set only here, so the enum and the actual pointer stay in step as
                // long as Cursor is not assigned elsewhere.
                Cursor = value == MouseSymbol.Hand ? Cursors.Hand : Cursors.Default;
            }
        }

        /// <summary>
        /// The text shown when the mouse rests on the button; empty shows none.
        /// </summary>
        public string ToolTip
        {
            get
            {
                return toolTipText;
            }
            set
            {
                toolTipText = value ?? string.Empty;
                // One ToolTip component per button, reused on later assignments; empty text keeps
                // the component but shows no tip.
                if (toolTip == null)
                {
                    toolTip = new System.Windows.Forms.ToolTip();
                }
                toolTip.SetToolTip(this, toolTipText);
            }
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // base.OnClick still raises the ordinary Click event when ButtonEnabled is false; only
            // OnButtonClick is gated.
            if (buttonEnabled && OnButtonClick != null)
            {
                OnButtonClick(this, e);
            }
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            // Acting on key-up gives one click per release, even though a held key repeats
            // key-down.
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter)
            {
                OnClick(EventArgs.Empty);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Taking focus here lets the focus rectangle be drawn and lets Space or Enter act on
            // this button next.
            if (e.Button == MouseButtons.Left)
            {
                Focus();
                pressed = true;
                Invalidate();
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // This is cleared for any mouse button, wherever it is released, so the pressed look
            // cannot stick.
            pressed = false;
            Invalidate();
        }

        /// <summary>
        /// The caption can fall back to Text, so a new Text needs a repaint.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            Invalidate();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Either flag false counts as disabled: grey text, the disable image if one is set,
            // and no pressed effect.
            bool enabled = buttonEnabled && Enabled;
            Rectangle bounds = ClientRectangle;
            Color back = useVisualStyleBackColor ? SystemColors.Control : BackColor;
            // Pressed uses ControlPaint.Dark with 0.05, a slightly darker shade of the same back
            // colour.
            using (SolidBrush brush = new SolidBrush(pressed && enabled ? ControlPaint.Dark(back, 0.05f) : back))
            {
                g.FillRectangle(brush, bounds);
            }
            // With ButtonEnabled false and no disable image, this falls back to the normal image,
            // which may itself be null.
            Image image = !enabled && buttonDisableImage != null ? buttonDisableImage : buttonBackGroundImage;
            if (image != null)
            {
                g.DrawImage(image, bounds);
            }
            else
            {
                // Borders are drawn only without an image, because the image covers the whole
                // client area. The default button gets a second border one pixel inside the first.
                ControlPaint.DrawBorder(g, bounds, ControlPaint.Dark(back), ButtonBorderStyle.Solid);
                if (isDefault)
                {
                    Rectangle inner = Rectangle.Inflate(bounds, -1, -1);
                    ControlPaint.DrawBorder(g, inner, ControlPaint.Dark(back), ButtonBorderStyle.Solid);
                }
            }
            // ButtonText wins when it is non-empty; Text is used only when there is also no image.
            // With an image and an empty ButtonText, the caption is empty and no text is drawn.
            string caption = string.IsNullOrEmpty(buttonText) && image == null ? Text : buttonText;
            if (!string.IsNullOrEmpty(caption))
            {
                // While pressed, the text area moves one pixel right and down, so the caption
                // appears to sink with the darker fill.
                Rectangle textBounds = pressed && enabled ? new Rectangle(bounds.X + 1, bounds.Y + 1, bounds.Width, bounds.Height) : bounds;
                TextRenderer.DrawText(g, caption, buttonTextFont ?? Font, textBounds, enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.WordBreak | TextFormatFlags.EndEllipsis);
            }
            // ShowFocusCues is false until the user works with the keyboard, so mouse users see no
            // dotted rectangle. It is inset three pixels inside the borders.
            if (Focused && ShowFocusCues)
            {
                ControlPaint.DrawFocusRectangle(g, Rectangle.Inflate(bounds, -3, -3));
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Only the lazily created tooltip is released here; the images are assigned from
            // outside and are not disposed.
            if (disposing && toolTip != null)
            {
                toolTip.Dispose();
                toolTip = null;
            }
            base.Dispose(disposing);
        }
    }
}
