/*
 * Pairs a key with a property value in a serializable holder that cannot be changed after
 * construction; neither argument is checked, so either may be null.
 */
using System;
using System.Security;

namespace TorvoZo.Oss.PropertySettings
{
    [Serializable]
    public class PropertySetting
    {
        private string _key;
        private PropertyValue _value;

        public string Key
        {
            get { return this._key; }
        }

        public PropertyValue Value
        {
            get { return this._value; }
        }

        public PropertySetting( string key, PropertyValue value )
        {
            this._key = key;
            this._value = value;
        }
    }
}
