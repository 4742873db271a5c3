using System.Windows.Forms;

namespace dorvaVo.GUI.Forms
{
    /// <summary>
    /// The library's Form: it records whether the user is closing it. Windows Forms gives
    /// CloseReason.UserClosing for Close() from code too, so the user's close is told by the close
    /// command of the window (its X button, Alt+F4) that comes before it.
    /// </summary>
    public class Form : System.Windows.Forms.Form
    {
        public bool UserClosing { get; private set; }

        private bool _closeCommand;

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0112 && ((int)m.WParam & 0xFFF0) == 0xF060) // WM_SYSCOMMAND, SC_CLOSE
                _closeCommand = true;
            base.WndProc(ref m);
            if (m.Msg == 0x0010) // WM_CLOSE: the close the command asked for is over
                _closeCommand = false;
        }

        public void InitForm(bool show)
        {
            Extensions.FormExtensions.InitForm(this, show);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            UserClosing = e.CloseReason == CloseReason.UserClosing && _closeCommand;
            base.OnFormClosing(e);
        }
    }
}

namespace dorvaVo.GUI.Forms.Extensions
{
    public static class FormExtensions
    {
        /// <summary>
        /// Readies a tracked form; with show set, it is shown at once.
        /// </summary>
        public static void InitForm(this System.Windows.Forms.Form form, bool show)
        {
            if (show)
                form.Show();
        }
    }
}
