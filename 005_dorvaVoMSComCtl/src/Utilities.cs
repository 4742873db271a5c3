/*
 * Extension methods keep a ListView's sort column and direction in an attached ListViewSorter and
 * re-sort the list whenever either changes. ListViewSorter compares rows by the text of one
 * column, reverses the result for descending order, and can break ties by walking every column.
 * Setting the same SortKey twice flips the direction, so repeated calls on one column alternate
 * ascending and descending.
 */
namespace dorvaVo.MSComCtl
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Windows.Forms;

    public static class ListViewHelper
    {
        /// <summary>
        /// Returns 0 when no ListViewSorter is attached, which is the same value a sorter keyed to
        /// the item text would report.
        /// </summary>
        public static int GetSortKey(this ListView list)
        {
            if (list.ListViewItemSorter is ListViewSorter sorter)
            {
                return sorter.SortKey;
            }
            else
                return 0;
        }

        public static void SetSortKey(this ListView list, int column)
        {
            // A missing sorter is created from the list's current Sorting and attached before the
            // key is set, so the first call always has one to work on.
            if (!(list.ListViewItemSorter is ListViewSorter sorter))
            {
                sorter = new ListViewSorter(list.Sorting);
                list.ListViewItemSorter = sorter;
            }

            // Setting the key the sorter already holds flips its direction. A fresh sorter starts
            // at key -1, so its first key never flips.
            sorter.SortKey = column;
            // A list whose Sorting was None would otherwise produce a sorter that reports every
            // pair as equal.
            if (sorter.Order == SortOrder.None) sorter.Order = SortOrder.Ascending;
            list.Sort();
        }

        public static SortOrder SetSortOrder(this ListView list, SortOrder sorting)
        {
            list.Sorting = sorting;
            // An attached sorter takes the new order, and the list is sorted again.
            if (list.ListViewItemSorter is ListViewSorter sorter)
            {
                sorter.Order = sorting;
                list.Sort();
            }
            return sorting;
        }

        /// <summary>
        /// Falls back from the first selected item to the focused item, then to the first item. It
        /// returns null only for an empty list.
        /// </summary>
        public static ListViewItem SelectedItem(this ListView lvw)
        {
            if (lvw.SelectedItems.Count > 0)
                return lvw.SelectedItems[0];
            else if (lvw.FocusedItem != null)
                return lvw.FocusedItem;
            else if (lvw.Items.Count > 0)
                return lvw.Items[0];
            else
                return null;
        }
    }

    /// <summary>
    /// The non-generic IComparer is what ListView.ListViewItemSorter accepts. The generic one
    /// serves typed callers.
    /// </summary>
    public class ListViewSorter : IComparer<ListViewItem>, System.Collections.IComparer
    {
        #region Private variables
        private SortOrder _order = SortOrder.Ascending;
        private int _sort_key = -1;
        #endregion

        #region Constructors
        public ListViewSorter()
        {
            ToggleSortOrderBasedOnKey = true;
        }
        public ListViewSorter(SortOrder order)
            : this()
        {
            _order = order;
        }
        public ListViewSorter(SortOrder order, int sort_key)
            : this()
        {
            _order = order;
            _sort_key = sort_key;
        }
        /// <summary>
        /// Skips the parameterless constructor and sets the toggle flag from its argument.
        /// </summary>
        public ListViewSorter(SortOrder order, int sort_key, bool toggleSortBasedOnKey)
        {
            _order = order;
            _sort_key = sort_key;
            this.ToggleSortOrderBasedOnKey = toggleSortBasedOnKey;
        }
        #endregion

        #region Props and Methods
        #region IComparer<ListViewItem> Members
        public int Compare(ListViewItem x, ListViewItem y)
        {
            // With no order, every pair is equal and Sort leaves the rows unordered.
            if (_order == SortOrder.None) return 0;

            int retCode = 0;

            // Nulls sort before any item. Two nulls are equal.
            if (x == null && y == null)
                return 0;
            else if (x == null)
                return -1;
            else if (y == null)
                return 1;

            if (_sort_key > -1)
            {
                // SortKey 0 is the item text (SubItems[0]), 1 the first subitem; a row without
                // that cell compares as empty text.
                string xText = x.SubItems.Count > _sort_key ? x.SubItems[_sort_key].Text : "";
                string yText = y.SubItems.Count > _sort_key ? y.SubItems[_sort_key].Text : "";
                retCode = xText.CompareTo(yText);
            }
            else
            {
                retCode = x.Text.CompareTo(y.Text);
            }

            // The direction is applied here for the key column, and again below for the tie-break
            // result.
            if (_order == SortOrder.Descending) retCode *= -1;

            if (FloatingColumnSort==false) return retCode;

            // Key ties are broken column by column from the item text onward. For example,
            // ascending on key 1, rows ("a","x") and ("b","x") tie on "x", then "a" before "b"
            // gives -1.
            if (retCode == 0)
            {
                for (int i = 0; i < Math.Max(x.SubItems.Count, y.SubItems.Count); i++)
                {
                    if (x.SubItems.Count > i && y.SubItems.Count > i)
                    {
                        retCode = x.SubItems[i].Text.CompareTo(y.SubItems[i].Text);
                        if (retCode != 0) { break; }
                    }
                    else
                    {
                        // When one row runs out of cells first and every shared cell matched, the
                        // shorter row sorts first.
                        if (x.SubItems.Count > i)
                            retCode = 1;
                        else
                            retCode = -1;
                        break;
                    }
                }

                if (_order==SortOrder.Descending) retCode *= -1;
            }

            return retCode;
        }

        int System.Collections.IComparer.Compare(object x, object y)
        {
           // An argument that is not a ListViewItem becomes null and is ordered like a null item.
           return Compare(x as ListViewItem, y as ListViewItem);
        }

        #endregion

        public bool FloatingColumnSort
        {
            get;
            set;
        }

        public bool ToggleSortOrderBasedOnKey
        {
            get;
            set;
        }

        public int SortKey
        {
            get
            {
                return _sort_key;
            }
            set
            {
                // Re-assigning the current key flips Ascending to Descending. Descending or None
                // becomes Ascending.
                if (ToggleSortOrderBasedOnKey && _sort_key == value)
                {
                    if (_order == SortOrder.Ascending)
                        _order = SortOrder.Descending;
                    else
                        _order = SortOrder.Ascending;
                }
                _sort_key = value;
            }
        }

        public SortOrder Order
        {
            get
            {
                return _order;
            }
            set
            {
                this._order = value;
            }
        }
        #endregion
    }
}
