namespace TorvoZo.Oss.OrderServices.Proxy {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
    public partial class DataCarrier {
        
        private Identification identificationField;
        
        private Layer[] layersField;
        
        private ReadPositionEnum readPositionField;
        
        private ulong transactionCountField;
        
        private bool transactionCountFieldSpecified;
        
        private FlexSpaceCardFlagsEnum[] cardFlagsField;
        
        private FlexSpaceStructureEnum structureField;
        
        private bool structureFieldSpecified;
        
        private FlexSpaceThermalTypeEnum thermalTypeField;
        
        private bool thermalTypeFieldSpecified;
        
        private string manufacturerField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Identification Identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public Layer[] Layers {
            get {
                return this.layersField;
            }
            set {
                this.layersField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ReadPositionEnum ReadPosition {
            get {
                return this.readPositionField;
            }
            set {
                this.readPositionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ulong TransactionCount {
            get {
                return this.transactionCountField;
            }
            set {
                this.transactionCountField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TransactionCountSpecified {
            get {
                return this.transactionCountFieldSpecified;
            }
            set {
                this.transactionCountFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CardFlags", Order=4)]
        public FlexSpaceCardFlagsEnum[] CardFlags {
            get {
                return this.cardFlagsField;
            }
            set {
                this.cardFlagsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public FlexSpaceStructureEnum Structure {
            get {
                return this.structureField;
            }
            set {
                this.structureField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StructureSpecified {
            get {
                return this.structureFieldSpecified;
            }
            set {
                this.structureFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public FlexSpaceThermalTypeEnum ThermalType {
            get {
                return this.thermalTypeField;
            }
            set {
                this.thermalTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThermalTypeSpecified {
            get {
                return this.thermalTypeFieldSpecified;
            }
            set {
                this.thermalTypeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string Manufacturer {
            get {
                return this.manufacturerField;
            }
            set {
                this.manufacturerField = value;
            }
        }
    }
}
