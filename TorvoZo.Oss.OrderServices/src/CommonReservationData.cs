namespace TorvoZo.Oss.OrderServices.Proxy {
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/salesdata")]
    public partial class OrderStateHistory
    {
        
        private string fieldNameField;
        
        private string fieldValueField;
        
        private System.DateTime changedAtField;
        
        private string changedByOrganizationShortNameField;
        
        private string changedByOrganizatioExternalIdField;
        
        private string changedByUserNameField;
        
        private string changedByPointOfSaleNameField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FieldName
        {
            get
            {
                return this.fieldNameField;
            }
            set
            {
                this.fieldNameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string FieldValue
        {
            get
            {
                return this.fieldValueField;
            }
            set
            {
                this.fieldValueField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public System.DateTime ChangedAt
        {
            get
            {
                return this.changedAtField;
            }
            set
            {
                this.changedAtField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string ChangedByOrganizationShortName
        {
            get
            {
                return this.changedByOrganizationShortNameField;
            }
            set
            {
                this.changedByOrganizationShortNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string ChangedByOrganizatioExternalId
        {
            get
            {
                return this.changedByOrganizatioExternalIdField;
            }
            set
            {
                this.changedByOrganizatioExternalIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string ChangedByUserName
        {
            get
            {
                return this.changedByUserNameField;
            }
            set
            {
                this.changedByUserNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string ChangedByPointOfSaleName
        {
            get
            {
                return this.changedByPointOfSaleNameField;
            }
            set
            {
                this.changedByPointOfSaleNameField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
    public partial class IdentificationType {
        
        private string nameField;
        
        private LocalizedText[] descriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public LocalizedText[] Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
    }
}
