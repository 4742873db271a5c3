/*
 * Draws one outlined shape on a transparent-capable control, chosen from rectangle, square, oval,
 * circle and the two rounded forms. Each appearance setter stores its value and, only when it
 * changed, asks for a repaint. Moving the control and the colour-change events also ask for one.
 * OnPaint turns the control size into drawing bounds, shrunk so the pen stays inside. It then
 * hands either those bounds or their centred square to one of the drawers. The drawers fill with
 * InsideColor first and then stroke the outline with ForeColor at BorderWidth.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using dorvaVo.GUI;
using dorvaVo.GUI.Controls;
using dorvaVo.GUI.Controls.Support;

namespace dorvaVo.GUI
{
    public class ShapeControl : TransparentControl
    {
        /// <summary>
        /// Backing fields for the appearance properties. Because every setter compares before
        /// writing, setting an equal value triggers no repaint.
        /// </summary>
        private Enums.ShapeConstants _ShapeStyle = Enums.ShapeConstants.Rectangle;
        private int _BorderWidth = 1;
        private Enums.FillStyleConstants _FillStyle = Enums.FillStyleConstants.vbFSSolid;
        private System.Drawing.Color _FillColor = System.Drawing.Color.Transparent;
        private Enums.BackStyleConstants _BackStyle = Enums.BackStyleConstants.Opaque;
        private BorderStyle _BorderStyle = BorderStyle.FixedSingle;
        public ShapeControl() : base()
        {
        }
        public Enums.ShapeConstants ShapeStyle
        {
            get
            {
                return _ShapeStyle;
            }

            set
            {
                if (_ShapeStyle != value)
                {
                    _ShapeStyle = value;
                    UpdateControl();
                }
            }
        }

        /// <summary>
        /// Exposes the same field as ShapeStyle, as an int. Any int is cast and stored. A value
        /// that matches no case in OnPaint's switch draws no shape, and only base painting runs.
        /// </summary>
        public int ShapeNumber
        {
            get
            {
                return (int)_ShapeStyle;
            }
            set
            {
                if ((int)_ShapeStyle != value)
                {
                    _ShapeStyle = (Enums.ShapeConstants)value;
                    UpdateControl();
                }
            }
        }

        /// <summary>
        /// Serves as both the pen width and the amount OnPaint subtracts from the control size, so
        /// a wider border leaves a smaller shape.
        /// </summary>
        public int BorderWidth
        {
            get
            {
                return _BorderWidth;
            }

            set
            {
                if (_BorderWidth != value)
                {
                    _BorderWidth = value;
                    UpdateControl();
                }
            }
        }
        public Enums.FillStyleConstants FillStyle
        {
            get
            {
                return _FillStyle;
            }

            set
            {
                if (_FillStyle != value)
                {
                    _FillStyle = value;
                    UpdateControl();
                }
            }
        }

        /// <summary>
        /// With the default Transparent, InsideColor falls back to BackColor or no fill, even when
        /// FillStyle is solid.
        /// </summary>
        public Color FillColor
        {
            get
            {
                return _FillColor;
            }

            set
            {
                if (_FillColor != value)
                {
                    _FillColor = value;
                    UpdateControl();
                }
            }
        }

        public Enums.BackStyleConstants BackStyle
        {
            get
            {
                return _BackStyle;
            }

            set
            {
                if (_BackStyle != value)
                {
                    _BackStyle = value;
                    UpdateControl();
                }

            }
        }

        public BorderStyle BorderStyle
        {
            get
            {
                return _BorderStyle;
            }

            set
            {
                if (_BorderStyle != value)
                {
                    _BorderStyle = value;
                    UpdateControl();
                }
            }
        }

        /// <summary>
        /// Every change funnels through here. Invalidate only queues a repaint, so several property
        /// changes in a row lead to a single OnPaint.
        /// </summary>
        private void UpdateControl()
        {
            Invalidate();
        }
        protected override void OnLocationChanged(EventArgs e)
        {
            base.OnLocationChanged(e);
            UpdateControl();
        }
        protected override void OnBackColorChanged(EventArgs e)
        {
            base.OnBackColorChanged(e);
            UpdateControl();
        }
        /// <summary>
        /// When this control's BackColor is not set, WinForms takes it from the parent. A parent
        /// colour change can then alter the fill that InsideColor picks.
        /// </summary>
        protected override void OnParentBackColorChanged(EventArgs e)
        {
            base.OnParentBackColorChanged(e);
            UpdateControl();
        }
        /// <summary>
        /// ForeColor is the outline colour for every shape, so a change needs a redraw.
        /// </summary>
        protected override void OnForeColorChanged(EventArgs e)
        {
            base.OnForeColorChanged(e);
            UpdateControl();
        }

        /// <summary>
        /// Returns the largest square that fits, centred along the longer side. For example, 96x56
        /// at (2,2) gives a 56x56 square at x = 2 + (96-56)/2 = 22.
        /// </summary>
        private Rectangle GetZoomBounds(Rectangle rect)
        {
            if (rect.Width == rect.Height)
            {
                return rect;
            }
            else if (rect.Width < rect.Height)
            {
                return new Rectangle(rect.Left, rect.Top + (rect.Height - rect.Width) / 2, rect.Width, rect.Width);
            }
            return new Rectangle(rect.Left + (rect.Width - rect.Height) / 2, rect.Top, rect.Height, rect.Height);
        }
        protected override void OnPaint(PaintEventArgs e)
        {
            // A pen is centred on the path, so half its width would fall outside the bounds.
            // Offsetting by half the width and shrinking by the full width keeps the stroke
            // visible. For example, 100x60 with width 4 gives (2,2,96,56). With width 1 the offset
            // stays 0, and the rectangle is Width-1 wide so its right and bottom edges land on the
            // last pixel.
            int borderOffset = 0;
            if (BorderWidth > 1)
            {
                borderOffset = BorderWidth / 2;
            }

            Rectangle r = new Rectangle(borderOffset, borderOffset, Width - BorderWidth, Height - BorderWidth);
            Rectangle rz = GetZoomBounds(r);

            // Square, Circle and RoundedSquare use the centred square rz. Rectangle, Oval and
            // RoundedRectangle stretch over the whole r.
            switch (ShapeStyle)
            {
                case Enums.ShapeConstants.Square:    
                    DrawRectangle(e.Graphics, rz);
                    break;
                case Enums.ShapeConstants.Rectangle:
                    DrawRectangle(e.Graphics, r);
                    break;
                case Enums.ShapeConstants.Oval:
                    DrawCircle(e.Graphics, r);
                    break;
                case Enums.ShapeConstants.Circle:
                    DrawCircle(e.Graphics, rz);
                    break;
                case Enums.ShapeConstants.RoundedRectangle:
                    DrawRectangle(e.Graphics, r, true);
                    break;
                case Enums.ShapeConstants.RoundedSquare:
                    DrawRectangle(e.Graphics, rz, true);
                    break;
            }

            // Runs after the shape is drawn, so Paint event handlers draw on top of it.
            base.OnPaint(e);

        }
        /// <summary>
        /// The inside: FillColor unless FillStyle is transparent, else BackColor when BackStyle is
        /// opaque; transparent when neither, so only the outline is drawn.
        /// </summary>
        private Color InsideColor => FillStyle != Enums.FillStyleConstants.vbFSTransparent && FillColor != Color.Transparent ? FillColor
            : BackStyle == Enums.BackStyleConstants.Opaque ? BackColor : Color.Transparent;

        /// <summary>
        /// Oval or circle depends only on the bounds passed in. Filling before stroking lets the
        /// outline cover the fill's edge.
        /// </summary>
        private void DrawCircle(Graphics g, Rectangle bounds)
        {
            if (InsideColor != Color.Transparent)
            {
                using (Brush brush = new SolidBrush(InsideColor))
                    g.FillEllipse(brush, bounds);
            }
            using (Pen pen = new Pen(ForeColor, BorderWidth))
                g.DrawEllipse(pen, bounds);
        }

        /// <summary>
        /// Rounded and plain rectangles both fill first and then outline, with the same colours and
        /// pen as DrawCircle.
        /// </summary>
        private void DrawRectangle(Graphics g, Rectangle bounds, bool rounded = false)
        {
            if (rounded)
            {
                int r = 1;
                int smallestSide = Math.Min(bounds.Width, bounds.Height);
                if (smallestSide > 0)
                {
                    // The corner radius is a tenth of the shorter side, truncated. For example, a
                    // side of 56 gives 5.6, so the radius is 5. Any side under 20 gives 1.
                    r = Math.Max((int)(smallestSide / 10.0), 1);
                }
                // The path is built fresh on every paint and disposed here once filled and
                // stroked.
                using (GraphicsPath roundedRect = GetRoundedRectangle(bounds, r, r))
                {
                    if (InsideColor != Color.Transparent)
                    {
                        using (Brush brush = new SolidBrush(InsideColor))
                            g.FillPath(brush, roundedRect);
                    }
                    using (Pen pen = new Pen(ForeColor, BorderWidth))
                        g.DrawPath(pen, roundedRect);
                }
            }
            else
            {
                if (InsideColor != Color.Transparent)
                {
                    using (Brush brush = new SolidBrush(InsideColor))
                        g.FillRectangle(brush, bounds);
                }
                using (Pen pen = new Pen(ForeColor, BorderWidth))
                    g.DrawRectangle(pen, bounds);
            }
        }

        /// <summary>
        /// Builds the outline clockwise from the top-left corner. Each corner is a 90-degree arc
        /// inside a box two radii wide placed in that corner, joined to the next by a straight
        /// edge. For radius 5 on (2,2,56,56), the first arc's box is (2,2,10,10) and the top edge
        /// runs from (7,2) to (53,2). The caller owns the returned path and must dispose it.
        /// </summary>
        private GraphicsPath GetRoundedRectangle(Rectangle rect, int xradius, int yradius)
        {
            Point p1, p2;

            GraphicsPath path = new GraphicsPath();

            Rectangle r1 = new Rectangle(rect.X, rect.Y, 2 * xradius, 2 * yradius);
            path.AddArc(r1, 180, 90);
            p1 = new Point(rect.X + xradius, rect.Y);
            p2 = new Point(rect.Right - xradius, rect.Y);
            path.AddLine(p1, p2);

            r1 = new Rectangle(rect.Right - 2 * xradius, rect.Y, 2 * xradius, 2 * yradius);
            path.AddArc(r1, 270, 90);
            p1 = new Point(rect.Right, rect.Y + yradius);
            p2 = new Point(rect.Right, rect.Bottom - yradius);
            path.AddLine(p1, p2);

            r1 = new Rectangle(rect.Right - 2 * xradius, rect.Bottom - 2 * yradius, 2 * xradius, 2 * yradius);
            path.AddArc(r1, 0, 90);
            p1 = new Point(rect.Right - xradius, rect.Bottom);
            p2 = new Point(rect.X + xradius, rect.Bottom);
            path.AddLine(p1, p2);

            // The bottom-left arc sweeps from 90 to 180 degrees, ending at the point where the
            // left edge begins.
            r1 = new Rectangle(rect.X, rect.Bottom - 2 * yradius, 2 * xradius, 2 * yradius);
            path.AddArc(r1, 90, 90);
            p1 = new Point(rect.X, rect.Bottom - yradius);
            p2 = new Point(rect.X, rect.Y + yradius);
            path.AddLine(p1, p2);

            // Joins the left edge's end back to the first arc's start, so FillPath and DrawPath
            // both see one closed figure.
            path.CloseFigure();

            return path;
        }

        public int DragMode { get; set; }
    }
}
