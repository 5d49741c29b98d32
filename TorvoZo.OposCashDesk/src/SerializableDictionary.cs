/*
 * Makes a generic dictionary round-trip through XmlSerializer by writing each entry as an item
 * element holding a key and a value element. Each key and value is written by an XmlSerializer for
 * its own type. ReadXml adds to the entries already present, so a key that is already in the
 * dictionary or repeated in the XML makes Add throw.
 */
using System.Collections.Generic;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TorvoZo.OposCashDesk
{
    /// <summary>
    /// A dictionary the XmlSerializer can write (the settings keep the keycard logons and the tray
    /// configurations in it): each entry as an item element holding key and value.
    /// </summary>
    [XmlRoot("dictionary")]
    public class SerializableDictionary<TKey, TValue> : Dictionary<TKey, TValue>, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // Both serializers are built anew on every call.
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            // An empty wrapper such as an empty dictionary element has no end tag to consume, so
            // the reader steps past it and returns with no entries.
            bool wasEmpty = reader.IsEmptyElement;
            reader.Read();
            if (wasEmpty)
                return;

            while (reader.NodeType != XmlNodeType.EndElement)
            {
                reader.ReadStartElement("item");
                reader.ReadStartElement("key");
                TKey key = (TKey)keySerializer.Deserialize(reader);
                reader.ReadEndElement();
                reader.ReadStartElement("value");
                TValue value = (TValue)valueSerializer.Deserialize(reader);
                reader.ReadEndElement();
                this.Add(key, value);
                reader.ReadEndElement();
                // MoveToContent skips whitespace between items, so the loop test sees either the
                // next item or the wrapper's end tag.
                reader.MoveToContent();
            }
            // This consumes the wrapper's end tag and leaves the reader just after it, where the
            // caller expects to continue.
            reader.ReadEndElement();
        }

        /// <summary>
        /// Only the items are written; the enclosing element comes from the caller, and the items
        /// follow the dictionary's enumeration order.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            XmlSerializer keySerializer = new XmlSerializer(typeof(TKey));
            XmlSerializer valueSerializer = new XmlSerializer(typeof(TValue));

            foreach (TKey key in this.Keys)
            {
                writer.WriteStartElement("item");
                writer.WriteStartElement("key");
                // The serializer writes its own element for the type, for example a string
                // element, nested inside key.
                keySerializer.Serialize(writer, key);
                writer.WriteEndElement();
                writer.WriteStartElement("value");
                valueSerializer.Serialize(writer, this[key]);
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
        }
    }
}
