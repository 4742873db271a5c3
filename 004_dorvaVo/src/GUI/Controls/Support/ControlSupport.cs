/*
 * Static helpers for controls; RefreshToBack sends a control to the back of its parent's z-order
 * each time its form lays out, and attaches this at most once per control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using dorvaVo.Core;

namespace dorvaVo.GUI.Controls.Support
{
  public class ControlSupport
  {
    private static List<Control> _refreshToBackAttached;

    public static Cursor MousePointer(int iType)
    {
      return dorvaVo.Core.ConversionHelper.MousePointer(iType);
    }

    public static void RefreshToBack(object control)
    {
      if (control is Control con)
        ControlSupport.RefreshToBack(con);
    }

    public static void RefreshToBack(Control control)
    {
      Form f = control.FindForm();

      if (_refreshToBackAttached == null)
        _refreshToBackAttached = new List<Control>();

      // The list stops duplicate Layout handlers from being attached; the Disposed handler removes
      // both the handler and the list entry, so the list does not keep a disposed control.
      if (!_refreshToBackAttached.Contains(control))
      {
        LayoutEventHandler layout = ((s, e) => 
        {
            control.SendToBack();
        });
        f.Layout += layout;

        control.Disposed += ((s, e) =>
        {
          f.Layout -= layout;
          _refreshToBackAttached.Remove(control);
        });
        _refreshToBackAttached.Add(control);
      }
    }
  }
}
