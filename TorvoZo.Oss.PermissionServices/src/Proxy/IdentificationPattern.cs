namespace TorvoZo.Oss.PermissionServices.Proxy {
    using System.Xml.Serialization;
    using TorvoZo.Oss.Common.Identifications;

    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permissiondata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarcodeIdentificationPattern))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericIdentificationPattern))]
    public abstract class IdentificationPattern {
        public IdentificationPattern()
        {
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permissiondata")]
    public class GenericIdentificationPattern : IdentificationPattern {

        private string typeField;

        private string subTypeField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string SubType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
        
        public GenericIdentificationPattern()
        {
        }

        /// <summary>Used for conversion between service model and business logic</summary>
        public GenericIdentificationPattern(TorvoZo.Oss.Common.Identifications.GenericIdentificationPattern identificationPattern)
        {
            if (identificationPattern == null)
            {
                throw new System.ArgumentNullException("identificationPattern");
            }

            if (!string.IsNullOrEmpty(identificationPattern.Type))
            {
                this.Type = identificationPattern.Type;
            }
            if (!string.IsNullOrEmpty(identificationPattern.SubType))
            {
                this.SubType = identificationPattern.SubType;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/permissiondata")]
    public class BarcodeIdentificationPattern : IdentificationPattern {

        private BarcodeSymbologyEnum symbologyField;

        private bool symbologyFieldSpecified;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public BarcodeSymbologyEnum symbology {
            get {
                return this.symbologyField;
            }
            set {
                this.symbologyField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool symbologySpecified {
            get {
                return this.symbologyFieldSpecified;
            }
            set {
                this.symbologyFieldSpecified = value;
            }
        }
        
        public BarcodeIdentificationPattern()
        {
        }

        /// <summary>Used for conversion between service model and business logic</summary>
        public BarcodeIdentificationPattern(TorvoZo.Oss.Common.Identifications.BarcodeIdentificationPattern identificationPattern)
        {
            if (identificationPattern == null)
            {
                throw new System.ArgumentNullException("identificationPattern");
            }

            if (identificationPattern.Symbology != null)
            {
                this.symbology = TorvoZo.Oss.PermissionServices.Proxy.BarcodeSymbologyHelper.Convert(identificationPattern.Symbology.Value);
                this.symbologySpecified = true;
            }
        }
    }
}
