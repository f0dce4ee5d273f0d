/*
 * A custom-drawn slider shows a gray track, an optional blue range bar and a thumb that turns
 * orange-red while the control has focus. Pointer input maps pixels to values: a left press seeks
 * and starts a drag, each move raises Scroll, and the release raises PositionChanged once. The
 * control never moves its range markers on its own; the owner sets them through SetRangeStart and
 * SetRangeEnd.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MediaSlider
{
    /// <summary>
    /// A track with a position (Value, 0 to Maximum). With IsForRangeSelect it also draws the
    /// selected range, and its context menu asks to set the range's start or end at the position
    /// (BeforeSetRangeStart, BeforeSetRangeEnd); the handlers then call SetRangeStart/SetRangeEnd.
    /// </summary>
    public class MediaSlider : Control
    {
        int value;
        int maximum = 100;
        bool dragging;

        public event EventHandler ValueChanged;
        public event EventHandler Scroll;
        public event EventHandler PositionChanged;
        public event EventHandler BeforeSetRangeStart;
        public event EventHandler BeforeSetRangeEnd;

        public MediaSlider()
        {
            DoubleBuffered = true;
            SetStyle(ControlStyles.Selectable, true);
            ContextMenuStrip = new ContextMenuStrip();
            ContextMenuStrip.Items.Add("Set Start Here", null, delegate { BeforeSetRangeStart?.Invoke(this, EventArgs.Empty); });
            ContextMenuStrip.Items.Add("Set End Here", null, delegate { BeforeSetRangeEnd?.Invoke(this, EventArgs.Empty); });
            // Cancelling Opening keeps the range menu from appearing on a plain position slider.
            ContextMenuStrip.Opening += (s, e) => e.Cancel = !IsForRangeSelect;
        }

        public bool IsForRangeSelect { get; set; }

        public int LengthTenths { get; set; }

        public int RangeStart { get; private set; }

        public int RangeEnd { get; private set; }

        public int Maximum
        {
            get { return maximum; }
            set
            {
                maximum = value;
                // Lowering Maximum below the current position pulls the position down through
                // Value, which also raises ValueChanged.
                if (this.value > maximum) Value = maximum;
                Invalidate();
            }
        }

        /// <summary>The position, kept within 0 and Maximum.</summary>
        public int Value
        {
            get { return value; }
            set
            {
                // Clamps into 0 to Maximum: with Maximum 100, 150 becomes 100 and -5 becomes 0. If
                // the result is unchanged, the setter returns early without a repaint or
                // ValueChanged.
                int v = Math.Max(0, Math.Min(maximum, value));
                if (v == this.value) return;
                this.value = v;
                Invalidate();
                ValueChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void SetRangeStart(int start)
        {
            // No clamping is done here, and RangeStart is not ordered against RangeEnd.
            RangeStart = start;
            Invalidate();
        }

        public void SetRangeEnd(int end)
        {
            RangeEnd = end;
            Invalidate();
        }

        int ToX(int v)
        {
            // Maps a value to a pixel inside a 6-pixel margin on each side. The long product
            // avoids int overflow, and Math.Max avoids dividing by zero. With Width 112 and
            // Maximum 100, value 50 maps to 6 + 100 * 50 / 100 = 56.
            return 6 + (int)((long)(Width - 12) * v / Math.Max(1, maximum));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int mid = Height / 2;
            e.Graphics.FillRectangle(Brushes.DarkGray, 6, mid - 2, Width - 12, 4);
            if (IsForRangeSelect)
            {
                // The width is at least 1 pixel, so an empty or reversed range still shows a
                // sliver at its start.
                e.Graphics.FillRectangle(Brushes.RoyalBlue, ToX(RangeStart), mid - 4, Math.Max(1, ToX(RangeEnd) - ToX(RangeStart)), 8);
            }
            int x = ToX(value);
            e.Graphics.FillRectangle(Focused ? Brushes.OrangeRed : Brushes.Black, x - 3, 2, 6, Height - 4);
        }

        void MoveTo(int x)
        {
            // This is the inverse of ToX, rounded: with Width 112 and Maximum 100, x 56 gives 50.
            // Points left of the track give negative values, which Value clamps to 0. Scroll fires
            // on every call, even when Value did not change.
            Value = (int)Math.Round((double)(x - 6) * maximum / Math.Max(1, Width - 12));
            Scroll?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Any mouse button takes focus, so a right-click highlights the thumb before the menu
            // opens; only the left button seeks and drags.
            Focus();
            if (e.Button != MouseButtons.Left) return;
            dragging = true;
            MoveTo(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (dragging) MoveTo(e.X);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (!dragging) return;
            dragging = false;
            // PositionChanged marks the end of a left-button seek and fires once per release.
            PositionChanged?.Invoke(this, EventArgs.Empty);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            // Repaints so the thumb color follows the focus.
            Invalidate();
        }

        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
            Invalidate();
        }
    }
}
