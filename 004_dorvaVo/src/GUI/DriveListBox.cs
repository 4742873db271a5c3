using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;


namespace dorvaVo.GUI {
    /// <summary>
    /// Drive List Box
    /// </summary>
    /// <remarks>2004-12-17</remarks>
    [DefaultEvent("SelectedIndexChanged")]
    public class DriveListBox : System.Windows.Forms.Control {

        #region Variables and other stuff

        /// <summary>
        /// List of Drives
        /// </summary>
        private System.Windows.Forms.ComboBox _comb = new System.Windows.Forms.ComboBox();

        /// <summary>
        /// SelectedIndexChange Event
        /// </summary>
        public event EventHandler<EventArgs> SelectedIndexChanged;
        #endregion

        #region DriveListBox

        /// <summary>
        /// The drive of the start path is selected; a UNC startup path selects none.
        /// </summary>
        public DriveListBox() : base() {
            // make sure drop list
            _comb.Dock = DockStyle.Fill;

            // make sure appropriate items
            _comb.DropDownStyle = ComboBoxStyle.DropDownList;

            // owner drawing program pieces
            _comb.DrawMode = DrawMode.OwnerDrawFixed;

            // draw item event
            _comb.DrawItem += _comb_DrawItem;

            // assume C:
            string defaultName = Path.GetPathRoot(GetStartPath()).ToLower();

            // obtain the drives
            foreach (DriveInfo info in DriveInfo.GetDrives()) {
                // add to list start with name
                string drive_name = info.Name.ToLower().Replace(@"\", "");

                // if network
                if (info.DriveType == DriveType.Network) {
                    // get UNC path name
                    string uncPath = Win32.NativeMethods.GetUNCPath(info.Name).Trim();

                    // remove trailing slash
                    if (uncPath.EndsWith(@"\")) {
                        // The trailing backslash is removed before the UNC path is shown in
                        // brackets, for example "z: [\\srv\share]".
                        uncPath = uncPath.Substring(0, uncPath.Length - 1);
                    }

                    // if not blank
                    if (uncPath != "") {
                        // append path
                        drive_name += " [" + uncPath + "]";
                    }
                }

                // create item
                Common.Link<DriveInfo> item = new Common.Link<DriveInfo>() { Text = drive_name, Value = info };

                // assign drive
                _comb.Items.Add(item);

                // capture default
                if (defaultName == info.Name.ToLower())
                    _comb.SelectedItem = item;
            }

            // inherit
            Controls.Add(_comb);

            // assign event handler
            _comb.SelectedIndexChanged += _comb_SelectedIndexChanged;
        }
        #endregion

        #region Drawing Events

        /// <summary>
        /// Draws the items of the drive combobox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void _comb_DrawItem(object sender, DrawItemEventArgs e) {
            // ensure index
            if (e.Index < 0)
                return;

            // cast item as link
            Common.Link<DriveInfo> item = _comb.Items[e.Index] as Common.Link<DriveInfo>;

            // fill background
            e.DrawBackground();

            // determine image
            Image image = null;

            // determine type of drive
            switch (item.Value.DriveType) {
                case DriveType.CDRom:
                    image = Core.Resources.ResManager.DiscDrive;
                    break;
                case DriveType.Network:
                    image = Core.Resources.ResManager.NetworkDrive;
                    break;
                case DriveType.Removable:
                    image = Core.Resources.ResManager.DisketteDrive;
                    break;
                default:
                    image = Core.Resources.ResManager.HardDrive;
                    break;
            }

            // draw text and image
            e.Graphics.DrawImage(image, e.Bounds.X + 2, e.Bounds.Y);
            // The text starts 20 pixels in so it clears the image drawn at 2 pixels.
            using (Brush brush = new SolidBrush(e.ForeColor))
                e.Graphics.DrawString(item.Text, e.Font, brush, e.Bounds.X + 20, e.Bounds.Y);

            // focus rectangle
            if ((e.State & DrawItemState.Focus) == DrawItemState.Focus) {
                // draw border
                e.DrawFocusRectangle();
            }
        }

        #endregion

        #region Property ListCount
        public int ListCount {
            get {
                return _comb.Items.Count;
            }
        }
        #endregion

        #region Property List

        public ReadOnlyCollection<string> List {
            get {
                // create list
                List<string> items = new List<string>();

                // put items in item
                foreach (Common.Link<DriveInfo> link in _comb.Items) {
                    items.Add(link.Text);
                }

                // send read only
                return new ReadOnlyCollection<string>(items);
            }
        }
        #endregion


        #region DriveListBox_SelectedIndexChanged

        private void _comb_SelectedIndexChanged(object sender, EventArgs e) {
            // cause event
            if (SelectedIndexChanged != null)
                SelectedIndexChanged(this, e);
        }
        #endregion

        #region Drive Properties

        /// <summary>
        /// Default drive to use
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), System.ComponentModel.Browsable(false)]
        public string Drive {
            // returns drive letter
            get {
                // get drive letter
                return (_comb.SelectedItem as Common.Link<DriveInfo>).Value.RootDirectory.FullName;
            }

            // change drives
            set {
                // if a drive specified
                if (value.Length > 0) {
                    // get drive name
                    string name = new DriveInfo(value.Substring(0, 1)).Name;

                    // search for drive
                    foreach (Common.Link<DriveInfo> link in _comb.Items) {
                        // compare names
                        if (string.Equals(link.Value.Name, name, StringComparison.OrdinalIgnoreCase)) {
                            // make selected
                            _comb.SelectedItem = link;

                            // exit loop
                            break;
                        }
                    }
                }
            }
        }

        #endregion


        /// <summary>
        /// The height follows the inner combo box, so a height set by the caller is always
        /// replaced.
        /// </summary>
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);

            // just set the height, so it doesnt look funny
            Height = _comb.Height;
        }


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
    }
}
