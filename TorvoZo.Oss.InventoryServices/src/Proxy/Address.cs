namespace TorvoZo.Oss.InventoryServices.Proxy {
    using System;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class Address {
        
        private string idField;
        
        private long positionField;
        
        private string address1stLineField;
        
        private string address2ndLineField;
        
        private string address3rdLineField;
        
        private string address4thLineField;
        
        private string cityField;
        
        private string zipCodeField;
        
        private CountryCodeEnum countryCodeField;
        
        private bool countryCodeFieldSpecified;
        
        private string regionNameField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long Position {
            get {
                return this.positionField;
            }
            set {
                this.positionField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Address1stLine {
            get {
                return this.address1stLineField;
            }
            set {
                this.address1stLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Address2ndLine {
            get {
                return this.address2ndLineField;
            }
            set {
                this.address2ndLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Address3rdLine {
            get {
                return this.address3rdLineField;
            }
            set {
                this.address3rdLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Address4thLine {
            get {
                return this.address4thLineField;
            }
            set {
                this.address4thLineField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string ZipCode {
            get {
                return this.zipCodeField;
            }
            set {
                this.zipCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public CountryCodeEnum CountryCode {
            get {
                return this.countryCodeField;
            }
            set {
                this.countryCodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CountryCodeSpecified {
            get {
                return this.countryCodeFieldSpecified;
            }
            set {
                this.countryCodeFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string RegionName {
            get {
                return this.regionNameField;
            }
            set {
                this.regionNameField = value;
            }
        }
        
        public Common.Address Convert(ConversionContext context) {
            var address = new Guid();
            if (Id != null) {
                address = new Guid(Id);
            }
            return new Common.Address(address, City, ZipCode, Address1stLine, Address2ndLine, Address3rdLine,
                                      Address4thLine, (Common.CountryCode)Enum.Parse(typeof(Common.CountryCode), 
                                      CountryCode.ToString()), RegionName, Position);
        }
    }
}
