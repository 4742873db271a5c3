/*
 * Scales a form's controls in proportion to the form's current size compared with its size when
 * the Resizer was made. The constructor records each control's bounds, font size and, for tab
 * controls, item size in hash tables keyed by GetHashCode. It also hooks the form's Resize event
 * and each child's LocationChanged and SizeChanged events. On a resize, each control is set to its
 * recorded bounds times the current-to-original ratios, after BeforeResize has had a chance to
 * change the result. When the program moves or sizes a control, its recorded bounds are rebased,
 * and _working stops the resizer's own SetBounds calls from being taken as such changes.
 */
using dorvaVo.GUI.Events;
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace dorvaVo.GUI.Forms.Support
{
  public class Resizer
  {
    private Hashtable _originalControlBounds = new Hashtable();
    private Hashtable _originalControlFontSizes = new Hashtable();
    private Hashtable _originalControlItemSizes = new Hashtable();
    private Form _form;
    private bool _working;

    public Resizer(Form form)
    {
      _working = true;

      _form = form;
      StoreOriginalControlSpecs(form);

      form.Resize += form_Resize;

      _working = false;
    }

    #region Events

    public event EventHandler<BeforeResizeArgs> BeforeResize;

    public event EventHandler ResizeComplete;

    #endregion

    private int CalculateNewMeasurement(int originalMeasurement, float relativeSize)
    {
      // Rounds to the nearest integer; Math.Round uses banker's rounding here, so 2.5 becomes 2.
      return (int)Math.Round(originalMeasurement * relativeSize, 0);
    }

    private void control_ControlAdded(object sender, ControlEventArgs e)
    {
      // A newly added control has no baseline yet; if the form is not at its original size,
      // ResizeControlAndChildren records the control's current bounds as its baseline and scales
      // it.
      ResizeControl(e.Control, BoundsSpecified.None);
    }

    private void control_LocationChanged(object sender, EventArgs e)
    {
      ResizeControl((Control)sender, BoundsSpecified.Location);
    }

    private void control_SizeChanged(object sender, EventArgs e)
    {
      ResizeControl((Control)sender, BoundsSpecified.Size);
    }

    private void form_Resize(object sender, EventArgs e)
    {
      _working = true;

      // Each ratio is the current size over the recorded size, so a form recorded 400 wide and now
      // 600 gives 1.5, and a child at X 100 moves to 150.
      foreach (Control control in ((Control)sender).Controls)
        ResizeControlAndChildren(control, ((Control)sender).Height / (float)((Rectangle)_originalControlBounds[sender.GetHashCode()]).Height, ((Control)sender).Width / (float)((Rectangle)_originalControlBounds[sender.GetHashCode()]).Width);

      if (ResizeComplete != null)
        ResizeComplete(this, null);

      _working = false;
    }

    private void ResizeControl(Control control, BoundsSpecified specified)
    {
      // Set while the resizer applies bounds itself, so the change events raised by those calls
      // are ignored.
      if (_working)
        return;

      float relativeHeight = _form.Height / (float)((Rectangle)_originalControlBounds[_form.GetHashCode()]).Height;
      float relativeWidth = _form.Width / (float)((Rectangle)_originalControlBounds[_form.GetHashCode()]).Width;

      // When the program moves or sizes a control itself, that value becomes its new baseline, so
      // later scaling starts from it. The baseline is kept at the original form size, so the value
      // is unscaled first.
      if (_originalControlBounds.ContainsKey(control.GetHashCode()))
      {
        if (specified == BoundsSpecified.Location)
        {
          // At a width ratio of 1.5, a control moved to Left 150 is stored at X 100.
          _originalControlBounds[control.GetHashCode()] = new Rectangle(new Point(CalculateNewMeasurement(control.Left, 1 / relativeWidth), CalculateNewMeasurement(control.Top, 1 / relativeHeight)), ((Rectangle)_originalControlBounds[control.GetHashCode()]).Size);
        }

        if (specified == BoundsSpecified.Size)
        {
          // Docked controls get their size from the layout engine, so those sizes are not stored
          // as a baseline.
          if (control.Dock == DockStyle.None)
          {
            _originalControlBounds[control.GetHashCode()] = new Rectangle(((Rectangle)_originalControlBounds[control.GetHashCode()]).Location, new Size(CalculateNewMeasurement(control.Width, 1 / relativeWidth), CalculateNewMeasurement(control.Height, 1 / relativeHeight)));
          }
        }
      }

      // At the original form size there is nothing to scale, and the rebased baseline is kept for
      // later.
      if (_form.Height == ((Rectangle)_originalControlBounds[_form.GetHashCode()]).Height && _form.Width == ((Rectangle)_originalControlBounds[_form.GetHashCode()]).Width)
        return;

      _working = true;

      ResizeControlAndChildren(control, relativeHeight, relativeWidth);

      if (ResizeComplete != null)
        ResizeComplete(this, null);

      _working = false;
    }

    private void ResizeControlAndChildren(Control control, float relativeHeight, float relativeWidth)
    {
      // Children are handled first, so each one is rescaled before its parent's bounds change.
      foreach (Control childControl in control.Controls)
        ResizeControlAndChildren(childControl, relativeHeight, relativeWidth);

      // Makes sure a baseline exists for controls first met here, such as those added after
      // construction.
      StoreNewControlSpecs(control);

      Rectangle newBounds = new Rectangle(CalculateNewMeasurement(((Rectangle)_originalControlBounds[control.GetHashCode()]).X, relativeWidth), CalculateNewMeasurement(((Rectangle)_originalControlBounds[control.GetHashCode()]).Y, relativeHeight), CalculateNewMeasurement(((Rectangle)_originalControlBounds[control.GetHashCode()]).Width, relativeWidth), CalculateNewMeasurement(((Rectangle)_originalControlBounds[control.GetHashCode()]).Height, relativeHeight));

      BeforeResizeOptions options = new BeforeResizeOptions(newBounds);
      BeforeResizeArgs args = new BeforeResizeArgs(control, options);

      if (BeforeResize != null)
        BeforeResize(this, args);

      // If the options leave ApplyNewPosition false, the current position is kept; ApplyNewSize
      // does the same for size.
      if (!args.ResizeOptions.ApplyNewPosition)
      {
        args.ResizeOptions.NewLeft = control.Left;
        args.ResizeOptions.NewTop = control.Top;
      }

      if (!args.ResizeOptions.ApplyNewSize)
      {
        args.ResizeOptions.NewHeight = control.Height;
        args.ResizeOptions.NewWidth = control.Width;
      }

      control.SetBounds(args.ResizeOptions.NewLeft, args.ResizeOptions.NewTop, args.ResizeOptions.NewWidth, args.ResizeOptions.NewHeight);

      if (control is TabControl tabControl)
      {
        // The ItemSize width applies to the tabs only in Fixed mode, so the mode is forced before
        // the scaled item size is set.
        tabControl.SizeMode = TabSizeMode.Fixed;
        tabControl.ItemSize = new Size(CalculateNewMeasurement(((Size)_originalControlItemSizes[control.GetHashCode()]).Width, relativeWidth), CalculateNewMeasurement(((Size)_originalControlItemSizes[control.GetHashCode()]).Height, relativeHeight));
      }

      if (args.ResizeOptions.ResizeFonts)
      {
        // Fonts scale by the smaller of the two ratios, so ratios of 1.5 and 1.2 turn a 10-point
        // font into 12.
        float minRelative = relativeWidth;
        if (relativeHeight < relativeWidth)
          minRelative = relativeHeight;
        control.Font = new Font(control.Font.FontFamily, (float)_originalControlFontSizes[control.GetHashCode()] * minRelative, control.Font.Style, control.Font.Unit, control.Font.GdiCharSet, control.Font.GdiVerticalFont);
      }
    }

    private void StoreNewControlSpecs(Control control)
    {
      if (!_originalControlBounds.ContainsKey(control.GetHashCode()))
      {
        _originalControlBounds.Add(control.GetHashCode(), control.Bounds);
        _originalControlFontSizes.Add(control.GetHashCode(), control.Font.Size);
        if (control is TabControl tabControl)
          _originalControlItemSizes.Add(control.GetHashCode(), tabControl.ItemSize);
        // Only controls recorded for the first time get a ControlAdded handler, so none is
        // attached twice.
        control.ControlAdded += control_ControlAdded;
      }
    }

    private void StoreOriginalControlSpecs(Control control)
    {
      StoreNewControlSpecs(control);

      foreach (Control childControl in control.Controls)
      {
        // Handlers go only on children not yet recorded, so the same child never gets them twice.
        if (!_originalControlBounds.ContainsKey(childControl.GetHashCode()))
        {
          childControl.LocationChanged += control_LocationChanged;
          childControl.SizeChanged += control_SizeChanged;
        }
        StoreOriginalControlSpecs(childControl);
      }
    }
  }
}
