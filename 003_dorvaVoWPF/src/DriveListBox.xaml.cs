/*
 * Wraps a Windows Forms drive list so it can sit in a WPF layout, in the same way as the directory
 * list wrapper. ctl creates the inner control once and hooks its selection event, which is
 * re-raised with this control as sender. UserControl_Initialized hosts the inner control in grid1,
 * and Drive passes straight through.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Forms;
using System.Windows.Forms.Integration;
using dorvaVo.GUI;

namespace dorvaVo.WPF {
  /// <summary>
  /// Interaction logic for DriveListBox.xaml
  /// </summary>
  public partial class DriveListBox : System.Windows.Controls.UserControl {
    public event EventHandler SelectedIndexChanged;
    dorvaVo.GUI.DriveListBox _ctl = null;

    public DriveListBox() {
      InitializeComponent();
    }
    private void UserControl_Initialized(object sender, EventArgs e) {
      WindowsFormsHost host = new WindowsFormsHost();
      host.Child = ctl;
      grid1.Children.Add(host);
    }
    dorvaVo.GUI.DriveListBox ctl {
      get {
        if (_ctl == null) {
          _ctl = new dorvaVo.GUI.DriveListBox();
          _ctl.SelectedIndexChanged += _ctl_SelectedIndexChanged;
        }
        return _ctl;
      }
    }

    private void _ctl_SelectedIndexChanged(object sender, EventArgs e) {
      if (SelectedIndexChanged != null) SelectedIndexChanged(this, e);
    }
    /// <summary>
    /// List and ListCount read _ctl directly rather than ctl, so they expect the inner control to
    /// exist already, as it does once UserControl_Initialized has run.
    /// </summary>
    public ReadOnlyCollection<string> List { get { return _ctl.List; } }
    public int ListCount { get { return _ctl.ListCount; } }
    public string Drive {
      get { return ctl.Drive; }
      set { ctl.Drive = value; }
    }
  }
}
