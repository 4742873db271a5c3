/*
 * Subclasses a TextBox's window so that Paint subscribers can draw over the text box after it
 * paints itself. An off-screen bitmap, sized to the text box and rebuilt on every size change, is
 * cleared to transparent and handed to Paint as its Graphics. It is then copied onto the text
 * box's window at 0,0.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dorvaVo.GUI.Controls.Support
{
  /// <summary>
  /// Class to allow painting of TextBox.
  /// </summary>
  internal class CustomPaintTextBox : NativeWindow
  {
    private TextBox parentTextBox = null;
    private Bitmap bitmap = null;
    private Graphics textBoxGraphics = null;
    private Graphics bufferGraphics = null;

    protected override void WndProc(ref Message m)
    {
      switch (m.Msg)
      {
        // The default painting runs first, so the custom drawing lands on top of it.
        case (int)Win32.WM_Constants.WM_PAINT:
          parentTextBox.Invalidate();
          base.WndProc(ref m);
          this.CustomPaint();
          break;
        default:
          base.WndProc(ref m);
          break;
      }

    }

    public event PaintEventHandler Paint = null;

    public CustomPaintTextBox(TextBox textBox)
    {
      this.parentTextBox = textBox;
      this.parentTextBox.SizeChanged += new EventHandler(textBox_SizeChanged);
      ResizedTextBox();
      // The buffers are built before the handle is assigned; reading Handle creates the window if
      // it does not exist yet.
      AssignHandle(this.parentTextBox.Handle);
    }

    private void ResizedTextBox()
    {
      if (this.bitmap != null)
      {
        this.bitmap.Dispose();
        this.bufferGraphics.Dispose();
        this.textBoxGraphics.Dispose();
        this.bitmap = null;
      }
      // With a zero width or height no bitmap is kept, and CustomPaint then draws nothing.
      if (this.parentTextBox.Width > 0 && this.parentTextBox.Height > 0)
      {
        this.bitmap = new Bitmap(this.parentTextBox.Width, this.parentTextBox.Height);
        this.bitmap.MakeTransparent();
        this.bufferGraphics = Graphics.FromImage(this.bitmap);
        using (Region clip = new Region(this.parentTextBox.ClientRectangle))
          this.bufferGraphics.Clip = clip;
        this.textBoxGraphics = Graphics.FromHwnd(this.parentTextBox.Handle);
        this.CustomPaint();
      }
    }

    private void textBox_SizeChanged(object sender, EventArgs e)
    {
      this.ResizedTextBox();
    }

    private void CustomPaint()
    {
      if (this.Paint != null && this.bitmap != null)
      {
        this.bufferGraphics.Clear(Color.Transparent);
        this.Paint(this.parentTextBox, new PaintEventArgs(this.bufferGraphics, this.parentTextBox.ClientRectangle));
        this.textBoxGraphics.DrawImageUnscaled(bitmap, 0, 0);
      }
    }


  }
}
