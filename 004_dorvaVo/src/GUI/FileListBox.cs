using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;


namespace dorvaVo.GUI {
    /// <summary>
    /// File List Box
    /// </summary>
    /// <remarks>2004-12-17</remarks>
    [DefaultEvent("SelectedIndexChanged")]
    public class FileListBox : Control {
        public event EventHandler<EventArgs> SelectedIndexChanged;

        /// <summary>
        /// The current path to search files for
        /// </summary>
        private string _path = "";

        /// <summary>
        /// the search pattern to use
        /// </summary>
        private string _pattern = "";

        /// <summary>
        /// List of items
        /// </summary>
        private ListBox _list = new ListBox();

        public FileListBox() : base() {
            // to be safe initially
            _path = GetStartPath();

            // update the directory
            UpdateFiles();

            // fill the control
            _list.Dock = DockStyle.Fill;

            // index change event
            _list.SelectedIndexChanged += _list_SelectedIndexChanged;

            // add listbox to control
            Controls.Add(_list);

        }

        /// <summary>
        /// cause event when selection changes
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _list_SelectedIndexChanged(object sender, EventArgs e) {
            // call event
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, e);
        }

        /// <summary>
        /// size control to the needs of the listbox
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);

            // configure itself when list box integral
            if (_list.IntegralHeight) {
                // With integral height the outer control takes the list's rounded height, so the
                // list is not clipped.
                Height = _list.Height;
            }
        }

        #region Update Item List

        /// <summary>
        /// An empty pattern means "*", and several patterns are separated by ";"; the files are
        /// listed in name order. A missing folder or a bad pattern leaves the list empty instead of
        /// throwing.
        /// </summary>
        private void UpdateFiles() {
            // mask for wildcard .*
            string mask = _pattern == "" ? "*" : _pattern;

            // clear items
            _list.Items.Clear();

            // get files from current directory
            FileInfo[] raw = new FileInfo[0];
            // Hidden files are skipped after listing, so they never show even when the pattern
            // matches them.
            try { raw = mask.Split(';').SelectMany(m => new DirectoryInfo(_path).GetFiles(m.Trim())).GroupBy(f => f.Name).Select(g => g.First()).OrderBy(f => f.Name, StringComparer.OrdinalIgnoreCase).ToArray(); }
            catch (Exception) { }

            // fill box
            foreach (FileInfo fi in raw) {
                // add if not hidden file
                if (!fi.Attributes.HasFlag(System.IO.FileAttributes.Hidden)) {
                    // create link
                    Common.Link<FileInfo> l = new Common.Link<FileInfo>() { Text = fi.Name, Value = fi };

                    // add item
                    _list.Items.Add(l);
                }
            }
        }
        #endregion

        #region Property Pattern

        public string Pattern {
            get {
                return _pattern;
            }
            set {
                // orient pattern
                _pattern = value;

                // update files
                UpdateFiles();
            }
        }
        #endregion

        #region Property Path

        /// <summary>
        /// Path to files to search for
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public string Path {
            get {
                return _path;
            }

            // The files are listed again on every set, even when the path is the same.
            set {
                _path = value;
                UpdateFiles();
            }
        }
        #endregion

        #region Property IntegralHeight

        public bool IntegralHeight {
            get {
                // return property
                return _list.IntegralHeight;
            }
            set {
                // change property
                _list.IntegralHeight = value;
            }
        }
        #endregion

        #region Property Items

        public ReadOnlyCollection<string> Items {
            get {
                // return list items
                return new ReadOnlyCollection<string>(_list.Items.Cast<Common.Link<FileInfo>>().Select(s => s.Text).ToList());
            }
        }

        #endregion

        #region Property SelectedIndex

        public int SelectedIndex {
            get {
                // return index
                return _list.SelectedIndex;
            }
        }
        #endregion

        #region Support Methods

        /// <summary>
        /// Returns the default path for a file list box
        /// </summary>
        /// <returns></returns>
        private string GetStartPath() {
            // DesignMode is still false in the constructor, where the control is not yet sited.
            if (LicenseManager.UsageMode == LicenseUsageMode.Designtime) {
                return System.IO.Directory.GetCurrentDirectory();
            } else {
                return Application.StartupPath;
            }
        }
        #endregion

        public SelectionMode MultiSelect {
            get {
                return _list.SelectionMode;
            }

            set {
                _list.SelectionMode = value;
            }
        }

        /// <summary>
        /// Returns the text of the selected item; with several items selected this is only the
        /// first of them.
        /// </summary>
        public string FileName { get { return _list.Text; } }
    }
}
