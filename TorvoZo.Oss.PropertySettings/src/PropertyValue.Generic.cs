/*
 * Wraps a single value of any type as a serializable property value that cannot be changed; null
 * is stored as given.
 */
using System;

namespace TorvoZo.Oss.PropertySettings
{
    [Serializable]
    public class PropertyValue<T> : PropertyValue
    {
        private T _value;

        public T Value
        {
            get { return this._value; }
        }

        public PropertyValue( T value )        
        {
            this._value = value;
        }

        private PropertyValue()
        {
        }
    }
}
