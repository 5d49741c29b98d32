/*
 * Turns an XML string into an object of type T with XmlSerializer, and first validates it against
 * an XML schema string when one is given.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace TorvoZo.CP.KeyProducts.Config
{
    internal static class ConfigSerializer
	{
        // this method will de-serialize the xml file with the xmlschema (if not null) 
        // if the file is not valid then the exception is thrown.
        public static T DeserializeConfigFile<T>(string configResource, string schemaResource)
        {
            XmlReaderSettings readerSettings = new XmlReaderSettings();

            if (schemaResource != null)
            {
                // Both arguments are XML text, not file paths, because each is wrapped in a
                // StringReader.
                XmlSchema schema = XmlSchema.Read(XmlReader.Create(new StringReader(schemaResource)), null);

                readerSettings.Schemas.Add(schema);
                readerSettings.ValidationType = ValidationType.Schema;
                // Any validation error the reader reports is rethrown, so an invalid document ends
                // deserialization with an exception.
                readerSettings.ValidationEventHandler += new ValidationEventHandler((s, e) =>
                {
                    throw e.Exception;
                });
            }

            // FromTypes returns one serializer for each given type, so index 0 is the serializer
            // for T.
            XmlSerializer deserializer = XmlSerializer.FromTypes(new Type[] { typeof(T) })[0];

            using (StringReader configStream = new StringReader(configResource))
            using (XmlReader reader = XmlReader.Create(configStream, readerSettings))
            {
                return (T)deserializer.Deserialize(reader);
            }
        }
    }
}
