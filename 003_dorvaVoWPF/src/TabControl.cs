using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Threading;


namespace dorvaVo.WPF {
  public class TabControl : System.Windows.Controls.TabControl {
    public enum OLEDropConstants { ssOLEDropNone = 0, ssOLEDropManual = 1 };
    private const int WM_LBUTTONDOWN = 0x201;

    // interface members
    private List<System.Windows.Controls.TabItem> _internalTabPageCollection;

    private bool _useMnemonic = true;
    private System.ComponentModel.IContainer components = null;
    private System.Windows.Forms.TabPage previousTab = null;

    // Declare the constructor for the control
    public TabControl() { InitializeComponent(); }

    /// <summary>
    /// The setter ignores its value.
    /// </summary>
    public int TabPagesCount { // used in testing
      get { return TabCount; }
      set { } // in testing,new value is always a control index
    }

    public List<System.Windows.Controls.TabItem> TabPages {
      get { return new List<System.Windows.Controls.TabItem>(System.Linq.Enumerable.OfType<System.Windows.Controls.TabItem>(Items)); }
    }

    public int TabCount {
      get { return Items.Count; }
      set { }
    }

    public int PreviousTabIndex {
      // Both branches return 0.
      get { if (previousTab == null) return 0; else return 0; }
    }

    public int TabHeight {
      get { return 0; }
      set { }
    }

    public new int SelectedIndex {
      // With nothing selected the selection is reported as index 0.
      get { if (base.SelectedIndex < 0) return 0; else { return base.SelectedIndex; } }
      set { base.SelectedIndex = value; }
    }

    [Browsable(true)]
    [Category("Appearance")]
    [Description("If true, the first character preceded by an ampersand (&) will be used as the tab's mnemonic key.")]
    [DefaultValue(true)]
    public bool UseMnemonic {
      get { return _useMnemonic; }
      set { _useMnemonic = value; }
    }

    public object _Tab() {
      return SelectedIndex;
    }

    public void Set_TabPagesCount(int NumberOfTabPages) {

    }

    /// <summary>
    /// Returns a bool that represents whether the tab is enabled.
    /// </summary>
    /// <param name="tabIndex">A zero-based index of the tabpage</param>
    /// <returns></returns>
    public bool GetTabEnabled(int tabIndex) {
      return InternalTabPageCollection[tabIndex].IsEnabled;
    }

    /// <summary>
    /// Returns a bool that represents whether the tabpage is visible.
    /// </summary>
    /// <param name="tabIndex">A zero-based index of the tabpage</param>
    /// <returns></returns>
    public bool GetTabVisible(int tabIndex) {
      return InternalTabPageCollection[tabIndex].Visibility == System.Windows.Visibility.Visible;
    }

    /// <summary>
    /// Used to set the Enabled property on the TabPage at the given tabIndex.
    /// </summary>
    /// <param name="tabIndex">A zero-based index of the tabpage</param>
    /// <param name="enabled"> True to enable , false to disable</param>
    public void SetTabEnabled(int tabIndex, bool enabled) {
      // The item is redrawn only when the state actually changes.
      if (InternalTabPageCollection[tabIndex].IsEnabled != enabled) {
        InternalTabPageCollection[tabIndex].IsEnabled = enabled;
        InternalTabPageCollection[tabIndex].InvalidateVisual();
      }
    }

    /// <summary>
    /// Used to set the Enabled property on the TabPage at the given tabIndex.
    /// </summary>
    /// <param name="tabIndex">Zero based index of the Tabpage.</param>
    /// <param name="enabled">True to enable, false to disable</param>
    public void set_TabEnabled(int tabIndex, bool enabled) {
      // Same as SetTabEnabled with a bool, kept under this name as well.
      SetTabEnabled(tabIndex, enabled);
    }


    /// <summary>
    /// Despite the name, this only sets drop on the whole control; tabIndex is ignored, and any
    /// other value leaves AllowDrop unchanged.
    /// </summary>
    public void SetTabEnabled(int tabIndex, OLEDropConstants OLEDropConstant) {
      switch (OLEDropConstant) {
        case OLEDropConstants.ssOLEDropManual: base.AllowDrop = true; break;
        case OLEDropConstants.ssOLEDropNone: base.AllowDrop = false; break;
      }
    }

    public void SetTabVisible(int tabIndex, bool visible) {
      InternalTabPageCollection[tabIndex].Visibility = visible ? System.Windows.Visibility.Visible : System.Windows.Visibility.Collapsed;
    }

    /// <summary>
    /// Checks whether the control is in a state to handle mnemonics given by the '&amp;' in the
    /// heading text.
    /// </summary>
    /// <returns></returns>
    private bool CanProcessMnemonic() {
      // Mnemonics are handled only while the control is both enabled and visible.
      if (!IsEnabled || !IsVisible) return false;
      return true;
    }

    /// <summary>
    /// This property is used to track the current internal TabPage collection. Instead of calling  
    /// TabPages directly we build our own in the internal collection by iterating
    /// through the external collection.
    /// </summary>
    private List<System.Windows.Controls.TabItem> InternalTabPageCollection {
      // The collection is built once and cached; later changes to the items are not reflected.
      get {
        lock (TabPages) {
          if (_internalTabPageCollection == null) {
            _internalTabPageCollection = new List<System.Windows.Controls.TabItem>();
            for (int i = 0; i < TabPages.Count; i++) {
              _internalTabPageCollection.Add(TabPages[i]);
            }
          }
        }
        return _internalTabPageCollection;
      }

    }


    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
    }
  }
}
