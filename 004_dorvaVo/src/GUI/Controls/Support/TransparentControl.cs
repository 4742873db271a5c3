/*
 * A control with a transparent background: it skips painting its own background and sets the
 * WS_EX_TRANSPARENT extended style. ZOrder moves it to a given index among its siblings.
 */
using dorvaVo.Core;
using System.Windows.Forms;

namespace dorvaVo.GUI.Controls.Support
{
  public class TransparentControl : Control
  {
    private bool _allowTransparent = true;

    public TransparentControl()
    {
      if (_allowTransparent)
      {
        this.SetStyle(ControlStyles.SupportsTransparentBackColor, true);
        base.SetStyle(ControlStyles.Opaque, true);
      }
    }

    protected override CreateParams CreateParams
    {
      get
      {
        CreateParams cp = base.CreateParams;
        if (_allowTransparent)
        {
          //WS_EX_TRANSPARENT = &H20 'Support transparent
          cp.ExStyle = cp.ExStyle | 0x20;
        }
        return cp;
      }
    }

    public void ZOrder(object Position)
    {
      if (this.Parent == null)
        return;
      int newPosition = ConversionHelper.ToInt(Position);
      if (newPosition < 0)
        newPosition = 0;
      // The index is clamped to the valid range, so with three controls in the parent, Position 7
      // gives index 2 and -1 gives 0.
      if (newPosition > this.Parent.Controls.Count - 1)
        newPosition = this.Parent.Controls.Count - 1;
      this.Parent.Controls.SetChildIndex(this, newPosition);
      this.UpdateZOrder();
    }
  }
}
