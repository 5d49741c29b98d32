/*
 * Abstract serializable base for the binary and typed property values.
 */
using System;

namespace TorvoZo.Oss.PropertySettings
{
    [Serializable]
    public abstract class PropertyValue
    {
        protected PropertyValue()
        {
        }
    }
}
