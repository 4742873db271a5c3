/*
 * Wraps a TextBox and a System.Windows.Forms.NumericUpDown into one control that holds a nullable
 * decimal value. Typed text goes through ParseEdit, which matches digits and allowed separators of
 * a per-control culture, records unmatched spans in badParts for highlighting, parses what
 * matched, clamps it to Minimum/Maximum and hands off to UpdatedValue. UpdatedValue copies the
 * value into the spinner, can rewrite the text through GetNumberText, sets the null back color and
 * raises ValueChanged. While it runs, updatingValue makes the spinner's own ValueChanged a no-op
 * so the two children do not feed back into each other. Focus loss reparses and, depending on
 * InvalidOption, reformats the text or stashes the raw input.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Globalization;
using System.ComponentModel.Design;
using dorvaVo.GUI.Controls.Support;

namespace dorvaVo.GUI
{
    [Designer(typeof(NumericUpDownDesigner))]
    public class NumericUpDown : Control
    {
        #region Global vars
        // child controls
        private bool _upDownHidden = true;
        private bool _upDownDisabled = true;
        /// <summary>
        /// The text box the user types into; Text, TextAlign, ForeColor and ReadOnly are forwarded
        /// to it.
        /// </summary>
        internal TextBox _edit         = null;
        /// <summary>
        /// Stores Minimum, Maximum, Increment and ThousandsSeparator for this control and provides
        /// arrow-key stepping; its Value mirrors _value.
        /// </summary>
        internal System.Windows.Forms.NumericUpDown _upDown = null;

        // stored values.
        // value is nullable, so we're able to support a NullValue feature.
        private decimal? _value = null;
        /// <summary>
        /// Set by ParseEdit to whether badParts is empty after the last parse; exposed as IsValid.
        /// </summary>
        private bool _valid = true;
        // last value to be validly parsed.
        private string _lastParse = "";

        // flags
        private bool updatingValue = false;

        // for highlighting invalid.
        private List<Point> badParts = new List<Point>();
        /// <summary>
        /// Its Paint handler draws badParts over the text. Each Point in badParts is a (start index
        /// in X, length in Y) span of the text, not a screen position.
        /// </summary>
        CustomPaintTextBox paintBox = null;

        // for hiding bad input
        private string _hiddenData = "";

        private InvalidOptions _invalidOption = InvalidOptions.Show;
        #endregion
        #region Events
        /// <summary>
        /// Raised from UpdatedValue with null event args on every ParseEdit call, so property
        /// setters and focus changes raise it even when the number is unchanged.
        /// </summary>
        public event EventHandler ValueChanged = null;
        #endregion
        #region Properties
        /// <summary>
        /// When false, _edit_KeyPress drops every typed character except backspace that does not
        /// match ValidReg on its own.
        /// </summary>
        [DefaultValue(false)]
        public bool FreeformUserEntry { get; set; }

        public bool ReadOnly
        {
            get { return _edit.ReadOnly; }
            set
            {
                _edit.ReadOnly = value;
                _upDown.ReadOnly = value;
            }
        }

        /// <summary>
        /// Setting the bound runs ParseEdit, whose UpdatedValue clamps the current value into the
        /// new range even when the text itself is not reparsed or rewritten.
        /// </summary>
        [DefaultValue(1000000)]
        public decimal Maximum
        {
            get { return _upDown.Maximum; }
            set
            {
                _upDown.Maximum = value;
                // We maybe in a situation when value should be reparsed after changes.
                ParseEdit();
            }
        }

        /// <summary>
        /// Same reparse and clamp as Maximum.
        /// </summary>
        [DefaultValue(0)]
        public decimal Minimum
        {
            get { return _upDown.Minimum; }
            set
            {
                _upDown.Minimum = value;
                // We maybe in a situation when value should be reparsed after changes.
                ParseEdit();
            }
        }

        /// <summary>
        /// Back color that UpdatedValue gives the text box while AllowNull is set and the value is
        /// null.
        /// </summary>
        [DefaultValue(typeof(Color), "Red")]
        public Color NullColor { get; set; }

        /// <summary>
        /// When true, empty text parses to null; when false, ParseEdit turns a null value into 0.
        /// </summary>
        [DefaultValue(true)]
        public bool AllowNull { get; set; }

        [DefaultValue(1)]
        public decimal Increment
        {
            get { return _upDown.Increment; }
            set { _upDown.Increment = value; }
        }

        [Browsable(false)]
        public bool IsNull { get { return (_value == null); } }

        /// <summary>
        /// A null value is formatted as 0.
        /// </summary>
        [Browsable(false)]
        public String FormattedValue { get { return GetNumberText(_value ?? 0); } }

        [Browsable(false)]
        public bool IsValid { get { return _valid; } }

        /// <summary>
        /// Fill color painted behind each bad span by paintBox_Paint.
        /// </summary>
        [DefaultValue(typeof(Color), "Red")]
        public Color InvalidColor { get; set; }

        /// <summary>
        /// GetCustomCulture maps this onto the NumberNegativePattern of the culture used for
        /// parsing and formatting.
        /// </summary>
        public NumericUpDown.NegativeFormats NegativeFormat { get; set; }

        /// <summary>
        /// When set, typing '-' negates a non-null value and the keystroke is consumed instead of
        /// inserted.
        /// </summary>
        public bool NegativeToggle { get; set; }

        /// <summary>
        /// With NoLeadingZero, GetNumberText drops the zero before the separator for values
        /// strictly between -1 and 1.
        /// </summary>
        public LeadZeroOptions LeadZero { get; set; }

        /// <summary>
        /// Reformat the display text for invalid inputs.
        /// </summary>
        public enum InvalidOptions
        {
            /// <summary>
            /// Show user input.
            /// </summary>
            Show,
            /// <summary>
            /// Hide user input.
            /// </summary>
            Hide,
            /// <summary>
            /// Clear user input.
            /// </summary>
            Clear
        }
        public enum LeadZeroOptions
        {
            NoLeadingZero,
            LeadingZero
        }
        public enum NegativeFormats
        {
            n1,
            m1,
            msp1,
            n1m,
            n1spm,
            _1n,
            _1spn,
        }

        public HorizontalAlignment TextAlign
        {
            get { return _edit.TextAlign; }
            set { _edit.TextAlign = value; }
        }

        /// <summary>
        /// The flag also decides whether ValidReg accepts the group separator, whether
        /// decimal.TryParse allows thousands, and whether GetNumberText uses the N or the F format.
        /// </summary>
        [DefaultValue(true)]
        public bool UseThousandsSeparator
        {
            get { return _upDown.ThousandsSeparator; }
            set 
            { 
                _upDown.ThousandsSeparator = value;
                // Force redisplay.
                ParseEdit();
            }
        }

        [DefaultValue(InvalidOptions.Show)]
        public InvalidOptions InvalidOption
        {
            get { return _invalidOption; }
            set { _invalidOption = value; ParseEdit(); }
        }

        /// <summary>
        /// Replaces the culture's group separator in GetCustomCulture when it is non-empty and
        /// UseThousandsSeparator is set; the constructor starts it at the current culture's
        /// separator.
        /// </summary>
        public String ThousandsSeparator { get; set; }
        /// <summary>
        /// Kept as a plain stored color rather than passed to the base control; UpdatedValue
        /// applies it to the text box whenever NullColor does not apply.
        /// </summary>
        public override Color BackColor { get; set; }

        public override Color ForeColor
        {
            get { return _edit.ForeColor; }
            set { _edit.ForeColor = value; } //_upDown does not show forecolor
        }

        /// <summary>
        /// When false, the decimal separator is neither accepted nor parsed, and numbers are
        /// formatted with no decimals.
        /// </summary>
        [DefaultValue(true)]
        public bool UseDecimal { get; set; }

        /// <summary>
        /// Used as the decimal separator only when UseDecimal is set, DecimalPlaces is above zero,
        /// and it differs from the culture's separator.
        /// </summary>
        public String DecimalPoint { get; set; }

        /// <summary>
        /// Sets the number of decimals shown only when FixedPoint is set; otherwise each value's
        /// own scale decides.
        /// </summary>
        [DefaultValue(2)]
        public int DecimalPlaces { get; set; }

        [DefaultValue(false)]
        public bool FixedPoint { get; set; }

        /// <summary>
        /// Numeric value of up down box.
        /// </summary>
        public decimal Value
        {
            // A null value reads as 0, so IsNull is the only way to tell the two apart.
            get { return _value ?? 0; }
            set
            {
                // A different value is clamped, shown in the text box, and ValueChanged fires.
                if (_value != value)
                {
                    _value = value;
                    UpdatedValue(true);
                }
            }
        }

        /// <summary>
        /// Text value of up down box.
        /// </summary>
        public new String Text
        {
            get { return _edit.Text; }
            // Parses at once but passes UpdateText false, so the text is kept as typed rather than
            // reformatted.
            set { _edit.Text = value; ParseEdit(); }
        }

        [DefaultValue(true)]
        public bool UpDownDisabled
        {
            get { return _upDownDisabled; }
            set
            {
                if (_upDownDisabled != value)
                {
                    _upDownDisabled = value;
                    UpdateButtons();
                }
            }
        }

        [DefaultValue(true)]
        public bool UpDownHidden
        {
            get { return _upDownHidden; }
            set
            {
                if (_upDownHidden != value)
                {
                    _upDownHidden = value;
                    UpdateButtons();
                }
            }
        }
        #endregion
        #region Overrides

        /// <summary>
        /// Parsing on focus changes is driven by the text box's own GotFocus/LostFocus handlers,
        /// not by these overrides.
        /// </summary>
        protected override void OnLostFocus(EventArgs e)
        {
            base.OnLostFocus(e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
        }
        #endregion
        #region Helpers

        /// <summary>
        /// ParseEdit(true) rewrites a valid value in canonical format and empties badParts; with
        /// Hide the text as it was before that rewrite is kept in _hiddenData, so MyGotFocus can
        /// bring back exactly what was typed.
        /// </summary>
        private void MyLostFocus()
        {
            string rawText = _edit.Text;
            ParseEdit(true);
            ClearInvalid();
            if (InvalidOption == InvalidOptions.Hide)
            {
                _hiddenData = rawText;
            }
        }

        /// <summary>
        /// With Hide, restores the stashed raw text; ParseEdit then sees text that differs from
        /// _lastParse and rebuilds badParts, so bad spans highlight again while editing.
        /// </summary>
        private void MyGotFocus()
        {
            if (InvalidOption == InvalidOptions.Hide)
            {
                _edit.Text = _hiddenData;
            }
            ParseEdit();
        }

        /// <summary>
        /// Clamps to [Minimum, Maximum]; with a range of 0..1000000, -5 becomes 0 and 2000000
        /// becomes 1000000.
        /// </summary>
        private decimal Constrain(decimal val)
        {
            if (val < Minimum) val = Minimum;
            if (val > Maximum) val = Maximum;
            return val;
        }

        /// <summary>
        /// The single path every value change ends in: it clamps a non-null value and copies it to
        /// the spinner, or parks the spinner at Minimum for null, then sets the back color and
        /// raises ValueChanged. updatingValue stays set for the whole call, so the spinner's
        /// ValueChanged raised by the assignment is ignored instead of re-entering. With UpdateText
        /// the text is regenerated and also stored as _hiddenData; a nested call made while the
        /// flag is set does nothing.
        /// </summary>
        private void UpdatedValue(bool UpdateText)
        {
            if (!updatingValue)
            {
                updatingValue = true;
                if (_value != null)
                {
                    _value = Constrain(_value.Value);
                    _upDown.Value = _value.Value;
                    if (UpdateText)
                    {
                        ReformatNumber();
                        _hiddenData = _edit.Text;
                    }
                }
                else
                    _upDown.Value = _upDown.Minimum;
                // BackColor returns whenever the value is non-null or AllowNull is off.
                _edit.BackColor = (AllowNull && (_value == null)) ? NullColor : BackColor;
                if (ValueChanged != null)
                    ValueChanged(this, null);
                updatingValue = false;
            }
        }

        /// <summary>
        /// For Clear and Hide, overwrites the text with the formatted value, dropping unmatched
        /// characters; a null value leaves the text as it is.
        /// </summary>
        private void ClearInvalid()
        {
            if ((InvalidOption == InvalidOptions.Clear || InvalidOption == InvalidOptions.Hide) && _value != null)
            {
                ReformatNumber();
            }
        }

        /// <summary>
        /// The formatted text has no bad parts, and counts as parsed, so its sign and separators
        /// are not read again as typing.
        /// </summary>
        private void ReformatNumber()
        {
            // Callers check _value for null first, since .Value would throw on null.
            _edit.Text = GetNumberText(_value.Value);
            _lastParse = _edit.Text;
            badParts.Clear();
        }

        private void ParseEdit()
        {
            ParseEdit(false);
        }

        /// <summary>
        /// Reparses only when the text differs from _lastParse; otherwise badParts stays from the
        /// last parse, and the clamp and ValueChanged still run. Unmatched characters are recorded
        /// and dropped, and the matched pieces are joined and parsed. With '.' as the decimal and
        /// ',' as the group separator, "12a,345.6b" keeps "12", ",", "345", ".", "6", parses
        /// "12,345.6" to 12345.6, and records bad spans (2,1) and (9,1).
        /// </summary>
        private void ParseEdit(bool UpdateText)
        {
            if (_lastParse != _edit.Text)
            {
                badParts.Clear();
                CultureInfo ci = GetCustomCulture();
                // Empty text means null only when AllowNull is set; otherwise it falls through,
                // matches nothing, fails to parse and keeps the previous value.
                if (AllowNull && (_edit.Text == ""))
                {
                    _value = null;
                }
                else
                {
                    decimal unformattedValue;
                    List<string> reqMatchesList = new List<string>();
                    Regex validReg = ValidReg();
                    string evalStr = _edit.Text;
                    MatchCollection validMatchCollection = validReg.Matches(evalStr);
                    badParts = GetInvalid(evalStr, validMatchCollection);
                    string nextEvalStr = evalStr;
                    if (badParts.Count > 0)
                    {
                        nextEvalStr = "";
                        foreach (Match validMatch in validMatchCollection)
                        {
                            if (validMatch.Success)
                            {
                                nextEvalStr += evalStr.Substring(validMatch.Index, validMatch.Length);
                            }
                        }
                    }
                    // No sign style is allowed and '-' is not a match, so a parsed value is never
                    // negative; a failed parse leaves _value unchanged.
                    if (decimal.TryParse(nextEvalStr, (UseDecimal ? NumberStyles.AllowDecimalPoint : NumberStyles.None) | (UseThousandsSeparator ? NumberStyles.AllowThousands : NumberStyles.None), ci, out unformattedValue))
                    {
                        _value = Constrain(unformattedValue);
                    }
                }
                // The text is recorded even after a failed parse, so the same text is not parsed
                // again.
                _lastParse = _edit.Text;
            }

            // We cannot handle it in properties matter of cycling dependency between AllowNull and _value
            if ((_value == null) && !AllowNull) _value = 0;

            // Reflects badParts from the latest parse even when this call skipped reparsing.
            _valid = (badParts.Count == 0);
            UpdatedValue(UpdateText);
        }

        /// <summary>
        /// Builds an alternation of one or more digits plus each enabled, non-empty separator of
        /// the custom culture; with '.' and ',' it yields (\d+|\.|,). Separators are escaped so
        /// that '.' matches literally. ParseEdit uses it to split the text, and _edit_KeyPress uses
        /// it to test single keystrokes.
        /// </summary>
        private Regex ValidReg()
        {
            List<String> validParts = new List<String>();
            CultureInfo ci = GetCustomCulture();
            if (UseDecimal && ci.NumberFormat.NumberDecimalSeparator != "")
                validParts.Add(Regex.Escape(ci.NumberFormat.NumberDecimalSeparator));
            if (UseThousandsSeparator && ci.NumberFormat.NumberGroupSeparator != "")
                validParts.Add(Regex.Escape(ci.NumberFormat.NumberGroupSeparator));
            string theRest = "";
            if (validParts.Count > 0)
            {
                theRest = "|" + String.Join("|", validParts.ToArray());
            }
            string rgx = @"(\d+" + theRest + ")";
            return new Regex(rgx);
        }

        /// <summary>
        /// Walks the matches in order and records each gap between the end of one match and the
        /// start of the next, plus any tail after the last match, as (start, length). For "1x2" the
        /// matches "1" and "2" leave the gap (1,1); text with no matches at all gives one span
        /// covering the whole string.
        /// </summary>
        private List<Point> GetInvalid(string evalStr, MatchCollection validMatches)
        {
            List<Point> badData = new List<Point>();
            int nextStartIndex = 0;
            for (int i = 0; i < validMatches.Count; i++)
            {
                if (!validMatches[i].Success)
                {
                    badData.Add(new Point(validMatches[i].Index, validMatches[i].Length));
                }
                else
                {
                    if (nextStartIndex != validMatches[i].Index)
                    {
                        badData.Add(new Point(nextStartIndex, validMatches[i].Index - nextStartIndex));
                    }
                    nextStartIndex = (validMatches[i].Index + validMatches[i].Length);
                }
            }
            if (nextStartIndex < evalStr.Length)
            {
                badData.Add(new Point(nextStartIndex, evalStr.Length - nextStartIndex));
            }

            return badData;
        }

        /// <summary>
        /// Clones the current culture so the overrides stay local to this control. It then swaps in
        /// DecimalPoint and ThousandsSeparator when they are set and enabled, sets the negative
        /// pattern, and zeroes NumberDecimalDigits without UseDecimal. The culture is rebuilt on
        /// every call, so property changes take effect at the next parse or format.
        /// </summary>
        private CultureInfo GetCustomCulture()
        {
            CultureInfo ci = (CultureInfo)CultureInfo.CurrentCulture.Clone();

            if (UseDecimal)
            {
                if ((DecimalPlaces > 0) && (!String.IsNullOrEmpty(DecimalPoint)) && (DecimalPoint != ci.NumberFormat.NumberDecimalSeparator))
                {
                    string actualDecimalSeparator = DecimalPoint;
                    if (String.IsNullOrEmpty(actualDecimalSeparator))
                        actualDecimalSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
                    ci.NumberFormat.NumberDecimalSeparator = actualDecimalSeparator;
                }
            }
            if (UseThousandsSeparator)
            {
                if ((!String.IsNullOrEmpty(ThousandsSeparator)) && ThousandsSeparator != ci.NumberFormat.NumberGroupSeparator)
                {
                    ci.NumberFormat.NumberGroupSeparator = ThousandsSeparator;
                }
            }

            // The switch overrides the culture's pattern: n1, m1, n1m and n1spm give 1, msp1 gives
            // 2, _1n gives 3 and _1spn gives 4. In .NET these NumberNegativePattern values mean
            // "-n", "- n", "n-" and "n -", which the N format applies to negatives.
            int negSetting = ci.NumberFormat.NumberNegativePattern;
            /*
            Negative number formats
            n1 x1 XXX - n 1 x 1 XXX
            m1 x1 XXX - - 1 x 1 XXX
            msp1 x1 XXX - - x 1 XXX
            n1m x1 XXX - n 1 x 1 XXX -
            n1spm x1 XXX - n 1 x 1 XXX - (one space before -)
            1n x1 XXX - 1 x 1 XXX n
            1spn x1 XXX - 1 x 1 XXX n (one space before n)
            */
            switch (NegativeFormat)
            {
                case NegativeFormats.n1:
                case NegativeFormats.m1:
                case NegativeFormats.n1m:
                case NegativeFormats.n1spm:
                    negSetting = 1;
                    break;
                case NegativeFormats.msp1:
                    negSetting = 2;
                    break;
                case NegativeFormats._1n:
                    negSetting = 3;
                    break;
                case NegativeFormats._1spn:
                    negSetting = 4;
                    break;
            }
            ci.NumberFormat.NumberNegativePattern = negSetting;

            if (!UseDecimal)
            {
                ci.NumberFormat.NumberDecimalDigits = 0;
            }
            return ci;
        }

        /// <summary>
        /// Uses N (with group separators) or F, and takes the decimals from DecimalPlaces when
        /// FixedPoint is set, otherwise from the value's own scale, forced to 0 without UseDecimal.
        /// For example, 1234.5 with thousands on and FixedPoint off gives "N1", which is "1,234.5"
        /// in a culture with '.' and ','.
        /// </summary>
        private string GetNumberText(decimal value)
        {
            String resultVal;
            string numWithCommas;
            if (UseThousandsSeparator)
            {
                numWithCommas = "N";
            }
            else
            {
                numWithCommas = "F";
            }

            int formatDecimals = this.DecimalPlaces;
            CultureInfo ci = GetCustomCulture();
            if (!FixedPoint)
            {
                formatDecimals = CountDecimalPlaces(value);
            }

            if (!UseDecimal)
            {
                formatDecimals = 0;
            }

            // The zero is dropped by formatting with the invariant culture and then swapping '.'
            // for the custom separator, so 0.25 shows as ".25" and -0.25 as "-.25"; the negative
            // pattern is not applied on this path.
            if ((LeadZero == LeadZeroOptions.NoLeadingZero) && (value < 1) && (value > -1))
            { // Remove leading zero.
                if (FixedPoint)
                {
                    // One zero per decimal: with DecimalPlaces 3 the format is ".000", so 0.5
                    // shows as ".500".
                    resultVal = value.ToString("." + new string('0', formatDecimals), CultureInfo.InvariantCulture);
                }
                else
                {
                    // Zero itself is shown as "0".
                    resultVal = value.ToString(".####################################;;0", CultureInfo.InvariantCulture);
                }
                resultVal = resultVal.Replace(".", ci.NumberFormat.NumberDecimalSeparator);
            }
            else
            {
                resultVal = value.ToString(numWithCommas + formatDecimals, ci);
            }
            return resultVal;
        }

        /// <summary>
        /// Counts the digits after '.' in the invariant text, so trailing zeros kept in the
        /// decimal's scale count: 1.50m gives 2, and 3m gives 0.
        /// </summary>
        private int CountDecimalPlaces(decimal dec)
        {
            string decStr = dec.ToString(CultureInfo.InvariantCulture);
            int decPos = decStr.IndexOf(".");
            if (decPos > 0)
            {
                return decStr.Length - decPos - 1;
            }
            return 0;
        }
        #endregion
        #region construction area
        /// <summary>
        /// Creates both children and wires the focus, key and paint handlers, then sets the
        /// defaults through the properties. The UseThousandsSeparator and Maximum setters run
        /// ParseEdit, and with empty text and AllowNull already true the value starts null.
        /// SizeChildren runs last to fit the children to the control.
        /// </summary>
        public NumericUpDown()
        {
            _edit = new TextBox();
            _upDown = new System.Windows.Forms.NumericUpDown();
            _edit.GotFocus += new System.EventHandler(_edit_GotFocus);
            _edit.LostFocus += new System.EventHandler(_edit_LostFocus);
            _edit.KeyPress += new KeyPressEventHandler(_edit_KeyPress);
            _edit.KeyDown += new KeyEventHandler(_edit_KeyDown);
            paintBox = new CustomPaintTextBox(_edit);
            paintBox.Paint += new PaintEventHandler(paintBox_Paint);

            // startup val.
            _upDown.Width = 16;
            _upDown.BorderStyle = BorderStyle.None;
            _upDown.ValueChanged += new EventHandler(_upDown_ValueChanged);
            // default.
            _upDown.BackColor = Color.FromKnownColor(KnownColor.Window);
            Controls.Add(_upDown);


            Controls.Add(_edit);
            FreeformUserEntry = false;
            AllowNull = true;
            DecimalPoint = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            ThousandsSeparator = CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator;
            Increment = 1;
            // Defaults.
            BackColor = Color.FromKnownColor(KnownColor.Window);
            UseDecimal = true;
            UseThousandsSeparator = true;
            InvalidColor = Color.FromKnownColor(KnownColor.Window);
            Maximum = 1000000;
            LeadZero = LeadZeroOptions.LeadingZero;
            FixedPoint = false;
            NullColor = Color.Red;
            InvalidColor = Color.Red;
            SizeChildren();
        }

        /// <summary>
        /// Up and Down step the spinner by Increment, and the spinner's ValueChanged then updates
        /// _value and the text. Marking the key handled and suppressing the key press keeps the
        /// text box from also acting on it.
        /// </summary>
        private void _edit_KeyDown(object sender, KeyEventArgs e)
        {
            bool KeyHandled=true;
            switch (e.KeyCode)
            {
                case Keys.Up:
                    _upDown.UpButton();
                    break;
                case Keys.Down:
                    _upDown.DownButton();
                    break;
                default:
                    KeyHandled = false;
                    break;
            }
            if (KeyHandled)
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// With NegativeToggle, '-' reparses the current text, then negates and reformats the
        /// value. UpdatedValue clamps it, so with Minimum at 0 a negated positive value comes back
        /// as 0. Without FreeformUserEntry, every other typed character except backspace must match
        /// ValidReg on its own, so letters and signs are dropped. Pasted text does not raise
        /// KeyPress and is not filtered here.
        /// </summary>
        private void _edit_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (NegativeToggle && e.KeyChar == '-')
            { // Toggle negative.
                if (_value != null)
                {
                    ParseEdit();
                        _value = -_value;
                        UpdatedValue(true);
                        e.Handled = true;
                }
            }
            if (!FreeformUserEntry)
            {
                if (e.KeyChar != '\b')
                {
                    if (!ValidReg().IsMatch(e.KeyChar.ToString()))
                    {
                        e.Handled = true;
                    }
                }
            }
        }

        private void _edit_LostFocus(object sender, EventArgs e)
        {
            MyLostFocus();
        }

        private void _edit_GotFocus(object sender, EventArgs e)
        {
            MyGotFocus();
        }

        /// <summary>
        /// For each bad span, maps the first and last character indexes to pixel positions and
        /// widens the end by the measured width of the last character. It then fills that block in
        /// InvalidColor and redraws the span's text over it in ForeColor.
        /// </summary>
        private void paintBox_Paint(object sender, PaintEventArgs e)
        {
            #region highlight invalid matches
            if (badParts.Count > 0)
            {
                string evalStr = _edit.Text;
                List<Point> badDataPix = new List<Point>();
                foreach (Point badData in badParts)
                {
                    string badStr = evalStr.Substring(badData.X, badData.Y);
                    Point pixLocStart = _edit.GetPositionFromCharIndex(badData.X);
                    Point pixLocEnd = _edit.GetPositionFromCharIndex((badData.X + badData.Y) - 1);
                    SizeF endWidth = e.Graphics.MeasureString(badStr.Substring(badData.Y - 1), _edit.Font);
                    pixLocEnd.X += (int)(Math.Truncate(endWidth.Width)) - 2;
                    Size badBlockSize = new Size(pixLocEnd.X - pixLocStart.X, e.ClipRectangle.Height - 4);
                    PointF textlocation = new PointF(pixLocStart.X-2, pixLocStart.Y+1);
                    pixLocStart.Offset(0, 1);

                    e.Graphics.FillRectangle(new SolidBrush(InvalidColor), new Rectangle(pixLocStart, badBlockSize));
                    e.Graphics.DrawString(badStr, Font, new SolidBrush(ForeColor), textlocation);
                }
            }
            #endregion
        }
        // Syncs the two components.
        private void _upDown_ValueChanged(object sender, EventArgs e)
        {
            // updatingValue is set while UpdatedValue writes the spinner, so only changes that
            // start at the spinner arrive here; they are copied into _value and the text is
            // reformatted.
            if (!updatingValue)
            {
                _value = _upDown.Value;
                UpdatedValue(true);
            }
        }
        #endregion
        #region class functions
        /// <summary>
        /// Both children take the new font, then SizeChildren refits them, since the spinner's
        /// height follows the font.
        /// </summary>
        protected override void OnFontChanged(EventArgs e)
        {
            base.OnFontChanged(e);
            _edit.Font = this.Font;
            _upDown.Font = Font;
            SizeChildren();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            SizeChildren();
        }

        private void UpdateButtons()
        {
            _upDown.Enabled = !_upDownDisabled;
            _upDown.Visible = !_upDownHidden;
            SizeChildren();
        }

        /// <summary>
        /// The new Text property hides the base one, so base Text changes arrive here and are
        /// copied into the text box and _hiddenData before parsing.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            _edit.Text = base.Text;
            _hiddenData = base.Text;
            ParseEdit();
        }

        /// <summary>
        /// Height is forced to the spinner's height plus 2, whatever the caller set. When the
        /// buttons are shown, the spinner is placed at the right edge and the text box takes the
        /// width to its left.
        /// </summary>
        private void SizeChildren()
        {
            // height is variable depending on font.
            // set it based off of Font.
            Height = _upDown.Height + 2;
            if (!UpDownHidden)
            {
                _upDown.Top = 2;
                _upDown.Left = Width - _upDown.Width;
                _edit.Width = _upDown.Left;
            }
            else
            { // hide for buttonless version.
                _edit.Width = Width;
            }
        }
        #endregion
    }
}
