/*
 * Wraps one instance each of the WinForms open, save, font, color and print dialogs in a Control
 * and exposes settable properties over them. Setters push each value into the matching dialogs and
 * keep a copy in a backing field. ShowOpen, ShowSave, ShowColor, ShowFont and ShowPrinter run
 * their dialog through ShowDialogOk, and on OK they copy the dialog's results back into those
 * fields, so getters report the last accepted choice. ShowHelp instead calls Help.ShowHelp
 * directly, based on HelpCommand.
 */
using dorvaVo.GUI;
using static dorvaVo.GUI.Enums;
using System;
using System.Drawing;
using System.IO;
using System.Drawing.Printing;
using System.Windows.Forms;

namespace dorvaVo.MSComDlg
{
    public class CommonDialog : Control
    {
        private OpenFileDialog openDiag = new OpenFileDialog();
        private SaveFileDialog saveDiag = new SaveFileDialog();
        private FontDialog fontDiag = new FontDialog();
        private ColorDialog colorDiag = new ColorDialog();
        /// <summary>
        /// The print dialog gets a PrintDocument when it is created, so ShowPrinter can write and
        /// read that document's DefaultPageSettings.
        /// </summary>
        private PrintDialog printDiag = new PrintDialog { Document = new PrintDocument() };

        private Color _color;
        private int _flags;
        private Font _font;
        private bool _cancelError;
        private string _helpFile;
        private short _helpCommand;
        private string _helpKey;
        /// <summary>
        /// Set only by an accepted ShowOpen, so it is null until then.
        /// </summary>
        private string[] _fileNames;

        private string _fileName = "";
        private string _filter = "";
        private string _defaultExt = "";
        private int _filterIndex = 0;
        private string _fileTitle = "";
        private string _dialogTitle = "";
        /// <summary>
        /// Assigned only when ShowPrinter's dialog returns OK.
        /// </summary>
        private PrinterSettings _printerSettings;

        public CommonDialog()
        {
            // Seeds _font so the Font* getters and setters have a font to work from before any
            // setter or ShowFont runs.
            _font = fontDiag.Font;
        }

        /// <summary>
        /// Writes the same name to both the open and save dialogs, so either Show method starts
        /// from it.
        /// </summary>
        public string FileName { get => _fileName;
            set
            {
                openDiag.FileName = value;
                saveDiag.FileName = value;
                _fileName = value;
            }
        }
        public string[] FileNames => _fileNames;
        public string Filter
        {
            get => _filter;
            set
            {
                openDiag.Filter = value;
                saveDiag.Filter = value;
                _filter = value;
            }
        }
        public string DefaultExt
        {
            get => _defaultExt;
            set
            {
                openDiag.DefaultExt = value;
                saveDiag.DefaultExt = value;
                _defaultExt = value;
            }
        }
        public short FilterIndex
        {
            // Kept as an int and returned cast to short. ShowOpen and ShowSave overwrite it with
            // the index the user picked.
            get => (short)_filterIndex; set
            {
                openDiag.FilterIndex = value;
                saveDiag.FilterIndex = value;
                _filterIndex = value;
            }
        }
        public string DialogTitle
        {
            get => _dialogTitle; set
            {
                openDiag.Title = value;
                saveDiag.Title = value;
                _dialogTitle = value;
            }
        }
        /// <summary>
        /// ShowOpen and ShowSave recompute the title from the chosen path, replacing anything set
        /// here.
        /// </summary>
        public string FileTitle
        {
            get => _fileTitle; set
            {
                openDiag.FileName = value;
                saveDiag.FileName = value;
                _fileTitle = value;
            }
        }
        /// <summary>
        /// ShowColor overwrites this with the picked color, or with Color.Empty on a cancel.
        /// </summary>
        public Color Color { get => _color; set { colorDiag.Color = value; _color = value; } }
        /// <summary>
        /// cdlOFNAllowMultiselect lets the open dialog choose several files.
        /// </summary>
        public int Flags
        {
            get => _flags; set
            {
                _flags = value;
                // Only the multiselect bit matters here, and any other bits in value leave
                // Multiselect true as long as that bit is set. The save dialog is not affected.
                openDiag.Multiselect = (value & (int)FileOpenConstants.cdlOFNAllowMultiselect) != 0;
            }
        }
        public string FontName
        {
            // _font starts as the font dialog's own font.
            get => _font.Name; set
            {
                // The dialog gets a new font built from the current _font with one attribute
                // changed, so successive setters (name, then bold, then size) accumulate on the
                // same font.
                _font = FontHelper.SetName(_font, value);
                fontDiag.Font = _font;
            }
        }
        public bool FontBold
        {
            get => _font.Bold; set
            {
                _font = FontHelper.SetBold(_font, value);
                fontDiag.Font = _font;
            }
        }
        public bool FontItalic
        {
            get => _font.Italic; set
            {
                _font = FontHelper.SetItalic(_font, value);
                fontDiag.Font = _font;
            }
        }
        public bool FontStrikeThru
        {
            get => _font.Strikeout; set
            {
                _font = FontHelper.SetStrikeout(_font, value);
                fontDiag.Font = _font;
            }
        }
        public bool FontUnderLine
        {
            get => _font.Underline; set
            {
                _font = FontHelper.SetUnderline(_font, value);
                fontDiag.Font = _font;
            }
        }
        public float FontSize
        {
            get => _font.Size; set
            {
                _font = FontHelper.SetSize(_font, value);
                fontDiag.Font = _font;
            }
        }
        public bool CancelError { get => _cancelError; set => _cancelError = value; }
        public string InitialDirectory
        {
            // The getter reads the save dialog's value, and the setter gives both dialogs the same
            // directory.
            get => saveDiag.InitialDirectory; set
            {
                saveDiag.InitialDirectory = value;
                openDiag.InitialDirectory = value;
            }
        }
        public string HelpFile { get => _helpFile; set => _helpFile = value; }
        public short HelpCommand { get => _helpCommand; set => _helpCommand = value; }
        public string HelpKey { get => _helpKey; set => _helpKey = value; }
        public int HelpContext { get; set; }
        /// <summary>
        /// ShowPrinter sends this to the print dialog as Landscape and updates it from the dialog
        /// after OK.
        /// </summary>
        public PrinterOrientationConstants Orientation { get; set; }

        /// <summary>
        /// Every Show* method goes through here. A result other than OK counts as a cancel, and it
        /// raises error cdlCancel (32755) only when CancelError is set; otherwise the caller gets
        /// false.
        /// </summary>
        private bool ShowDialogOk(System.Windows.Forms.CommonDialog dialog)
        {
            // Any result other than OK, such as Cancel, falls through to the cancel handling.
            if (dialog.ShowDialog() == DialogResult.OK) { return true; }
            else if(_cancelError)
            {
                // Raise throws, so the return false below is reached only when CancelError is
                // false.
                Microsoft.VisualBasic.Information.Err().Raise((int)ErrorConstants.cdlCancel, "CommonDialog", "Cancel was selected.");
            }
            return false;
        }
        public void ShowOpen()
        {
            // On a cancel without CancelError, every field keeps its previous value.
            if (ShowDialogOk(openDiag))
            {
                _fileName = openDiag.FileName;
                // Holds every selected path. With a single selection, it holds just that file's
                // path.
                _fileNames = openDiag.FileNames;
                // For example, a chosen path of C:\data\a.txt gives the title a.txt.
                _fileTitle = Path.GetFileName(_fileName);
                _filterIndex = openDiag.FilterIndex;
            }
        }
        public void ShowSave()
        {
            // Unlike ShowOpen, a cancel without CancelError clears _fileName. _fileTitle and
            // _filterIndex keep their old values.
            if (ShowDialogOk(saveDiag))
            {
                _fileName = saveDiag.FileName;
                _fileTitle = Path.GetFileName(_fileName);
                _filterIndex = saveDiag.FilterIndex;
            }
            else { _fileName = ""; }
        }
        public void ShowColor()
        {
            // A cancel without CancelError resets _color to Color.Empty instead of keeping the
            // earlier color.
            if (ShowDialogOk(colorDiag))
            {
                _color = colorDiag.Color;
            }
            else { _color = Color.Empty; }
        }
        public void ShowFont()
        {
            // After a cancel, _font keeps its old value. After OK, it takes the dialog's font.
            if (ShowDialogOk(fontDiag))
            {
                _font = fontDiag.Font;
            }
        }
        /// <summary>
        /// Opens the help file, with the active form as parent, at the HelpKey keyword for
        /// cdlHelpKey and at the HelpContext topic for cdlHelpContext.
        /// </summary>
        public void ShowHelp()
        {
            // The topic ID is passed as the string form of HelpContext. A HelpCommand that matches
            // neither constant opens the help file at its default page.
            if (_helpCommand == (short)HelpConstants.cdlHelpKey)
                Help.ShowHelp(Form.ActiveForm, _helpFile, _helpKey);
            else if (_helpCommand == (short)HelpConstants.cdlHelpContext)
                Help.ShowHelp(Form.ActiveForm, _helpFile, HelpNavigator.TopicId, HelpContext.ToString());
            else
                Help.ShowHelp(Form.ActiveForm, _helpFile);
        }
        public void ShowPrinter()
        {
            // The orientation goes to the dialog in its document's page settings and is read back.
            printDiag.Document.DefaultPageSettings.Landscape = Orientation == PrinterOrientationConstants.cdlLandscape;
            // Landscape is true only for cdlLandscape. Any other Orientation value is sent as
            // portrait.
            if (ShowDialogOk(printDiag))
            {
                _printerSettings = printDiag.PrinterSettings;
                // Reading the page settings back picks up an orientation change made in the
                // dialog. After a cancel, Orientation stays as it was.
                Orientation = printDiag.Document.DefaultPageSettings.Landscape ? PrinterOrientationConstants.cdlLandscape : PrinterOrientationConstants.cdlPortrait;
            }
        }
    }
}
