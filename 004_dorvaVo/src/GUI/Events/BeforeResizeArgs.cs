/*
 * Pairs a control with an options object whose four New values are copied from a Rectangle when it
 * is built. The args hand out the options only through a get-only reference to a mutable object. A
 * handler's edits therefore land in that one instance, where whoever holds it can see them.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace dorvaVo.GUI.Events
{
    /// <summary>
    /// The bounds Resizer is about to give a control; a handler may change them or turn parts off.
    /// </summary>
    public class BeforeResizeOptions
    {
        public BeforeResizeOptions(Rectangle newBounds)
        {
            NewLeft = newBounds.Left;
            NewTop = newBounds.Top;
            NewWidth = newBounds.Width;
            NewHeight = newBounds.Height;
        }

        public int NewLeft { get; set; }
        public int NewTop { get; set; }
        public int NewWidth { get; set; }
        public int NewHeight { get; set; }
        /// <summary>
        /// All three flags start true, so a handler opts out of a part by setting its flag to
        /// false.
        /// </summary>
        public bool ApplyNewPosition { get; set; } = true;
        public bool ApplyNewSize { get; set; } = true;
        public bool ResizeFonts { get; set; } = true;
    }

    public class BeforeResizeArgs : EventArgs
    {
        public BeforeResizeArgs(Control control, BeforeResizeOptions resizeOptions)
        {
            Control = control;
            ResizeOptions = resizeOptions;
        }

        public Control Control { get; }
        public BeforeResizeOptions ResizeOptions { get; }
    }
}
