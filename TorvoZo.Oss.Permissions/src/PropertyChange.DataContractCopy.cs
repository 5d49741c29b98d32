using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace TorvoZo.Oss.Permissions
{
    /// <summary>
    /// One changed property of a permission, with its value before and after. Before and After
    /// are written as the XML elements "Before" and "After".
    /// </summary>
    [DataContract(Name = "PropertyChange", Namespace = "urn:torvozo-oss-1.0/1.0")]
    public class PropertyChange
    {
        public PropertyChange()
        {
        }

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
        [XmlElement(IsNullable = true, ElementName = "Before")]
        public object Before { get; set; }

        [DataMember]
        [XmlElement(IsNullable = true, ElementName = "After")]
        public object After { get; set; }
    }
}
