/*
 * Declares P/Invoke entry points into user32, for finding windows, reading their text and moving
 * focus and input, and into mpr for mapped drives. GetUNCPath is the only member with a body and
 * the only way in to WNetGetConnection, which is private. SafeNativeMethods holds the window calls
 * that only read state.
 */
using System;
using System.Runtime.InteropServices;
using System.Text;

namespace dorvaVo.Win32
{
    /// <summary>
    /// user32 and mpr calls; Windows only.
    /// </summary>
    internal static class NativeMethods
    {
        [DllImport("user32.dll")]
        internal static extern IntPtr GetWindow(IntPtr hwnd, int wFlag);

        [DllImport("user32.dll")]
        internal static extern IntPtr GetDesktopWindow();

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr FindWindow(string lpClassName, string lpWindowName);

        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern int GetWindowText(IntPtr hWnd, StringBuilder lpString, int nMaxCount);

        [DllImport("user32.dll")]
        internal static extern bool SetForegroundWindow(IntPtr hwnd);

        [DllImport("user32.dll")]
        internal static extern IntPtr SetFocus(IntPtr hwnd);

        /// <summary>
        /// A nonzero fAttach joins the input processing of the two threads and zero detaches it;
        /// the thread ids are of the kind GetWindowThreadProcessId returns.
        /// </summary>
        [DllImport("user32.dll")]
        internal static extern int AttachThreadInput(int idAttach, int idAttachTo, int fAttach);

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetGetConnection(string lpLocalName, StringBuilder lpRemoteName, ref int lpnLength);

        /// <summary>
        /// The UNC path of a mapped network drive such as "z:\", or the path itself when it is not
        /// mapped.
        /// </summary>
        internal static string GetUNCPath(string path)
        {
            var remoteName = new StringBuilder(512);
            int length = remoteName.Capacity;
            // The trailing backslash is trimmed because the call wants a device name such as "z:".
            // Any nonzero result, such as a local drive or a remote name over 512 characters,
            // returns the input path unchanged.
            return WNetGetConnection(path.TrimEnd('\\'), remoteName, ref length) == 0 ? remoteName.ToString() : path;
        }
    }

    internal static class SafeNativeMethods
    {
        [DllImport("user32.dll")]
        internal static extern int GetWindowThreadProcessId(IntPtr hwnd, ref int lpdwProcessId);

        [DllImport("user32.dll")]
        internal static extern bool IsWindowEnabled(IntPtr hwnd);

        [DllImport("user32.dll")]
        internal static extern bool IsWindowVisible(IntPtr hwnd);
    }

    internal enum WM_Constants
    {
        WM_PAINT = 0x000F
    }
}
