using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Text.RegularExpressions;

using System.Reflection;
using System.ComponentModel;

using dorvaVo.Core;
using dorvaVo.GUI.Forms.Support;
using Debug = System.Diagnostics.Debug;

namespace dorvaVo.GUI
{
    /// <summary>
    /// Form Extensions
    /// </summary>
    public static class ControlHelper
    {

        /// <summary>
        /// A user close on the library's Form is reported as UserClickedX. Otherwise the framework
        /// reason is cast to the library's enum.
        /// </summary>
        public static Enums.CloseReason GetReason(this FormClosingEventArgs args, object sender)
        {

            if (sender is GUI.Forms.Form mySender)
            {
                if (mySender.UserClosing)
                    return Enums.CloseReason.UserClickedX;
            }

            return (Enums.CloseReason)args.CloseReason;
        }


        /// <summary>
        /// Returns a copy of the redraw buffer if there is one, otherwise a fresh capture. The
        /// caller owns and disposes the result.
        /// </summary>
        public static Image GetPaintedImage(this Control control)
        {
            if (control.HasRedrawImage())
                return new Bitmap(_redrawImage[control]);
            else
            {
                var bmp = new Bitmap(control.Width, control.Height);
                control.DrawToBitmap(bmp, control.ClientRectangle);
                return bmp;
            }
        }

        public static bool GraphicOptimization
        {
            get { return _graphicOptimization; }
            set { _graphicOptimization = value; }
        }

        #region Private members

        private static Dictionary<Control, Graphics> _graphics = null;
        private static Dictionary<Control, System.Drawing.Drawing2D.Matrix> _scale = null;
        private static Dictionary<Control, Image> _redrawImage = null;
        private static Dictionary<Control, bool> _redraw = null;
        private static Dictionary<object, bool> _fontTransparent = new Dictionary<object, bool>();
        private static Dictionary<object,Enums.ScaleModeConstants> _scaleMode = new Dictionary<object, Enums.ScaleModeConstants>();
        private static bool _graphicOptimization = true;

        private static void Application_ApplicationExit(object sender, EventArgs e)
        {

            if (_graphics != null)
            {
                foreach (Control control in _graphics.Keys)
                    _graphics[control].Dispose();
            }

            if(_redrawImage != null)
            {
                foreach (Control control in _redrawImage.Keys)
                    _redrawImage[control].Dispose();

            }
        }

        /// <summary>
        /// Returns the Graphics to draw with. Under optimization one Graphics per control is kept
        /// in _graphics and reused, and it is disposed only by ClearRedraw, UpdateControlSize or
        /// application exit. Otherwise a fresh one is made each call, and CloseGraphics disposes
        /// it.
        /// </summary>
        private static Graphics GetGraphics(this Control control, bool controlOnly = false)
        {
            if (_graphicOptimization)
            {
                if (_graphics == null)
                {
                    _graphics = new Dictionary<Control, Graphics>();
                    // The exit handler is attached only once, when the cache is first created, so
                    // the cached Graphics and buffers get disposed at exit.
                    Application.ApplicationExit += Application_ApplicationExit;
                }
                if (!_graphics.ContainsKey(control))
                {
                    // For auto-redraw controls the cached Graphics draws into the buffer bitmap,
                    // not onto the screen. The Paint handler copies the buffer to the screen.
                    if (control.HasRedraw())
                    {
                        if (!control.HasRedrawImage())
                        {
                            _redrawImage.Add(control, new Bitmap(control.Width, control.Height));
                        }
                        _graphics.Add(control, Graphics.FromImage(_redrawImage[control]));

                    }
                    else
                        _graphics.Add(control, control.CreateGraphics());
                }

                // With controlOnly the cache entry is still created, but the caller gets a fresh
                // screen Graphics from the end of the method.
                if (!controlOnly)
                    return _graphics[control];
            }
            else
            {
                // Without optimization, an auto-redraw control gets a buffer made on demand at its
                // current size, and a Graphics over it.
                if (control.HasRedraw() && !controlOnly)
                {
                    if (!control.HasRedrawImage())
                    {
                        Bitmap bmp = new Bitmap(control.Width, control.Height);
                        control.SetRedrawImage(bmp);
                    }
                    return Graphics.FromImage(_redrawImage[control]);
                }
            }
            return control.CreateGraphics();
        }

        /// <summary>
        /// Drops a control's redraw buffer and any cached Graphics over it. The Graphics must go as
        /// well, or later drawing would target a disposed bitmap.
        /// </summary>
        private static void ClearRedraw(this Control control)
        {
            if (control.HasRedrawImage())
            {
                if (_graphicOptimization)
                {
                    if (_graphics != null && _graphics.ContainsKey(control))
                    {
                        _graphics[control].Dispose();
                        _graphics.Remove(control);
                    }
                }
                _redrawImage[control].Dispose();
                _redrawImage.Remove(control);
            }
        }

        /// <summary>
        /// ClearRedraw runs first so that Add never meets an existing key, and the old buffer is
        /// disposed.
        /// </summary>
        private static void SetRedrawImage(this Control control, Image image)
        {
            control.ClearRedraw();
            _redrawImage.Add(control, image);
        }

        private static bool HasRedrawImage(this Control control)
        {
            return _redrawImage != null && _redrawImage.ContainsKey(control);
        }

        public static void PaintPicture(PictureBox mcPrinter, System.Drawing.Image cPicture, float nLeft, float nTop, float nWidth, float nHeight, object p1, object p2, object p3, object p4, int v)
        {
            // Drawn where the other drawing goes: into the AutoRedraw buffer when there is one.
            Graphics g = mcPrinter.GetGraphics(false);
            g.DrawImage(cPicture, nLeft, nTop, nWidth, nHeight);
            CloseGraphics(g, mcPrinter);
        }

        public static void PaintPicture(PictureBox mcPrinter, System.Drawing.Image cPicture, float nLeft, float nTop, float nWidth, float nHeight, object p1, object p2, object p3, object p4, Enums.RasterOpConstants v)
        {
            PaintPicture(mcPrinter, cPicture, nLeft, nTop, nWidth, nHeight, p1, p2, p3, p4, (int)v);
        }


        private static bool HasRedrawImage(Component control)
        {
            return false;
        }

        private static bool HasRedraw(this Control control)
        {
            return _redraw != null && _redraw.ContainsKey(control) && _redraw[control];
        }

        /// <summary>
        /// Ends a drawing step. Only uncached Graphics are disposed here, because cached ones live
        /// on in _graphics. Auto-redraw controls are invalidated so Paint copies the updated buffer
        /// to the screen.
        /// </summary>
        private static void CloseGraphics(Graphics graphics, Control control)
        {
            if (!_graphicOptimization)
            {
                graphics.Dispose();
            }
            if (control.HasRedrawImage())
            {
                control.Invalidate();
            }
        }


        /// <summary>
        /// Function to allow page to highlight
        /// </summary>
        /// <param name="page"></param>
        public static void SelectTab(this TabPage page)
        {
            if(page.Parent is TabControl tb)
            {
                tb.SelectedIndex = tb.TabPages.IndexOf(page);
                var theMethod = tb.GetType().GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                theMethod.Invoke(tb, new object[] { new EventArgs() });
            }
        }

        public static Control BuddyControl (this NumericUpDown ctl)
        {
                return null;
        }

        #endregion

        /// <summary>
        /// returns all children of a control
        ///  https://stackoverflow.com/questions/15129927/is-there-a-better-way-for-enumerating-all-controlscontrol-on-winform
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private static List<Control> GetAllChildren(this Control control, bool isChild)
        {
            var controls = new List<Control>();
            foreach (Control childControl in control.Controls)
            {
                controls.Add(childControl);
                if (childControl.Controls.Count > 0)
                    controls.AddRange(GetAllChildren(childControl));
            }
            return controls;
        }


        /// <summary>
        /// returns all children of a control
        ///  https://stackoverflow.com/questions/15129927/is-there-a-better-way-for-enumerating-all-controlscontrol-on-winform
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        public static List<Control> GetAllChildren(this Control control)
        {
            var controls = new List<Control>();
            foreach (Control childControl in control.Controls)
            {
                controls.Add(childControl);
                if (childControl.Controls.Count > 0)
                    controls.AddRange(GetAllChildren(childControl,true));
            }

            // normalize sort order of controls, should probably have been done by vb6 though..
            return controls.OrderBy(c => c.Name).ToList();
        }

        public static object GetEventInfo(object sender)
        {
            Core.ErrorHandling.NotImplementedHandler("STUB_TODO: dorvaVo.GUI.ControlHelper.GetEventInfo");

            return null;
        }

        /// <summary>
        /// Yields every IContainer field of the form, such as a designer "components" field,
        /// followed by the form's site container.
        /// </summary>
        static IEnumerable<System.ComponentModel.IContainer> GetContainer(this Form form)
        {
            foreach (var cont in form.GetType().GetFields((BindingFlags)0xFFFF)
           .Where(f => f.FieldType == typeof(IContainer))
           .Select(f => (IContainer)f.GetValue(form)))
            {
                yield return cont;
            }
            if (form.Container != null)
            {
                yield return form.Container;
            }
        }

        /// <summary>
        /// Sets the tooltip text of a control.
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="v"></param>
        /// <example>
        ///     SetToolTipText(someButton ,"this is help for button");
        /// </example>
        public static void SetToolTipText(Control ctl, string v)
        {
            var frm = ctl.FindForm();
            if (frm==null) return;
            bool found = false;
            ToolTip toolTip = null;
            // A designer components field that is still null holds nothing, so it is passed over.
            var container = frm.GetContainer().FirstOrDefault(c => c != null);

            if (container !=null)
            foreach (IComponent component in container.Components)
            {
                if (!(component is ToolTip existing))
                {
                    continue;
                }
                toolTip = existing;
                found = true;

                if (found)
                {
                    break;
                }
            }
            if (!found && toolTip==null  )
            {
                // A form with no container at all is given a site, so there is a container to hold
                // the new ToolTip.
                if (container == null)
                {
                    if (frm.Container == null)
                    {// no container then create
                        frm.Site = new Core.GUI.Common.Site();
                        container = frm.Site.Container;
                    }
                }

                toolTip = localToolTips.GetOrAdd(frm, x =>
                {
                    x.Disposed += (s, e) => { ToolTip _; localToolTips.TryRemove((Form)s, out _); };
                    return new ToolTip { Active = true };
                });
                container.Add(toolTip);

            }
            // This sets the help text for the button
            toolTip.SetToolTip(ctl, v);


        }

        private static ConcurrentDictionary<Form, ToolTip> localToolTips =
        new ConcurrentDictionary<Form, ToolTip>();


        /// <summary>
        /// Control arrays are SortedLists keyed by index, so the last key is the upper bound and
        /// the first the lower. An empty list throws.
        /// </summary>
        public static int Ubound<T>(this SortedList<int, T> controlArray) where T : Component
        {
            return controlArray.Last().Key;
        }

        public static int UIndex<T>(this SortedList<int, T> controlArray) where T : Component
        {
            return controlArray.Ubound();
        }

        public static int Lbound<T>(this SortedList<int, T> controlArray) where T : Component
        {
            return controlArray.First().Key;
        }

        public static int LIndex<T>(this SortedList<int, T> controlArray) where T : Component
        {
            return controlArray.Lbound();

        }

        public enum DragConstants
        {
            vbCancel = 0,
            vbBeginDrag = 1,
            vbEndDrag = 2
        }


        public static int GetDrawMode(this Control ctl)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.GetDrawMode");
            return 0;
        }

        public static void SetDrawMode(this Control ctl, int DrawMode)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.SetDrawMode");
        }

        public static Enums.ScaleModeConstants GetScaleMode(this Control ctl)
        {
            if (_scaleMode.ContainsKey(ctl))
            {
                return _scaleMode[ctl];
            }
            return Enums.ScaleModeConstants.vbPixels;
        }

        public static void SetScaleMode(this object canvas, Enums.ScaleModeConstants value)
        {
            if (!_scaleMode.ContainsKey(canvas))
            {
                _scaleMode.Add(canvas, value);
            }
            else
            {
              _scaleMode[canvas] = value;
            }
        }

        public static void SetScaleLeft(this  object canvas, double value)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: [dorvaVo.GUI].ControlHelper.SetScaleLeft");
        }

        public static void SetScaleTop(this object canvas, double value)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.SetScaleTop");
        }

        public static int GetContainerHwnd(this object activeWait)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.GetContainerHwnd");
            return 0;
        }
        /// <summary>
        /// Item data is kept by wrapping the item in ItemData, which keeps its text and index. The
        /// value is stored as an int.
        /// </summary>
        public static void SetItemData(this System.Windows.Forms.ComboBox combo, int index, object val)
        {
            if (!(combo.Items[index] is dorvaVo.GUI.Controls.Support.ItemData))
            {
                combo.Items[index] = new GUI.Controls.Support.ItemData(Core.ConversionHelper.ToStr(combo.Items[index]),index);
            }
            if (combo.Items[index] is dorvaVo.GUI.Controls.Support.ItemData itemData)
            {
                itemData.Data = Core.ConversionHelper.ToInt(val);
            }
        }
        /* Combobox itemdata extension */
        public static int GetItemData(this System.Windows.Forms.ComboBox combo, int index)
        {
            if (combo.Items[index] is dorvaVo.GUI.Controls.Support.ItemData itemData)
            {
                return itemData.Data;
            }

            return 0;
        }
        /* List Box Item Data */
        public static void SetItemData(this System.Windows.Forms.ListBox listbox, int index, object val)
        {
            if (!(listbox.Items[index] is dorvaVo.GUI.Controls.Support.ItemData))
            {
                listbox.Items[index] = new GUI.Controls.Support.ItemData(Core.ConversionHelper.ToStr(listbox.Items[index]), index);
            }
            if (listbox.Items[index] is dorvaVo.GUI.Controls.Support.ItemData itemData)
            {
                itemData.Data = Core.ConversionHelper.ToInt(val);
            }
        }
        public static int GetItemData(this System.Windows.Forms.ListBox listbox, int index)
        {
            if (listbox.Items[index] is dorvaVo.GUI.Controls.Support.ItemData itemData)
            {
                return itemData.Data;
            }

            return 0;
        }

        /// <summary>
        /// Depth-first search by name, ignoring case. The control itself wins over a child when the
        /// name matches both.
        /// </summary>
        public static Control FindControl(this Control control, string conStr)
        {
            Control ctl = null;
            foreach (Control child in control.Controls)
            {
                if ((ctl = child.FindControl(conStr)) != null )
                {
                    break;
                }
            }
            if ((control.Name.ToUpper() == conStr.ToUpper()))
            {
                ctl = control;
            }
            return ctl;
        }

        public static void SetDefaultButton(this Button Btn)
        {
            Control parentControl = Btn.Parent;
            while (parentControl != null && !(parentControl is Form))
                parentControl = parentControl.Parent;

            if (parentControl is Form frm)
            {
                frm.AcceptButton = Btn;
            }
        }

        public static void SetDefaultButton(this object control)
        {
            if (control is System.Windows.Forms.Button button)
            {
                button.SetDefaultButton();
            }
        }

        /// <summary>
        /// Sets the value on the property named by the control type's DefaultProperty attribute.
        /// </summary>
        public static void SetDefault(this Control control, object value)
        {
            var ts = control.GetType();

            var obj = ts.GetCustomAttributes(true);

            foreach (var t in obj)
            {
                if (t is DefaultPropertyAttribute defaultProperty)
                {
                    var prop = defaultProperty.Name;

                    if (prop.Trim() != null)
                    {
                        Utils.SetProperty(control, prop, value);
                    }
                }
            }
        }

        // https://stackoverflow.com/questions/8162614/how-to-get-red-green-and-blue-values-from-pixel
        public static int Point(object control, double X1,double Y1)
        {
            // Reads the colour from a screen capture, so anything covering the control shows up in
            // the result, and gives it as a VB colour number. X1 and Y1 are truncated to pixels,
            // and a point outside the control throws in GetPixel.
            if (!(control is Control ctl)) return 0;
            using (Bitmap bmp = new Bitmap(ctl.Width, ctl.Height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    Point location = ctl.PointToScreen(new Point(0, 0));
                    Point bottomRight = ctl.PointToScreen(new Point(location.X + ctl.Size.Width, location.Y + ctl.Size.Height));
                    g.CopyFromScreen(location, new Point(0, 0), ctl.Size);

                    Color test = bmp.GetPixel((int)X1, (int)Y1); //X,Y
                    return ColorTranslator.ToOle(test);
                }
            }
        }

        public static bool GetFontTransparent(object objPrinter)
        {
            if (_fontTransparent.ContainsKey(objPrinter))
            {
                return _fontTransparent[objPrinter];
            }
            return false;
        }


        // iconlist = {arrow,crosshair, hand, insertion beam, invisible = not tested, pen, size, size NE SW, size N S, size NW SE, arrows, up arrow, hourglass}
        // windows only has (Cursors.Cross,Nothing,Cursors.Hand, Cursors.IBeam, Cursors.Cross??,Cursors.Pen,Cursors.SizeAll?
        // Cursors.SizeNESW, Cursors.SizeNS,Cursors.SizeNWSE, Cursors.default (arrows?) ,Cursors.UpArrow, Cursor.WaitCursor? )
        public static Cursor MousePointer(int index)
        {
            switch (index)
            {
                case 0: return Cursors.Default;
                case 1: return Cursors.Arrow;
                case 2: return Cursors.Cross;
                case 3: return Cursors.IBeam;
                case 4: return Cursors.Default; // icon = missing/default
                case 5: return Cursors.SizeAll; // arrows
                case 6: return Cursors.SizeNESW;
                case 7: return Cursors.SizeNS;
                case 8: return Cursors.SizeNWSE;
                case 9: return Cursors.SizeWE;
                case 10: return Cursors.UpArrow;
                case 11: return Cursors.WaitCursor;
                case 12: return Cursors.No;
                case 13: return Cursors.WaitCursor;
                case 14: return Cursors.Help;
                case 15: return Cursors.SizeAll; // custom
                default: return Cursors.Default;
            }
        }

        #region "Helper Functions"

        private static readonly int[] QBColorTable =
        {
            0x000000,
            0x800000,
            0x008000,
            0x808000,
            0x000080,
            0x800080,
            0x008080,
            0xC0C0C0,
            0x808080,
            0xFF0000,
            0x00FF00,
            0xFFFF00,
            0x0000FF,
            0xFF00FF,
            0x00FFFF,
            0xFFFFFF
        };


        #endregion
        public static int QBColor(int Color)
        {
            // Only 0 to 15 are valid. Any higher bit set throws. Values are 0xRRGGBB, so 12 gives
            // 0x0000FF.
            if ((Color & 0xFFF0) != 0)
            {
                throw new ArgumentException
                ("Argument_InvalidValue1 Color");
            }
            return QBColorTable[Color];
        }

        /// <summary>
        /// With AutoRedraw on, a copy of the image becomes the buffer, also right after Cls dropped
        /// it; the old buffer and the Graphics cached over it are disposed.
        /// </summary>
        public static void SetPaintedImage(this Control control, Image image)
        {
            if (control.HasRedraw())
            {
                control.SetRedrawImage(new Bitmap(image));
                control.Invalidate();
            }
            else
            {
                // Without a buffer the image is drawn straight on screen and is not kept. The next
                // repaint erases it.
                Graphics g = control.GetGraphics(true);
                g.DrawImage(image, 0, 0);
                CloseGraphics(g, control);
            }
        }

        /// <summary>
        /// Copies the buffer to the given Graphics at the origin. The caller must make sure a
        /// buffer exists, or the dictionary lookup throws.
        /// </summary>
        private static void RedrawPaint(this Control control, Graphics graphics)
        {
            Image image = _redrawImage[control];
            graphics.DrawImage(image, 0, 0);
        }


        public static IEnumerable GetParentControls(object activeManager)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: ControlHelper.GetParentControls");
            return null;
        }


        #region SetAutoRedraw

        public static void SetAutoRedraw(this Component control, bool enabled)
        {
            SetAutoRedraw((Control)control, enabled);
        }

        /// <summary>
        /// Turns the buffered drawing mode on or off. On: a bitmap the size of the control becomes
        /// the target of all drawing, and Paint copies it to the screen. Off: the buffer is dropped
        /// from the map but not disposed. A Graphics cached for the old target is dropped either
        /// way, so drawing follows the mode.
        /// </summary>
        public static void SetAutoRedraw(this Control control, bool enabled)
        {
            if (_graphics != null && _graphics.ContainsKey(control))
            {
                _graphics[control].Dispose();
                _graphics.Remove(control);
            }
            if (_redraw == null)
                _redraw = new Dictionary<Control, bool>();

            if (_redrawImage == null)
                _redrawImage = new Dictionary<Control, Image>();

            if (!enabled)
            {
                if (_redrawImage.ContainsKey(control))
                    _redrawImage.Remove(control);
            }
            else
            {
                // The Paint and BackgroundImageChanged handlers are attached only when a new
                // buffer is created. Turning the mode off and on again attaches another pair each
                // time.
                if (!_redrawImage.ContainsKey(control) & enabled)
                {
                    _redrawImage.Add(control, new Bitmap(control.Width, control.Height));
                    control.Paint += (s, e) =>
                    {
                        // HasRedrawImage is checked on each paint because the buffer can be
                        // removed after the handler is attached.
                        if (control.HasRedrawImage())
                        {
                            control.RedrawPaint(e.Graphics);
                        }
                    };
                    control.BackgroundImageChanged += (s, e) =>
                    {
                        // A new background image clears the drawing, as Cls does.
                        control.Cls();
                    };
                }
            }
            if (!_redraw.ContainsKey(control))
                _redraw.Add(control, false);

            _redraw[control] = enabled;
        }

        /// <summary>
        /// Keeps the buffer the same size as the control. The old content is copied to the top-left
        /// of a new bitmap, so growing keeps the drawing and shrinking crops it.
        /// </summary>
        private static void UpdateControlSize(this Control control)
        {
            if (!control.HasRedrawImage()) return;
            Image image = _redrawImage[control];
            /* if Control is being Resized, we have to resize the bitmap */
            if (image.Width != control.Width || image.Height != control.Height)
            {
                Bitmap bmp = new Bitmap(control.Width, control.Height);
                Graphics g = Graphics.FromImage(bmp);
                g.DrawImage(_redrawImage[control], 0, 0);

                // A cached Graphics over the old bitmap is swapped for one over the new bitmap.
                // When the control has no cached Graphics, the new Graphics is not disposed.
                if (_graphicOptimization && _graphics != null)
                {
                    if (_graphics.ContainsKey(control))
                    {
                        _graphics[control].Dispose();
                        _graphics[control] = g;
                    }
                }
                else
                {
                    g.Dispose();
                }
                // The buffer is swapped before the old bitmap is disposed, so nothing in the map
                // points to a disposed image.
                _redrawImage[control] = bmp;
                image.Dispose();
                image = null;
            }
        }

        public static void RedrawFlush(this Control control)
        {
            Graphics g = control.GetGraphics(true);
            control.RedrawPaint(g);
            CloseGraphics(g, control);
        }
        #endregion



        static float FromScaleMode(this Control control, float value)
        {

            Enums.ScaleModeConstants source = control.GetScaleMode();
            return ToPixels(source, value);
        }
        static double FromScaleMode(this Control control, double value)
        {
            Enums.ScaleModeConstants source = control.GetScaleMode();
            return ToPixels(source, (float)value);
        }
        static int FromScaleMode(this Control control, int value)
        {
            Enums.ScaleModeConstants source = control.GetScaleMode();
            return (int)ToPixels(source, value);
        }
        static float FromTwips(float value)
        {
            return ToPixels(Enums.ScaleModeConstants.vbTwips, value);
        }
        static double FromTwips(double value)
        {

            return ToPixels(Enums.ScaleModeConstants.vbTwips, (float)value);
        }
        static int FromTwips(int value)
        {
            return (int)ToPixels(Enums.ScaleModeConstants.vbTwips, value);
        }

        #region --- Fill Style ---

        //If Style is the default of 0Solid, the interior is painted.  If
        //set to any other value, the interior takes the pattern provided in the
        //FillStyle
        private static Dictionary<Object, int> _FillStyles = new Dictionary<Object, int>();

        public static int GetFillStyle(Object Control)
        {
            if (_FillStyles.ContainsKey(Control))            
                return _FillStyles[Control];            
            else            
                return 0;            
        }

        public static void SetFillStyle(Object Control, int style)
        {
            if (_FillStyles.ContainsKey(Control))
                _FillStyles[Control] = style;
            else
                _FillStyles.Add(Control, style);
        }

        #endregion

        #region --- DrawStyle ---

        private static Dictionary<Object, int> _drawStyles = new Dictionary<Object, int>();
        public static int GetDrawStyle(Object Control)
        {
            if (_drawStyles.ContainsKey(Control))            
                return _drawStyles[Control];            
            else            
                return 0;
            
        }

        public static void SetDrawStyle(Object Control,Enums.DrawStyle style)
        {
            SetDrawStyle(Control, (int)style);
        }

        public static void SetDrawStyle(Object Control, int style)
        {
            if (_drawStyles.ContainsKey(Control))
                _drawStyles[Control] = style;
            else
                _drawStyles.Add(Control, style);
        }

        #endregion

        #region --- DrawWidth ---

        private static Dictionary<Object, int> _drawWidths = new Dictionary<object, int>();
        public static int GetDrawWidth(Object Control)
        {
            if (_drawWidths.ContainsKey(Control))            
                return _drawWidths[Control];            
            else            
                return 1;
            
        }

        public static void SetDrawWidth(Object Control, int Width)
        {
            if (_drawWidths.ContainsKey(Control))
            {
                _drawWidths[Control] = Width;
            }
            else
            {
                _drawWidths.Add(Control, Width);
            }
        }

        #endregion

        private static Pen GetPen(this Control control, float width = 0f)
        {
            return control.GetPen(control.ForeColor, width);
        }

        /// <summary>
        /// A width of 0 takes the control's DrawWidth; DrawStyle 1 to 4 gives the dashes.
        /// </summary>
        private static Pen GetPen(this Control control, Color color, float width = 0f)
        {
            int style = GetDrawStyle(control);
            var pen = new Pen(color, width > 0 ? width : GetDrawWidth(control));
            if (style >= 1 && style <= 4)
                pen.DashStyle = (System.Drawing.Drawing2D.DashStyle)style;
            return pen;
        }

        /// <summary>
        /// A point in the control's user coordinates (Scale) or ScaleMode units, in pixels.
        /// </summary>
        private static PointF MapPoint(this Control control, float x, float y)
        {
            if (!control.HasScale())
                return new PointF(control.FromScaleMode(x), control.FromScaleMode(y));
            PointF[] points = { new PointF(x, y) };
            _scale[control].TransformPoints(points);
            return points[0];
        }

        private static Brush GetBrush(this Control control, Color color)
        {
            return new SolidBrush(color);
        }

        private static Brush GetBrush(this Control control, int color)
        {
            return new SolidBrush(ColorTranslator.FromOle(color));
        }

        #region --- Current coordinates ---

        private static Dictionary<object, PointF> _currentCoords = new Dictionary<object, PointF>();

        /// <summary>
        /// Same as TextWidth
        /// </summary>
        /// <param name="Str"></param>
        /// <returns></returns>
        public static float TextWidth(this Control control, string Str)
        {
            Graphics g = control.GetGraphics(false);

            SizeF size = g.MeasureString(Str, control.Font);
            CloseGraphics(g, control);
            return size.Width;
        }

        public static float TextWidth(this Control control, Font font, string Str)
        {
            Graphics g = control.GetGraphics(false);

            SizeF size = g.MeasureString(Str, font);
            CloseGraphics(g, control);
            return size.Width;
        }

        public static float TextWidth(Font font, string Str)
        {
            using (System.Windows.Forms.TextBox tb = new System.Windows.Forms.TextBox())
            using (Graphics g = tb.CreateGraphics())
                return g.MeasureString(Str, font).Width;
        }

        public static float TextHeight(Font font, string Str)
        {
            using (Control tb = new System.Windows.Forms.TextBox())
            using (Graphics g = tb.CreateGraphics())
                return g.MeasureString(Str, font).Height;
        }

        public static float TextHeight(Control control, Font font, string Str)
        {
            Graphics g = control.GetGraphics(false);
            SizeF size = g.MeasureString(Str, font);
            CloseGraphics(g, control);
            return size.Height;
        }

        /// <summary>
        /// Returns/sets the horizontal output coordinates for the next print method on Form, 
        /// Line methods. It is not possible to set the CurrentX property for a printer.
        /// </summary>
        /// <param name="canvas"></param>
        /// <returns></returns>
        public static float GetCurrentX(this Control canvas)
        {
            if (_currentCoords.ContainsKey(canvas))
            {
                return _currentCoords[canvas].X;
            }
            return 0;
        }

        /// <summary>
        /// Returns/sets the vertical output coordinates for the next print method on a Form
        /// or printer, or the next Line method.
        /// </summary>
        /// <param name="canvas"></param>
        /// <returns></returns>
        public static float GetCurrentY(this Control canvas)
        {
            if (_currentCoords.ContainsKey(canvas))
            {
                return _currentCoords[canvas].Y;
            }
            return 0;
        }

        /// <summary>
        /// Draws a line or rectangle on an Form, Printer, or PictureBox or does nothing when applied
        /// to PictureBox ( http://msdn.microsoft.com/en-us/library/6wk10s8w(v=vs.60).aspx )
        /// </summary>
        /// <param name="X2">Object for a line; right side of a rectangle for a rectangle.</param>
        /// <param name="Y2">Object for a line; right side of a rectangle for a rectangle.</param>
        public static void Line(this Control control, double X2, double Y2)
        {
            control.Line((int)X2, (int)Y2, control.ForeColor);
        }

        /// <summary>
        /// Draws a line or rectangle on an Form, Printer, or PictureBox.
        /// </summary>
        /// <param name="X2">Object for a line; right side of a rectangle for a rectangle.</param>
        /// <param name="Y2">Object for a line; right side of a rectangle for a rectangle.</param>
        /// <param name="Color">Sets the Red, Green, Blue (RGB) color to use when drawing the line or rectangle.</param>
        public static void Line(this Control control, double X2, double Y2, System.Drawing.Color Color)
        {
            PointF curr = control.GetCurCoordinates();
            control.Line((int)curr.X, (int)curr.Y, (int)X2, (int)Y2, Color);
        }

        /// <summary>
        /// Draws a line or rectangle on an Form, Printer, or PictureBox.
        /// </summary>
        /// <param name="X2">Object for a line; right side of a rectangle for a rectangle.</param>
        /// <param name="Y2">Object for a line; right side of a rectangle for a rectangle.</param>
        /// <param name="Color">Sets the Red, Green, Blue (RGB) color to use when drawing the line or rectangle.</param>
        public static void Line(this Control control, double X2, double Y2, double Color)
        {
            control.Line((int)X2, (int)Y2, ColorTranslator.FromOle((int)Color));
        }

        /// <summary>
        /// Draws a line or rectangle on an Form, Printer, or PictureBox.
        /// </summary>
        /// <param name="X1">Source point on left side of the rectangle</param>
        /// <param name="Y1">Source point on left side of the rectangle</param>
        /// <param name="X2">Object for a line; right side of a rectangle for a rectangle.</param>
        /// <param name="Y2">Object for a line; right side of a rectangle for a rectangle.</param>
        /// <param name="Color">Sets the Red, Green, Blue (RGB) color to use when drawing the line or rectangle.</param>
        public static void Line(this Control control, double X1, double Y1, double X2, double Y2, double Color)
        {
            control.Line(X1, Y1, X2, Y2, (int)Color);
        }

        public static void Line(this Control control, int X1, int Y1, int X2, int Y2, System.Drawing.Color Color)
        {
            PointF p1 = control.MapPoint(X1, Y1), p2 = control.MapPoint(X2, Y2);

            Graphics g = control.GetGraphics(false);
            g.DrawLine(control.GetPen(Color), p1, p2);
            // The end point becomes the current position, so the next line can start from it. The
            // stored value is in pixels, not in scale units.
            control.SetCoordinates(p2.X, p2.Y);
            CloseGraphics(g, control);
        }

        /// <summary>
        /// Draws a rectangle on an Form, or Printer.
        /// </summary>
        /// <remarks>usage: Me.DrawRectangle(10, 10, (picStars.Width - 10), (picStars.Height - 10), RGB(0, 0, 255))</remarks>
        /// <param name="X1">Source point on left side of the rectangle</param>
        /// <param name="Y1">Source point on left side of the rectangle</param>
        /// <param name="X2">Source point on right side of the rectangle</param>
        /// <param name="Y2">Source point on right side of the rectangle</param>
        /// <param name="Color">Sets the Red, Green, Blue (RGB) color to use when drawing the line or rectangle.</param>
        public static void DrawRectangle(object control, double X1, double Y1, double X2, double Y2, int Color)
        {
            if (!(control is Control ctl)) throw new NotImplementedException();
            ctl.DrawRectangle((int)X1, (int)Y1, (int)X2, (int)Y2, Color);

        }

        /// <summary>
        /// Draws a rectangle on an Form, or Printer.
        /// </summary>
        /// <remarks>usage: Me.DrawRectangle(10, 10, (picStars.Width - 10), (picStars.Height - 10), RGB(0, 0, 255))</remarks>
        /// <param name="X1">Source point on left side of the rectangle</param>
        /// <param name="Y1">Source point on left side of the rectangle</param>
        /// <param name="X2">Source point on right side of the rectangle</param>
        /// <param name="Y2">Source point on right side of the rectangle</param>
        /// <param name="Color">Sets the Red, Green, Blue (RGB) color to use when drawing the line or rectangle.</param>

        public static void DrawRectangle(this Control control, int X1, int Y1, int X2, int Y2, int Color)
        {
            PointF p1 = control.MapPoint(X1, Y1), p2 = control.MapPoint(X2, Y2);

            Graphics g = control.GetGraphics(false);

            // X2 and Y2 are corners, not sizes, so the size is the difference. A reversed corner
            // gives a negative size.
            g.DrawRectangle(control.GetPen(ColorTranslator.FromOle(Color)), p1.X, p1.Y, (p2.X - p1.X), (p2.Y - p1.Y));
            CloseGraphics(g, control);
        }

        public static void FillRectangle(this Control control, double pX1, double pY1, double pX2, double pY2, double Color)
        {
            // Converts from twips here, and the int overload then converts again from the
            // control's ScaleMode. Under the default pixel mode the second step changes nothing.
            var X1 = FromTwips(pX1);
            var Y1 = FromTwips(pY1);
            var X2 = FromTwips(pX2);
            var Y2 = FromTwips(pY2);
            control.FillRectangle((int)X1, (int)Y1, (int)X2, (int)Y2, (int)Color);
        }

        /// <summary>
        /// Draws a solid rectangle on an Form, PictureBox, or Printer 
        /// </summary>
        /// <param name="X1">Source point on left side of the rectangle</param>
        /// <param name="Y1">Source point on left side of the rectangle</param>
        /// <param name="X2">Source point on right side of the rectangle</param>
        /// <param name="Y2">Source point on right side of the rectangle</param>
        /// <param name="Color">Sets the Red, Green, Blue (RGB) color to use when drawing the line or rectangle.</param>
        /// <remarks>http://msdn2.microsoft.com/en-us/library/aa243099(vs.60).aspx</remarks>
        public static void FillRectangle(this Control control, int X1, int Y1, int X2, int Y2, double Color)
        {
            PointF p1 = control.MapPoint(X1, Y1), p2 = control.MapPoint(X2, Y2);

            Graphics g = control.GetGraphics(false);
            g.FillRectangle(control.GetBrush((int)Color), p1.X, p1.Y, (p2.X - p1.X), (p2.Y - p1.Y));
            CloseGraphics(g, control);
        }

        /// <summary>
        /// Draws a circle, oval, arc, or ellipse on an Form or PictureBox  ( http://msdn.microsoft.com/en-us/library/haac4bzt(v=vs.60).aspx )
        /// </summary>
        /// <param name="X">Horizontal (x-axis) coordinate for the center point of the circle, oval, arc,or ellipse.</param>
        /// <param name="Y">Vertical (y-axis) coordinate for the center point of the circle, oval, arc, or ellipse.</param>
        /// <param name="Radius">Required. Single. Radius of the circle, oval, arc, or ellipse. ( http://msdn.microsoft.com/en-us/library/aa265748(v=vs.60).aspx ) </param>
        /// <param name="Color">Optional. Long. RGB color used to draw the circle, oval, arc, or ellipse outline.If omitted, the ForeColor property setting is used.</param>
        public static void Circle(this Control control, int X, int Y, int Radius, int Color)
        {

            control.Circle(X, Y, Radius, ColorTranslator.FromOle(Color));

        }

        /// <summary>
        /// Draws a circle, oval, arc, or ellipse on an Form or PictureBox  ( http://msdn.microsoft.com/en-us/library/haac4bzt(v=vs.60).aspx )
        /// </summary>
        /// <param name="X">Horizontal (x-axis) coordinate for the center point of the circle, oval, arc,or ellipse.</param>
        /// <param name="Y">Vertical (y-axis) coordinate for the center point of the circle, oval, arc, or ellipse.</param>
        /// <param name="Radius">Required. Single. Radius of the circle, oval, arc, or ellipse. ( http://msdn.microsoft.com/en-us/library/aa265748(v=vs.60).aspx ) </param>
        /// <param name="Color">Optional. Long. RGB color used to draw the circle, oval, arc, or ellipse outline.If omitted, the ForeColor property setting is used.</param>
        public static void Circle(this Control control, int X, int Y, int Radius, Color Color)
        {
            control.Circle((float)X, (float)Y, Radius, Color);
        }

        public static void Circle(object control, double X, double Y, double Radius, Color Color)
        {
            Circle((Control)control, (float)X, (float)Y, (float)Radius, Color);
        }

        /// <summary>
        /// Draws a circle, oval, arc, or ellipse on an Form or PictureBox  ( http://msdn.microsoft.com/en-us/library/haac4bzt(v=vs.60).aspx )
        /// </summary>
        /// <param name="X">Horizontal (x-axis) coordinate for the center point of the circle, oval, arc,or ellipse.</param>
        /// <param name="Y">Vertical (y-axis) coordinate for the center point of the circle, oval, arc, or ellipse.</param>
        /// <param name="Radius">Required. Single. Radius of the circle, oval, arc, or ellipse. ( http://msdn.microsoft.com/en-us/library/aa265748(v=vs.60).aspx ) </param>
        /// <param name="Color">Optional. Long. RGB color used to draw the circle, oval, arc, or ellipse outline.If omitted, the ForeColor property setting is used.</param>
        public static void Circle(this Control control, float X, float Y, float Radius, int Color)
        {
            control.Circle(X, Y, Radius, ColorTranslator.FromOle(Color));
        }

        /// <summary>
        /// Draws a circle, oval, arc, or ellipse on an Form or PictureBox  ( http://msdn.microsoft.com/en-us/library/haac4bzt(v=vs.60).aspx )
        /// </summary>
        /// <param name="X">Horizontal (x-axis) coordinate for the center point of the circle, oval, arc,or ellipse.</param>
        /// <param name="Y">Vertical (y-axis) coordinate for the center point of the circle, oval, arc, or ellipse.</param>
        /// <param name="Radius">Required. Single. Radius of the circle, oval, arc, or ellipse. ( http://msdn.microsoft.com/en-us/library/aa265748(v=vs.60).aspx ) </param>
        /// <param name="Color">Optional. Long. RGB color used to draw the circle, oval, arc, or ellipse outline.If omitted, the ForeColor property setting is used.</param>
        public static void Circle(this Control control, float X, float Y, float Radius, Color Color)
        {
            PointF centre = control.MapPoint(X, Y);
            Radius = control.MapPoint(X + Radius, Y).X - centre.X;
            X = centre.X;
            Y = centre.Y;

            Graphics g = control.GetGraphics(false);
            // The centre and radius are turned into the bounding box that DrawEllipse needs. A
            // centre of 50,50 with radius 10 gives 40,40,20,20.
            g.DrawEllipse(control.GetPen(Color), (X - Radius), (Y - Radius), (Radius * 2.0f), (Radius * 2.0f));
            control.SetCoordinates(X, Y);
            CloseGraphics(g, control);
        }

        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/3wwbyf47(v=vs.60).aspx
        /// The x and y arguments specify horizontal and vertical coordinates, typically expressed in twips. 
        /// (When the coordinate system is set to use pixels, the coordinates are expressed in whole numbers.) 
        /// The coordinates are measured from the origin(0, 0) of the coordinate system,
        ///  which is the upper-left corner of a control or form. For most objects,
        /// coordinates are restricted to positive values. Values are restricted to the -/+ 32,767 range.
        ///
        /// color
        ///Optional. Long integer expression indicating the color of the point. If no value is provided, 
        ///the value of the ForeColor property for the form or PictureBox is used. You can use the RGB function or QBColor function
        /// </summary>
        /// <param name="control"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="Color"></param>
        public static void PSet(this Control control, int X, int Y, int Color)
        {

            control.PSet(X, Y, ColorTranslator.FromOle(Color));
        }

        public static void PSet(this Control control, int X, int Y, Color Color)
        {
            PointF p = control.MapPoint(X, Y);

            Graphics g = control.GetGraphics(false);
            // A 0.1 by 0.1 rectangle outline, so the pen draws about one pixel.
            g.DrawRectangle(control.GetPen(Color), p.X, p.Y, 0.1F, 0.1F);
            control.SetCoordinates(p.X, p.Y);
            CloseGraphics(g, control);
        }

        /// <summary>
        /// Clears graphic and text generated at run time from the specified object. (http://msdn.microsoft.com/en-us/library/85hc91zc(v=vs.60).aspx)
        /// implemented so editor would work.. could not see and easy way to determine what type of object was sent originally..
        /// </summary>
        /// <param name="p"></param>
        public static void PictureCls(this Control p) { p.Cls(); }
        public static void FormCls(this Control p) { p.Cls(); }
        /// <summary>
        /// Clears drawn output. A transparent back colour cannot be painted over with Clear, so the
        /// control is only invalidated. Otherwise the surface is filled, the current position is
        /// reset to 0,0, and the buffer is dropped.
        /// </summary>
        public static void Cls(this Control p)
        {
            p.UpdateControlSize();
            if (p.BackColor == System.Drawing.Color.Transparent) p.Invalidate(); else
            {
                Graphics g = p.GetGraphics(false);
                g.Clear(p.BackColor);
                p.SetCoordinates(0, 0);
                CloseGraphics(g, p);
                // The buffer is cleared after CloseGraphics has invalidated the control. The next
                // paint then has no buffer to copy and shows the plain control.
                p.ClearRedraw();
            }
        }

        #region --- Helpers ---

        private static PointF GetCurCoordinates(this Control control)
        {
            if (_currentCoords.ContainsKey(control))            
                return _currentCoords[control];            
            else            
                return PointF.Empty;
        }

        private static void SetCoordinates(this Control control, float x, float y)
        {
            // The origin is stored by removing the entry. A missing entry reads as 0,0 in
            // GetCurCoordinates, GetCurrentX and GetCurrentY.
            if (x == 0f && y == 0f)
            {
                if (_currentCoords.ContainsKey(control))
                    _currentCoords.Remove(control);
            }
            else
            {
                _currentCoords[control] = new PointF(x, y);
            }
        }

        /// <summary>
        /// Moves the current print position by a delta, starting from 0,0 when nothing is stored.
        /// The Print methods use it to step across and down.
        /// </summary>
        private static void AdvanceCoordinates(this Control control, float dx, float dy)
        {
            if (!_currentCoords.ContainsKey(control))
            {
                _currentCoords.Add(control, PointF.Empty);
            }
            PointF crd = _currentCoords[control];
            _currentCoords[control] = new PointF(crd.X + dx, crd.Y + dy);
        }

        #endregion

        #endregion

        /// <summary>
        /// The Print method outputs text to a Form, PictureBox, or Printer object.
        /// You can print text on a Form or PictureBox at run time without using a Label control.
        /// http://msdn.microsoft.com/en-US/library/s29s9cs3(v=vs.60).aspx
        ///
        /// There is an alternative Print method that accepts a list of arguments.
        /// You can use any combination of arguments within the Print call.
        /// This makes it possible to create lines containing tabular information,
        /// which does not require a single Print call for each text item or field.
        /// </summary>
        /// <param name="p">The object to print the text on.</param>
        /// <param name="strings">Required. Expression or list of expressions to print on object.</param>

        public static void PicturePrint(this Control p, params string[] strings)
        {
            // Each string is drawn at the current position, which then moves right by its width.
            // After the loop X goes back to 0 and Y moves down one line, using the height of the
            // first string; Print alone or Print "" moves down one line of the font.
            Graphics g = p.GetGraphics(false);
            foreach (string arg in strings)
            {
                g.DrawString(arg, p.Font, p.GetBrush(p.ForeColor), p.GetCurCoordinates());
                p.AdvanceCoordinates(p.TextWidth(arg), 0f);
            }
            p.SetCurrentX(0); p.AdvanceCoordinates(0, p.TextHeight(strings.FirstOrDefault() + " "));
            CloseGraphics(g, p);
        }

        public static void PicturePrint(this Control p, params object[] obj)
        {
            var strings = new List<string>();
            foreach (object item in obj) strings.Add(ConversionHelper.ToStr(item));
            p.PicturePrint(strings.ToArray());
        }



        public static void Scale(this Control obj, int x1, int x2, int y1, int y2)
        {
            obj.Scale((double)x1, (double)x2, (double)y1, (double)y2);
        }

        public static void Scale(this Control obj, float x1, float x2, float y1, float y2)
        {
            obj.Scale((double)x1, (double)x2, (double)y1, (double)y2);
        }


        #region Converters

        /// <summary>
        /// Only twips and pixels are converted, at 15 twips per pixel: 1500 twips gives 100 pixels.
        /// Any other mode is reported and returns 0, so drawing collapses to the origin.
        /// </summary>
        private static float ToPixels(Enums.ScaleModeConstants type, float value)
        {
            switch (type)
            {
                case Enums.ScaleModeConstants.vbTwips: return value / 15f;
                case Enums.ScaleModeConstants.vbPixels: return value;
            }
            Core.Utils.NotImplemented(Enum.GetName(typeof(Enums.ScaleModeConstants), type) + " is not implemented");
            return 0;
        }

        public static List<object> GetPrintersList()
        {
            Core.ErrorHandling.NotImplementedHandler("STUB_TODO: ControlHelper.GetPrintersList");
            return null;
        }

        /// <summary>
        /// The reverse of ToPixels: 100 pixels gives 1500 twips. Unsupported modes give 0.
        /// </summary>
        private static float FromPixels(Enums.ScaleModeConstants type, float value)
        {
            switch (type)
            {
                case Enums.ScaleModeConstants.vbTwips: return value * 15f;
                case Enums.ScaleModeConstants.vbPixels: return value;
            }
            Core.Utils.NotImplemented(Enum.GetName(typeof(Enums.ScaleModeConstants), type) + " is not implemented");
            return 0;
        }

        #endregion

        #region ScaleX & ScaleY methods

        /// <summary>
        /// Converts the value of a single coordinate (x) from one unit of measurement to another.
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="width"></param>
        /// <param name="fromScale"></param>
        /// <param name="toScale"></param>
        /// <returns></returns>
        /// <example>
        /// PictureBox1.Width = 186
        /// PictureBox2.Width = 314
        /// PictureBox2.ScaleWidth = 37.2
        /// ScaleX(37.2, vbContainerPosition, vbTwips) (1116)
        /// ScaleX(1116, vbX, vbTwips) (1116)
        /// ScaleX(37.2, vbX, vbContainerPosition) (62.8)
        /// ScaleX(37.2, vbContainerPosition, vbX) (62.8)
        /// </example>
        public static float ScaleX(this Control ctl, float width, Enums.ScaleModeConstants fromScale, Enums.ScaleModeConstants toScale)
        {
            // Passes a pixel value with factors FromPixels(toScale, 1) and 1. Pixels to twips: 10
            // pixels becomes 10 * 15 / 1. An unsupported target mode gives 0.
            return ctl.ScaleX(ToPixels(fromScale, width), FromPixels(toScale, 1), 1);
        }

        /// <summary>
        /// Converts the value of a single coordinate(x) from one unit of measurement to another.
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="width"></param>
        /// <param name="fromScale"></param>
        /// <param name="toScale"></param>
        /// <returns></returns>
        /// <example>
        /// PictureBox1.Width = 186
        /// PictureBox2.Width = 314
        /// PictureBox2.ScaleWidth = 37.2
        /// ScaleX(37.2, vbContainerPosition, vbTwips) (1116)
        /// ScaleX(1116, vbX, vbTwips) (1116)
        /// ScaleX(37.2, vbX, vbContainerPosition) (62.8)
        /// ScaleX(37.2, vbContainerPosition, vbX) (62.8)
        /// </example>
        public static float ScaleX(this Control ctl, float width, long fromScale, long toScale)
        {
            if (ctl == null)
                return 0;
            // No check on toScale. A zero divisor gives infinity or NaN, not an exception.
            return (width * fromScale) / toScale;
        }

        /// <summary>
        /// Converts the value of a single coordinate(x) from one unit of measurement to another.
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="width"></param>
        /// <param name="fromScale"></param>
        /// <param name="toScale"></param>
        /// <returns></returns>
        /// <example>
        /// PictureBox1.Width = 186
        /// PictureBox2.Width = 314
        /// PictureBox2.ScaleWidth = 37.2
        /// ScaleX(37.2, vbContainerPosition, vbTwips) (1116)
        /// ScaleX(1116, vbX, vbTwips) (1116)
        /// ScaleX(37.2, vbX, vbContainerPosition) (62.8)
        /// ScaleX(37.2, vbContainerPosition, vbX) (62.8)
        /// </example>
        public static float ScaleX(this Control ctl, float width, float fromScale, float toScale)
        {
            if (ctl == null)
                return 0;
            return (width * fromScale) / toScale;
        }

        /// <summary>
        /// Converts the value of a single coordinate (y) from one unit of measurement to another.
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="height"></param>
        /// <param name="fromScale"></param>
        /// <param name="toScale"></param>
        /// <returns></returns>
        /// <example>
        /// PictureBox1.Width = 186
        /// PictureBox2.Width = 314
        /// PictureBox2.ScaleWidth = 37.2
        /// ScaleX(37.2, vbContainerPosition, vbTwips) (1116)
        /// ScaleX(1116, vbX, vbTwips) (1116)
        /// ScaleX(37.2, vbX, vbContainerPosition) (62.8)
        /// ScaleX(37.2, vbContainerPosition, vbX) (62.8)
        /// </example>
        public static float ScaleY(this Control ctl, float height, Enums.ScaleModeConstants fromScale, Enums.ScaleModeConstants toScale)
        {
            return ctl.ScaleY(ToPixels(fromScale, height), FromPixels(toScale, 1), 1);
        }

        /// <summary>
        /// Converts the value of a single coordinate(y) from one unit of measurement to another.
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="height"></param>
        /// <param name="fromScale"></param>
        /// <param name="toScale"></param>
        /// <returns></returns>
        /// <example>
        /// PictureBox1.Width = 186
        /// PictureBox2.Width = 314
        /// PictureBox2.ScaleWidth = 37.2
        /// ScaleX(37.2, vbContainerPosition, vbTwips) (1116)
        /// ScaleX(1116, vbX, vbTwips) (1116)
        /// ScaleX(37.2, vbX, vbContainerPosition) (62.8)
        /// ScaleX(37.2, vbContainerPosition, vbX) (62.8)
        /// </example>
        public static float ScaleY(this Control ctl, float height, long fromScale, long toScale)
        {
            if (ctl == null)
                return 0;
            return (height * fromScale) / toScale;
        }

        /// <summary>
        /// Converts the value of a single coordinate(y) from one unit of measurement to another.
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="height"></param>
        /// <param name="fromScale"></param>
        /// <param name="toScale"></param>
        /// <returns></returns>
        /// <example>
        /// PictureBox1.Width = 186
        /// PictureBox2.Width = 314
        /// PictureBox2.ScaleWidth = 37.2
        /// ScaleX(37.2, vbContainerPosition, vbTwips) (1116)
        /// ScaleX(1116, vbX, vbTwips) (1116)
        /// ScaleX(37.2, vbX, vbContainerPosition) (62.8)
        /// ScaleX(37.2, vbContainerPosition, vbX) (62.8)
        /// </example>
        public static float ScaleY(this Control ctl, float height, float fromScale, float toScale)
        {
            if (ctl == null)
                return 0;
            return (height * fromScale) / toScale;
        }
        #endregion

        /// <summary>
        /// Returns whether a custom scale has been set for the control.
        /// </summary>
        /// <param name="control"></param>
        /// <returns></returns>
        private static bool HasScale(this Control control)
        {
            if (_scale == null) return false;
            return _scale.ContainsKey(control);
        }
        /// <summary>
        /// Sets the horizontal output coordinates for the next print method on a form or PictureBox.
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="value"></param>
        public static void SetCurrentX(this Control canvas, float value)
        {

            if (!_currentCoords.ContainsKey(canvas))
            {
                _currentCoords.Add(canvas, PointF.Empty);
            }
            _currentCoords[canvas] = new PointF(value, _currentCoords[canvas].Y);

        }



        /// <summary>
        /// Sets the vertical output coordinates for the next print method on a form or PictureBox.
        /// </summary>
        /// <param name="canvas"></param>
        /// <param name="value"></param>
        public static void SetCurrentY(this Control canvas, float value)
        {
            // On a form that has a main menu and no custom scale, Y is moved down by the menu
            // height, so 0 means just below the menu. With a scale set, the value is stored as
            // given.
            if (canvas is Form form && !canvas.HasScale() && form.MainMenuStrip !=null)
            {
                value += form.MainMenuStrip.Height;
            }
            if (!_currentCoords.ContainsKey(canvas))
            {
                _currentCoords.Add(canvas, PointF.Empty);
            }
            _currentCoords[canvas] = new PointF(_currentCoords[canvas].X, value);
        }
        public static float TextHeight(this Control control, string Str)
        {
            Graphics g = control.GetGraphics(false);
            SizeF size = g.MeasureString(Str, control.Font);
            CloseGraphics(g, control);
            return size.Height;
        }

        #region "Print"
        public static void PrintForm(Form theForm)
        {
            int wid = theForm.ClientSize.Width;
            int hgt = theForm.ClientSize.Height;
            Bitmap formBit = new Bitmap(theForm.Width, theForm.Height);

            // The whole window is captured. The offsets are the border and title size, plus the
            // menu height when there is a main menu, and they are used as the source origin of the
            // client area when printing.
            theForm.DrawToBitmap(formBit, new Rectangle(0, 0, theForm.Width, theForm.Height));


            // Find overall screen bounds.
            Point loc = theForm.PointToScreen(new Point(0, 0));
            int dx = loc.X - theForm.Left;
            int dy = loc.Y - theForm.Top;

            //fix for mainmenu
            if (theForm.MainMenuStrip !=null)
            {
                dy += theForm.MainMenuStrip.Height;
            }

            PrintDocument prtDoc = new PrintDocument();
            prtDoc.PrintPage += delegate (System.Object s, PrintPageEventArgs e)
            {
                e.Graphics.DrawImage(formBit, 0, 0, new Rectangle(dx, dy, wid, hgt), GraphicsUnit.Pixel);
            };
            prtDoc.Print(); //Uses default printer.

        }
        #endregion
        public static void ShowWhatsThis(Control ctl)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.ShowWhatsThis");
        }

        public static void ScaleForm(this Control control)
        {
            control.Scale();
        }

        /// <summary>
        /// Resets the coordinate system of the control to its default.
        /// </summary>
        /// <param name="control">Control to Scale</param>
        public static void Scale(this Control control)
        {
            if (control.HasScale())
                _scale.Remove(control);
        }


        public static void UserControlCls(Control obj)

        {

            obj.Cls();

        }

        /// <summary>
        /// Sets a user coordinate system. The matrix maps the rectangle left, top, right, bottom
        /// onto the control's surface. For example, 0,0,100,100 on a 200 by 200 control maps 50,50
        /// to the centre, 100,100.
        /// </summary>
        public static void Scale(this Control control, double left, double top, double right, double bottom)
        {
            if (_scale == null)
                _scale = new Dictionary<Control, System.Drawing.Drawing2D.Matrix>();
            if (!_scale.ContainsKey(control))
            {
                _scale.Add(control, new System.Drawing.Drawing2D.Matrix());
            }
            RectangleF source = control.GetConRectangle();
            System.Drawing.Drawing2D.Matrix normalMatrix = new System.Drawing.Drawing2D.Matrix(
                new RectangleF((float)left, (float)top, (float)(right - left), (float)(bottom - top)),
                new PointF[] { new PointF(source.Left, source.Top), new PointF(source.Right, source.Top),
                                    new PointF(source.Left, source.Bottom) });


            _scale[control] = normalMatrix;
            // The buffer is resized here in case the control changed size since it was created.
            control.UpdateControlSize();
        }

        private static RectangleF GetConRectangle(this Control control)
        {
            return new RectangleF(0, 0, control.Width, control.Height);
        }

        /// <summary>
        /// Draws a line or rectangle on an Form, Printer, or PictureBox.
        /// </summary>
        /// <param name="X1"></param>
        /// <param name="Y1"></param>
        /// <param name="X2"></param>
        /// <param name="Y2"></param>
        /// <param name="Color">Sets the Red, Green, Blue (RGB) color to use when drawing the line or rectangle.</param>
        /// <remarks></remarks>
        public static void Line(this Control control, double X1, double Y1, double X2, double Y2,int Color)
        {
            PointF p1 = control.MapPoint((float)X1, (float)Y1), p2 = control.MapPoint((float)X2, (float)Y2);

            Graphics g = control.GetGraphics(false);
            // The colour is read as an OLE colour, with red in the low byte.
            Color oleColor = ColorTranslator.FromOle(Color);
            g.DrawLine(control.GetPen(oleColor), p1, p2);
            control.SetCoordinates(p2.X, p2.Y);
            CloseGraphics(g, control);
        }

        private static System.Drawing.Color ColorFromRGB(int p)
        {
            return Color.FromArgb(255, Color.FromArgb(p));
        }

        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/3wwbyf47(v=vs.60).aspx
        /// The X and Y arguments specify horizontal and vertical coordinates, typically expressed in twips.
        /// (When the coordinate system is set to use pixels, the coordinates are expressed in whole numbers.)
        /// The coordinates are measured from the origin(0, 0) of the coordinate system,
        /// which is the upper-left corner of a control or form. For most objects,
        /// coordinates are restricted to positive values. Values are restricted to the -/+ 32,767 range.
        ///
        /// color
        ///Optional. Long integer expression indicating the color of the point. If no value is provided,
        ///the value of the ForeColor property for the form or PictureBox is used. You can use the RGB function or QBColor function
        /// </summary>
        /// <param name="control"></param>
        /// <param name="X"></param>
        /// <param name="Y"></param>
        /// <param name="color"></param>
        public static void PSet(this Control control, double X, double Y, int color)
        {
            control.PSet(X, Y, ColorTranslator.FromOle(color));

        }
        public static void PSet(this Control control, double X, double Y, Color color)
        {
            PointF p = control.MapPoint((float)X, (float)Y);
            X = p.X;
            Y = p.Y;

            Graphics g = control.GetGraphics(false);
            int intWidth = GetDrawWidth(control);
            Brush brush = control.GetBrush(color);
            // The point is drawn as a filled circle DrawWidth pixels wide (1 unless set).
            g.FillEllipse(brush, (float)X, (float)Y, intWidth, intWidth);
            control.SetCoordinates((float)X, (float)Y);
            CloseGraphics(g, control);
        }
        public static System.Drawing.Image GetMouseIcon(this System.Windows.Forms.Control canvas)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.GetMouseIcon");
            return null;
        }
        public static void SetMouseIcon(this Control canvas, object value)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.SetMouseIcon");
        }
        public static System.Drawing.Icon ToIcon(object source)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.ToIcon");
            return null;
        }
        public static void SavePicture(this object Picture, string Filename)
        {
            if (Picture is Control control)
            {
                using (Bitmap bmp = new Bitmap(control.Width, control.Height))
                {
                    control.DrawToBitmap(bmp, new Rectangle(0, 0, control.Width, control.Height));
                    bmp.Save(Filename);
                }
                return;
            }
            if (Picture is System.Drawing.Bitmap b)
            {
                b.Save(Filename);
                return;
            }

            Core.ErrorHandling.NotImplementedHandler("STUB_TODO: dorvaVo.GUI.ControlHelper.SavePicture");
        }
        //http://msdn.microsoft.com/en-us/library/system.windows.forms.helpprovider.whatsthishelpid.aspx
        public static int GetWhatsThisHelpID(System.Windows.Forms.Control ctl)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.GetWhatsThisHelpID");
            return 0;
        }

        public static void SetWhatsThisHelpID(System.Windows.Forms.Control ctl, int value)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: ControlHelper.GetContainerHwnd");
        }

        public static void AltPaintPicture(PictureBox control, System.Drawing.Image Picture, float X1, float Y1, object Width1, object Height1, object X2, object Y2, object Width2, object Height2, object Opcode)
        {
            control.Image = (System.Drawing.Image)Picture.Clone();
            if (_scale != null && _scale.ContainsKey(control))
            {
                PointF[] arrPoints = new PointF[] { new PointF(X1, Y1) };
                _scale[control].TransformPoints(arrPoints);
                X1 = arrPoints[0].X;
                Y1 = arrPoints[0].Y;
            }

            Graphics g = control.GetGraphics(false);

            CloseGraphics(g, control);
        }

        /// <summary>
        /// Makes a rectangle with a negative width or height cover the same area with positive
        /// sizes. X 10 with width -4 becomes X 6 with width 4. checked throws if the far edge
        /// overflows int.
        /// </summary>
        private static void NormalizeRectangle(ref Rectangle rect)
        {
            // Normalize the destination rectangle.
            rect.X = Math.Min(rect.X, checked(rect.X + rect.Width));
            rect.Y = Math.Min(rect.Y, checked(rect.Y + rect.Height));
            rect.Width = Math.Abs(rect.Width);
            rect.Height = Math.Abs(rect.Height);
        }

        /// <summary>
        /// Flips the image in place. Flipping both ways is done as a 180 degree rotation, which has
        /// the same result.
        /// </summary>
        public static void FlipImage(Image image, bool flipX, bool flipY)
        {
            // Get the correct value for RotateFlip, then flip in place.
            if (flipX & flipY)
            {
                // 180 rotation is equivalent to flipping both horizonally and vertically.
                image.RotateFlip(RotateFlipType.Rotate180FlipNone);
            }
            else if (flipX)
            {
                // Horizontal flip.
                image.RotateFlip(RotateFlipType.RotateNoneFlipX);
            }
            else if (flipY)
            {
                // Vertical flip.
                image.RotateFlip(RotateFlipType.Rotate180FlipX);
            }
        }


        public static Rectangle NewRectangle(float destX, float destY, float destW, float destH)
        {
            return new Rectangle(
                (int)destX,
                (int)destY,
                (int)destW,
                (int)destH);
        }

        public static void AltPaintPicture(PictureBox control, Image picture,
            float destX, float destY,
            float destW = float.NaN,
            float destH = float.NaN,
            float clipX = 0.0f,
            float clipY = 0.0f,
            float clipW = float.NaN,
            float clipH = float.NaN,
            object notUsed = null)
        {
            // A null picture returns at once, so nothing is drawn and the auto-redraw buffer is
            // left as it was.
            if (picture == null) return;

            Graphics g = control.GetGraphics(false);
            g.DrawImage(picture, control.ClientRectangle, new Rectangle(0,0, picture.Width,picture.Height), GraphicsUnit.Pixel);
            // With AutoRedraw on, the picture itself becomes the control's redraw buffer,
            // replacing any earlier buffer, which is disposed. From here on it is repainted on
            // every Paint event, and it is disposed when the buffer is cleared or replaced.
            if (control.HasRedraw())
                control.SetRedrawImage(picture);
            CloseGraphics(g, control);
        }

        public static void PrinterPaintPicture(PictureBox control, Image picture,
            float destX, float destY,
            float destW = float.NaN,
            float destH = float.NaN,
            float clipX = 0.0f,
            float clipY = 0.0f,
            float clipW = float.NaN,
            float clipH = float.NaN,
            object notUsed = null)
        {
            if (picture == null)
                return;

            // Width and height are in pixels, as the clip and destination are.
            float w = picture.Width;
            float h = picture.Height;

            // NaN is the "not given" marker for the clip and destination sizes. A missing clip
            // size runs from the clip origin to the picture's far edge.
            if (float.IsNaN(clipW))
            {
                clipW = w - clipX;
            }
            if (float.IsNaN(clipH))
            {
                clipH = h - clipY;
            }

            // A missing destination size takes the clip size, so by default the picture is drawn
            // one to one.
            if (float.IsNaN(destW))
            {
                destW = clipW;
            }
            if (float.IsNaN(destH))
            {
                destH = clipH;
            }

            // checked makes a rounded value that overflows int throw instead of wrapping round.
            var destRect = checked(new Rectangle((int)System.Math.Round(destX),
                (int)System.Math.Round(destY),
                (int)System.Math.Round(destW),
                (int)System.Math.Round(destH)));

            // Negative widths or heights are turned into a positive rectangle here. The sign is
            // still read later from destW and clipW to decide on flipping.
            NormalizeRectangle(ref destRect);

            Rectangle sourceClip = checked(new Rectangle((int)System.Math.Round(clipX),
                                              (int)System.Math.Round(clipY),
                                              (int)System.Math.Round(clipW),
                                              (int)System.Math.Round(clipH)));

            NormalizeRectangle(ref sourceClip);

            Rectangle normalized = new Rectangle();
            normalized.X = 0;
            normalized.Y = 0;
            normalized.Width = picture.Width;
            normalized.Height = picture.Height;

            // The picture's origin is moved by minus the clip offset, and the clip then starts at
            // zero. The intersection therefore tests whether the clip overlaps the picture. A clip
            // at 50,50 on a 40 by 40 picture gives an empty intersection.
            normalized.X = normalized.X - sourceClip.X;
            normalized.Y = normalized.Y - sourceClip.Y;

            sourceClip.X = 0;
            sourceClip.Y = 0;

            Rectangle intersect = Rectangle.Intersect(sourceClip, normalized);


            // A clip that lies wholly outside the picture is refused rather than drawing nothing.
            if (intersect.Width <= 0 || intersect.Height <= 0)
            {
                throw new System.ArgumentException("Invalid Coordinates");
            }

            using (Bitmap rotated = new Bitmap(sourceClip.Width, sourceClip.Height))
            {
                using (Graphics rotatedGraphic = Graphics.FromImage(rotated))
                {
                    rotatedGraphic.DrawImageUnscaled(picture, normalized.X, normalized.Y);
                }

                bool flipX = false;
                // A sign that differs between the destination and clip sizes means that axis is
                // mirrored. -100 against 100 flips along X.
                if (Math.Sign(destW) != Math.Sign(clipW))
                {
                    flipX = true;
                }
                bool flipY = false;
                if (Math.Sign(destH) != Math.Sign(clipH))
                {
                    flipY = true;
                }
                // The flip is done in place on the temporary bitmap, so the caller's picture is
                // never changed.
                FlipImage(rotated, flipX, flipY);


                // This draws straight on the control's surface, bypassing the auto-redraw buffer,
                // so the output is lost on the next repaint.
                Graphics g = control.CreateGraphics();
                g.DrawImage(rotated, destRect);
                g.Dispose();


            }

        }


        /// <summary>
        /// Unable to find a way to set the internal scrollpos
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="value"></param>
        public static void SetTopIndex(Control ctl, int value)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: ControlHelper.SetTopIndex");
        }

        /// <summary>
        /// Reads from the ToolTip SetToolTipText writes to: the form's designer ToolTip, or else
        /// the per-form one it created.
        /// </summary>
        public static string GetToolTipText(Control ctl)
        {
            var frm = ctl.FindForm();
            if (frm == null) return "";
            ToolTip toolTip = frm.GetContainer().FirstOrDefault(c => c != null)?.Components.OfType<ToolTip>().FirstOrDefault();
            if (toolTip != null || localToolTips.TryGetValue(frm, out toolTip))
            {
               return toolTip.GetToolTip(ctl);
            }

            return string.Empty;

        }

        public static int GetTopIndex(Control ctl)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: ControlHelper.GetTopIndex");
            return 0;
        }

        public static Image ToPicture(object ImageData)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: ControlHelper.ToPicture");
            return null;
        }

        /// <summary>
        /// The arguments are deltas added to the current bounds. Zero leaves that value unchanged.
        /// </summary>
        public static void ChangeBounds(this System.Windows.Forms.Control control, int left, int top, int width, int height)
        {
            if (left != 0)
                control.Left = control.Left + left;
            if (top != 0)
                control.Top = control.Top + top;
            if (width != 0)
                control.Width = control.Width + width;
            if (height != 0)
                control.Height = control.Height + height;
        }


        /// <summary>
        /// Copies the raw pixel rows into arr, no more than arr.Length bytes, and returns the full
        /// byte count. The returned value can be larger than what was copied, and it includes row
        /// padding.
        /// </summary>
        public static int LoadBmpDataToByteArray(Bitmap bmp, byte[] arr)
        {
            Rectangle rect = new Rectangle(0, 0, bmp.Width, bmp.Height);
            BitmapData bmpData = bmp.LockBits(rect, System.Drawing.Imaging.ImageLockMode.ReadWrite, bmp.PixelFormat);
            IntPtr ptr = bmpData.Scan0;
            // Stride can be negative for bottom-up bitmaps, hence Abs.
            int ByteCount = Math.Abs(bmpData.Stride) * bmp.Height;
            System.Runtime.InteropServices.Marshal.Copy(ptr, arr, 0, Math.Min(arr.Length, ByteCount));
            bmp.UnlockBits(bmpData);
            return ByteCount;
        }

        public static void RefreshToBack(object control)
        {
            if (control is Control con)
                con.RefreshToBack();
        }

        static List<Control> _refreshToBackAttached = null;
        /// <summary>
        ///  Keeps the control at the back of its form whenever the form lays out.
        /// </summary>
        /// <param name="control"></param>
        public static void RefreshToBack(this Control control)
        {
            // On each layout of the form the control is sent to the back. The list stops handlers
            // being attached twice and is cleaned up when the control is disposed.
            var frm = control.FindForm();
            if (_refreshToBackAttached == null)
                _refreshToBackAttached = new List<Control>();

            // http://msdn.microsoft.com/en-us/library/system.windows.forms.control.layout.aspx
            if (!_refreshToBackAttached.Contains(control))
            {
                frm.Layout += delegate (object s, LayoutEventArgs e)
                {
                    control.SendToBack();
                };
                control.Disposed += delegate
                {
                    _refreshToBackAttached.Remove(control);
                };
                _refreshToBackAttached.Add(control);
            }
        }


        public static ReadOnlyCollection<Form> Forms
        {
            get
            {
                return new ReadOnlyCollection<Form>(_openForms);
            }
        }

        internal static List<Form> _openForms = ApplicationFormState._openForms;
        internal static bool endEventWired = false;

        /// <summary>
        /// Tracks the form in Forms from when it is shown until it closes. Forms of the library's
        /// own Form class are shown through InitForm. Other forms are registered at once.
        /// </summary>
        public static void AddNewForm(Form frm)
        {
            frm.Shown += frm_Shown;
            frm.FormClosed += frm_FormClosed;
            if (frm is GUI.Forms.Form form)
            {
                form.InitForm(false);
            }
            else
            {
                frm_Shown(frm, null);
            }
        }

        public static void PopupMenu(System.Windows.Forms.ToolStripMenuItem mnu, Control eventSender, float X, float Y, int Flags, System.Windows.Forms.ToolStripMenuItem defaultMenu)
        {
            PopupMenu(mnu, eventSender, X, Y);
        }

        public static int GetHelpContextID(Component cmp)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: GetHelpContextID");
            return 0;
        }

        public static void SetHelpContextID(Component cmp, int ContextID)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: SetHelpContextID");
        }

        public static void PopupMenu(this System.Windows.Forms.ToolStripMenuItem mnu, Control eventSender, float X, float Y, System.Windows.Forms.ToolStripMenuItem defaultMenu)
        {
            PopupMenu(mnu, eventSender, X, Y);
        }

        public static void PopupMenu(this System.Windows.Forms.ToolStripMenuItem mnu, Control eventSender, float X, float Y)
        {
            ContextMenuStrip menu = GetContextMenuFromToolMenu(mnu);
            // X and Y are rounded and taken as client coordinates of eventSender.
            menu.Show(eventSender, new Point(Convert.ToInt32(X), Convert.ToInt32(Y)));
        }

        /// <summary>
        /// Builds a popup from the menu item's children. ToolStrip items belong to only one owner,
        /// so adding them to the popup takes them off the item. The Closed handler puts them back.
        /// </summary>
        private static ContextMenuStrip GetContextMenuFromToolMenu(System.Windows.Forms.ToolStripMenuItem mnu)
        {
            var menu = new ContextMenuStrip();
            var copy = new ToolStripItem[mnu.DropDownItems.Count];
            mnu.DropDownItems.CopyTo(copy, 0);
            // items move to the popup while it is shown, give them back when it closes
            menu.Closed += (sender, e) =>
            {
                mnu.DropDownItems.AddRange(copy);
            };
            menu.Items.AddRange(copy);
            return menu;
        }

        public static void PopupMenu(this System.Windows.Forms.ToolStripMenuItem mnu)
        {
            ContextMenuStrip menu = GetContextMenuFromToolMenu(mnu);
            menu.Show(Cursor.Position);
        }

        public static void PopupMenu(this System.Windows.Forms.ToolStripMenuItem mnu, Control eventSender)
        {
            ContextMenuStrip menu = GetContextMenuFromToolMenu(mnu);
            menu.Show(Cursor.Position);
        }

        public static void SetDragIcon(object control, object value)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.SetDragIcon");
        }

        public static void Drag(object control, object Action)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.Drag");
        }

        static void frm_Shown(object sender, EventArgs e)
        {
            if (sender is System.Windows.Forms.Form form)
            {
                // The Contains check keeps a form that is shown more than once from being listed
                // twice.
                if (!_openForms.Contains(form))
                {
                    _openForms.Add(form);
                }
            }
        }


        static void frm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (sender is System.Windows.Forms.Form form)
            {
                _openForms.Remove(form);
            }
        }

        public static bool ClipboardFormat(Enums.ClipboardConstants format)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: ClipboardFormat");
            return false;
        }

        public static bool ClipboardFormat(System.Windows.Forms.TextDataFormat format)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: ClipboardFormat");
            return false;
        }

        public static bool ClipboardFormat(System.Windows.Forms.DataFormats format)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: ClipboardFormat");
            return false;
        }


        /// <summary>
        /// manage internal state so Unload event is fired only from Form class.
        /// http://msdn.microsoft.com/en-us/library/system.windows.forms.form.close.aspx
        /// </summary>
        /// <param name="form"></param>
        public static void CloseForm(System.Windows.Forms.Form form)
        {
            // A modal form is only hidden, which ends ShowDialog. The flag guards against Close
            // being entered again while a close is already running.
            if (form.Modal)
            {
                form.Hide();
            }
            else
            {
                if (!ApplicationFormState.inCloseForm)
                {
                    ApplicationFormState.inCloseForm = true;
                    form.Close();
                    ApplicationFormState.inCloseForm = false;
                }
            }
        }

        /// <summary>
        /// Reads the index from a trailing _number in the name: "cmd_3" gives 3. A name without one
        /// gives -1.
        /// </summary>
        public static int GetControlArrayIndex(this Control con)
        {
            var match = new Regex(@"_(?<index>\d+)$");
            string conName = con.Name;
            if (match.IsMatch(conName))
            {
                return ConversionHelper.ToInt32OrDefault(match.Match(conName).Groups["index"].Value, 0);
            }
            return -1;
        }

        /// <summary>
        /// formName is the full type name of a form of the calling program.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static System.Windows.Forms.Form AddForm(string formName)
        {
            Assembly myAssembly = Assembly.GetCallingAssembly();
            return (System.Windows.Forms.Form)myAssembly.CreateInstance(formName);
        }

        public static void LoadControl(this Control ctl)
        {// no need
        }
        // http://msdn.microsoft.com/en-us/library/odec6abb.aspx
        public static Control AddControls(object theCollection, string ProgID,string Name,object Container)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.AddControls");
            return null;
        }

        /// <summary>
        /// Creates a new control array member by copying from the lowest-index element.
        /// Serializable-typed property values that the designer would keep are copied, along with
        /// event delegates kept in same-named fields and the handlers in the component's event
        /// list. The new element's name carries its own index. An empty array throws.
        /// </summary>
        public static void LoadCtl<T>(this SortedList<int, T> ctlArr, int index) where T : new()
        {
            var original = ctlArr[ctlArr.Keys[0]];

            var copy = Activator.CreateInstance<T>();

            PropertyDescriptorCollection from = TypeDescriptor.GetProperties(original);
            PropertyDescriptorCollection to = TypeDescriptor.GetProperties(copy);
            foreach (PropertyDescriptor fromProp in from)
            {
                var toProp = to[fromProp.Name];
                // Hidden properties such as SelectedText would add their value a second time.
                if (fromProp.PropertyType.IsSerializable && fromProp.SerializationVisibility != DesignerSerializationVisibility.Hidden)
                {
                    try
                    {
                        toProp.SetValue(copy, fromProp.GetValue(original));
                    }
                    catch (Exception ex)
                    {
                        // A property that refuses the value is logged and skipped, so one bad
                        // property does not stop the copy.
                        Trace.WriteLine("set prop failed: " + fromProp.Name + " reason=" + ex.Message);
                    }
                }
            }

            // copy events
            EventDescriptorCollection fromEvent = TypeDescriptor.GetEvents(original);
            EventDescriptorCollection toEvent = TypeDescriptor.GetEvents(copy);

            foreach (EventDescriptor fromProp in fromEvent)
            {
                var field = original.GetType().GetField(fromProp.Name, Utils.BindingFlags_All);
                if (field != null)
                {
                    var eventDelegate = (Delegate)field.GetValue(original);

                    var toProp = toEvent[fromProp.Name];
                    toProp.AddEventHandler(copy, eventDelegate);
                }
            }
            // Control events such as Click are kept in the component's event list, not in fields.
            if (original is Component)
            {
                var events = typeof(Component).GetProperty("Events", BindingFlags.NonPublic | BindingFlags.Instance);
                ((EventHandlerList)events.GetValue(copy)).AddHandlers((EventHandlerList)events.GetValue(original));
            }
            if (copy is Control element)
                element.Name = Regex.Replace(((Control)(object)original).Name, @"_\d+$", "_" + index);

            if (typeof(T) == typeof(PictureBox))
            {
                if ((original as PictureBox).HasRedrawImage())
                {
                    (copy as PictureBox).SetAutoRedraw(true);
                }
            }

            // Add throws if the index is already in use.
            ctlArr.Add(index, copy);

            // let everyone know that we added
            if (copy is Control)
            {
                var con = (original as Control);
                // The copy goes into the same parent as the original, so it shows up next to it.
                con.Parent.Controls.Add(copy as Control);
            }
            else
            {
                // Shortcut not visible in control collection
                if (copy is System.Windows.Forms.ToolStripItem) return;

                if (copy is System.ComponentModel.Component) 
                {
                    var con = (original as System.ComponentModel.Component);
                    con.Container.Add(copy as Component);
                }
            }
        }

        #region unload events managemnet

        public static void UnloadControl(object obj, Control ctl)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.UnloadControl");
        }
        public static void UnloadControl(this Control ctl)
        {
            if (ctl.Parent != null)
            {
                ctl.Parent.Controls.Remove(ctl);
            }
            ctl.Dispose();
        }

        public static void UnloadControl(object ctl)
        {
            if (!(ctl is System.Windows.Forms.Control con)) return;
            con.UnloadControl();
        }
        #endregion
        #region ControlRelatedExtensions

        /// <summary>
        /// Sets the read only state of the control.
        /// </summary>
        /// <param name="ctl"></param>
        /// <param name="isLocked"></param>
        public static void SetLocked(this Control ctl, bool isLocked)
        {
            switch (ctl)
            {
                // Controls without ReadOnly are locked by disabling them. Unlisted types are
                // ignored.
                case TextBoxBase textBox: textBox.ReadOnly = isLocked; break;
                case ComboBox combo: combo.Enabled = !isLocked; break;
                case DataGrid grid: grid.ReadOnly = isLocked; break;
                case DataGridView gridView: gridView.ReadOnly = isLocked; break;
                case UpDownBase upDown: upDown.ReadOnly = isLocked; break;
            }

        }

        /// <summary>
        /// from  http://social.msdn.microsoft.com/Forums/windows/en-US/c38ec1f7-ea3b-40a4-8cd8-1dec663606bb/listview-column-header-icon-invisible?forum=winforms
        /// </summary>
        /// <param name="listview"></param>
        /// <param name="imageList"></param>
        public static void SetColumnHeaderIcons(this Control listview,Component imageList)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.SetColumnHeaderIcons");
        }

        public static Control GetColumnHeaderIcons(this Control listview)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.GetColumnHeaderIcons");
        return null;
        }
        private static IList GetItems(this Control control)
        {
            if (control is ComboBox combo)
                return combo.Items;
            else if (control is ListBox listBox)
                return listBox.Items;
            else
                return null;
        }

        public static int GetControlIndex(this object control)
        {
            return control.GetHashCode();
        }

        /// <summary>
        /// The index of a control array control, taken from its name
        /// </summary>
        public static int GetControlIndex(this Control control)
        {
            var index = control.GetHashCode();
            string text = control.Name;
            if (string.IsNullOrEmpty(text))
                return index;
            if (text[0] != '_')
                return index;
            var i = text.LastIndexOf('_');
            if (i == text.Length || i == 0)
                return index;
            string ss = text.Substring(i + 1);
            int.TryParse(ss, out index);
            return index;
        }



        /// <summary>
        /// Gets the read only state of the control.
        /// </summary>
        public static bool GetLocked(this Control ctl)
        {
            switch (ctl)
            {
                case TextBoxBase textBox: return textBox.ReadOnly;
                case ComboBox combo: return !combo.Enabled;
                case DataGrid grid: return grid.ReadOnly;
                case DataGridView gridView: return gridView.ReadOnly;
                case UpDownBase upDown: return upDown.ReadOnly;
            }

            return false;
        }

        //Same as get extended properties  Me.Extender.Align
        public static Control GetExtender(this Control theControl)
        {
            // The parent stands for the extender, or the control itself when it has no parent.
            return (theControl.Parent ?? theControl);
        }

        //http://msdn.microsoft.com/en-us/library/aa261328(v=vs.60).aspx
        private static Dictionary<object, Enums.AlignConstants> _aligns = new Dictionary<object, Enums.AlignConstants>();
        public static Enums.AlignConstants GetAlign(object c)
        {
            if (_aligns.ContainsKey(c))
                return _aligns[c];
            return Enums.AlignConstants.vbAlignNone;
        }

        public static void SetAlign(object c, Enums.AlignConstants align)
        {
            if (_aligns.ContainsKey(c))
                _aligns[c] = align;
            else
                _aligns.Add(c, align);
        }

        /// <summary>
        /// Description:  Get Background Style
        ///  http://msdn.microsoft.com/en-us/library/eb27kxtw(v=vs.60).aspx
        /// </summary>
        static Dictionary<object, Enums.BackStyleConstants> _BackStyles = new Dictionary<object, Enums.BackStyleConstants>();
        public static Enums.BackStyleConstants GetBackStyle(object c)
        {
            if (_BackStyles.ContainsKey(c))
                return _BackStyles[c];
            return Enums.BackStyleConstants.Transparent;
        }

        /// <summary>
        /// Description:  Set Background Style
        /// </summary>
        /// <param name="c"></param>
        /// <param name="BackStyle"></param>
        /// http://msdn.microsoft.com/en-us/library/eb27kxtw(v=vs.60).aspx
        public static void SetBackStyle(object c, Enums.BackStyleConstants BackStyle)
        {
            if (_BackStyles.ContainsKey(c))
                _BackStyles[c] = BackStyle;
            else
                _BackStyles.Add(c, BackStyle);
        }

        public static bool GetWordWrap(object c)
        {
            switch (c)
            {
                case TextBoxBase t: return t.WordWrap;
                case Label l: return !l.AutoSize;
            }
            return false;
        }

        public static void SetWordWrap(object c, bool wordwrap)
        {
            switch (c)
            {
                case TextBoxBase t: t.WordWrap = wordwrap; break;
                // Label word wrap is AutoSize turned off, since a fixed-size label wraps its text.
                case Label l: l.AutoSize = !wordwrap; break;
            }
        }

        public static int GetAppearance(object c)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.GetAppearance");
            return 0;
        }

        public static void SetAppearance(object c, int appearance)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.SetAppearance");
        }

        public static System.Drawing.Color GetBorderColor(object c)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.GetBorderColor");
            return System.Drawing.Color.LightGray;
        }

        public static void SetBorderColor(object c, System.Drawing.Color color)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.SetBorderColor");
        }

        public static int GetBorderWidth(object c)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.GetBorderWidth");
            return 1;
        }

        public static void SetBorderWidth(object c, int width)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.SetBorderWidth");
        }

        //From http://msdn.microsoft.com/en-us/library/system.drawing.color.aspx
        private static Dictionary<Object, bool> _useMaskColor = new Dictionary<object, bool>();
        public static void SetUseMaskColor(this Control c, bool v)
        {
            if (_useMaskColor.ContainsKey(c)) _useMaskColor[c] = v; else _useMaskColor.Add(c, v);
        }
#endregion
        public static Image LoadResPicture(int Index, Enums.ResourceType Format)
        {
            // LoadResPicture(1,vbResBitmap) = Bitmap is not a valid Resource Format
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.LoadResPicture");
            return null;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        [System.Security.Permissions.HostProtection(System.Security.Permissions.SecurityAction.LinkDemand, Resources = (System.Security.Permissions.HostProtectionResource.UI))]
        public static string InputBox(string Prompt, string Title = "", string DefaultResponse = "", int XPos = -1, int YPos = -1)
        {
            System.Windows.Forms.IWin32Window ParentWindow = null;

            IVbHost host = HostServices.VBHost;

            if (host != null)
            {
                ParentWindow = host.GetParentWindow();
            }

            if (Title.Length == 0)
            {
                if (host == null)
                {
                    // Title falls back to the calling assembly's name. NoInlining on this method
                    // keeps GetCallingAssembly pointing at the real caller.
                    Title = GetTitleFromAssembly(Assembly.GetCallingAssembly());
                }
                else
                {
                    Title = host.GetWindowTitle();
                }
            }

            // If we are STA, just launch the form, if not method we need start a new thread to become STA
            if (Thread.CurrentThread.GetApartmentState() == ApartmentState.STA)
            {
                return InternalInputBox(Prompt, Title, DefaultResponse, XPos, YPos, ParentWindow);
            }
            else
            {
                InputBoxHandler handler = new InputBoxHandler(Prompt, Title, DefaultResponse, XPos, YPos, ParentWindow);
                Thread thread = new Thread(new ThreadStart(handler.StartHere));
                thread.Start();
                thread.Join();
                if (handler.Exception != null)
                {
                    throw handler.Exception;
                }
                return handler.Result;
            }

        }
        /// <summary>
        /// Carries the arguments to the dialog thread, and brings the result or exception back
        /// after Join.
        /// </summary>
        private sealed class InputBoxHandler
        {
            private string m_DefaultResponse;
            private Exception m_Exception;
            private System.Windows.Forms.IWin32Window m_ParentWindow;
            private string m_Prompt;
            private string m_Result;
            private string m_Title;
            private int m_XPos;
            private int m_YPos;

            public InputBoxHandler(string Prompt, string Title, string DefaultResponse, int XPos, int YPos, System.Windows.Forms.IWin32Window ParentWindow)
            {
                m_Prompt = Prompt;
                m_Title = Title;
                m_DefaultResponse = DefaultResponse;
                m_XPos = XPos;
                m_YPos = YPos;
                m_ParentWindow = ParentWindow;
            }

            [STAThread()]
            public void StartHere()
            {
                try
                {
                    this.m_Result = InternalInputBox(this.m_Prompt, this.m_Title, this.m_DefaultResponse, this.m_XPos, this.m_YPos, m_ParentWindow);
                }
                catch (Exception ex)
                {
                    this.m_Exception = ex;
                }
            }

            internal Exception Exception
            {
                get
                {
                    return this.m_Exception;
                }
            }

            public string Result
            {
                get
                {
                    return this.m_Result;
                }
            }
        }

        /// <summary>
        /// Shows the input box form and returns the entered text.
        /// When we are not STA this is called from a new thread that is STA.
        /// </summary>
        /// <param name="Prompt"></param>
        /// <param name="Title"></param>
        /// <param name="DefaultResponse"></param>
        /// <param name="XPos"></param>
        /// <param name="YPos"></param>
        /// <remarks></remarks>
        private static string InternalInputBox(string Prompt, string Title, string DefaultResponse, int XPos, int YPos, System.Windows.Forms.IWin32Window ParentWindow)
        {
            using (InputBox frm = new InputBox(Prompt, Title, DefaultResponse, XPos, YPos))
            {
                frm.ShowDialog(ParentWindow);
                string sResult = frm.Output;
                frm.Dispose();
                return sResult;
            }
        }
        private static string GetTitleFromAssembly(Assembly CallingAssembly)
        {

            try
            {
                return CallingAssembly.GetName().Name;
            }
            catch (System.Security.SecurityException)
            {
                // Couldn't get the assembly name due to not having full 
                // permissions to the assembly..extract from the FullName
                string sName = CallingAssembly.FullName;
                // The short name is the part of FullName before the first comma. With no comma the
                // result is empty.
                int iPos = sName.IndexOf(',');
                if ((iPos >= 0))
                {
                    return sName.Substring(0, iPos);
                }
                else
                {
                    return "";
                }
            }

        }

        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/system.windows.forms.messagebox.show.aspx
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public static DialogResult MsgBox(object Prompt, Core.Enums.MsgBoxStyle Buttons, object Title)
        {
            // A null title is the calling program's name, read here where the program is the
            // caller.
            if (Title == null)
                Title = GetTitleFromAssembly(Assembly.GetCallingAssembly());
            if (Title != null)
            {
                // A blank title becomes empty rather than null, so the string overload shows a
                // blank caption instead of the assembly name.
                if (string.IsNullOrWhiteSpace(Title.ToString()))
                {
                    Title = string.Empty;
                }
            }
            return MsgBox(Prompt, Buttons, Title?.ToString());
        }
        public static DialogResult MsgBox(object Prompt, Core.Enums.MsgBoxStyle Buttons, string Title)
        {
            string PromptExpression = null;


            // Styles outside the known ranges fall back to a plain OK box: more than 5 for the
            // buttons, more than 64 for the icon, more than 512 for the default button.
            if (((int)Buttons & 15) > 5) // Buttons 0-5
            {
                Buttons = Core.Enums.MsgBoxStyle.ApplicationModal;
            }
            else if (((int)Buttons & 240) > 64) // Icons 0 to 64
            {
                Buttons = Core.Enums.MsgBoxStyle.ApplicationModal;
            }
            else if (((int)Buttons & 3840) > 512) // Default button 0 to 512
            {
                Buttons = Core.Enums.MsgBoxStyle.ApplicationModal;
            }

            string TitleExpression;
            try
            {
                // Fatal exceptions are rethrown as they are. Any other conversion failure becomes
                // an ArgumentException naming the argument.
                if (Prompt != null)
                {
                    PromptExpression = ConversionHelper.ToStr(Prompt);
                }
            }
            catch (StackOverflowException exc)
            {
                throw exc;
            }
            catch (OutOfMemoryException exc)
            {
                throw exc;
            }
            catch (ThreadAbortException exc)
            {
                throw exc;
            }
            catch (Exception)
            {
                throw new ArgumentException("Invalid argument Prompt as String");
            }
            try
            {
                // A null title becomes the calling assembly's name.
                if (Title == null)
                {
                    TitleExpression = GetTitleFromAssembly(Assembly.GetCallingAssembly());
                }
                else
                {
                    TitleExpression = StringHelper.ToStr(Title);
                }
            }
            catch (StackOverflowException exc)
            {
                throw exc;
            }
            catch (OutOfMemoryException exc)
            {
                throw exc;
            }
            catch (ThreadAbortException exc)
            {
                throw exc;
            }
            catch (Exception)
            {
                throw new ArgumentException("Invalid argument Title as String");
            }

            // The style is split by bit mask into the four MessageBox arguments: the low 4 bits
            // for the buttons, the next 4 for the icon, the next 4 for the default button, and the
            // rest for the options. 4 + 32 + 256 gives YesNo, Question and the second button as
            // default.
            return MessageBox.Show(PromptExpression, TitleExpression, (MessageBoxButtons)((int)Buttons & 15), (MessageBoxIcon)((int)Buttons & 240), (MessageBoxDefaultButton)((int)Buttons & 3840), (MessageBoxOptions)((int)Buttons & -4096));
        }

        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/system.drawing.font.setfontstyle.aspx
        /// </summary>
        /// <param name="font"></param>
        /// <param name="Charset"></param>
        /// <returns></returns>
        public static Font SetCharset(Font font, int Charset)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.SetCharset");
            return null;
        }

        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/system.drawing.font.charset.aspx
        /// </summary>
        /// <param name="font"></param>
        /// <returns></returns>
        public static int GetCharset(Font font)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.GetCharset");
            return 0;
        }

        public static int CursorToInt(Cursor cursor)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.CursorToInt");
            return 0;
        }

        [System.Security.SecuritySafeCritical]
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public static void AppActivate(int ProcessId)
        {
            int windowProcessId = 0;
            // Walks the top-level windows in z-order, from the desktop's first child onwards. An
            // enabled, visible window of the process is preferred. The second pass accepts any
            // window of the process.
            IntPtr hwnd = Win32.NativeMethods.GetWindow(Win32.NativeMethods.GetDesktopWindow(), 5);
            while (hwnd != IntPtr.Zero)
            {
                Win32.SafeNativeMethods.GetWindowThreadProcessId(hwnd, ref windowProcessId);
                if ((windowProcessId == ProcessId) && Win32.SafeNativeMethods.IsWindowEnabled(hwnd) && Win32.SafeNativeMethods.IsWindowVisible(hwnd))
                {
                    break;
                }
                hwnd = Win32.NativeMethods.GetWindow(hwnd, 2);
            }
            if (hwnd == IntPtr.Zero)
            {
                hwnd = Win32.NativeMethods.GetWindow(Win32.NativeMethods.GetDesktopWindow(), 5);
                while (hwnd != IntPtr.Zero)
                {
                    Win32.SafeNativeMethods.GetWindowThreadProcessId(hwnd, ref windowProcessId);
                    if (windowProcessId == ProcessId)
                    {
                        break;
                    }
                    hwnd = Win32.NativeMethods.GetWindow(hwnd, 2);
                }
            }
            if (hwnd == IntPtr.Zero)
            {
                throw new ArgumentException(ResourceHelper.GetResourceString("ProcessNotFound", new string[] { ProcessId.ToString() }));
            }
            AppActivateHelper(hwnd);
        }

        [System.Security.SecuritySafeCritical]
        private static void AppActivateHelper(IntPtr hwndApp)
        {

            int processId = 0;
            try
            {
                new System.Security.Permissions.UIPermission(System.Security.Permissions.UIPermissionWindow.AllWindows).Demand();
            }
            catch (Exception ex)
            {
                throw ex;
            }
            // An unusable window is replaced by an enabled, visible window that it owns. The
            // search follows the chain down into owned windows of owned windows.
            if (!Win32.SafeNativeMethods.IsWindowEnabled(hwndApp) || !Win32.SafeNativeMethods.IsWindowVisible(hwndApp))
            {
                IntPtr ptr = Win32.NativeMethods.GetWindow(hwndApp, 0);
                for (; ptr != IntPtr.Zero; ptr = Win32.NativeMethods.GetWindow(ptr, 2))
                {
                    if (Win32.NativeMethods.GetWindow(ptr, 4) == hwndApp)
                    {
                        if (Win32.SafeNativeMethods.IsWindowEnabled(ptr) && Win32.SafeNativeMethods.IsWindowVisible(ptr))
                        {
                            break;
                        }
                        hwndApp = ptr;
                        ptr = Win32.NativeMethods.GetWindow(hwndApp, 0);
                    }
                }
                if (ptr == IntPtr.Zero)
                {
                    throw new ArgumentException(
                        ResourceHelper.GetResourceString("ProcessNotFound"));
                }
                hwndApp = ptr;
            }
            // Input is attached for the foreground change and detached afterwards. Both calls look
            // up the same thread.
            Win32.NativeMethods.AttachThreadInput(0, Win32.SafeNativeMethods.GetWindowThreadProcessId(hwndApp, ref processId), 1);
            Win32.NativeMethods.SetForegroundWindow(hwndApp);
            Win32.NativeMethods.SetFocus(hwndApp);
            Win32.NativeMethods.AttachThreadInput(0, Win32.SafeNativeMethods.GetWindowThreadProcessId(hwndApp, ref processId), 0);
        }

        [System.Security.SecuritySafeCritical]
        [System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.Demand, Flags = System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
        public static void AppActivate(string Title, bool wait = false)
        {
            string lpClassName = null;
            // An exact title match is tried first, then a title that starts with the text, then
            // one that ends with it. All comparisons ignore case.
            IntPtr ptr = Win32.NativeMethods.FindWindow(lpClassName, Title);
            if (ptr == IntPtr.Zero)
            {
                var titleLength = 0;
                var windowTitle = string.Empty;
                var sb = new System.Text.StringBuilder(0x200 - 1);
                var len = StringHelper.Len(Title);
                for (ptr = Win32.NativeMethods.GetWindow(Win32.NativeMethods.GetDesktopWindow(), 5); ptr != IntPtr.Zero; ptr = Win32.NativeMethods.GetWindow(ptr, 2))
                {
                    // At most sb.Capacity characters of each title are read, so longer titles are
                    // cut short before the comparison.
                    titleLength = Win32.NativeMethods.GetWindowText(ptr, sb, sb.Capacity);
                    windowTitle = sb.ToString();
                    if ((titleLength >= len) && (string.Compare(windowTitle, 0, Title, 0, len, StringComparison.OrdinalIgnoreCase) == 0))
                    {
                        break;
                    }
                }
                if (ptr == IntPtr.Zero)
                {
                    for (ptr = Win32.NativeMethods.GetWindow(Win32.NativeMethods.GetDesktopWindow(), 5); ptr != IntPtr.Zero; ptr = Win32.NativeMethods.GetWindow(ptr, 2))
                    {
                        titleLength = Win32.NativeMethods.GetWindowText(ptr, sb, sb.Capacity);
                        windowTitle = sb.ToString();
                        if ((titleLength >= len) && (string.Compare(StringHelper.Right(windowTitle, len), 0, Title, 0, len, StringComparison.OrdinalIgnoreCase) == 0))
                        {
                            break;
                        }
                    }
                }
            }
            if (ptr == IntPtr.Zero)
            {
                throw new ArgumentException(ResourceHelper.GetResourceString("ProcessNotFound", new string[] { Title }));
            }
            AppActivateHelper(ptr);
        }
        /// <summary>
        /// Calls On&lt;name&gt;Changed by reflection when it exists, to raise the change event.
        /// </summary>
        public static void PropertyChanged(object obj, string str)
        {
            if (obj == null) return;
            MethodInfo met = (from i in obj.GetType().GetMethods(Utils.BindingFlags_All) where i.Name == "On" + str + "Changed" select i).FirstOrDefault();
            if (met != null)
            {
                met.Invoke(obj, new object[] { EventArgs.Empty });
            }
        }

 
        public static Enums.ScaleModeConstants ScaleMode(object obj)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.ScaleMode");
            return Enums.ScaleModeConstants.vbPixels;
        }

        /// <summary>
        /// http://msdn.microsoft.com/en-au/library/ms171972.aspx
        /// http://msdn.microsoft.com/en-us/library/283hw003.aspx
        /// http://msdn.microsoft.com/en-us/library/system.windows.forms.keys.aspx
        /// </summary>
        public static void SendKeys(string keys, bool wait)
        {
            if (wait) System.Windows.Forms.SendKeys.SendWait(keys);
            else System.Windows.Forms.SendKeys.Send(keys);
        }

        public static int GetHandle(this object ctl)
        {
            if (ctl is System.Windows.Forms.Control c)
            {
                return c.Handle.ToInt32();
            }
            return 0;
        }
        #region DataBinding extensions

        public static bool GetDataChanged(this Control control)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.GetDataChanged"); bool value = true;
            return value;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="control"></param>
        /// http://msdn.microsoft.com/en-us/library/system.windows.forms.control.databindings.aspx
        public static string GetDataField(object control)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.GetDataField");
            string value = string.Empty;
            return value;
        }

        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/system.windows.forms.control.databindings.aspx
        /// </summary>
        public static object GetDataFormat(object control)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.GetDataFormat");
            object value = null;
            return value;
        }


        /// <summary>
        /// 
        /// </summary>
        /// <param name="source"></param>
        /// http://msdn.microsoft.com/en-us/library/system.windows.forms.control.databindings.aspx
        public static object GetDataSource(object source)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.GetDataSource");
            return source;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="control"></param>
        /// <param name="value"></param>
        public static void SetDataChanged(this Control control, bool value)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.SetDataChanged");
        }



        /// <summary>
        /// ignore the unused argument, sometimes ctl = database control, we assume they are managed by US
        /// 
        /// </summary>
        /// <param name="control"></param>
        /// <param name="value"></param>
        public static void SetDataField(object control, string value)
        {
            if (control == null)
                return;
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.SetDataField");
            System.Diagnostics.Debug.WriteLine(string.Format("SetDataField ctl={0} key={1}", ((Control)control).Name, value));
        }

        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/system.windows.forms.control.databindings.aspx
        /// </summary>
        public static void SetDataSource(object control, object value)
        {
            if (control == null)
                return;
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.SetDataSource");
            System.Diagnostics.Debug.WriteLine(string.Format("SetDataSource ctl={0} key={1}", ((Control)control).Name, (value).ToString()));
        }



        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/system.windows.forms.control.databindings.aspx
        /// </summary>
        public static void SetDataMember(object control, string value)
        {
            if (control == null)
                return;
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.SetDataMember");
            System.Diagnostics.Debug.WriteLine(string.Format("SetDataMember ctl={0} key={1}", ((Control)control).Name, value));
        }

        /// <summary>
        /// http://msdn.microsoft.com/en-us/library/system.windows.forms.control.databindings.aspx
        /// </summary>
        public static void GetDataMember(object control, object value)
        {
            if (control == null)
                return;

            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.GetDataMember");
            System.Diagnostics.Debug.WriteLine(string.Format("GetDataMember ctl={0} key={1}", ((Control)control).Name, value.ToString()));
        }
        #endregion

        public static void OLEDrag(object theControl)
        {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.ControlHelper.OLEDrag");
        }

    }


}
