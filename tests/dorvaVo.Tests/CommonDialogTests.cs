/*
 * Tests for the VB6-style CommonDialog. Each test registers the user's answer with Answer.When
 * before it calls ShowOpen, ShowSave, ShowColor, ShowFont or ShowPrinter. That answer fills in the
 * open form and presses a button, so the Show call can return. The test then reads the dialog's
 * properties back. Several steps reuse one CommonDialog, so what a Cancel keeps or clears can be
 * checked against the result of the step before.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonDialog = dorvaVo.MSComDlg.CommonDialog;
using Xunit;

namespace dorvaVo.Tests
{
    /// <summary>
    /// Each dialog is answered from the test, by a timer that finds it open and presses a button.
    /// </summary>
    public class CommonDialogTests
    {
        /// <summary>
        /// A folder of the test's own, so the file dialogs list nothing else.
        /// </summary>
        private static string Folder()
        {
            // The "N" format gives 32 hex digits with no hyphens, so each call makes a new folder
            // that is empty apart from what the test writes into it.
            string folder = Path.Combine(Path.GetTempPath(), "dorvaVo-dialog-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static void Choose(Form fileDialog, string file, string button)
        {
            // The editable (DropDown) combo box is the file-name field; the filter list is the
            // DropDownList one used in the first test. Typing the name and then clicking the
            // button stands for the user's choice.
            fileDialog.Controls.OfType<System.Windows.Forms.ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            Answer.Click(fileDialog, button);
        }

        [Fact]
        public void ShowOpenGivesTheChosenFileAndACancelKeepsIt()
        {
            string folder = Folder();
            string file = Path.Combine(folder, "open.txt");
            string second = Path.Combine(folder, "more.txt");
            File.WriteAllText(file, "x");
            File.WriteAllText(second, "y");
            try
            {
                // FilterIndex is 1-based here, so 1 starts on "Logs". The answer below sets
                // SelectedIndex 1 in the 0-based filter list, which is "Text", and FilterIndex
                // reads back as 2.
                var dialog = new CommonDialog { InitialDirectory = folder, Filter = "Logs|*.log|Text|*.txt", FilterIndex = 1 };
                // FontName already holds a name before any font dialog has run.
                Assert.NotEmpty(dialog.FontName);
                Answer.When<Form>(f =>
                {
                    f.Controls.OfType<System.Windows.Forms.ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDownList).SelectedIndex = 1;
                    Choose(f, file, "Open");
                });
                dialog.ShowOpen();
                Assert.Equal(file, dialog.FileName);
                Assert.Equal(new[] { file }, dialog.FileNames);
                Assert.Equal("open.txt", dialog.FileTitle);
                Assert.Equal(2, dialog.FilterIndex);

                dialog.Flags = (int)dorvaVo.GUI.Enums.FileOpenConstants.cdlOFNAllowMultiselect;
                // With multiselect, the two quoted names are relative to InitialDirectory, and
                // FileNames gives them as full paths. Their order is not fixed, so
                // OrderByDescending on the bool "ends with open.txt" puts true first: open.txt,
                // then more.txt.
                Answer.When<Form>(f => Choose(f, "\"open.txt\" \"more.txt\"", "Open"));
                dialog.ShowOpen();
                Assert.Equal(new[] { file, second }, dialog.FileNames.OrderByDescending(n => n.EndsWith("open.txt")));

                // A Cancel without CancelError returns normally and leaves FileName as it was,
                // unlike ShowSave, whose Cancel clears it.
                Answer.When<Form>(f => Answer.Click(f, "Cancel"));
                dialog.ShowOpen();
                Assert.Equal(file, dialog.FileName);

                dialog.CancelError = true;
                Answer.When<Form>(f => Answer.Click(f, "Cancel"));
                // ThrowsAny accepts any exception type. The error number is read from the
                // exception and must be cdlCancel.
                Assert.Equal((int)dorvaVo.GUI.Enums.ErrorConstants.cdlCancel, dorvaVo.Core.ExceptionUtils.Number(Assert.ThrowsAny<Exception>(new Action(dialog.ShowOpen))));
            }
            finally
            {
                // The folder is removed in finally, so it goes even when an assertion fails. The
                // save test deletes its folder only on success.
                Directory.Delete(folder, true);
            }
        }

        [Fact]
        public void ShowSaveGivesTheChosenNameAndACancelClearsIt()
        {
            string folder = Folder();
            string file = Path.Combine(folder, "save.txt");
            var dialog = new CommonDialog { InitialDirectory = folder };
            Answer.When<Form>(f => Choose(f, file, "Save"));
            dialog.ShowSave();
            Assert.Equal(file, dialog.FileName);
            Assert.Equal("save.txt", dialog.FileTitle);

            Answer.When<Form>(f => Answer.Click(f, "Cancel"));
            dialog.ShowSave();
            // The earlier chosen name does not survive a Cancel in ShowSave: FileName becomes
            // empty.
            Assert.Equal("", dialog.FileName);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ShowColorAndShowFontGiveTheDialogsChoice()
        {
            var dialog = new CommonDialog { Color = Color.FromArgb(10, 20, 30) };
            Answer.When<Form>(f => Answer.Click(f, "OK"));
            dialog.ShowColor();
            // ToArgb compares only the colour value. Color equality also compares the name and the
            // known-colour state, which a colour rebuilt by the dialog need not share.
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), dialog.Color.ToArgb());
            Answer.When<Form>(f => Answer.Click(f, "Cancel"));
            dialog.ShowColor();
            // A Cancel gives Color.Empty rather than keeping 10,20,30.
            Assert.Equal(Color.Empty, dialog.Color);

            dialog.FontName = FontFamily.GenericSerif.Name;
            dialog.FontBold = true;
            dialog.FontSize = 14;
            dialog.FontUnderLine = true;
            // The font settings made above go into the dialog and come back unchanged through OK.
            // Italic, never set, stays false.
            Answer.When<Form>(f => Answer.Click(f, "OK"));
            dialog.ShowFont();
            Assert.Equal(FontFamily.GenericSerif.Name, dialog.FontName);
            Assert.Equal(14f, dialog.FontSize);
            Assert.True(dialog.FontBold);
            Assert.True(dialog.FontUnderLine);
            Assert.False(dialog.FontItalic);
        }

        [Fact]
        public void ShowPrinterIsAnsweredAndItsCancelThrowsWithCancelError()
        {
            var dialog = new CommonDialog { Orientation = dorvaVo.GUI.Enums.PrinterOrientationConstants.cdlLandscape };
            // The private field printDiag is read by reflection so that the answer can change the
            // page settings as a user would. If the field is renamed, GetField returns null and
            // this line throws.
            var printDialog = (PrintDialog)typeof(CommonDialog).GetField("printDiag", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(dialog);
            bool landscape = false;
            Answer.When<Form>(f =>
            {
                // the user turns the page upright in the dialog
                landscape = printDialog.Document.DefaultPageSettings.Landscape;
                printDialog.Document.DefaultPageSettings.Landscape = false;
                Answer.Click(f, "OK");
            });
            dialog.ShowPrinter();
            Assert.True(landscape);
            Assert.Equal(dorvaVo.GUI.Enums.PrinterOrientationConstants.cdlPortrait, dialog.Orientation);

            Answer.When<Form>(f => Answer.Click(f, "Cancel"));
            // Without CancelError, a Cancel returns normally.
            dialog.ShowPrinter();
            dialog.CancelError = true;
            Answer.When<Form>(f => Answer.Click(f, "Cancel"));
            // Assert.Throws needs exactly System.Exception, unlike the ThrowsAny check in the open
            // test.
            Assert.Throws<Exception>(new Action(dialog.ShowPrinter));
        }
    }
}
