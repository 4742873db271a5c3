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
            string folder = Path.Combine(Path.GetTempPath(), "dorvaVo-dialog-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            return folder;
        }

        private static void Choose(Form fileDialog, string file, string button)
        {
            fileDialog.Controls.OfType<System.Windows.Forms.ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = file;
            Answer.Click(fileDialog, button);
        }

        [Fact]
        public void ShowOpenGivesTheChosenFileAndACancelKeepsIt()
        {
            string folder = Folder();
            string file = Path.Combine(folder, "open.txt");
            File.WriteAllText(file, "x");
            try
            {
                var dialog = new CommonDialog { InitialDirectory = folder };
                Answer.When<Form>(f => Choose(f, file, "Open"));
                dialog.ShowOpen();
                Assert.Equal(file, dialog.FileName);
                Assert.Equal(new[] { file }, dialog.FileNames);

                Answer.When<Form>(f => Answer.Click(f, "Cancel"));
                dialog.ShowOpen();
                Assert.Equal(file, dialog.FileName);

                dialog.CancelError = true;
                Answer.When<Form>(f => Answer.Click(f, "Cancel"));
                Assert.Throws<Exception>(new Action(dialog.ShowOpen));
            }
            finally
            {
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

            Answer.When<Form>(f => Answer.Click(f, "Cancel"));
            dialog.ShowSave();
            Assert.Equal("", dialog.FileName);
            Directory.Delete(folder, true);
        }

        [Fact]
        public void ShowColorAndShowFontGiveTheDialogsChoice()
        {
            var dialog = new CommonDialog { Color = Color.FromArgb(10, 20, 30) };
            Answer.When<Form>(f => Answer.Click(f, "OK"));
            dialog.ShowColor();
            Assert.Equal(Color.FromArgb(10, 20, 30).ToArgb(), dialog.Color.ToArgb());
            Answer.When<Form>(f => Answer.Click(f, "Cancel"));
            dialog.ShowColor();
            Assert.Equal(Color.Empty, dialog.Color);

            dialog.FontName = FontFamily.GenericSerif.Name;
            dialog.FontSize = 14;
            dialog.FontBold = true;
            dialog.FontUnderLine = true;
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
            var dialog = new CommonDialog();
            Answer.When<Form>(f => Answer.Click(f, "Cancel"));
            dialog.ShowPrinter();
            dialog.CancelError = true;
            Answer.When<Form>(f => Answer.Click(f, "Cancel"));
            Assert.Throws<Exception>(new Action(dialog.ShowPrinter));
        }
    }
}
