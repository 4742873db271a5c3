using System;
using WF_ComboBox = System.Windows.Forms.ComboBox;


namespace dorvaVo.GUI {
    /// <summary>
    /// A custom ComboBox control, enhanced with additional features.
    /// </summary>
    /// <remarks>2004-12-16</remarks>
    public class ComboBox : WF_ComboBox {

        // Index of last known selection
        private int mIndex = 0;

        // If true the control will behave as though the style was DropDownList
        private bool mLocked = false;

        // If mLocked is true this value will be placed in the Text property
        private string mText = null;

        public ComboBox() : base() { }

        /// <summary>
        /// Emulates Style:=cbxDropDownList
        /// </summary>
        public bool ReadOnly {
            get { return mLocked; }
            set {
                // Setting true twice adds the handlers twice, so each change then runs the reset
                // once per subscription.
                mLocked = value;
                if (mLocked) {
                    TextChanged += resetTextIfLocked;
                    SelectedIndexChanged += resetTextIfLocked;
                    // Set the internal variables, otherwise the 
                    // next event will cause problems.
                    mText = Text;
                    // The text and index are captured at lock time; every later change is reverted
                    // back to these values.
                    mIndex = SelectedIndex;
                } else {
                    TextChanged -= resetTextIfLocked;
                    SelectedIndexChanged -= resetTextIfLocked;
                }
            }
        }

        /// <summary>
        /// Items are wrapped in ComboBoxItem with data 0; the data getters cast every item, so
        /// items added any other way make them throw.
        /// </summary>
        public int AddItem(string text) {
            return Items.Add(new ComboBoxItem(text));
        }

        public void AddItem(string text, int index) {
            Items.Insert(index, new ComboBoxItem(text));
        }

        /// <summary>
        /// Hides the base member, so a call made through a WF_ComboBox reference does not run this
        /// version.
        /// </summary>
        public new void Clear() {
            Text = "";
            Items.Clear();
        }

        public int GetItemData(int index) {
            return ((ComboBoxItem)Items[index]).ItemData;
        }

        /// <summary>
        /// Returns 0 when nothing is selected, which cannot be told apart from an item whose data
        /// is 0.
        /// </summary>
        public int GetItemData() {
            if (SelectedItem == null)
                return 0;
            return GetItemData(SelectedIndex);
        }

        public string GetItemString(int index) {
            return ((ComboBoxItem)Items[index]).ItemString;
        }

        public void SetItemData(int index, int val) {
            ComboBoxItem item = (ComboBoxItem)Items[index];
            item.ItemData = val;
        }

        public void SetItemData(int index, object val) {
            // Convert.ToInt32 throws when the value cannot be converted or overflows an int; a
            // null value becomes 0.
            SetItemData(index, Convert.ToInt32(val));
        }

        /// <summary>
        /// Changing the string does not repaint the item, since the list only reads ToString when
        /// it draws.
        /// </summary>
        public void SetItemString(int index, string text) {
            ComboBoxItem item = (ComboBoxItem)Items[index];
            item.ItemString = text;
        }

        // This method ensures that if the control is in the locked state that the value stored
        // in mText is used for the Text property.  mIndex is referenced when the comboBox's
        // raw value is changed since right now I believe it is not possible to cancel the value change
        // that is found in the SelectedIndex property.
        private void resetTextIfLocked(object sender, EventArgs e) {
            // Setting SelectedIndex or Text here raises the same events again; the equality checks
            // end that nested call.
            if (mLocked) {
                // SelectedIndex cannot be cancelled from its event, so the stored index is put
                // back after the change.
                if (SelectedIndex != mIndex)
                    SelectedIndex = mIndex;
                if (Text == mText)
                    return;
                Text = mText;
            }
        }
    }
}
