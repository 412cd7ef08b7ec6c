/*
 * A TextBox that filters typed characters down to digits, the current culture's decimal and group
 * separators and negative sign, backspace and, when AllowSpace is set, a space, and reads its text
 * back as a nullable int or decimal.
 */
using CustomFunctions;
using System;
using System.Globalization;
using System.Windows.Forms;

namespace CustomControlLibrary
{
    public class NumericTextbox : TextBox
    {
        private bool allowSpace;

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // The base call raises KeyPress first, so subscribed handlers see every key before
            // this filter decides.
            base.OnKeyPress(e);

            // Get the character corresponding to the key pressed
            var nfi = CultureInfo.CurrentCulture.NumberFormat;

            string decimalSeparator = nfi.NumberDecimalSeparator;
            string groupSeparator = nfi.NumberGroupSeparator;
            string negativeSign = nfi.NegativeSign;
            string character = e.KeyChar.ToString();

            // Check if the character is a number, the negative sign, the group separator, or the decimal separator
            if (char.IsDigit(e.KeyChar))
            {
                // good, a number
                return;
            }

            // Separators are matched as whole strings against the single typed character, so only
            // one-character separators pass; digits were already accepted above.
            if ((!character.Equals(decimalSeparator)) &&
                (!character.Equals(groupSeparator)))
            {
                // it's not a decimal separator
                if (character.Equals(negativeSign))
                {
                    //good needed
                    return;
                }

                if (e.KeyChar == 8)
                {
                    // it's the backspace key
                    return;
                }

                if ((this.allowSpace) && (e.KeyChar == 32))
                {
                    return;
                }

                // Anything else, including other control characters, is marked handled so it never
                // reaches the text.
                e.Handled = true;
            }
        }

        public int? IntValue
        {
            get
            {
                if (string.IsNullOrEmpty(this.Text))
                {
                    return null;
                }
                else
                {
                    // Any "..." is stripped first, then the text is parsed with the current
                    // culture; text that is still not a plain integer throws.
                    return int.Parse(this.Text.Replace("...", ""));
                }
            }
        }

        public decimal? DecimalValue
        {
            get
            {
                if (string.IsNullOrEmpty(this.Text))
                {
                    return null;
                }
                else
                {
                    return decimal.Parse(this.Text.Replace("...", ""));
                }
            }
        }

        public bool AllowSpace
        {
            get
            {
                return this.allowSpace;
            }

            set
            {
                this.allowSpace = value;
            }
        }
    }
}
