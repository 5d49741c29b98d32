using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;

namespace TorvoZo.Oss.Common
{
    /// <summary>
    /// Converts the values of an enumeration to localized texts and back. The texts are kept once per
    /// enumeration type (shared by every converter of that type): a derived converter adds them while
    /// Count is zero. A value without a text converts to its name.
    /// </summary>
    public class LocalizedEnumConverter<T> : TypeConverter where T : struct
    {
        protected static readonly Dictionary<T, string> EnumTypeToStringMap = new Dictionary<T, string>();
        private static readonly object _lock = new object();

        protected int Count
        {
            get { lock (_lock) { return EnumTypeToStringMap.Count; } }
        }

        protected void AddEnumItem(T value, string text)
        {
            lock (_lock)
            {
                EnumTypeToStringMap[value] = text;
            }
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is T)
            {
                string text;
                lock (_lock)
                {
                    if (EnumTypeToStringMap.TryGetValue((T)value, out text))
                        return text;
                }
                return value.ToString();
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            string text = value as string;
            if (text != null)
            {
                lock (_lock)
                {
                    foreach (KeyValuePair<T, string> pair in EnumTypeToStringMap)
                    {
                        if (pair.Value == text)
                            return pair.Key;
                    }
                }
                return Enum.Parse(typeof(T), text);
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            lock (_lock)
            {
                return new StandardValuesCollection(new List<T>(EnumTypeToStringMap.Keys));
            }
        }
    }
}
