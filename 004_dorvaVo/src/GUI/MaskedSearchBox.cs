using System;
using System.Linq;
using System.Windows.Forms;


namespace dorvaVo.GUI {
    /// <summary>
    /// Masked for searching for capital letters only.
    /// </summary>
    /// <remarks>2004-12-17</remarks>
    public class MaskedSearchBox : MaskedTextBox {
        /// <summary>
        /// Internal mask structure
        /// </summary>
        private string _actualMask = "";

        /// <summary>
        /// valid text characters
        /// </summary>
        private string _validChars = "";


        /// <summary>
        /// key filter
        /// </summary>
        /// <param name="e"></param>
        protected override void OnKeyPress(KeyPressEventArgs e) {
            // ensure key in valid range
            if (!string.IsNullOrEmpty(ValidChars) && !ValidChars.Contains(e.KeyChar)) {
                // kill the key
                e.KeyChar = '\0';
                // Setting the key to zero and marking it handled stops the base mask from taking
                // the character.
                e.Handled = true;
            }

            // inherit
            base.OnKeyPress(e);
        }

        /// <summary>
        /// An empty set of valid characters turns the filter off and leaves the mask as given.
        /// </summary>
        public string ValidChars {
            get {
                return _validChars;
            }
            set {

                // set valid
                _validChars = value;

                // for control
                base.Mask = GetNewMask();
            }
        }

        /// <summary>
        /// Reads back the mask as it was set, not the converted mask held by the base control.
        /// </summary>
        public new string Mask {
            get {
                // return realized mask
                return _actualMask;
            }
            set {
                // set the actual mask
                _actualMask = value;

                // orient mask
                base.Mask = GetNewMask();
            }
        }

        /// <summary>
        /// With a character set, digit-only mask places become any-character places, for example
        /// "00-99" becomes "&amp;&amp;-CC", so the key filter is what limits input.
        /// </summary>
        private string GetNewMask() {
            // if nothing, use default
            if (string.IsNullOrEmpty(_validChars)) return _actualMask;

            // assign to ampersand
            string copy = _actualMask.Replace("0", "&");

            // assign to cap chruncher
            copy = copy.Replace("9", "C");

            // assign to cap chruncher
            copy = copy.Replace("#", "C");
            return copy;
        }
    }
}
