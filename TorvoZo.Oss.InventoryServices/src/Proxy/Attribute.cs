// An attribute of the sales-channel schema (as part 057's client holds it), converted to an
// attribute instance of the type it names: a type of the catalogue or of the conversion, else a
// generic type for its value.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace TorvoZo.Oss.InventoryServices.Proxy
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class Attribute {

        private string keyField;

        private AttributeValue valueField;

        private string attributeTypeIdField;

        private LocalizedText[] nameField;

        private bool isVariableField;

        private string metaInfoField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Key {
            get {
                return this.keyField;
            }
            set {
                this.keyField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public AttributeValue Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string AttributeTypeId {
            get {
                return this.attributeTypeIdField;
            }
            set {
                this.attributeTypeIdField = value;
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool IsVariable {
            get {
                return this.isVariableField;
            }
            set {
                this.isVariableField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string MetaInfo {
            get {
                return this.metaInfoField;
            }
            set {
                this.metaInfoField = value;
            }
        }

        /// <summary>The attribute with the type of this id converted before in the context.</summary>
        public Common.Attributes.AttributeInstance Convert(ConversionContext context)
        {
            return Convert(context, null, null);
        }

        /// <summary>The attribute with the type of this id in the catalogue.</summary>
        public Common.Attributes.AttributeInstance Convert(ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog)
        {
            return Convert(context, catalog, null);
        }

        /// <summary>The attribute with the type of this id among the given types.</summary>
        public Common.Attributes.AttributeInstance Convert(ConversionContext context, IList<Common.Attributes.AttributeType> attributeTypes)
        {
            return Convert(context, null, attributeTypes);
        }

        /// <summary>
        /// The attribute with the type of this id in the catalogue, among the given types or
        /// converted before in the context; else with a generic type for its value.
        /// </summary>
        public Common.Attributes.AttributeInstance Convert(ConversionContext context, TorvoZo.Oss.Inventory.Catalog catalog, IList<Common.Attributes.AttributeType> attributeTypes)
        {
            if (Value == null)
            {
                return null;
            }

            Common.Attributes.AttributeType attributeType = null;
            if (!string.IsNullOrEmpty(AttributeTypeId))
            {
                Guid attributeTypeId = new Guid(AttributeTypeId);
                if (catalog != null)
                {
                    attributeType = catalog.GetAttributeType(attributeTypeId);
                }
                if (attributeType == null && attributeTypes != null)
                {
                    attributeType = attributeTypes.FirstOrDefault(a => a.Id == attributeTypeId);
                }
                if (attributeType == null && context.ContainsFinished(AttributeTypeId))
                {
                    attributeType = context.ResolveReference<Common.Attributes.AttributeType>(AttributeTypeId);
                }
            }

            IComparable attributeValue = Value.Convert();
            if (attributeType == null)
            {
                TorvoZo.Common.Trace.Trace.Write("InventoryService.Attribute.Convert() - AttributeType for " +
                    AttributeTypeId + " not found - use generic attributeType", TraceLevel.Warning, "Inventory", "OSS");
                Guid id = string.IsNullOrEmpty(AttributeTypeId) ? Guid.Empty : new Guid(AttributeTypeId);
                Type genericType = typeof(Common.Attributes.AttributeType<>).MakeGenericType(attributeValue.GetType());
                attributeType = (Common.Attributes.AttributeType)Activator.CreateInstance(genericType, id, "<Unknown>", "<Unknown>");
            }

            Common.Attributes.AttributeInstance result = attributeType.CreateAttribute(attributeValue);
            result.Name = Name != null ? context.Text(Name) : (!string.IsNullOrEmpty(Key) ? Key : Guid.NewGuid().ToString());
            result.Key = Key;
            result.MetaInfo = MetaInfo;
            result.IsVariable = IsVariable;
            return result;
        }
    }
}
