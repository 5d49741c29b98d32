#pragma warning disable 1591

namespace TorvoZo.Oss.PointOfSaleConfigurationServices.Proxy
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dcm/common/v23/common")]
    public enum ActiveFilterEnum
    {
        
        /// <remarks/>
        All,
        
        /// <remarks/>
        Active,
        
        /// <remarks/>
        Inactive,
    }
}
