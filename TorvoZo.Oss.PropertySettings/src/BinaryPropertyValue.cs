/*
 * Holds a serializable block of bytes tagged with a MIME type as one concrete kind of property
 * value. Both are set once at construction and only exposed through getters.
 */
using System;

namespace TorvoZo.Oss.PropertySettings
{
    [Serializable]
    public class BinaryPropertyValue : PropertyValue
    {
        private byte[] _value;
        private string _mimeType;

        public byte[] Value
        {
            get { return this._value; }
        }

        public string MimeType
        {
            get { return this._mimeType; }
        }

        public BinaryPropertyValue(string mimeType, byte[] value)
        {
            // An empty MIME type is rejected just like null, but the byte array itself is not
            // checked and may be null.
            if ( string.IsNullOrEmpty( mimeType ) )
            {
                throw new ArgumentNullException( nameof( mimeType ) );
            }

            this._mimeType = mimeType;
            this._value = value;
        }

        private BinaryPropertyValue()
        {
        }
    }
}
