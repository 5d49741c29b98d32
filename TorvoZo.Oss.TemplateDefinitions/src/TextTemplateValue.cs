/*
 * Carries one text string as a serializable template value, set through the constructor or the
 * property.
 */
namespace TorvoZo.Oss.TemplateDefinitions
{
    /// <summary>
    /// The marked attribute lets runtime serialization include the private field that backs Value.
    /// </summary>
    [System.Serializable]
    public class TextTemplateValue : TemplateValue
    {
        #region private Fields

        private string _value;
        #endregion private Fields

        #region Public Properties

        public string Value
        {
            get
            {
                return _value;
            }
            set
            {
                _value = value;
            }
        }
        #endregion Public Properties

        #region Constructors

        /// <summary>
        /// Leaves Value null until it is assigned.
        /// </summary>
        public TextTemplateValue()
        {
        }

        /// <summary>
        /// Stores the argument unchecked, so null or empty text is kept as given.
        /// </summary>
        public TextTemplateValue(string value)
        {
            _value = value;
        }

        #endregion Constructors
    }
}
