namespace TorvoZo.Oss.PermissionServices.Proxy {
    using System.Xml.Serialization;
    using TorvoZo.Oss.Common.Identifications;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ETicketAbleIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarcodeIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataCarrierDescriptor))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HashedCreditCard))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LicensePlateIdentification))]
    public abstract class Identification {
        public abstract TorvoZo.Oss.Common.Identifications.Identification Convert();

        public static Identification Convert(TorvoZo.Oss.Common.Identifications.Identification sdIdentification)
        {
            if (sdIdentification == null)
            {
                throw new System.ArgumentNullException("sdIdentification");
            }

            if (sdIdentification is TorvoZo.Oss.Common.Identifications.GenericIdentification)
            {
                return new GenericIdentification((TorvoZo.Oss.Common.Identifications.GenericIdentification)sdIdentification);
            }
            if (sdIdentification is TorvoZo.Oss.Common.Identifications.BarcodeTicketIdentification)
            {
                return new BarcodeIdentification((TorvoZo.Oss.Common.Identifications.BarcodeTicketIdentification)sdIdentification);
            }
            if (sdIdentification is TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification)
            {
                return new GenericIdentification((TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification)sdIdentification);
            }
            if (sdIdentification is TorvoZo.Oss.Common.Identifications.DataCarrierDescriptor)
            {
                return new DataCarrierDescriptor((TorvoZo.Oss.Common.Identifications.DataCarrierDescriptor)sdIdentification);
            }
            if (sdIdentification is TorvoZo.Oss.Common.Identifications.RfidTicketIdentification)
            {
                return new GenericIdentification((TorvoZo.Oss.Common.Identifications.RfidTicketIdentification)sdIdentification);
            }
            if (sdIdentification is TorvoZo.Oss.Common.Identifications.LicensePlateIdentification)
            {
                return new LicensePlateIdentification((TorvoZo.Oss.Common.Identifications.LicensePlateIdentification)sdIdentification);
            }
            if (sdIdentification is TorvoZo.Oss.Common.Identifications.CreditCardIdentification)
            {
                return new HashedCreditCard((TorvoZo.Oss.Common.Identifications.CreditCardIdentification)sdIdentification);
            }

            throw new System.NotSupportedException(sdIdentification.ToString());
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BarcodeIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(GenericIdentification))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DataCarrierDescriptor))]
    public abstract class ETicketAbleIdentification : Identification {

        private ETicketData eTicketDataField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ETicketData ETicketData {
            get {
                return this.eTicketDataField;
            }
            set {
                this.eTicketDataField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class BarcodeIdentification : ETicketAbleIdentification {

        private string identificatorField;

        private BarcodeSymbologyEnum symbologyField;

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
        public BarcodeSymbologyEnum Symbology {
            get {
                return this.symbologyField;
            }
            set {
                this.symbologyField = value;
            }
        }
        
        public BarcodeIdentification() {
        }

        public BarcodeIdentification(TorvoZo.Oss.Common.Identifications.BarcodeTicketIdentification sdBarcodeIdentification)
        {
            this.Identificator = sdBarcodeIdentification.TicketId;
            this.Symbology = TorvoZo.Oss.PermissionServices.Proxy.BarcodeSymbologyHelper.Convert(sdBarcodeIdentification.Symbology);

            if (sdBarcodeIdentification.ETicketData != null) {
                this.ETicketData = new ETicketData(sdBarcodeIdentification.ETicketData);
            }
        }

        public override TorvoZo.Oss.Common.Identifications.Identification Convert()
        {
            TorvoZo.Oss.Common.Identifications.Identification retVal = TorvoZo.Oss.Common.Identifications.IdentificationHelper.CreateBarcodeTicketIdentification(this.Identificator, TorvoZo.Oss.PermissionServices.Proxy.BarcodeSymbologyHelper.Convert(this.Symbology));

            if (this.ETicketData != null)
            {
                retVal.ETicketData = this.ETicketData.Convert();
            }

            return retVal;
        }
    }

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

        public GenericIdentification(TorvoZo.Oss.Common.Identifications.GenericIdentification sdGenericIdentification)
        {
            this.Identificator = sdGenericIdentification.Identificator;
            this.Type = sdGenericIdentification.Type;
            this.SubType = sdGenericIdentification.SubType;
            this.ExternalId = sdGenericIdentification.ExternalId;

            if (sdGenericIdentification.ETicketData != null) {
                this.ETicketData = new ETicketData(sdGenericIdentification.ETicketData);
            }
        }

        public GenericIdentification(TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification sdMagnetIdentification)
        {
            this.Identificator = sdMagnetIdentification.TicketId;
            this.Type = "TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification";
            this.SubType = sdMagnetIdentification.Symbology.ToString();

            if (sdMagnetIdentification.ETicketData != null) {
                this.ETicketData = new ETicketData(sdMagnetIdentification.ETicketData);
            }
        }

        public GenericIdentification(TorvoZo.Oss.Common.Identifications.RfidTicketIdentification sdRfidIdentification)
        {
            this.Type = "Keycard";
            this.Identificator = sdRfidIdentification.SerialNumber.ToString() ;
            
            if (sdRfidIdentification.ETicketData != null) {
                this.ETicketData = new ETicketData(sdRfidIdentification.ETicketData);
            }
        }

        public override TorvoZo.Oss.Common.Identifications.Identification Convert()
        {
            TorvoZo.Oss.Common.Identifications.Identification retVal = null;

            if (string.Compare(this.Type, "TorvoZo.Oss.Common.Identifications.MagnetTicketIdentification", true) == 0) {
                TorvoZo.Oss.Common.Identifications.MagnetRecordingType magnetSymbology = (TorvoZo.Oss.Common.Identifications.MagnetRecordingType)System.Enum.Parse(typeof(TorvoZo.Oss.Common.Identifications.MagnetRecordingType), this.SubType);
                retVal = TorvoZo.Oss.Common.Identifications.IdentificationHelper.CreateMagnetTicketIdentification(this.Identificator, magnetSymbology);

            } else if (string.Compare(this.Type, "Keycard", true) == 0) {
                ulong serialNumber;

                if ( ulong.TryParse(this.Identificator, out serialNumber) == false ) {
                    throw new System.ApplicationException("wrong serial number when trying to convert generic identification as RfidTicketIdentification!");
                }

                retVal = new TorvoZo.Oss.Common.Identifications.RfidTicketIdentification(serialNumber);

            } else {
                retVal = new TorvoZo.Oss.Common.Identifications.GenericIdentification(this.Identificator, this.Type, this.SubType, this.ExternalId);
            }

            if (this.ETicketData != null)
            {
                retVal.ETicketData = this.ETicketData.Convert();
            }
            return retVal;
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

        public DataCarrierDescriptor(TorvoZo.Oss.Common.Identifications.DataCarrierDescriptor sdDcDescriptor)
        {
            this.ChipId = sdDcDescriptor.ChipId.ToString();
            this.SerialNumber = sdDcDescriptor.SerialNumber.ToString();
            this.LuhnNumber = (short)sdDcDescriptor.LuhnNumber;

            if (sdDcDescriptor.ETicketData != null) {
                this.ETicketData = new ETicketData(sdDcDescriptor.ETicketData);
            }

        }

        public override TorvoZo.Oss.Common.Identifications.Identification Convert()
        {
            TorvoZo.Oss.Common.Identifications.Identification identification = null;

            uint chipId = System.Convert.ToUInt32(this.ChipId);
            ulong serial = System.Convert.ToUInt64(this.SerialNumber);
            uint luhn = System.Convert.ToUInt32(this.LuhnNumber);

            switch(chipId)
            {
                case 0:
                case 12:
                case 32:
                {
                    throw new System.NotSupportedException();
                }
                default:
                {
                    identification = TorvoZo.Oss.Common.Identifications.IdentificationHelper.CreateDataCarrierDescriptor(chipId, serial, luhn);
                    break;
                }
            }

            if (this.ETicketData != null)
            {
                identification.ETicketData = this.ETicketData.Convert();
            }

            return identification;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class HashedCreditCard : Identification {

        private string hashedNoField;

        private string maskedNoField;

        private string cardTypeField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string HashedNo {
            get {
                return this.hashedNoField;
            }
            set {
                this.hashedNoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string MaskedNo {
            get {
                return this.maskedNoField;
            }
            set {
                this.maskedNoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CardType {
            get {
                return this.cardTypeField;
            }
            set {
                this.cardTypeField = value;
            }
        }
        
        public HashedCreditCard() {
        }

        public HashedCreditCard(TorvoZo.Oss.Common.Identifications.CreditCardIdentification sdHashedCreditCardIdentification)
        {
            this.HashedNo = sdHashedCreditCardIdentification.HashedNumber;
            
            if (!string.IsNullOrEmpty(sdHashedCreditCardIdentification.CardType)) {
                this.CardType = sdHashedCreditCardIdentification.CardType;
            }
            
            if (!string.IsNullOrEmpty(sdHashedCreditCardIdentification.MaskedNumber)) {
                this.MaskedNo = sdHashedCreditCardIdentification.MaskedNumber;
            }        
        }
        
        public override TorvoZo.Oss.Common.Identifications.Identification Convert()
        {
            return TorvoZo.Oss.Common.Identifications.IdentificationHelper.CreateCreditCardIdentification(this.HashedNo, this.MaskedNo, this.CardType);
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class LicensePlateIdentification : Identification {

        private string licenseNoField;

        private CountryCodeEnum countryField;

        private string provinceField;

        private string licenseTypeField;

        private string vehicleField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string LicenseNo {
            get {
                return this.licenseNoField;
            }
            set {
                this.licenseNoField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public CountryCodeEnum Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Province {
            get {
                return this.provinceField;
            }
            set {
                this.provinceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string LicenseType {
            get {
                return this.licenseTypeField;
            }
            set {
                this.licenseTypeField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Vehicle {
            get {
                return this.vehicleField;
            }
            set {
                this.vehicleField = value;
            }
        }

        public LicensePlateIdentification() {
        }

        public LicensePlateIdentification(TorvoZo.Oss.Common.Identifications.LicensePlateIdentification sdIdentification) {
            this.LicenseNo = sdIdentification.LicenseNumber;
            this.Country = (CountryCodeEnum)System.Enum.Parse(typeof(CountryCodeEnum), sdIdentification.Country.ToString());
            this.Province = sdIdentification.Province;
            this.LicenseType = sdIdentification.LicenseType;
            this.Vehicle = sdIdentification.Vehicle;
        }

        public override TorvoZo.Oss.Common.Identifications.Identification Convert()
        {
            return TorvoZo.Oss.Common.Identifications.IdentificationHelper.CreateLicensePlateIdentification(this.LicenseNo, this.LicenseType, (TorvoZo.Oss.Common.CountryCode)System.Enum.Parse(typeof(TorvoZo.Oss.Common.CountryCode), this.Country.ToString()), this.Province, this.Vehicle);
        }
    }
}
