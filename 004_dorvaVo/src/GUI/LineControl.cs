/*
 * A control that draws a straight line between two endpoints given in its parent's coordinates and
 * sizes its own bounds to enclose that line. At runtime, setting an endpoint or BorderWidth moves
 * and resizes the control through RuntimeChange. In the designer, moving or resizing the control
 * recomputes the endpoints from the bounds through DesignModeChange. The _internalUpdate flag
 * stops each direction from feeding back into the other. Painting converts the endpoints to client
 * coordinates and draws a one-pixel line, or a filled band with round caps for wider borders.
 */
using dorvaVo.GUI.Controls.Support;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq.Expressions;
using System.Reflection;
using System.Windows.Forms;

namespace dorvaVo.GUI
{
    public class LineControl : TransparentControl
    {
        class Rect<TModel, TReturn>
        {
            public Expression<Func<TModel, TReturn>> x1, x2, y1, y2;
            PropertyInfo px1, px2, py1, py2;
            /// <summary>
            /// Yields the property only when the expression body is a bare member access; any other
            /// body gives null.
            /// </summary>
            PropertyInfo GetPropInfo(Expression<Func<TModel, TReturn>> expr) => (expr.Body as MemberExpression)?.Member as PropertyInfo;
            /// <summary>
            /// Must run after all four expressions are assigned, because the accessors below read
            /// the resolved properties.
            /// </summary>
            public void Init()
            {
                px1 = GetPropInfo(x1); px2 = GetPropInfo(x2);
                py1 = GetPropInfo(y1); py2 = GetPropInfo(y2);
            }
            public int X1 { get { return (int)px1.GetValue(this); } set { px1.SetValue(this, value); } }
            public int X2 { get { return (int)px2.GetValue(this); } set { px2.SetValue(this, value); } }
            public int Y1 { get { return (int)py1.GetValue(this); } set { py1.SetValue(this, value); } }
            public int Y2 { get { return (int)py2.GetValue(this); } set { py2.SetValue(this, value); } }
        }
        /// <summary>
        /// Rebuilt by InternalUpdate each time an endpoint changes.
        /// </summary>
        Rect<Control, int> mRect = null;
        /// <summary>
        /// Endpoints share the coordinate space of Left and Top.
        /// </summary>
        private int x1, x2, y1, y2;
        /// <summary>
        /// The pen draws one-pixel lines and the brush fills wider ones; BorderColor disposes and
        /// recreates both.
        /// </summary>
        Pen pen = new Pen(Control.DefaultForeColor);
        Brush brush = new SolidBrush(Control.DefaultForeColor);

        public Color BorderColor
        {
            get { return ForeColor; }
            set { if (this.ForeColor != value) { this.ForeColor = value; pen.Dispose(); brush.Dispose(); pen = new Pen(ForeColor); brush = new SolidBrush(ForeColor); Invalidate(); } }
        }

        public int X1
        {
            get { return x1; }
            // Assigning the current value does nothing, so no relayout happens.
            set { if (x1 != value) { x1 = value; InternalUpdate(); } }
        }

        public int Y1
        {
            get { return y1; }
            set { if (y1 != value) { y1 = value; InternalUpdate(); } }
        }

        public int X2
        {
            get { return x2; }
            set { if (x2 != value) { x2 = value; InternalUpdate(); } }
        }

        public int Y2
        {
            get { return y2; }
            set { if (y2 != value) { y2 = value; InternalUpdate(); } }
        }

        /// <summary>
        /// Always reports None and ignores assignment.
        /// </summary>
        public BorderStyle BorderStyle { get { return BorderStyle.None; } set { } }

        /// <summary>
        /// True while the control is adjusting its own bounds or endpoints, so the endpoint setters
        /// skip RuntimeChange.
        /// </summary>
        bool _internalUpdate = false;
        /// <summary>
        /// Only in the designer does moving the control redefine the endpoints; at runtime a move
        /// leaves them as they are.
        /// </summary>
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            if (DesignMode) { DesignModeChange(); }
        }
        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            if (DesignMode) { DesignModeChange(); }
        }
        /// <summary>
        /// The flag is cleared after the action whether or not it throws, and any exception from
        /// the action is discarded.
        /// </summary>
        void InternalUpdate(Action action)
        {
            _internalUpdate = true;
            try { action(); } catch (Exception) { }
            _internalUpdate = false;
        }
        void RuntimeChange()
        {
            if (_internalUpdate) return;
            var hw = HalfBorderWidth;
            InternalUpdate(() =>
            {
                int minX, maxX, minY, maxY;
                // The bounds do not depend on direction: x1=50, x2=10 gives minX=10 and maxX=50,
                // while the endpoints keep the line's direction.
                if (x1 < x2) { minX = x1; maxX = x2; }
                else { minX = x2; maxX = x1; }
                if (y1 < y2) { minY = y1; maxY = y2; }
                else { minY = y2; maxY = y1; }
                // The bounds are padded by half the border width on each side so the rounded ends
                // fit. For example, x1=10, x2=50 and BorderWidth=5 give hw=2, Left=8 and Width=44.
                // A flat line keeps one pixel of height (or width), so it is drawn.
                Left = minX - hw; Top = minY - hw;
                Width = Math.Max(maxX - minX + 2 * hw, 1); Height = Math.Max(maxY - minY + 2 * hw, 1);
            });
            Invalidate();
        }
        /// <summary>
        /// Reverses RuntimeChange by insetting the bounds by hw: Left=8, Width=44 and hw=2 give
        /// X1=10 and X2=50; X1 and Y1 always land on the left and top edges.
        /// </summary>
        void DesignModeChange()
        {
            var hw = HalfBorderWidth;
            InternalUpdate(() =>
            {
                X1 = Left + hw; X2 = Right - hw;
                Y1 = Top + hw; Y2 = Bottom - hw;
            });
            Invalidate();
        }

        int _borderWidth = 1;
        public int BorderWidth
        {
            get { return _borderWidth; }
            // A new width re-pads the bounds around the same endpoints.
            set { if (_borderWidth != value) { _borderWidth = value; RuntimeChange(); Invalidate(); } }
        }

        private void InternalUpdate()
        {
            mRect = GetRect();
            if (_internalUpdate) return;
            RuntimeChange();
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Draw(e);
        }

        bool _firstDraw = true;

        /// <summary>
        /// BorderWidth 5 or 4 gives 2; a width of 1 or less gives 0.
        /// </summary>
        int HalfBorderWidth => BorderWidth > 1 ? BorderWidth / 2 : 0;

        void EnsureSettings()
        {
            // With all endpoints at zero, the control's bounds are taken as a top-left to
            // bottom-right diagonal.
            if (X1 == 0 && X2 == 0 && Y1 == 0 && Y2 == 0)
            {
                // Each setter moves the control, so the bounds are read before the first one.
                Rectangle bounds = Bounds;
                X1 = bounds.Left; X2 = bounds.Right;
                Y1 = bounds.Top; Y2 = bounds.Bottom;
            }
        }
        void Draw(PaintEventArgs e)
        {
            // Runs only on the first paint.
            if (_firstDraw) { EnsureSettings(); _firstDraw = false; }
            int halfBorderWidth = HalfBorderWidth;
            int nx1 = x1 - this.Left;
            int ny1 = y1 - this.Top;
            int ny2 = y2 - this.Top;
            int nx2 = x2 - this.Left;
            if (BorderWidth > 1)
            {
                // Pulls the far end in by one pixel to stay inside the bounds.
                ny2 -= 1; nx2 -= 1;
                int r = halfBorderWidth;
                // Circles of diameter 2r centred on each end form the round caps.
                e.Graphics.FillEllipse(brush, nx1 - r, ny1 - r, r * 2, r * 2);
                e.Graphics.FillEllipse(brush, nx2 - r, ny2 - r, r * 2, r * 2);
                double wr = (double)this.Width / (double)this.Height, hr = (double)this.Height / (double)this.Width;
                double dx = nx1 - nx2, dy = ny1 - ny2; if (dx == 0) { dx = 0.000000001; }
                double an = Math.Atan2(dy, dx);
                // Offsets of length r perpendicular to the line; for a horizontal line with r=2
                // the angle is pi, giving dx2=0 and dy2=-2, which makes a band 4 pixels tall.
                int dx2 = (int)Math.Round(Math.Cos(an + Math.PI / 2) * r);
                int dy2 = (int)Math.Round(Math.Sin(an + Math.PI / 2) * r);
                int px1 = nx1 - dx2, py1 = ny1 - dy2, px2 = nx1 + dx2, py2 = ny1 + dy2;
                int px3 = nx2 - dx2, py3 = ny2 - dy2, px4 = nx2 + dx2, py4 = ny2 + dy2;
                // The corners go in the order 1, 2, 4, 3, so the outline goes round the band
                // rather than crossing itself.
                var pts = new List<Point>(); pts.Add(new Point(px1, py1)); pts.Add(new Point(px2, py2));
                pts.Add(new Point(px4, py4)); pts.Add(new Point(px3, py3));
                e.Graphics.FillPolygon(brush, pts.ToArray());
            }
            else
            {
                // An end on the far edge is pulled in by one pixel, matching the bounds, which end
                // one pixel past the last drawn pixel.
                e.Graphics.DrawLine(pen, Math.Min(nx1, Width - 1), Math.Min(ny1, Height - 1), Math.Min(nx2, Width - 1), Math.Min(ny2, Height - 1));
            }
        }

        /// <summary>
        /// For each axis, picks the edge each endpoint lies on, inset by hw: when x1 &lt; x2 the
        /// first end is on the left edge, otherwise on the right.
        /// </summary>
        Rect<Control, int> GetRect()
        {
            int hw = HalfBorderWidth;
            var r = new Rect<Control, int>();
            if (x1 < x2)
            {
                r.x1 = m => m.Left + hw; r.x2 = m => m.Right - hw;
            }
            else
            {
                r.x1 = m => m.Right - hw; r.x2 = m => m.Left + hw;
            }
            if (y1 < y2)
            {
                r.y1 = m => m.Top + hw; r.y2 = m => m.Bottom - hw;
            }
            else
            {
                r.y1 = m => m.Bottom - hw; r.y2 = m => m.Top + hw;
            }
            r.Init();
            return r;
        }
    }
}
