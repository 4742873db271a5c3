/*
 * Tests for a Windows Forms helper library. They drive real controls and check painted pixels,
 * control properties, dialog results and form lists, then compare them with the values the helpers
 * are expected to produce. Modal dialogs are answered by Answer, which starts polling before the
 * blocking call and acts on the dialog's own thread once it appears. Test parallelization is
 * switched off at assembly level because the tests share Application.OpenForms and static state
 * such as HostServices.VBHost and the helpers' form lists.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using dorvaVo.GUI;
using dorvaVo.GUI.Forms.Support;
using Xunit;
using CoreEnums = dorvaVo.Core.Enums;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace dorvaVo.Tests
{
    /// <summary>
    /// Answers modal dialogs that block the test thread, so a test must call When before the call
    /// that opens the dialog.
    /// </summary>
    internal static class Answer
    {
        /// <summary>
        /// Runs act on the thread of the first form of type T shown after this call, once it is open.
        /// </summary>
        public static void When<T>(Action<T> act) where T : Form
        {
            // Forms already visible are recorded so a form that is open before the dialog, such as
            // one from an earlier step, is never picked.
            var before = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToList();
            // Declared before it is assigned so the callback can capture the timer and dispose it
            // from inside.
            System.Threading.Timer timer = null;
            // Polls on a thread-pool thread every 50 ms, starting after 50 ms, until a matching
            // form turns up.
            timer = new System.Threading.Timer(_ =>
            {
                // IsHandleCreated is required because BeginInvoke needs a window handle to post
                // to.
                var form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible && f.IsHandleCreated && !before.Contains(f));
                if (form == null) return;
                // Disposing first stops later ticks from acting on the same dialog, or on the next
                // one the test opens.
                timer.Dispose();
                // The callback runs off the UI thread, so the action is posted to the form's
                // thread, where the modal loop runs it.
                form.BeginInvoke((Action)(() => act(form)));
            }, null, 50, 50);
        }

        public static void Click(Form form, string text)
        {
            // Ampersands are stripped so a caption with a mnemonic such as "&Yes" matches "Yes";
            // First throws when no button matches.
            form.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == text).PerformClick();
        }
    }

    public class DrawingTests
    {
        /// <summary>
        /// Allows up to 59 per channel for antialiasing and blending: (200, 30, 30) counts as red
        /// because the differences are 55, 30 and 30; a mostly transparent pixel never counts.
        /// </summary>
        private static bool Near(Color c, Color expected) =>
            Math.Abs(c.R - expected.R) < 60 && Math.Abs(c.G - expected.G) < 60 && Math.Abs(c.B - expected.B) < 60 && c.A > 200;

        [Fact]
        public void AutoRedrawKeepsLinesCirclesPointsAndText()
        {
            var pic = new PictureBox { Bounds = new Rectangle(20, 20, 100, 100), BackColor = Color.White };
            using (Ui.Show(pic))
            {
                pic.SetAutoRedraw(true);
                pic.RedrawFlush();
                pic.Line(10, 10, 90, 10, Color.Red);
                Assert.Equal(90f, pic.GetCurrentX());
                Assert.Equal(10f, pic.GetCurrentY());
                pic.Circle(50, 50, 20, Color.Blue);
                pic.PSet(5, 95, Color.Green);

                using (var img = (Bitmap)pic.GetPaintedImage())
                {
                    Assert.True(Near(img.GetPixel(50, 10), Color.Red));
                    // (70, 50) lies on the outline of the circle of radius 20 centred at (50, 50),
                    // since 50 + 20 = 70; the centre check on the next lines shows the circle is
                    // not filled.
                    Assert.True(Near(img.GetPixel(70, 50), Color.Blue));
                    Assert.True(Near(img.GetPixel(5, 95), Color.Green));
                    Assert.False(Near(img.GetPixel(50, 50), Color.Blue));
                }

                // Cls is expected to wipe the image and reset CurrentX to 0.
                pic.Cls();
                Assert.Equal(0f, pic.GetCurrentX());
                pic.SetCurrentX(10);
                pic.SetCurrentY(40);
                pic.ForeColor = Color.Black;
                // Printing is expected to work like a line feed: X goes back to 0 and Y moves
                // below 40.
                pic.PicturePrint("Hello");
                Assert.Equal(0f, pic.GetCurrentX());
                Assert.True(pic.GetCurrentY() > 40f);
                using (var img = (Bitmap)pic.GetPaintedImage())
                {
                    int dark;
                    Ui.PixelCount(img, Ui.IsDark, out dark);
                    Assert.True(dark > 5);
                    // The red line drawn before Cls must be gone.
                    Assert.False(Near(img.GetPixel(50, 10), Color.Red));
                }
            }
        }

        [Fact]
        public void VbColourNumbersDrawWidthAndDrawStyle()
        {
            var pic = new PictureBox { Bounds = new Rectangle(20, 20, 100, 100), BackColor = Color.White };
            using (Ui.Show(pic))
            {
                pic.SetAutoRedraw(true);
                // Numeric colours are OLE colours with red in the low byte, so 255 is red and
                // 0xFF0000 on the rectangle below is blue.
                pic.Line(10.0, 5.0, 90.0, 5.0, 255.0);
                pic.Circle(50, 50, 20, ControlHelper.QBColor(12));
                pic.DrawRectangle(10, 80, 40, 95, 255);
                pic.FillRectangle(60, 80, 90, 95, 0xFF0000);
                pic.PSet(5.0, 60.0, ColorTranslator.ToOle(Color.Green));
                using (var img = (Bitmap)pic.GetPaintedImage())
                {
                    Assert.True(Near(img.GetPixel(50, 5), Color.Red));
                    Assert.True(Near(img.GetPixel(70, 50), Color.Red));
                    // (10, 88) lies on the left edge of the rectangle from (10, 80) to (40, 95),
                    // while (25, 88) inside it must stay light, so DrawRectangle draws only an
                    // outline.
                    Assert.True(Near(img.GetPixel(10, 88), Color.Red));
                    Assert.False(Ui.IsDark(img.GetPixel(25, 88)));
                    // FillRectangle, by contrast, fills the inside.
                    Assert.True(Near(img.GetPixel(75, 88), Color.Blue));
                    Assert.True(Near(img.GetPixel(5, 60), Color.Green));
                }

                pic.Cls();
                // A 5-pixel pen centred on y = 20 is expected to reach y = 22, which a 1-pixel
                // line would not.
                ControlHelper.SetDrawWidth(pic, 5);
                pic.Line(0, 20, 100, 20, Color.Black);
                // The width goes back to 1 so the dot pattern is checked on a thin line.
                ControlHelper.SetDrawWidth(pic, 1);
                ControlHelper.SetDrawStyle(pic, Enums.DrawStyle.Dot);
                pic.Line(0, 40, 100, 40, Color.Black);
                using (var img = (Bitmap)pic.GetPaintedImage())
                {
                    Assert.True(Ui.IsDark(img.GetPixel(50, 22)));
                    // A dotted line must show both light and dark pixels within x 10 to 29; one of
                    // these checks alone would also pass for a blank or a solid line.
                    Assert.Contains(Enumerable.Range(10, 20), x => !Ui.IsDark(img.GetPixel(x, 40)));
                    Assert.Contains(Enumerable.Range(10, 20), x => Ui.IsDark(img.GetPixel(x, 40)));
                }
            }
        }

        [Fact]
        public void AutoRedrawOffPaintedImagesPrintAndPoint()
        {
            var pic = new PictureBox { Bounds = new Rectangle(20, 20, 100, 100), BackColor = Color.White };
            using (Ui.Show(pic))
            {
                pic.SetAutoRedraw(true);
                pic.Cls();
                using (var red = new Bitmap(100, 100))
                {
                    using (var g = Graphics.FromImage(red))
                        g.Clear(Color.Red);
                    // SetPaintedImage replaces the whole persistent image with the red bitmap, and
                    // PaintPicture then draws the 10 by 10 blue bitmap at the origin.
                    pic.SetPaintedImage(red);
                    using (var blue = new Bitmap(10, 10))
                    {
                        using (var g = Graphics.FromImage(blue))
                            g.Clear(Color.Blue);
                        ControlHelper.PaintPicture(pic, blue, 0, 0, 10, 10, null, null, null, null, 0);
                    }
                }
                using (var img = (Bitmap)pic.GetPaintedImage())
                {
                    Assert.True(Near(img.GetPixel(50, 50), Color.Red));
                    Assert.True(Near(img.GetPixel(5, 5), Color.Blue));
                }

                float y = pic.GetCurrentY();
                // Printing with no argument and printing an empty string must both move Y down, so
                // an empty print still acts as a line break.
                pic.PicturePrint();
                Assert.True(pic.GetCurrentY() > y);
                y = pic.GetCurrentY();
                pic.PicturePrint("");
                Assert.True(pic.GetCurrentY() > y);

                // With AutoRedraw off, drawing goes straight to the control; DoEvents lets the
                // control handle pending messages first.
                pic.SetAutoRedraw(false);
                Application.DoEvents();
                pic.Line(0, 70, 100, 70, Color.Lime);
                // Point reads a pixel back as an OLE colour, so it is compared with ToOle rather
                // than with a Color.
                Assert.Equal(ColorTranslator.ToOle(Color.Lime), ControlHelper.Point(pic, 50, 70));
                using (var red = new Bitmap(40, 40))
                {
                    using (var g = Graphics.FromImage(red))
                        g.Clear(Color.Red);
                    // The 40 by 40 bitmap drawn at (0, 0) covers (30, 30), which is then read back
                    // as red.
                    ControlHelper.PrinterPaintPicture(pic, red, 0, 0);
                }
                Assert.Equal(ColorTranslator.ToOle(Color.Red), ControlHelper.Point(pic, 30, 30));
            }
        }

        [Fact]
        public void ScaleMapsUserCoordinatesAndScaleXYConvertUnits()
        {
            var pic = new PictureBox { Bounds = new Rectangle(30, 30, 100, 100), BackColor = Color.White };
            using (Ui.Show(pic))
            {
                pic.SetAutoRedraw(true);
                // Scale(0, 0, 10, 10) maps 10 user units onto the 100-pixel box, so user y = 5
                // becomes pixel 50.
                pic.Scale(0.0, 0.0, 10.0, 10.0);
                pic.Line(0.0, 5.0, 10.0, 5.0, ColorTranslator.ToOle(Color.Red));
                using (var img = (Bitmap)pic.GetPaintedImage())
                    Assert.True(Near(img.GetPixel(50, 50), Color.Red));
                // A radius of 2 units is 20 pixels, so the outline passes through (70, 50); user y
                // = 8 becomes pixel row 80.
                pic.Circle(5, 5, 2, Color.Blue);
                pic.Line(0, 8, 10, 8, Color.Green);
                using (var img = (Bitmap)pic.GetPaintedImage())
                {
                    Assert.True(Near(img.GetPixel(70, 50), Color.Blue));
                    Assert.True(Near(img.GetPixel(50, 80), Color.Green));
                }
                // Scale with no arguments goes back to the default mapping before the scale mode
                // is changed.
                pic.Scale();

                // The twip checks assume 15 twips per pixel, the ratio at 96 dots per inch: 1200
                // twips becomes row 80 and 1500 twips becomes 100 pixels.
                pic.SetScaleMode(Enums.ScaleModeConstants.vbTwips);
                pic.Line(0, 1200, 1500, 1200, Color.Blue);
                using (var img = (Bitmap)pic.GetPaintedImage())
                    Assert.True(Near(img.GetPixel(50, 80), Color.Blue));
                pic.SetScaleMode(Enums.ScaleModeConstants.vbPixels);

                Assert.Equal(100f, pic.ScaleX(1500f, Enums.ScaleModeConstants.vbTwips, Enums.ScaleModeConstants.vbPixels));
                Assert.Equal(150f, pic.ScaleX(10f, Enums.ScaleModeConstants.vbPixels, Enums.ScaleModeConstants.vbTwips));
                Assert.Equal(150f, pic.ScaleY(10f, Enums.ScaleModeConstants.vbPixels, Enums.ScaleModeConstants.vbTwips));
            }
        }
    }

    public class ControlHelperTests
    {
        [Fact]
        public void ItemDataOnListAndComboBoxes()
        {
            var list = new ListBox();
            var combo = new System.Windows.Forms.ComboBox();
            using (Ui.Show(list, combo))
            {
                list.Items.AddRange(new object[] { "a", "b" });
                combo.Items.AddRange(new object[] { "x", "y" });
                list.SetItemData(1, 42);
                combo.SetItemData(0, "7");
                Assert.Equal(42, list.GetItemData(1));
                Assert.Equal(0, list.GetItemData(0));
                Assert.Equal("b", list.Items[1].ToString());
                Assert.Equal(7, combo.GetItemData(0));
                Assert.Equal("x", combo.Items[0].ToString());
            }
        }

        [Fact]
        public void FindControlControlArraysTooltipsLocksAndBounds()
        {
            var panel = new Panel { Name = "panel" };
            var label = new Label { Name = "_lblName_0", Text = "t" };
            var text = new TextBox { Name = "txtName" };
            panel.Controls.AddRange(new Control[] { label, text });
            using (var form = Ui.Show(panel))
            {
                Assert.Same(label, form.FindControl("_LBLNAME_0"));
                Assert.Null(form.FindControl("none"));

                var array = new SortedList<int, Label> { { 0, label } };
                // LoadCtl(3) adds index 3 as a copy of index 0 with the same parent and text, so
                // Ubound is 3 and Lbound stays 0.
                array.LoadCtl(3);
                Assert.Equal(3, array.Ubound());
                Assert.Equal(0, array.Lbound());
                Assert.Same(panel, array[3].Parent);
                Assert.Equal("t", array[3].Text);
                Assert.Equal(0, label.GetControlIndex());

                int clicks = 0;
                var cmd = new Button { Name = "_cmd_0" };
                cmd.Click += (s, e) => clicks++;
                panel.Controls.Add(cmd);
                var cmds = new SortedList<int, Button> { { 0, cmd } };
                // The new button must share index 0's Click handler, so clicking index 1 bumps the
                // counter once, and its index comes from its generated name.
                cmds.LoadCtl(1);
                Assert.Equal(1, cmds[1].GetControlIndex());
                cmds[1].PerformClick();
                Assert.Equal(1, clicks);
                text.Text = "abc";
                var boxes = new SortedList<int, TextBox> { { 0, text } };
                boxes.LoadCtl(1);
                Assert.Equal("abc", boxes[1].Text);
                var pic = new PictureBox { Name = "_pic_0", Size = new Size(20, 20) };
                panel.Controls.Add(pic);
                pic.SetAutoRedraw(true);
                var pics = new SortedList<int, PictureBox> { { 0, pic } };
                // The copy keeps AutoRedraw, so its line goes into a painted image; a 1-pixel red
                // line is compared exactly.
                pics.LoadCtl(1);
                pics[1].Line(0, 5, 20, 5, Color.Red);
                using (var img = (Bitmap)pics[1].GetPaintedImage())
                    Assert.Equal(Color.Red.ToArgb(), img.GetPixel(10, 5).ToArgb());

                ControlHelper.SetToolTipText(text, "help");
                Assert.Equal("help", ControlHelper.GetToolTipText(text));
                // One form has a designer-style container holding a ToolTip and the other has
                // none, so both ways of finding or making a ToolTip are used.
                var designed = new DesignedForm();
                var bare = new BareForm();
                designed.Controls.Add(new Button());
                bare.Controls.Add(new Button());
                ControlHelper.SetToolTipText(designed.Controls[0], "hello");
                // On the designed form the text must land in its existing ToolTip.
                Assert.Equal("hello", designed.Tip.GetToolTip(designed.Controls[0]));
                Assert.Equal("hello", ControlHelper.GetToolTipText(designed.Controls[0]));
                // Setting twice on the bare form must keep only the last text.
                ControlHelper.SetToolTipText(bare.Controls[0], "one");
                ControlHelper.SetToolTipText(bare.Controls[0], "two");
                Assert.Equal("two", ControlHelper.GetToolTipText(bare.Controls[0]));

                // Locked is expected to map onto ReadOnly.
                text.SetLocked(true);
                Assert.True(text.GetLocked());
                Assert.True(text.ReadOnly);

                text.Bounds = new Rectangle(1, 2, 30, 40);
                // ChangeBounds adds offsets: (1, 2, 30, 40) plus (5, 0, 10, 0) gives left 6 and
                // width 40; height is taken from the control because a single-line TextBox sizes
                // its own height.
                text.ChangeBounds(5, 0, 10, 0);
                Assert.Equal(new Rectangle(6, 2, 40, text.Height), text.Bounds);
            }
        }

        /// <summary>
        /// The private components field mirrors the one the Windows Forms designer generates, and
        /// the public ToolTip lets the test check which ToolTip got the text.
        /// </summary>
        private class DesignedForm : Form
        {
            private System.ComponentModel.IContainer components = new System.ComponentModel.Container();
            public readonly ToolTip Tip;
            public DesignedForm() { Tip = new ToolTip(components); }
        }

        /// <summary>
        /// The same field left null, so the helper must manage without a container.
        /// </summary>
        private class BareForm : Form
        {
            private System.ComponentModel.IContainer components = null;
        }

        [Fact]
        public void MsgBoxIsAnsweredAndInputBoxGivesTextOrEmpty()
        {
            Answer.When<Form>(f => Answer.Click(f, "Yes"));
            // MsgBox is expected to return the button the dialog's thread clicked.
            Assert.Equal(DialogResult.Yes, ControlHelper.MsgBox("Go on?", CoreEnums.MsgBoxStyle.YesNo | CoreEnums.MsgBoxStyle.Question, "Title"));
            string title = null;
            Answer.When<Form>(f => { title = f.Text; Answer.Click(f, "OK"); });
            ControlHelper.MsgBox("Done", CoreEnums.MsgBoxStyle.OkOnly, (object)null);
            // With a null title, the caption is expected to be dorvaVo.Tests.
            Assert.Equal("dorvaVo.Tests", title);

            Answer.When<InputBox>(f => { f.Controls.OfType<TextBox>().First().Text = "typed"; Answer.Click(f, "OK"); });
            Assert.Equal("typed", ControlHelper.InputBox("Name?", "Ask", "default"));

            // Cancel must give an empty string, not the default.
            Answer.When<InputBox>(f => Answer.Click(f, "Cancel"));
            Assert.Equal("", ControlHelper.InputBox("Name?", "Ask", "default"));

            string shownTitle = null;
            // With a host set and an empty title, the caption comes from the host, and OK without
            // typing returns the default text.
            HostServices.VBHost = new Host();
            try
            {
                Assert.IsType<Host>(HostServices.VBHost);
                Answer.When<InputBox>(f => { shownTitle = f.Text; Answer.Click(f, "OK"); });
                Assert.Equal("default", ControlHelper.InputBox("Name?", "", "default"));
                Assert.Equal("host title", shownTitle);
            }
            finally
            {
                // VBHost is static, so it is reset even when an assertion fails, or it would carry
                // over into other tests.
                HostServices.VBHost = null;
            }
        }

        /// <summary>
        /// A host with no parent window and a fixed title that the test can recognise.
        /// </summary>
        private class Host : IVbHost
        {
            public IWin32Window GetParentWindow() { return null; }
            public string GetWindowTitle() { return "host title"; }
        }

        [Fact]
        public void PopupMenuShowsTheItemsAndGivesThemBack()
        {
            var button = new Button();
            var menu = new ToolStripMenuItem("File");
            var open = new ToolStripMenuItem("Open");
            menu.DropDownItems.AddRange(new ToolStripItem[] { open, new ToolStripMenuItem("Close") });
            using (Ui.Show(button))
            {
                menu.PopupMenu(button, 5, 5);
                var popup = (ContextMenuStrip)open.Owner;
                Assert.True(popup.Visible);
                Assert.Equal(2, popup.Items.Count);
                popup.Close();
                Assert.Equal(2, menu.DropDownItems.Count);
            }
        }
    }

    /// <summary>
    /// Public so AddForm can create it from its full type name.
    /// </summary>
    public class SecondForm : Form
    {
    }

    public class FormTrackingTests
    {
        [Fact]
        public void AddNewFormListsShownFormsUntilTheyClose()
        {
            var plain = new Form();
            ControlHelper.AddNewForm(plain);
            Assert.Contains(plain, ControlHelper.Forms);

            var own = new dorvaVo.GUI.Forms.Form();
            ControlHelper.AddNewForm(own);
            Assert.DoesNotContain(own, ControlHelper.Forms);
            own.Show();
            Application.DoEvents();
            Assert.Contains(own, ControlHelper.Forms);

            var tracked = new dorvaVo.GUI.Forms.Form();
            ApplicationFormState.AddNewForm(tracked);
            tracked.Show();
            Application.DoEvents();
            Assert.Contains(tracked, ApplicationFormState.Forms);
            Assert.Contains(tracked, ControlHelper.Forms);
            Assert.Contains(plain, ApplicationFormState.Forms);
            // AddForm creates a form from a type name string and returns it.
            Assert.IsType<SecondForm>(ControlHelper.AddForm("dorvaVo.Tests.SecondForm"));
            Assert.IsType<SecondForm>(ApplicationFormState.AddForm("dorvaVo.Tests.SecondForm"));

            plain.Show();
            plain.Close();
            own.Close();
            tracked.Close();
            Application.DoEvents();
            Assert.DoesNotContain(plain, ControlHelper.Forms);
            Assert.DoesNotContain(own, ControlHelper.Forms);
            Assert.DoesNotContain(tracked, ApplicationFormState.Forms);
        }

        [Fact]
        public void CloseFormHidesModalAndClosesModeless()
        {
            var modal = new Form();
            Answer.When<Form>(f => ControlHelper.CloseForm(f));
            modal.ShowDialog();
            Assert.False(modal.Visible);
            Assert.False(modal.IsDisposed);

            var modeless = new dorvaVo.GUI.Forms.Form();
            bool closed = false;
            modeless.FormClosed += (s, e) => closed = true;
            modeless.Show();
            ApplicationFormState.CloseForm(modeless);
            Assert.True(closed);
        }

        [Fact]
        public void ControlArrayIndexAndCloseReason()
        {
            // The index is the number after the last underscore in the name; a name without one
            // gives -1.
            Assert.Equal(3, ApplicationFormState.GetControlArrayIndex(new TextBox { Name = "txt_3" }));
            Assert.Equal(3, new TextBox { Name = "txt_3" }.GetControlArrayIndex());
            Assert.Equal(-1, ApplicationFormState.GetControlArrayIndex(new TextBox { Name = "txt" }));

            // A Close call from code must not be reported as the user clicking X.
            var form = new dorvaVo.GUI.Forms.Form();
            Enums.CloseReason reason = Enums.CloseReason.None;
            form.FormClosing += (s, e) => reason = e.GetReason(s);
            form.Show();
            form.Close();
            Assert.False(form.UserClosing);
            Assert.NotEqual(Enums.CloseReason.UserClickedX, reason);

            var clicked = new dorvaVo.GUI.Forms.Form();
            clicked.FormClosing += (s, e) => reason = e.GetReason(s);
            clicked.Show();
            // The X button: the window's close command (WM_SYSCOMMAND SC_CLOSE), then WM_CLOSE.
            var wndProc = typeof(Control).GetMethod("WndProc", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            // WndProc is protected, so it is called through reflection, with the two messages in
            // the order Windows sends them.
            wndProc.Invoke(clicked, new object[] { Message.Create(clicked.Handle, 0x0112, (IntPtr)0xF060, IntPtr.Zero) });
            wndProc.Invoke(clicked, new object[] { Message.Create(clicked.Handle, 0x0010, IntPtr.Zero, IntPtr.Zero) });
            Assert.Equal(Enums.CloseReason.UserClickedX, reason);
        }
    }

    public class ResizerTests
    {
        [Fact]
        public void GrowingTheFormScalesChildrenAndBeforeResizeCanKeepTheSize()
        {
            var button = new Button { Bounds = new Rectangle(10, 10, 60, 20), Font = new Font(FontFamily.GenericSansSerif, 8f) };
            var kept = new Button { Bounds = new Rectangle(10, 50, 60, 20) };
            using (var form = new dorvaVo.GUI.Forms.Form())
            {
                form.Controls.AddRange(new Control[] { button, kept });
                form.Show();
                var resizer = new Resizer(form);
                // ApplyNewSize set to false keeps kept's width at 60, while its position still
                // scales, so top 50 becomes 100.
                resizer.BeforeResize += (s, e) => { if (e.Control == kept) e.ResizeOptions.ApplyNewSize = false; };
                form.Size = new Size(form.Width * 2, form.Height * 2);
                Application.DoEvents();

                Assert.Equal(120, button.Width);
                Assert.Equal(20, button.Left);
                Assert.True(button.Font.Size > 15f);
                Assert.Equal(60, kept.Width);
                Assert.Equal(100, kept.Top);

                // A manual move must stick, and scaling then works from it: halving the form takes
                // left 40 to 20, not back to the original 10.
                button.Left = 40;
                Assert.Equal(40, button.Left);
                form.Size = new Size(form.Width / 2, form.Height / 2);
                Application.DoEvents();
                Assert.Equal(20, button.Left);
            }
        }
    }
}
