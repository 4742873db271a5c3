using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;
using dorvaVo.GUI.Controls.Support;
using UITypeEditor = System.Drawing.Design.UITypeEditor;


namespace dorvaVo.GUI {
    /// <summary>
    /// Implements a control with a frame without labels.  Instead of deriving 
    /// off a GroupBox, derives off Panel, enabling a border style
    /// </summary>
    /// <history>
    /// 2005-01-02 Created
    /// </history>
    [Designer(typeof(FrameDesigner))]
    public class Frame : System.Windows.Forms.Panel {
        [Bindable(true)]
        [Browsable(true)]
        [EditorBrowsable(EditorBrowsableState.Always)]
        public override string Text {
            get {
                return base.Text;
            }
            set {
                base.Text = value;
                // The caption is drawn in OnPaint, so a text change must repaint it.
                Invalidate();
            }
        }

        /// <summary>
        /// Determines the border of the frame control.
        /// </summary>
        public BorderStyle Border {
            get {
                return _border;
            }
            set {
                if (_border != value) {
                    _border = value;
                    Invalidate();
                }
            }
        }

        BorderStyle _border = BorderStyle.FixedSingle;

        /// <summary>
        /// Draws the group box in the ON state.
        /// </summary>


        protected override void OnPaint(PaintEventArgs e) {
            // With Border set to None no caption is drawn either, because the text is only drawn
            // together with the group box frame.
            base.OnPaint(e);
            // figure out whether or not way border at top
            if (Border != BorderStyle.None) {
                // brings down the design levels from faux 3d to a more modern look
                GroupBoxRenderer.DrawGroupBox(e.Graphics, ClientRectangle, Text, Font, ForeColor, Enabled ? GroupBoxState.Normal : GroupBoxState.Disabled);
            }
        }
    }
}
