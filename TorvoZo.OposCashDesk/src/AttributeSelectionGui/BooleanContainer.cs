/*
 * Pairs a changeable boolean with a display text; the constructor sets both, and each can be
 * replaced later through its property.
 */
namespace TorvoZo.OposCashDesk.AttributeSelectionGui
{
    public class BooleanContainer
    {
        private bool _value;
        public bool Value { get { return _value; } set { _value = value; } }

        public string Text { get { return _text; } set { _text = value; } }
        private string _text = string.Empty;

        public BooleanContainer(bool value, string text)
        {
            _value = value;
            _text = text;
        }
    }

}
