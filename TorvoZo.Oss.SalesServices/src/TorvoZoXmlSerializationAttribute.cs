using System;

namespace TorvoZo.Oss.SalesServices
{
    /// <summary>
    /// Marks a parameter whose value crosses the automation interface as XML (serialized with the
    /// <see cref="System.Xml.Serialization.XmlSerializer"/>) rather than as a plain value.
    /// </summary>
    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue | AttributeTargets.Property, AllowMultiple = false)]
    public sealed class TorvoZoXmlSerializationAttribute : Attribute
    {
    }
}
