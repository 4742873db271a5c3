using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using dorvaVo.Core;
using dorvaVo.GUI.Controls.Support;

namespace dorvaVo.GUI.Controls.Support
{
  /// <summary>
  /// Custom control designer for the Frame control.
  /// </summary>
  internal class FrameDesigner : ScrollableControlDesigner
  {
    public FrameDesigner()
    {
      this.AutoResizeHandles = true;
    }

    /// <summary>
    /// Helper method to handle drawing the Frame control border.  The border is drawn
    /// only in the designer and only if the BorderStyle is set to beNone. Otherwise, the
    /// border is drawn by the control itself.
    /// </summary>
    /// <param name="graphics">Used to draw on.</param>
    protected virtual void DrawBorder(Graphics graphics)
    {
      // Component is cast to Panel; if it is not a Panel the cast throws instead of returning
      // null.
      Panel panel = (Panel)this.Component;
      if (panel != null)
      {
        if (panel.Visible)
        {
          Pen pen = BorderPen;
          Rectangle clientRect = this.Control.ClientRectangle;
          // One pixel is taken off the width and height because DrawRectangle draws one pixel past
          // the rectangle's right and bottom edges.
          clientRect.Width--;
          clientRect.Height--;   // don't paint border over the sizing boxes on the bottom and right.
          graphics.DrawRectangle(pen, clientRect);
          pen.Dispose();
        }
      }
    }

    /// <summary>
    /// Overrides the drawing of the design mode surface when the Frame obtains focus.
    /// </summary>
    /// <param name="pe">Paramter of PaintEventArgs type.</param>
    protected override void OnPaintAdornments(PaintEventArgs pe)
    {
      Frame frame = (Frame)this.Component;
      // The dashed outline is drawn only when the frame has no border of its own, so the frame's
      // edges can still be seen at design time.
      if ((int)frame.BorderStyle == (int)dorvaVo.GUI.Controls.Enums.BorderStyleEnum.beNone && frame.Border == BorderStyle.None)
      {
        DrawBorder(pe.Graphics);
      }
      base.OnPaintAdornments(pe);
    }

    protected Pen BorderPen
    {
      // On a dark background the pen is a lighter shade, otherwise a darker one. Each call makes a
      // new Pen that the caller must dispose.
      get
      {
        Pen pen = new Pen(this.Control.BackColor.GetBrightness() < .5 ? ControlPaint.Light(this.Control.BackColor) : ControlPaint.Dark(this.Control.BackColor));
        pen.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
        return pen;
      }
    }
  }
}
