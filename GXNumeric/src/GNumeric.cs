/*
 * A text box that lets only digits be typed, plus a leading minus when Negative is set. When the
 * box is left it puts 0 in an empty box if empty is not allowed, or reformats a whole number with
 * ViewFormat.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;

namespace GXNumeric
{
    /// <summary>
    /// A box for a number: only digits are typed in (a leading minus when Negative), empty only
    /// when GAllowEmpty; ViewFormat formats the value when the box is left.
    /// </summary>
    public class GNumeric : TextBox, ISupportInitialize
    {
        private bool _allowEmpty = true;

        public bool Negative { get; set; }

        public string ViewFormat { get; set; }

        public bool GAllowEmpty
        {
            get { return _allowEmpty; }
            set { _allowEmpty = value; }
        }

        public bool GEnabled
        {
            get { return Enabled; }
            set { Enabled = value; }
        }

        public float FontSize
        {
            get { return Font.Size; }
            // Builds a new font from the same family and style, since a Font's size cannot be
            // changed in place.
            set { Font = new System.Drawing.Font(Font.FontFamily, value, Font.Style); }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            // Control keys such as backspace always pass. A minus is allowed only with Negative
            // set, with the caret at the start and no minus already in the text.
            if (!char.IsControl(e.KeyChar) && !char.IsDigit(e.KeyChar) && !(Negative && e.KeyChar == '-' && SelectionStart == 0 && !Text.Contains("-")))
                e.Handled = true;
            base.OnKeyPress(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            long value;
            // Empty text becomes "0" only when GAllowEmpty is false. Otherwise, text that parses
            // as a long is rewritten with ViewFormat, and text that does not parse is left as
            // typed.
            if (Text.Length == 0)
            {
                if (!_allowEmpty)
                    Text = "0";
            }
            else if (long.TryParse(Text, NumberStyles.AllowLeadingSign, CultureInfo.CurrentCulture, out value) && !string.IsNullOrEmpty(ViewFormat))
                Text = value.ToString(ViewFormat, CultureInfo.CurrentCulture);
            base.OnLeave(e);
        }
    }
}
