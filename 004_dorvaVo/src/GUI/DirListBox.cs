using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;



namespace dorvaVo.GUI {
    /// <summary>
    /// Directory List Box
    /// </summary>
    /// <remarks>2004-12-17</remarks>
    [DefaultEvent("SelectedIndexChanged")]
    public class DirListBox : System.Windows.Forms.Control {
        #region Fields and Events

        public event EventHandler<EventArgs> SelectedIndexChanged;

        public event EventHandler<EventArgs> Change;

        /// <summary>
        /// The listbox itself
        /// </summary>
        private ListBox _list = new System.Windows.Forms.ListBox();

        /// <summary>
        /// Last path selected
        /// </summary>
        private string _path = "";
        #endregion

        #region Constructor

        /// <summary>
        /// UpdatePath runs before the draw and measure handlers are attached, so the first items
        /// are measured without them.
        /// </summary>
        public DirListBox() : base() {
            // set the path to current directory
            _path = GetStartPath();

            // owner draw
            _list.DrawMode = DrawMode.OwnerDrawVariable;

            // update files
            UpdatePath();

            // assign listbox to dock control
            _list.Dock = DockStyle.Fill;

            // add listbox to control
            Controls.Add(_list);

            // set draw method
            _list.DrawItem += _list_DrawItem;

            // measure item events
            _list.MeasureItem += _list_MeasureItem;

            // mouse down event
            _list.MouseDoubleClick += _list_MouseDoubleClick;
        }
        #endregion

        /// <summary>
        /// Mouse Down Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _list_MouseDoubleClick(object sender, MouseEventArgs e) {
            // if left button
            if (e.Button == System.Windows.Forms.MouseButtons.Left) {
                // search items
                for (int i = 0; i < _list.Items.Count; i++) {
                    // if bounded
                    if (_list.GetItemRectangle(i).Contains(e.Location)) {
                        // retrieve item
                        Common.Link<DirectoryInfo> l = (Common.Link<DirectoryInfo>)_list.Items[i];

                        // get directoryinfo object
                        var info = l.Value;

                        // if path different; the Path setter selects it and raises the events
                        if (Path != info.FullName) {
                            Path = info.FullName;
                        }

                        // end
                        break;
                    }
                }
            }
        }

        #region Property Items

        public ReadOnlyCollection<string> Items {
            get {
                // Returns a copy, so later path changes do not update a list taken earlier.
                return new ReadOnlyCollection<string>(_list.Items.Cast<Common.Link<DirectoryInfo>>().Select(s => s.Text).ToList());
            }
        }

        #endregion

        #region Property SelectedIndex

        public int SelectedIndex {
            get {
                return _list.SelectedIndex;
            }
        }
        #endregion

        #region SelectPath
        /// <summary>
        /// SelectedIndexChanged fires before the list selection is set, so its handlers still see
        /// the old SelectedIndex; Change fires after.
        /// </summary>
        private void SelectPath(string path) {
            // assign the new path
            Path = path;

            // call event
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, EventArgs.Empty);

            // search the listbox for PATH
            for (int i = 0; i < _list.Items.Count; i++) {
                // get item
                var item = (Common.Link<DirectoryInfo>)_list.Items[i];

                // if equals
                if (item.Value.FullName == Path) {
                    // select item
                    _list.SelectedIndex = i;
                    // quit loop
                    break;
                }
            }

            // call change event
            if (Change != null)
                Change(this, EventArgs.Empty);
        }
        #endregion

        #region Item Sizing

        // measure item
        private void _list_MeasureItem(object sender, MeasureItemEventArgs e) {
            // get graphics object
            Graphics g = e.Graphics;

            // get size of item
            SizeF size = g.MeasureString(_list.Items[e.Index].ToString(), _list.Font);

            // height is length of string
            e.ItemHeight = System.Math.Max((int)size.Height, 15);

            // width is length of string else fits image
            e.ItemWidth = 20 + (int)size.Width;
        }

        #endregion

        #region Drawing Items

        // draw the item
        private void _list_DrawItem(object sender, DrawItemEventArgs e) {
            // ensure valid index
            if (e.Index > -1) {
                // create string
                string text = _list.Items[e.Index].ToString();

                // move to index
                int indent_index = text.IndexOf(text.Trim());

                // indentation
                string indent = text.Substring(0, indent_index);

                // get rectangle
                Point p = e.Bounds.Location;

                // get size of one blank space
                SizeF size = e.Graphics.MeasureString(" ", _list.Font);

                // add indent
                p.X += System.Math.Max((int)(size.Width * indent.Length) + 2, 0);

                // draw background
                e.DrawBackground();

                // assume closed folder
                Image image = Core.Resources.ResManager.ClosedFolder;

                // remove leading blanks
                text = text.Trim();

                // if first item or greater than current
                if (text.StartsWith("-") || e.Index == 0) {
                    // set open folder image
                    image = Core.Resources.ResManager.OpenFolder;

                    // remove
                    if (text.StartsWith("-"))
                        text = text.Substring(1);
                }

                // draw image
                using (Brush brush = new SolidBrush(e.ForeColor))
                    e.Graphics.DrawString(text, _list.Font, brush, p.X + 17, p.Y);
                e.Graphics.DrawImage(image, p);

                // if selected
                if ((e.State & DrawItemState.Focus) == DrawItemState.Focus) {
                    // focus rectangle
                    e.DrawFocusRectangle();
                }
            }
        }

        #endregion

        #region Updating Data

        /// <summary>
        /// Ancestors are gathered child first and then added root first; for C:\a\b the list shows
        /// C:\, " -a" and "  -b", and subfolders get one more space than b.
        /// </summary>
        private void UpdatePath() {
            // clear items
            _list.Items.Clear();

            // get directory info
            DirectoryInfo info = new DirectoryInfo(_path);

            // create item
            DirectoryInfo item = info;

            // create list to make Fifo
            var list = new List<Common.Link<DirectoryInfo>>();

            // while item valid
            while (item != null) {
                // create link item
                Common.Link<DirectoryInfo> link = new Common.Link<DirectoryInfo>() { Text = item.Name, Value = item };

                // add
                list.Add(link);

                // move to parent
                item = item.Parent;
            }

            // fifo indexer
            for (int i = list.Count - 1; i >= 0; i--) {
                // move padding over
                if (i != list.Count - 1)
                    list[i].Text = new string(' ', list.Count - i - 1) + "-" + list[i].Text;

                // add
                _list.Items.Add(list[i]);
            }

            // get files from current directory
            DirectoryInfo[] infos = new DirectoryInfo[0];
            // An unreadable folder leaves the subfolder list empty instead of throwing from the
            // constructor or the setter.
            try { infos = info.GetDirectories().OrderBy(d => d.Name, StringComparer.OrdinalIgnoreCase).ToArray(); }
            catch (Exception) { }

            // fill box
            foreach (DirectoryInfo i in infos) {
                // add if not hidden file
                if (!i.Attributes.HasFlag(System.IO.FileAttributes.Hidden)) {
                    // create link
                    Common.Link<DirectoryInfo> link = new Common.Link<DirectoryInfo>() { Text = new string(' ', list.Count + 1) + i.Name, Value = i };

                    // add item
                    _list.Items.Add(link);
                }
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

            // Setting the same path again does nothing, so no events fire for it.
            set {
                // if changed
                if (_path != value) {
                    // change path
                    _path = value;

                    // update
                    UpdatePath();

                    // cause event
                    SelectPath(_path);
                }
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
                return Environment.CurrentDirectory;
            } else {
                return Application.StartupPath;
            }
        }
        #endregion
    }
}
