using System.Windows.Forms;


namespace dorvaVo.GUI {
    /// <summary>
    /// An item object, which uses separate object for its data container.
    /// </summary>
    /// <remarks>2004-12-16</remarks>
    internal class ComboBoxItem {

        // The user-defined data.
        public int ItemData;

        // The string for the item.
        public string ItemString;

        /// <summary>
        /// Items made with only a string start with data 0.
        /// </summary>
        public ComboBoxItem(string ItemString) : this(ItemString, 0) { }
        public ComboBoxItem(string ItemString, int ItemData) {
            this.ItemData = ItemData;
            this.ItemString = ItemString;
        }

        /// <summary>
        /// The combo box shows the item through ToString, so the display follows ItemString.
        /// </summary>
        public override string ToString() {
            return ItemString;
        }

    }
}
