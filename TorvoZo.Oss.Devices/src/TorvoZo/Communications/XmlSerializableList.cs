using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TorvoZo.Communications
{
    /// <summary>
    /// Generic List class for serialize/deserialize between XML and Object
    /// </summary>
    [Serializable]
    public class XmlSerializableList<T> : List<T>, IXmlSerializable
    {
        /// <summary>
        /// These cached members are left out of binary serialization and are rebuilt lazily on
        /// first use.
        /// </summary>
        [NonSerialized]
        private XmlSerializer _itemSerializer;

        [NonSerialized]
        private string _itemTypeName;

        /// <summary>
        /// Initializes a new instance of the
        /// <see cref="TorvoZo.Communications.XmlSerializableList&lt;T&gt;">XmlSerializableList</see>
        /// class that is empty and has the default initial capacity.
        /// </summary>
        public XmlSerializableList() {}

		/// <summary>
		/// Convert the List Object in a String
		/// </summary>
		public virtual string ToExtendedString()
		{
			StringBuilder items = new StringBuilder();
			
			// Each item is followed by a comma, including the last; an empty list gives an empty
			// string.
			foreach (T item in this) 
			{
				items.Append(item.ToString());
				items.Append(",");
			}
			return items.ToString();
		}

        #region Serialization

        /// <summary>
        /// Get the serializer for the item type.
        /// </summary>
        protected XmlSerializer TypedXmlSerializer
        {
            get
            {
                if (_itemSerializer == null) 
				{
                    // Built once per list instance for typeof(T); XmlInclude attributes on T let
                    // it handle derived item types.
                    _itemSerializer = new XmlSerializer(typeof(T));
                }
                return _itemSerializer;
            }
            
        }
        /// <summary>
        /// Get the short name of type T.
        /// </summary>
        protected string ItemTypeName
        {
            get {
				if (_itemTypeName == null) 
				{
					// Takes the text after the last dot of the type name, e.g.
					// TorvoZo.Communications.CommunicationConfig gives CommunicationConfig.
					string[] typeComponents = typeof(T).ToString().Split('.');
					_itemTypeName = typeComponents[typeComponents.Length - 1];
				}
				return _itemTypeName; 
			}
        }
        #endregion


        #region Implement IXmlSerializable

        /// <summary>
        /// Get the <see cref="System.Xml.Schema.XmlSchema">XmlSchema</see> object 
        /// and return it. 
        /// </summary>
        XmlSchema IXmlSerializable.GetSchema()
        {
            return GetSchema();
        }

        /// <summary>
        /// Get the <see cref="System.Xml.Schema.XmlSchema">XmlSchema</see> object 
        /// and return it. 
        /// </summary>
        /// <remarks>
        ///     This method is required for <see cref="System.Xml.Serialization.IXmlSerializable">IXmlSerializable</see> members and put here only for conveniece, 
        ///     it always returns null.
        /// </remarks>
        public XmlSchema GetSchema()
        {
            // Null tells XmlSerializer that no schema is provided.
            return null;
        }

        /// <summary>
        /// Deserializes an object from the specified
        /// <see cref="XmlReader"/> stream.
        /// </summary>
        void IXmlSerializable.ReadXml(XmlReader reader)
        {
            ReadXml(reader);
        }

        /// <summary>
        /// Deserializes an object from the specified
        /// <see cref="XmlReader"/> stream.
        /// </summary>
        public void ReadXml(XmlReader reader)
        {
            reader.ReadStartElement(); // read <List> tag from document.
			// IsEmptyElement must be read before ReadStartElement moves past the Items tag; a
			// self-closing Items tag has no end tag to read.
			bool isBlank = reader.IsEmptyElement;
			reader.ReadStartElement();   // read <Items> tag
			if (!isBlank)
			{
				// Reading stops at the first element whose name differs from the item type name,
				// and the end tag read that follows expects it to be </Items>.
				while (reader.Name == ItemTypeName) 
				{
					// Deserialize advances the reader past the item, so the loop moves forward
					// each time.
					T item = (T) TypedXmlSerializer.Deserialize(reader);
					// Items are appended to the existing contents; the list is not cleared before
					// reading.
					Add(item);
				}

				reader.ReadEndElement();  // read </Items> tag.
			}
			reader.ReadEndElement();  // read </List> tag.
        }

        /// <summary>
        /// Serializes an object into the specified
        /// <see cref="XmlWriter"/> stream.
        /// </summary>
        void IXmlSerializable.WriteXml(XmlWriter writer)
        {
            WriteXml(writer);
        }

        /// <summary>
        /// Serializes an object into the specified
        /// <see cref="XmlWriter"/> stream.
        /// </summary>
        public void WriteXml(XmlWriter writer)
        {
            writer.WriteStartElement("Items");
            // Count is written for readers of the file only; ReadXml ignores it and counts the
            // items it finds.
            writer.WriteStartAttribute("Count");
            writer.WriteString(Count.ToString(CultureInfo.InvariantCulture));
            writer.WriteEndAttribute();

            foreach (T item in this) 
			{
                // Each item is written with the serializer for T, so the element name is the T
                // name that ReadXml expects.
                TypedXmlSerializer.Serialize(writer, item);
            }
            writer.WriteEndElement();
        }
        #endregion
    }
}
