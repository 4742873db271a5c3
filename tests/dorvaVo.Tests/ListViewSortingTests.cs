/*
 * Checks sorting of details-view lists through the SetSortKey, GetSortKey and SetSortOrder
 * extensions and the ListViewSorter comparer. The first test sorts a list hosted in a shown form
 * and reads the item texts back after each call, so the expected arrays encode the ordering rules.
 * The second calls Compare directly on loose items.
 */
using System.Linq;
using System.Windows.Forms;
using dorvaVo.MSComCtl;
using Xunit;

namespace dorvaVo.Tests
{
    public class ListViewSortingTests
    {
        /// <summary>
        /// Each string array becomes one row: its first entry is the item text and the rest are
        /// subitems.
        /// </summary>
        private static ListView MakeList(params string[][] rows)
        {
            var list = new ListView { View = View.Details };
            foreach (var row in rows)
                list.Items.Add(new ListViewItem(row));
            return list;
        }

        private static string[] Texts(ListView list) =>
            list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray();

        [Fact]
        public void SetSortKeySortsByColumnAndTheSameKeyReversesIt()
        {
            using (var form = new Form())
            {
                var list = MakeList(new[] { "a", "2" }, new[] { "b", "3" }, new[] { "c", "1" });
                form.Controls.Add(list);
                form.Show();
                // Column 1 holds 2, 3, 1 for a, b, c, so ascending order gives c, a, b.
                list.SetSortKey(1);
                Assert.Equal(new[] { "c", "a", "b" }, Texts(list));
                Assert.Equal(1, list.GetSortKey());

                // Repeating the current key flips the direction instead of sorting ascending
                // again.
                list.SetSortKey(1);
                Assert.Equal(new[] { "b", "a", "c" }, Texts(list));
                list.SetSortOrder(SortOrder.Ascending);
                Assert.Equal(new[] { "c", "a", "b" }, Texts(list));

                list.SetSortKey(0);
                Assert.Equal(new[] { "a", "b", "c" }, Texts(list));
                list.Items.Add(new ListViewItem("d"));
                list.SetSortKey(1);
                // The added row d has no column-1 subitem and lands first, ahead of c, a, b.
                Assert.Equal(new[] { "d", "c", "a", "b" }, Texts(list));
            }
        }

        [Fact]
        public void FloatingColumnSortBreaksTiesByTheOtherColumns()
        {
            // Both items hold "1" in column 1, so only the tie-break on column 0 separates them: b
            // sorts after a when ascending and before it when descending.
            var sorter = new ListViewSorter(SortOrder.Ascending, 1) { FloatingColumnSort = true };
            var x = new ListViewItem(new[] { "b", "1" });
            var y = new ListViewItem(new[] { "a", "1" });
            Assert.True(sorter.Compare(x, y) > 0);
            sorter.Order = SortOrder.Descending;
            Assert.True(sorter.Compare(x, y) < 0);

            sorter.FloatingColumnSort = false;
            // With floating sort off, the tie on the key column is reported as equal.
            Assert.Equal(0, sorter.Compare(x, y));

            // with every shared column equal, the row with more subitems sorts after the other
            sorter = new ListViewSorter(SortOrder.Ascending, -1) { FloatingColumnSort = true };
            var longer = new ListViewItem(new[] { "a", "1" });
            var shorter = new ListViewItem("a");
            Assert.True(sorter.Compare(longer, shorter) > 0);
            Assert.True(sorter.Compare(shorter, longer) < 0);
        }
    }
}
