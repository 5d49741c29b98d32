namespace TorvoZo.Oss.PaymentConfigurationServices.Proxy
{
    using System;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    
    
    [GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [SerializableAttribute()]
    [XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/payment/v1/paymentshift")]
    public enum PaymentTypeEnum
    {
        
        Cash,
        
        Electronic,
        
        Invoice,
        
        CreditNote,
        
        Custom,
    }
}
