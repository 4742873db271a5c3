using System.Windows.Forms;

namespace dorvaVo.GUI.Forms
{
    /// <summary>
    /// The library's Form: it records whether the user is closing it.
    /// </summary>
    public class Form : System.Windows.Forms.Form
    {
        public bool UserClosing { get; private set; }

        public void InitForm(bool show)
        {
            Extensions.FormExtensions.InitForm(this, show);
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            UserClosing = e.CloseReason == CloseReason.UserClosing;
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
