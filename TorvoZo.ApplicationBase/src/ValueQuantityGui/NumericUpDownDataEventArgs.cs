/*
 * Event data holding one string. NumericUpDownExt raises its text-changed event with the text of
 * its child control at index 1.
 */
namespace TorvoZo.ApplicationBase.ValueQuantityGui
{
    /// <summary>
    /// Summary description for <see cref="NumericUpDownDataEventArgs"/>.
    /// </summary>
    public class NumericUpDownDataEventArgs : System.EventArgs
    {
        /// <summary>
        /// Only the constructor sets this field, and Text exposes it read-only.
        /// </summary>
        private string _text;

        public NumericUpDownDataEventArgs(string text)
        {
            _text = text;
        }

        public string Text
        {
            get { return _text; }
        }
    }
}
