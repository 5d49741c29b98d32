/*
 * One key-to-text pair: the EnumID attribute holds the enum's integer value and the element text
 * holds its display string.
 */
using System.ComponentModel;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public class EnumToStringMapping
    {
        [XmlAttribute(AttributeName="EnumID")]
        public int Key { get; set; }

        [XmlText]
        public string Value { get; set; }
    }
}
