using System;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Provides a xml serializable collection that can contain simple data types.
    /// </summary>
    [Serializable]
    public class XmlSerializableCollection<T> : List<T>, IXmlSerializable
    {
        /// <summary>
        /// Creates a simple collection.
        /// </summary>
        public XmlSerializableCollection()
        { }

        /// <summary>
        /// Returns the xml serializable collection as a readable string.
        /// </summary>
        public virtual string ToExtendedString()
        {
            // Every item is followed by a comma, so the text ends in a trailing comma. An empty
            // list gives an empty string.
            var returnString = new StringBuilder();
            foreach (T item in this)
            {
                returnString.Append(item.ToString());
                returnString.Append(",");
            }
            return returnString.ToString();
        }

        /// <summary>
        /// The serializer is built lazily and excluded from binary serialization, so it is rebuilt
        /// after deserialization.
        /// </summary>
        [NonSerialized]
        private XmlSerializer _itemSerializer;

        /// <summary>
        /// Gets strongly typed xml serializer.
        /// </summary>
        protected XmlSerializer TypedXmlSerializer
        {
            get
            {
                if (_itemSerializer == null)
                    _itemSerializer = new XmlSerializer(typeof(T));

                return _itemSerializer;
            }
        }

        [NonSerialized]
        private string _itemTypeName;

        /// <summary>
        /// Gets the XML typename for the xml serializable collection.
        /// </summary>
        protected string ItemTypeName
        {
            get
            {
                if (_itemTypeName == null)
                {
                    // The item element name is the last dotted segment of the type name, with the
                    // three integer types mapped to C# keywords. Example: System.Int32 becomes
                    // "int" and System.String becomes "String".
                    string[] typeArray = typeof(T).ToString().Split(new char[] { '.' });
                    _itemTypeName = typeArray[typeArray.Length - 1];
                    if (_itemTypeName.Equals("Int16"))
                        _itemTypeName = "short";
                    else if (_itemTypeName.Equals("Int32"))
                        _itemTypeName = "int";
                    else if (_itemTypeName.Equals("Int64"))
                        _itemTypeName = "long";
                }
                return _itemTypeName;
            }
        }

        #region IXmlSerializable members

        System.Xml.Schema.XmlSchema IXmlSerializable.GetSchema()
        {
            return GetSchema();
        }

        /// <summary>
        /// Returns an empty XML schema definition for this class.
        /// </summary>
        public XmlSchema GetSchema()
        {
            return (null);
        }

        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            ReadXml(reader);
        }

        /// <summary>
        /// Reads the XML.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            // Two start elements are consumed: the wrapper and then the Items element. An empty
            // Items element has no end tag, so ReadEndElement is skipped for it.
            reader.ReadStartElement();
            bool isEmpty = reader.IsEmptyElement;
            reader.ReadStartElement();
            if (!isEmpty)
            {
                // Items are read only while the typed serializer can read the current element; the
                // first other element ends the loop.
                while (TypedXmlSerializer.CanDeserialize(reader))
                {
                    T t = (T)(TypedXmlSerializer.Deserialize(reader));
                    Add(t);
                }
                reader.ReadEndElement();
            }
            reader.ReadEndElement();
        }

        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            WriteXml(writer);
        }

        /// <summary>
        /// Writes the XML.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Items");
            writer.WriteStartAttribute("Type");
            writer.WriteString(ItemTypeName);
            // The Type attribute is never explicitly closed; starting the Count attribute ends it.
            writer.WriteStartAttribute("Count");
            writer.WriteString(Count.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndAttribute();
            foreach (T t in this)
            {
                TypedXmlSerializer.Serialize(writer, t);
            }
            writer.WriteEndElement();
        }

        #endregion

    }
}
