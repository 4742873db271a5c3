/*
 * UI tests for the GUI controls, each built on a real Windows Forms form shown by Ui.Show, with
 * pending messages pumped so handles and layout exist. Painting is checked by rendering a control
 * into a white bitmap and testing single pixels or counting matches. Protected handlers such as
 * OnKeyPress, OnMouseDoubleClick and OnItemClicked are invoked through reflection to simulate
 * input without a real mouse or keyboard. The file-list tests work in a private temp folder that
 * each test instance creates and deletes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using dorvaVo.GUI;
using dorvaVo.GUI.Controls.Support;
using Xunit;
using ComboBox = dorvaVo.GUI.ComboBox;
using NumericUpDown = dorvaVo.GUI.NumericUpDown;
using RichTextBox = dorvaVo.GUI.RichTextBox;

namespace dorvaVo.Tests
{
    internal static class Ui
    {
        /// <summary>
        /// Showing the form and pumping messages once gives the controls handles and a first layout
        /// before the test reads or draws them.
        /// </summary>
        public static Form Show(params Control[] controls)
        {
            var form = new Form { Width = 400, Height = 300 };
            form.Controls.AddRange(controls);
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Scans column by column and returns the colour of the last matching pixel, or Color.Empty
        /// when none match; the match count comes back in count.
        /// </summary>
        public static Color PixelCount(Bitmap bmp, Func<Color, bool> match, out int count)
        {
            count = 0;
            Color last = Color.Empty;
            for (int x = 0; x < bmp.Width; x++)
                for (int y = 0; y < bmp.Height; y++)
                    if (match(bmp.GetPixel(x, y))) { count++; last = bmp.GetPixel(x, y); }
            return last;
        }

        public static Bitmap Draw(Control control)
        {
            // The bitmap is cleared to white first, so areas the control leaves unpainted read as
            // white.
            var bmp = new Bitmap(control.Width, control.Height);
            using (var g = Graphics.FromImage(bmp))
                g.Clear(Color.White);
            control.DrawToBitmap(bmp, new Rectangle(0, 0, control.Width, control.Height));
            return bmp;
        }

        /// <summary>
        /// Dark means a visible pixel whose red, green and blue are all below 100.
        /// </summary>
        public static bool IsDark(Color c) => c.A > 0 && c.R < 100 && c.G < 100 && c.B < 100;
    }

    public class FileSystemListTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own folder, two
        /// subfolders and two files, removed again by Dispose.
        /// </summary>
        private readonly string _root = Path.Combine(Path.GetTempPath(), "dorvaVo-lists-" + Guid.NewGuid().ToString("N"));

        public FileSystemListTests()
        {
            Directory.CreateDirectory(Path.Combine(_root, "sub1"));
            Directory.CreateDirectory(Path.Combine(_root, "sub2"));
            File.WriteAllText(Path.Combine(_root, "a.txt"), "a");
            File.WriteAllText(Path.Combine(_root, "b.log"), "b");
        }

        public void Dispose()
        {
            Directory.Delete(_root, true);
        }

        [Fact]
        public void DriveListBoxListsTheDrivesAndSetsDrive()
        {
            var drives = new DriveListBox();
            using (Ui.Show(drives))
            {
                // The list holds one entry per drive that DriveInfo reports, and one of them must
                // be "/".
                Assert.Equal(DriveInfo.GetDrives().Length, drives.ListCount);
                Assert.Contains("/", drives.List);
                drives.Drive = "/";
                Assert.Equal("/", drives.Drive);

                int raised = 0;
                drives.SelectedIndexChanged += (s, e) => raised++;
                // The drive list wraps an inner ComboBox as its first child; clearing that
                // selection raises the outer event once.
                var inner = (System.Windows.Forms.ComboBox)drives.Controls[0];
                inner.SelectedIndex = -1;
                Assert.Equal(1, raised);
                // Setting Drive after the selection was cleared selects the entry again, which
                // raises the event a second time.
                drives.Drive = "/";
                Assert.Equal(2, raised);
            }
        }

        [Fact]
        public void DirListBoxShowsAFolderWithItsSubfoldersAndFollowsPath()
        {
            var dirs = new DirListBox();
            using (Ui.Show(dirs))
            {
                int selected = 0, changed = 0;
                dirs.SelectedIndexChanged += (s, e) => selected++;
                dirs.Change += (s, e) => changed++;
                // Setting Path raises SelectedIndexChanged and Change once each.
                dirs.Path = _root;

                Assert.Equal(1, selected);
                Assert.Equal(1, changed);
                // Entries carry surrounding spaces, so they are trimmed; the current folder is
                // prefixed with "-", subfolders are not, and the selection sits on the current
                // folder.
                var items = dirs.Items.Select(i => i.Trim()).ToList();
                Assert.Contains("-" + Path.GetFileName(_root), items);
                Assert.Contains("sub1", items);
                Assert.Contains("sub2", items);
                Assert.Equal(items.IndexOf("-" + Path.GetFileName(_root)), dirs.SelectedIndex);

                dirs.Path = Path.Combine(_root, "sub1");
                Assert.Contains("-sub1", dirs.Items.Select(i => i.Trim()));
                // Once in sub1, only sub1's own subfolders are listed, not its sibling sub2.
                Assert.DoesNotContain("sub2", dirs.Items.Select(i => i.Trim()));

                foreach (string name in new[] { "b", "c", "e", "d", "a" })
                    Directory.CreateDirectory(Path.Combine(_root, "sub1", name));
                // The folders are created in the order b, c, e, d, a; moving away and back reloads
                // sub1, and the last five entries must come out sorted a to e.
                dirs.Path = _root;
                dirs.Path = Path.Combine(_root, "sub1");
                var list = (ListBox)dirs.Controls[0];
                // The size and message pump give the inner list a layout, so GetItemRectangle
                // returns a real position for the last entry.
                dirs.Size = new Size(200, 250);
                Application.DoEvents();
                Assert.Equal(new[] { "a", "b", "c", "d", "e" }, dirs.Items.Skip(list.Items.Count - 5).Select(i => i.Trim()));

                int before = changed;
                Rectangle item = list.GetItemRectangle(list.Items.Count - 1);
                // A double-click on the last entry, e, moves Path into that folder and raises
                // Change and SelectedIndexChanged once each.
                typeof(Control).GetMethod("OnMouseDoubleClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                    .Invoke(list, new object[] { new MouseEventArgs(MouseButtons.Left, 2, item.X + 2, item.Y + 2, 0) });
                Assert.Equal(Path.Combine(_root, "sub1", "e"), dirs.Path);
                Assert.Equal(before + 1, changed);
                Assert.Equal(before + 1, selected);
            }
        }

        [Fact]
        public void FileListBoxListsAndFiltersFiles()
        {
            var files = new FileListBox { Size = new Size(200, 150) };
            using (Ui.Show(files))
            {
                files.Path = _root;
                Assert.Equal(new[] { "a.txt", "b.log" }, files.Items.OrderBy(i => i));
                // A new Pattern re-reads the folder, so c.txt, written after the first listing,
                // appears; several patterns are separated by ';' and the merged list comes out
                // sorted by name.
                files.Pattern = "*.txt";
                Assert.Equal(new[] { "a.txt" }, files.Items);
                File.WriteAllText(Path.Combine(_root, "c.txt"), "c");
                files.Pattern = "*.txt;*.log";
                Assert.Equal(new[] { "a.txt", "b.log", "c.txt" }, files.Items);
                files.Pattern = "*.txt";

                int raised = 0;
                files.SelectedIndexChanged += (s, e) => raised++;
                // Selecting through the inner ListBox raises the outer event once and sets
                // FileName to the chosen file.
                Application.DoEvents();
                ((ListBox)files.Controls[0]).SelectedIndex = 0;
                Assert.Equal(1, raised);
                Assert.Equal("a.txt", files.FileName);
            }
        }
    }

    public class ControlTests
    {
        [Fact]
        public void ComboBoxItemDataAndReadOnly()
        {
            var combo = new ComboBox();
            using (Ui.Show(combo))
            {
                combo.AddItem("one");
                // The second argument places "zero" at index 0, pushing "one" to index 1.
                combo.AddItem("zero", 0);
                combo.SetItemData(1, 11);
                // Item data given as the string "5" reads back as the integer 5.
                combo.SetItemData(0, (object)"5");
                Assert.Equal(5, combo.GetItemData(0));
                Assert.Equal(11, combo.GetItemData(1));
                Assert.Equal("one", combo.GetItemString(1));

                combo.SelectedIndex = 1;
                // Without an index, GetItemData uses the selected item.
                Assert.Equal(11, combo.GetItemData());
                // While ReadOnly, assignments to SelectedIndex and Text are ignored; they work
                // again once ReadOnly is false.
                combo.ReadOnly = true;
                combo.SelectedIndex = 0;
                Assert.Equal(1, combo.SelectedIndex);
                combo.Text = "other";
                Assert.Equal("one", combo.Text);

                combo.ReadOnly = false;
                combo.SelectedIndex = 0;
                Assert.Equal(0, combo.SelectedIndex);
            }
        }

        [Fact]
        public void FrameLineAndShapePaintTheirOutlines()
        {
            var frame = new Frame { Text = "Frame", Bounds = new Rectangle(0, 0, 100, 60) };
            var line = new LineControl { X2 = 50, Y2 = 50, BorderColor = Color.Black };
            var shape = new ShapeControl { Bounds = new Rectangle(0, 0, 60, 40), ForeColor = Color.Black, ShapeStyle = Enums.ShapeConstants.Rectangle };
            using (Ui.Show(frame, line, shape))
            {
                int count;
                // Counts pixels that are neither the white background nor the frame's back colour;
                // the border and caption must yield more than 50.
                Ui.PixelCount(Ui.Draw(frame), c => c.ToArgb() != Color.White.ToArgb() && c.ToArgb() != frame.BackColor.ToArgb(), out count);
                Assert.True(count > 50, "frame border " + count);

                var bmp = Ui.Draw(line);
                // The line runs diagonally to (50, 50), so (25, 25) lies on it and (40, 10) does
                // not.
                Assert.True(Ui.IsDark(bmp.GetPixel(25, 25)));
                Assert.False(Ui.IsDark(bmp.GetPixel(40, 10)));

                bmp = Ui.Draw(shape);
                // The rectangle outline covers the left edge at (0, 20) and the top edge at (30,
                // 0), but not the centre (30, 20).
                Assert.True(Ui.IsDark(bmp.GetPixel(0, 20)));
                Assert.True(Ui.IsDark(bmp.GetPixel(30, 0)));
                Assert.False(Ui.IsDark(bmp.GetPixel(30, 20)));

                var flat = new LineControl { X1 = 10, Y1 = 80, X2 = 60, Y2 = 80, BorderColor = Color.Black };
                var placed = new LineControl { Bounds = new Rectangle(140, 100, 50, 30) };
                var unfilled = new ShapeControl { Bounds = new Rectangle(0, 120, 60, 40), FillColor = Color.Red, FillStyle = Enums.FillStyleConstants.vbFSTransparent, BackStyle = Enums.BackStyleConstants.Transparent };
                var backed = new ShapeControl { Bounds = new Rectangle(70, 120, 60, 40), BackColor = Color.Blue, FillStyle = Enums.FillStyleConstants.vbFSTransparent };
                frame.Parent.Controls.AddRange(new Control[] { flat, placed, unfilled, backed });
                Application.DoEvents();
                // The horizontal line at y 80 is drawn on the control's top row, so pixel (45, 0)
                // of its bitmap is dark.
                Assert.True(Ui.IsDark(Ui.Draw(flat).GetPixel(45, 0)));
                // Setting Bounds moves the endpoints to its corners: (140, 100) and (190, 130).
                Assert.Equal(new[] { 140, 100, 190, 130 }, new[] { placed.X1, placed.Y1, placed.X2, placed.Y2 });
                // With a transparent fill style and transparent back the red FillColor is not
                // painted; with an opaque back the centre shows the blue BackColor.
                Assert.NotEqual(Color.Red.ToArgb(), Ui.Draw(unfilled).GetPixel(30, 20).ToArgb());
                Assert.Equal(Color.Blue.ToArgb(), Ui.Draw(backed).GetPixel(30, 20).ToArgb());
                var tiny = new ShapeControl { Bounds = new Rectangle(140, 0, 8, 8), ForeColor = Color.Black, ShapeStyle = Enums.ShapeConstants.RoundedSquare };
                frame.Parent.Controls.Add(tiny);
                // Even an 8×8 rounded square draws its top edge.
                Assert.True(Ui.IsDark(Ui.Draw(tiny).GetPixel(4, 0)));

                frame.Border = BorderStyle.None;
                Ui.PixelCount(Ui.Draw(frame), c => c.ToArgb() != Color.White.ToArgb() && c.ToArgb() != frame.BackColor.ToArgb(), out count);
                // Without a border, no pixel differs from white or the back colour.
                Assert.Equal(0, count);
            }
        }

        [Fact]
        public void TransparentControlZOrderClampsThePosition()
        {
            var a = new TransparentControl();
            using (Ui.Show(a, new Button(), new Button()))
            {
                // With three children the valid indices are 0 to 2, so 99 clamps to 2 and -3 to 0.
                a.ZOrder(99);
                Assert.Equal(2, a.Parent.Controls.GetChildIndex(a));
                a.ZOrder(-3);
                Assert.Equal(0, a.Parent.Controls.GetChildIndex(a));
            }
        }

        [Fact]
        public void NumericUpDownBoundsFormatsAndValidity()
        {
            var num = new NumericUpDown { Minimum = -100, Maximum = 100 };
            using (Ui.Show(num))
            {
                // Values outside Minimum and Maximum are clamped: 150 gives 100, -150 gives -100.
                num.Value = 150;
                Assert.Equal(100, num.Value);
                num.Value = -150;
                Assert.Equal(-100, num.Value);

                num.Value = -5;
                // Each NegativeFormat places the minus sign differently: before the number, before
                // it with a space, or after it with a space.
                num.NegativeFormat = NumericUpDown.NegativeFormats.m1;
                Assert.Equal("-5", num.FormattedValue);
                num.NegativeFormat = NumericUpDown.NegativeFormats.msp1;
                Assert.Equal("- 5", num.FormattedValue);
                num.NegativeFormat = NumericUpDown.NegativeFormats._1spn;
                Assert.Equal("5 -", num.FormattedValue);

                num.Value = 0.5m;
                Assert.Equal("0.5", num.FormattedValue);
                num.LeadZero = NumericUpDown.LeadZeroOptions.NoLeadingZero;
                Assert.Equal(".5", num.FormattedValue);
                var culture = System.Threading.Thread.CurrentThread.CurrentCulture;
                try
                {
                    // The German culture writes a comma decimal separator; DecimalPoint "."
                    // overrides it, so the text stays ".5".
                    System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
                    num.DecimalPlaces = 2;
                    num.DecimalPoint = ".";
                    Assert.Equal(".5", num.FormattedValue);
                }
                finally
                {
                    System.Threading.Thread.CurrentThread.CurrentCulture = culture;
                }
                // Zero is written as "0", not as an empty string.
                num.Value = 0;
                Assert.Equal("0", num.FormattedValue);

                ((Control)num).Text = "12a3";
                // Setting the base Control.Text to text that is not a number makes IsValid false,
                // and Value then reads 100, the Maximum.
                Assert.False(num.IsValid);
                Assert.Equal(100, num.Value);
                num.Text = "42";
                num.InvalidOption = NumericUpDown.InvalidOptions.Clear;
                Assert.True(num.IsValid);
                Assert.Equal(42, num.Value);

                // Value and Text stay in step in both directions.
                num.Value = 7;
                Assert.Equal("7", num.Text);
                num.Text = "77";
                Assert.Equal(77, num.Value);
            }
        }

        [Fact]
        public void NumericUpDownLeavingAndEnteringTheBox()
        {
            var num = new NumericUpDown { Minimum = -100, Maximum = 100, InvalidOption = NumericUpDown.InvalidOptions.Hide, NegativeToggle = true };
            var other = new Button();
            using (Ui.Show(num, other))
            {
                var edit = num.Controls.OfType<TextBox>().Single();
                Action<Control> focus = c => { c.Focus(); Application.DoEvents(); };
                // Calls a protected handler of the inner TextBox by name, standing in for real key
                // and focus events.
                Action<string, EventArgs> raise = (name, args) => typeof(Control).GetMethod(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(edit, new object[] { args });
                Action<char> type = key => raise("OnKeyPress", new KeyPressEventArgs(key));

                // Hide: the formatted number shows while away, the typed text comes back on entry
                focus(edit);
                num.Text = "12aaaa";
                focus(other);
                Assert.Equal("12", edit.Text);
                // The resize between leaving and re-entering must not lose the typed text.
                num.Width += 10;
                focus(edit);
                Assert.Equal("12aaaa", edit.Text);
                Assert.False(num.IsValid);

                // a toggled sign survives leaving the box
                num.Text = "5";
                // With NegativeToggle on, typing '-' flips the sign of the shown 5.
                type('-');
                focus(other);
                Assert.Equal(-5, num.Value);

                // a cleared box: minus, then leaving it, gives no value
                focus(edit);
                // Clearing the box, typing '-' and losing focus leaves empty text and a Value of
                // 0.
                edit.Text = "";
                type('-');
                raise("OnLostFocus", EventArgs.Empty);
                Assert.Equal("", edit.Text);
                Assert.Equal(0, num.Value);
            }
        }

        [Fact]
        public void MaskedSearchBoxOpensDigitPlacesAndFiltersKeys()
        {
            var box = new MaskedSearchBox { Mask = "00-99" };
            using (Ui.Show(box))
            {
                // After ValidChars is set, Mask still reports "00-99", but the inner MaskedTextBox
                // uses '&' (required character) for each 0 and 'C' (optional character) for each
                // 9, so letters can fill the digit places.
                box.ValidChars = "ABC";
                Assert.Equal("00-99", box.Mask);
                Assert.Equal("&&-CC", ((MaskedTextBox)box).Mask);

                // A key outside ValidChars is marked handled, which drops it; 'A' is allowed
                // through unchanged.
                var refused = new KeyPressEventArgs('x');
                typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(box, new object[] { refused });
                Assert.True(refused.Handled);
                var taken = new KeyPressEventArgs('A');
                typeof(Control).GetMethod("OnKeyPress", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(box, new object[] { taken });
                Assert.Equal('A', taken.KeyChar);
            }
        }

        [Fact]
        public void RichTextBoxContextMenuEdits()
        {
            var rtb = new RichTextBox { Text = "hello world" };
            using (Ui.Show(rtb))
            {
                var menu = rtb.ContextMenuStrip;
                var onItemClicked = typeof(ToolStrip).GetMethod("OnItemClicked", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
                // Finds the menu item by its text and raises the ToolStrip's click handler for it.
                Action<string> click = name => onItemClicked.Invoke(menu, new object[] { new ToolStripItemClickedEventArgs(menu.Items.Cast<ToolStripItem>().First(i => i.Text == name)) });
                // Cutting "hello " leaves "world"; Undo restores the full text.
                rtb.Select(0, 6);
                click("Cut");
                Assert.Equal("world", rtb.Text);
                click("Undo");
                Assert.Equal("hello world", rtb.Text);
                rtb.Select(0, 6);
                click("Cut");
                // Pasting the cut "hello " at the end of "world" gives text starting with
                // "worldhello ".
                rtb.Select(5, 0);
                click("Paste");
                Assert.StartsWith("worldhello ", rtb.Text);
                click("Select All");
                Assert.Equal(rtb.Text.Length, rtb.SelectionLength);
                click("Copy");
                Assert.Equal(rtb.Text, Clipboard.GetText());
                // Deleting the first five characters, "world", leaves text starting with "hello ".
                rtb.Select(0, 5);
                click("Delete");
                Assert.StartsWith("hello ", rtb.Text);
            }
        }

        [Fact]
        public void PropertyBagWritesAndReadsBack()
        {
            // A Guid in the control name keeps this test's stored values apart from any others.
            var text = new TextBox { Name = "bagText" + Guid.NewGuid().ToString("N") };
            using (Ui.Show(text))
            {
                var bag = new PropertyBag(text);
                bag.WriteProperty("Caption", "stored");
                bag.WriteProperty("Tag", 5);
                // A second bag for the same control reads what the first wrote, and a missing key
                // returns the given default.
                Assert.Equal("stored", new PropertyBag(text).ReadProperty("Caption"));
                Assert.Equal(5, bag.ReadProperty("Tag"));
                Assert.Equal("none", bag.ReadProperty("Missing", "none"));
            }
        }

        [Fact]
        public void FontHelperChangesNameSizeAndStyles()
        {
            var font = new Font(FontFamily.GenericSansSerif, 10f);
            // Each setter returns a font with one style flag changed; the flags combine, and
            // SetBold(false) clears only bold.
            Font changed = font.SetBold(true).SetItalic(true).SetUnderline(true).SetStrikeout(true);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout, changed.Style);
            Assert.Equal(FontStyle.Italic | FontStyle.Underline | FontStyle.Strikeout, changed.SetBold(false).Style);
            Assert.Equal(14f, font.SetSize(14f).Size);
            Assert.Equal(FontStyle.Bold | FontStyle.Italic, font.SetBold(true).SetItalic(true).SetSize(14f).Style);
            // SetRegular(true) clears every style flag.
            Assert.Equal(FontStyle.Regular, changed.SetRegular(true).Style);
            // A size of 0 leaves the font at its original 10 points.
            Assert.Equal(10f, font.SetSize(0f).Size);
            // SetName changes the family but keeps the style.
            Font named = changed.SetName(FontFamily.GenericSerif.Name);
            Assert.Equal(FontFamily.GenericSerif.Name, named.Name);
            Assert.Equal(changed.Style, named.Style);
            Assert.True(FontHelper.FontCount > 0);
        }

        [Fact]
        public void RefreshToBackKeepsAControlBehindItsSiblings()
        {
            var back = new Panel();
            var other = new Button();
            using (var form = Ui.Show(back, other))
            {
                // After RefreshToBack, even BringToFront followed by a layout leaves the panel at
                // the last child index, the back of the z-order.
                ControlSupport.RefreshToBack(back);
                back.BringToFront();
                form.PerformLayout();
                Assert.Equal(form.Controls.Count - 1, form.Controls.GetChildIndex(back));
            }
        }

        [Fact]
        public void CustomPaintTextBoxPaintsOverATextBox()
        {
            var text = new TextBox { Text = "x", Width = 80 };
            using (Ui.Show(text))
            {
                // The painter hooks the text box; resizing it repaints, which must raise Paint at
                // least once.
                var painter = new CustomPaintTextBox(text);
                int painted = 0;
                painter.Paint += (s, e) => { painted++; e.Graphics.FillRectangle(Brushes.Red, 0, 0, 5, 5); };
                text.Width = 90;
                Assert.True(painted > 0);
            }
        }
    }
}
