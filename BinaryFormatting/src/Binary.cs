/*
 * Serializes an object graph to a stream with BinaryFormatter and deserializes one back; only
 * reading goes through KnownTypesBinder.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace BinaryFormatting
{
    public class Binary
    {
        public static void Write(Stream stream, object obj)
        {
            BinaryFormatter bf = new BinaryFormatter();
            bf.Serialize(stream, obj);
        }
        
        public static object Read(Stream stream)
        {
            BinaryFormatter bf = new BinaryFormatter();
            // Each type the stream names is passed to this binder before it is loaded.
            bf.Binder = new KnownTypesBinder();
            return bf.Deserialize(stream);
        }
    }
}
