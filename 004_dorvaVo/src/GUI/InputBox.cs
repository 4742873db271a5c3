/*
 * Lays out a small fixed dialog in code, placing each control by absolute bounds in a 360 by 120
 * client area. Output is meaningful only after the dialog has closed with a result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace dorvaVo.GUI
{
    /// <summary>
    /// The InputBox dialog: a prompt, a text box with the default response, OK and Cancel. Output
    /// is the text on OK and "" on Cancel.
    /// </summary>
    public class InputBox : System.Windows.Forms.Form
    {
        private readonly TextBox _text;

        public InputBox(string prompt, string title, string defaultResponse, int xPos, int yPos)
        {
            Text = title;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(360, 120);
            // Both coordinates must be zero or more to place the box there; a negative value in
            // either one, such as -1, centres it on screen.
            if (xPos >= 0 && yPos >= 0)
            {
                StartPosition = FormStartPosition.Manual;
                Location = new Point(xPos, yPos);
            }
            else
                StartPosition = FormStartPosition.CenterScreen;

            var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Bounds = new Rectangle(270, 10, 80, 25) };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Bounds = new Rectangle(270, 40, 80, 25) };
            _text = new TextBox { Text = defaultResponse, Bounds = new Rectangle(10, 85, 340, 20) };
            Controls.AddRange(new Control[] { new Label { Text = prompt, Bounds = new Rectangle(10, 10, 250, 70) }, ok, cancel, _text });
            // Enter clicks OK and Escape clicks Cancel, and each button's DialogResult closes a
            // dialog shown with ShowDialog.
            AcceptButton = ok;
            CancelButton = cancel;
        }

        public string Output
        {
            // An empty answer confirmed with OK also gives an empty string, so Output alone cannot
            // tell it from Cancel.
            get { return DialogResult == DialogResult.OK ? _text.Text : ""; }
        }
    }
}
