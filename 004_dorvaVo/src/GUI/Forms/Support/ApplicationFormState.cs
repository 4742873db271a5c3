/*
 * Keeps a static list of open forms: AddNewForm hooks Shown and FormClosed, so a form joins the
 * list when it is shown and leaves it when it is closed, and Forms exposes the list read-only. The
 * other helpers close or hide a form, read a trailing control-array index from a control's name,
 * and create a form by type name from the calling assembly.
 */
using System.Collections.ObjectModel;
using System.Reflection;
using dorvaVo.GUI.Forms.Support;
using System.Drawing.Text;
using System.Linq;
using System.Diagnostics;
using System;
using System.Windows.Forms;
using static dorvaVo.GUI.Enums;
using System.Text.RegularExpressions;
using System.Collections.Generic;

namespace dorvaVo.GUI.Forms.Support
{
  public class ApplicationFormState
  {
    internal static InstalledFontCollection installedFonts = null;
    internal static bool inCloseForm = false;
    // One list with ControlHelper's, so a form added through either is in both Forms.
    internal static List<System.Windows.Forms.Form> _openForms = new List<System.Windows.Forms.Form>();
    internal static bool endEventWired = false;

    public static ReadOnlyCollection<System.Windows.Forms.Form> Forms
    {
      get
      {
        // The wrapper sits over the live list, so forms opened or closed later show through it.
        return new ReadOnlyCollection<System.Windows.Forms.Form>(_openForms);
      }
    }

    public static void AddNewForm(Form frm)
    {
      frm.Shown += new EventHandler(frm_Shown);
      frm.FormClosed += new FormClosedEventHandler(frm_FormClosed);
      if (frm != null)
      {
        frm.InitForm(false);
      }
    }

    static void frm_Shown(object sender, EventArgs e)
    {
      if (sender is Form frm)
      {
        // The check keeps a form from being listed twice.
        if (!_openForms.Contains(frm))
        {
          _openForms.Add(frm);
        }
      }
    }

    static void frm_FormClosed(object sender, FormClosedEventArgs e)
    {
      if (sender is Form frm)
      {
        _openForms.Remove(frm);
      }
    }

    public static bool ClipboardFormat(ClipboardConstants format)
    {
      // Returns false only when the current process is named devenv; in any other process it
      // throws.
      if (Process.GetCurrentProcess().ProcessName != "devenv")
        throw new NotImplementedException("RTL_TODO: stubbed [dorvaVo.GUI].Forms.Support.ClipboardFormat");
      return false;
    }

    public static bool ClipboardFormat(TextDataFormat format)
    {
      if (Process.GetCurrentProcess().ProcessName != "devenv")
        throw new NotImplementedException("RTL_TODO: stubbed [dorvaVo.GUI].Forms.Support.ClipboardFormat");
      return false;
    }

    public static bool ClipboardFormat(DataFormats format)
    {
      if (Process.GetCurrentProcess().ProcessName != "devenv")
        throw new NotImplementedException("RTL_TODO: stubbed [dorvaVo.GUI].Forms.Support.ClipboardFormat");
      return false;
    }

    public static void CloseForm(Form form)
    {
      // Modal forms are hidden, not closed. For other forms, the flag makes a CloseForm call that
      // arrives while an earlier one is still inside Close do nothing.
      if (form.Modal)
      {
        form.Hide();
      }
      else
      {
        if (!inCloseForm)
        {
          inCloseForm = true;
          try
          {
            form.Close();
          }
          finally
          {
            inCloseForm = false;
          }
        }
      }
    }

    public static int GetControlArrayIndex(Control con)
    {
      // Matches an underscore and digits at the end of the name, so txtName_3 gives 3 and txtName
      // gives -1; a suffix too large for an int makes Convert.ToInt32 throw.
      Regex rx = new Regex("_(?<index>\\d+)$");
      string conName = con.Name;
      if (rx.IsMatch(conName))
      {
        return Convert.ToInt32(rx.Match(conName).Groups["index"].Value);
      }
      else
        return -1;
    }

    /// <summary>
    /// formName must be a full type name within the calling program; if no such type is found,
    /// the cast gets null and returns null.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static System.Windows.Forms.Form AddForm(string formName)
    {
      // NoInlining keeps this method as a real frame, so GetCallingAssembly returns the assembly
      // of the method that called AddForm.
      Assembly assembly = Assembly.GetCallingAssembly();
      return (System.Windows.Forms.Form)assembly.CreateInstance(formName);
    }
  }
}
