using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TorvoZo.Oss.Permissions
{
    /// <summary>
    /// One changed property of a permission, with its value before and after. Before and After
    /// share the XML element name "Value", so element order tells them apart.
    /// </summary>
    [DataContract(Name = "PropertyChange", Namespace = "urn:torvozo-oss-1.0/1.0")]
    public class PropertyChange
    {
        public PropertyChange(string key, object before, object after)
        {
            this.Key = key;
            this.Before = before;
            this.After = after;
        }

        [DataMember]
        [XmlAttribute(DataType = "string")]
        public string Key { get; set; }

        [DataMember]
        [XmlElement(IsNullable = true, ElementName = "Value")]
        public object Before { get; set; }

        [DataMember]
        [XmlElement(IsNullable = true, ElementName = "Value")]
        public object After { get; set; }
    }
}
