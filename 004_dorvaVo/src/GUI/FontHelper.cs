using System.Drawing;
using System.Drawing.Text;

namespace dorvaVo.GUI {
    /// <summary>
    /// Expands the Font utility libraries
    /// </summary>
    public static class FontHelper {
        /// <summary>
        /// Sets the Font's FontStyle to Bold to the boolean value stated
        /// </summary>
        /// <history>
        /// 99-10-23 Created
        /// </history>
        public static Font SetBold(this Font CurrentFont, bool Bold) {
            // Returns the same Font instance when the bold bit already matches, so callers must
            // not dispose the input if they keep the result.
            return SetStyle(CurrentFont, FontStyle.Bold, Bold);
        }

        /// <summary>
        /// Sets the Font's FontStyle to Italic to the boolean value stated
        /// </summary>
        /// <history>
        /// 99-10-23 Created
        /// </history>
        public static Font SetItalic(this Font CurrentFont, bool Italic) {
            return SetStyle(CurrentFont, FontStyle.Italic, Italic);
        }

        /// <summary>
        /// Keeps the size and style of the current font and replaces only the family name; a null
        /// font starts from the default font.
        /// </summary>
        public static Font SetName(this Font CurrentFont, string Name) {
            if (CurrentFont == null) CurrentFont = defaultFont();
            // The clone is only read for its size and style; the returned font is always a new
            // object built from the name.
            using (Font F = (Font)CurrentFont.Clone())
                return new Font(Name, F.Size, F.Style);
        }

        /// <summary>
        /// Sets the Font's FontStyle to Regular to the boolean value stated
        /// </summary>
        /// <history>
        /// 99-10-23 Created
        /// </history>
        public static Font SetRegular(this Font CurrentFont, bool Regular) {
            // True clears every style bit; false leaves the font as it is.
            if (CurrentFont == null) CurrentFont = defaultFont();
            return Regular && CurrentFont.Style != FontStyle.Regular ? new Font(CurrentFont, FontStyle.Regular) : CurrentFont;
        }

        /// <summary>
        /// A size of zero or less keeps the current size; the family and style carry over.
        /// </summary>
        public static Font SetSize(this Font CurrentFont, float Size) {
            if (CurrentFont == null) CurrentFont = defaultFont();
            if (Size <= 0.0f) Size = CurrentFont.Size;
            using (Font F = (Font)CurrentFont.Clone())
                return new Font(F.FontFamily, Size, F.Style);
        }


        /// <summary>
        /// Sets the Font's FontStyle to Strikeout to the boolean value stated
        /// </summary>
        /// <history>
        /// 99-10-23 Created
        /// </history>
        public static Font SetStrikeout(this Font CurrentFont, bool Strikeout) {
            return SetStyle(CurrentFont, FontStyle.Strikeout, Strikeout);
        }

        /// <summary>
        /// Sets the Font's FontStyle to Strikethru to the boolean value stated
        /// </summary>
        /// <history>
        /// 99-10-23 Created
        /// </history>
        public static Font SetStrikethru(this Font CurrentFont, bool Strikeout) {
            // Same bit as SetStrikeout; both names set FontStyle.Strikeout.
            return SetStyle(CurrentFont, FontStyle.Strikeout, Strikeout);
        }

        /// <summary>
        /// Sets the Font's FontStyle to Underline to the boolean value stated
        /// </summary>
        /// <history>
        /// 99-10-23 Created
        /// </history>
        public static Font SetUnderline(this Font CurrentFont, bool Underline) {
            return SetStyle(CurrentFont, FontStyle.Underline, Underline);
        }

        #region Private Methods

        /// <summary>
        /// Flips one style bit and leaves the others as they are, for example Bold|Italic with
        /// Italic set to false gives Bold; a null font starts from the default.
        /// </summary>
        private static Font SetStyle(this Font CurrentFont, FontStyle StyleBit, bool NewValue) {
            if (CurrentFont == null)
                CurrentFont = defaultFont();
            bool CurrValue = (CurrentFont.Style & StyleBit) != 0;
            // No change is needed, so the caller gets back the very instance it passed in rather
            // than a copy.
            if (CurrValue == NewValue) {
                return CurrentFont;
            }
            // Clears the bit first, so setting true on a font that lacks it and setting false on a
            // font that has it share one path.
            FontStyle NewStyle = CurrentFont.Style & ~StyleBit;
            if (NewValue) {
                NewStyle |= StyleBit;
            }
            return new Font(CurrentFont, NewStyle);
        }

        /// <summary>
        /// A new Font is made on every call, so each null input yields its own instance for the
        /// caller to dispose.
        /// </summary>
        private static Font defaultFont() {
            return new Font("Microsoft Sans Serif", 9f);
        }

        #endregion
        /// <summary>
        /// The installed font list is built lazily once and shared through the application state;
        /// an index outside the family count throws.
        /// </summary>
        public static string GetFonts(int index) {
            if (Forms.Support.ApplicationFormState.installedFonts == null) Forms.Support.ApplicationFormState.installedFonts = new InstalledFontCollection();
            return Forms.Support.ApplicationFormState.installedFonts.Families[index].Name;
        }

        /// <summary>
        /// Builds the shared installed font list if needed, so reading the count first and then
        /// calling GetFonts queries the same collection.
        /// </summary>
        public static int FontCount {
            get {
                if (Forms.Support.ApplicationFormState.installedFonts == null) Forms.Support.ApplicationFormState.installedFonts = new InstalledFontCollection();
                return Forms.Support.ApplicationFormState.installedFonts.Families.Length;
            }
        }
        /// <summary>
        /// Always returns 0 after reporting through the not implemented handler.
        /// </summary>
        public static int GetFontWeight(Font font) {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.FontHelper.GetFontWeight");
            return 0;
        }
        /// <summary>
        /// Always returns null after reporting through the not implemented handler, so callers get
        /// no font back.
        /// </summary>
        public static Font SetWeight(Font CurrentFont, int Weight) {
            Core.ErrorHandling.NotImplementedHandler("RTL_TODO: dorvaVo.GUI.FontHelper.SetWeight");
            return null;

        }

    }
}
