namespace TorvoZo.Oss.InventoryServices.Proxy {
    using TorvoZo.Oss.Common;
    using TorvoZo.Oss.Common.Identifications;
    using System.CodeDom.Compiler;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class GenericIdentification : ETicketAbleIdentification {
        
        private string identificatorField;
        
        private string typeField;
        
        private string subTypeField;
        
        private string infoField1Field;
        
        private string infoField2Field;
        
        private string externalIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Identificator {
            get {
                return this.identificatorField;
            }
            set {
                this.identificatorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string SubType {
            get {
                return this.subTypeField;
            }
            set {
                this.subTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string InfoField1 {
            get {
                return this.infoField1Field;
            }
            set {
                this.infoField1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string InfoField2 {
            get {
                return this.infoField2Field;
            }
            set {
                this.infoField2Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ExternalId {
            get {
                return this.externalIdField;
            }
            set {
                this.externalIdField = value;
            }
        }
        
        public GenericIdentification() {
        }
        
        public GenericIdentification(TorvoZo.Oss.Common.Identifications.GenericIdentification sdGenericIdentification) {
            this.Identificator = sdGenericIdentification.Identificator;
            this.Type = sdGenericIdentification.Type;
            this.SubType = sdGenericIdentification.SubType;
            this.ExternalId = sdGenericIdentification.ExternalId;
            if ((sdGenericIdentification.ETicketData != null)) {
                this.ETicketData = new ETicketData(sdGenericIdentification.ETicketData);
            }
        }
        
        public GenericIdentification(TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification sdMagnetIdentification) {
            this.Identificator = sdMagnetIdentification.TicketId;
            this.Type = "TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification";
            this.SubType = sdMagnetIdentification.Symbology.ToString();
            if ((sdMagnetIdentification.ETicketData != null)) {
                this.ETicketData = new ETicketData(sdMagnetIdentification.ETicketData);
            }
        }
        
        public GenericIdentification(TorvoZo.Oss.Common.Identifications.RfidTicketIdentification sdRfidIdentification) {
            this.Type = "Keycard";
            this.Identificator = sdRfidIdentification.SerialNumber.ToString();
            if ((sdRfidIdentification.ETicketData != null)) {
                this.ETicketData = new ETicketData(sdRfidIdentification.ETicketData);
            }
        }
        
        public override TorvoZo.Oss.Common.Identifications.Identification Convert() {
            TorvoZo.Oss.Common.Identifications.Identification result = null;
            if ((string.Compare(this.Type, "TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification", true) == 0)) {
                MagnetRecordingType magnetRecordingType = ((MagnetRecordingType)(System.Enum.Parse(typeof(MagnetRecordingType), this.SubType)));
                result = IdentificationHelper.CreateMagnetTicketIdentification(this.Identificator, magnetRecordingType);
            }
            else if ((string.Compare(this.Type, "Keycard", true) == 0)) {
                ulong serialNumber;
                if ((!ulong.TryParse(this.Identificator, out serialNumber))) {
                    throw new System.ApplicationException("wrong serial number when trying to convert generic identification as RfidTicketIdenti" +
                            "fication!");
                }
                result = new TorvoZo.Oss.Common.Identifications.RfidTicketIdentification(serialNumber);
            }
            else {
                result = new TorvoZo.Oss.Common.Identifications.GenericIdentification(this.Identificator, this.Type, this.SubType, this.ExternalId);
            }
            if ((this.ETicketData != null)) {
                result.ETicketData = this.ETicketData.Convert();
            }
            return result;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class DataCarrierDescriptor : ETicketAbleIdentification {
        
        private string chipIdField;
        
        private string serialNumberField;
        
        private short luhnNumberField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ChipId {
            get {
                return this.chipIdField;
            }
            set {
                this.chipIdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string SerialNumber {
            get {
                return this.serialNumberField;
            }
            set {
                this.serialNumberField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public short LuhnNumber {
            get {
                return this.luhnNumberField;
            }
            set {
                this.luhnNumberField = value;
            }
        }
        
        public DataCarrierDescriptor() {
        }
        
        public DataCarrierDescriptor(TorvoZo.Oss.Common.Identifications.DataCarrierDescriptor sdDcDescriptor) {
            this.ChipId = sdDcDescriptor.ChipId.ToString();
            this.SerialNumber = sdDcDescriptor.SerialNumber.ToString();
            this.LuhnNumber = ((short)(sdDcDescriptor.LuhnNumber));
            if ((sdDcDescriptor.ETicketData != null)) {
                this.ETicketData = new ETicketData(sdDcDescriptor.ETicketData);
            }
        }
        
        public override TorvoZo.Oss.Common.Identifications.Identification Convert() {
            TorvoZo.Oss.Common.Identifications.Identification result = null;
            uint chipIdReadable = System.Convert.ToUInt32(this.ChipId);
            ulong serialNumberReadable = System.Convert.ToUInt64(this.SerialNumber);
            uint luhnNumberReadable = System.Convert.ToUInt32(this.LuhnNumber);
            if (((((chipIdReadable == 0)
                        || (chipIdReadable == 12))
                        || (chipIdReadable == 32)))) {
                throw new System.NotSupportedException();
            }
            result = TorvoZo.Oss.Common.Identifications.IdentificationHelper.CreateDataCarrierDescriptor(chipIdReadable, serialNumberReadable, luhnNumberReadable);
            if ((this.ETicketData != null)) {
                result.ETicketData = this.ETicketData.Convert();
            }
            return result;
        }
    }
}
