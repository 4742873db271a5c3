using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.Windows.Forms;

namespace dorvaVo.GUI.Controls.Support
{
  /// <summary>
  /// Modify the design behavior of the System.Windows.Forms.NumericUpDown control
  /// </summary>
  public class NumericUpDownDesigner : ControlDesigner
  {
    /// <summary>
    /// Allow only left / right handles during design mode
    /// </summary>
    public override SelectionRules SelectionRules
    {
      get
      {
        // The AND can only take away rules that the base designer gave; top and bottom handles are
        // dropped, so only the width can be changed in the designer.
        SelectionRules rules = base.SelectionRules;
        rules &= SelectionRules.Moveable | SelectionRules.Visible | SelectionRules.Locked | SelectionRules.LeftSizeable | SelectionRules.RightSizeable;
        return rules;
      }
    }

    /// <summary>
    /// NumericUpDownDesigner constructor
    /// </summary>
    public NumericUpDownDesigner()
    {
      // Enables AutoResizeHandles on the designer, which is set in the constructor.
      this.AutoResizeHandles = true;
    }
  }
}
