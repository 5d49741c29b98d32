// Types of the inventory service's schema that the generated client uses and the first commit
// lacks: the SOAP header with its sales context and the faults (as the other v16 sales-channel
// clients write them).
using System;

namespace TorvoZo.Oss.InventoryServices.Proxy {

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
    public class AuthenticationHeader {
        
        private string clientNameField;
        
        private string workingClientNameField;
        
        private string userNameField;
        
        private string passwordField;
        
        private SalesContext salesContextField;
        
        private string correlationIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string ClientName {
            get {
                return this.clientNameField;
            }
            set {
                this.clientNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string WorkingClientName {
            get {
                return this.workingClientNameField;
            }
            set {
                this.workingClientNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string UserName {
            get {
                return this.userNameField;
            }
            set {
                this.userNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public SalesContext SalesContext {
            get {
                return this.salesContextField;
            }
            set {
                this.salesContextField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string CorrelationId {
            get {
                return this.correlationIdField;
            }
            set {
                this.correlationIdField = value;
            }
        }

        #region Implicit conversions

        public AuthenticationHeader () {
        }

        public AuthenticationHeader (TorvoZo.Oss.Common.AuthenticationContext authentication) {
            this.ClientName = authentication.ClientName;
            this.WorkingClientName = authentication.WorkingClientName;
            this.UserName = authentication.UserName;
            this.Password = authentication.Password;
            this.SalesContext = new SalesContext(authentication.SalesContext);
            this.CorrelationId = authentication.CorrelationId;
        }

        public AuthenticationHeader (string clientName, string workingClientName, string userName, string password, SalesContext salesContext, string correlationId) {
            this.ClientName = clientName;
            this.WorkingClientName = workingClientName;
            this.UserName = userName;
            this.Password = password;
            this.SalesContext = salesContext;
            this.CorrelationId = correlationId;
        }

        #endregion
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
    public class SalesContext {
        
        private string itemField;
        
        private ItemChoiceType itemElementNameField;
        
        private string item1Field;
        
        private Item1ChoiceType item1ElementNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("PointOfSaleId", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("PointOfSaleName", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("ItemElementName")]
        public string Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public ItemChoiceType ItemElementName {
            get {
                return this.itemElementNameField;
            }
            set {
                this.itemElementNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("SalesChannelId", typeof(string), Order=2)]
        [System.Xml.Serialization.XmlElementAttribute("SalesChannelName", typeof(string), Order=2)]
        [System.Xml.Serialization.XmlChoiceIdentifierAttribute("Item1ElementName")]
        public string Item1 {
            get {
                return this.item1Field;
            }
            set {
                this.item1Field = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Item1ChoiceType Item1ElementName {
            get {
                return this.item1ElementNameField;
            }
            set {
                this.item1ElementNameField = value;
            }
        }

        #region Implicit conversions

        public SalesContext () {
        }

        public SalesContext(TorvoZo.Oss.Common.SalesContext context) {
            if (context.SalesChannelId.HasValue) {
                this.Item1 = context.SalesChannelId.ToString();
                this.Item1ElementName = Item1ChoiceType.SalesChannelId;
            } else if (!String.IsNullOrEmpty(context.SalesChannelName)) {
                this.Item1 = context.SalesChannelName;
                this.Item1ElementName = Item1ChoiceType.SalesChannelName;
            }

            if (context.PointOfSaleId.HasValue) {
                this.Item = context.PointOfSaleId.ToString();
                this.ItemElementName = ItemChoiceType.PointOfSaleId;
            } else if (!String.IsNullOrEmpty(context.PointOfSaleName)) {
                this.Item = context.PointOfSaleName;
                this.ItemElementName = ItemChoiceType.PointOfSaleName;
            }
        }

        public TorvoZo.Oss.Common.SalesContext Convert() {
            Guid? salesChannelId = null;
            String salesChannelName = null;
            Guid? pointOfSaleId = null;
            String pointOfSaleName = null;

            if (!String.IsNullOrEmpty(Item1)) {
                if (this.Item1ElementName == Item1ChoiceType.SalesChannelId) {
                    salesChannelId = new Guid(this.Item1);
                } else if (this.Item1ElementName == Item1ChoiceType.SalesChannelName) {
                    salesChannelName = this.Item1;
                }
            }

            if (!String.IsNullOrEmpty(this.Item)) {
                if (this.ItemElementName == ItemChoiceType.PointOfSaleId) {
                    pointOfSaleId = new Guid(this.Item);
                } else if (this.ItemElementName == ItemChoiceType.PointOfSaleName) {
                    pointOfSaleName = this.Item;
                }
            }

            if (salesChannelId.HasValue) {
                if (pointOfSaleId.HasValue) {
                    return new TorvoZo.Oss.Common.SalesContext(salesChannelId.Value, pointOfSaleId.Value);
                } else if (!String.IsNullOrEmpty(pointOfSaleName)) {
                    return new TorvoZo.Oss.Common.SalesContext(salesChannelId.Value, pointOfSaleName);
                } else {
                    return new TorvoZo.Oss.Common.SalesContext(salesChannelId.Value);
                }
            } else if (!String.IsNullOrEmpty(salesChannelName)) {
                if (pointOfSaleId.HasValue) {
                    return new TorvoZo.Oss.Common.SalesContext(salesChannelName, pointOfSaleId.Value);
                } else if (!String.IsNullOrEmpty(pointOfSaleName)) {
                    return new TorvoZo.Oss.Common.SalesContext(salesChannelName, pointOfSaleName);
                } else {
                    return new TorvoZo.Oss.Common.SalesContext(salesChannelName);
                }
            } else {
                return new TorvoZo.Oss.Common.SalesContext();
            }
        }

        #endregion
    }


    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PriceCalculationException))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ValidationException))]
    public class BusinessException {

        private string errorNumberField;

        private string errorMessageField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string errorNumber {
            get {
                return this.errorNumberField;
            }
            set {
                this.errorNumberField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string errorMessage {
            get {
                return this.errorMessageField;
            }
            set {
                this.errorMessageField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class ValidationException : BusinessException {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class FieldValidationException : ValidationException {
        
        private string[] propertyNamesField;
        
        private int[] propertyLengthsField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute("propertyName", IsNullable=false)]
        public string[] propertyNames {
            get {
                return this.propertyNamesField;
            }
            set {
                this.propertyNamesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute("propertyLength", IsNullable=false)]
        public int[] propertyLengths {
            get {
                return this.propertyLengthsField;
            }
            set {
                this.propertyLengthsField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class InvalidIdException : ValidationException {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.torvozo.com/dta/saleschannel/v16/exceptions")]
    public class PriceCalculationException : BusinessException {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
    public enum ItemChoiceType {
        PointOfSaleId,
        PointOfSaleName,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/soapheader")]
    public enum Item1ChoiceType {
        SalesChannelId,
        SalesChannelName,
    }
}
