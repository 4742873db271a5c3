/*
 * Declares the two things a host must supply: a window to act as parent, and a title string.
 */
using System.Windows.Forms;

namespace dorvaVo.GUI.Forms.Support
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public interface IVbHost
    {
        IWin32Window GetParentWindow();
        string GetWindowTitle();
    }
}
