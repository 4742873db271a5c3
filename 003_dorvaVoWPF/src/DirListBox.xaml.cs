/*
 * Wraps a Windows Forms directory list so it can sit in a WPF layout. The inner control is created
 * once by ctl and placed in a WindowsFormsHost inside grid1 at initialization. Its selection
 * changes are re-raised with this WPF control as sender, and Path passes straight through.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using dorvaVo.GUI;

namespace dorvaVo.WPF {
  /// <summary>
  /// Interaction logic for DirListBox.xaml
  /// </summary>
  public partial class DirListBox : System.Windows.Controls.UserControl {
    public event EventHandler SelectedIndexChanged;
    dorvaVo.GUI.DirListBox _ctl = null;
    public DirListBox() {
      InitializeComponent();
    }
    private void UserControl_Initialized(object sender, EventArgs e) {
      WindowsFormsHost host = new WindowsFormsHost();
      host.Child = ctl;
      grid1.Children.Add(host);
    }
    /// <summary>
    /// Creating and subscribing in one place attaches the forwarding handler exactly once,
    /// whichever member reaches ctl first.
    /// </summary>
    dorvaVo.GUI.DirListBox ctl {
      get {
        if (_ctl == null) {
          _ctl = new dorvaVo.GUI.DirListBox();
          _ctl.SelectedIndexChanged += _ctl_SelectedIndexChanged;
        }
        return _ctl;
      }
    }

    private void _ctl_SelectedIndexChanged(object sender, EventArgs e) {
      if (SelectedIndexChanged != null) SelectedIndexChanged(this, e);
    }

    public string Path {
      get { return ctl.Path; }
      set { ctl.Path = value; }
    }
  }
}
