using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Linq;
using System.Xml;
using System.Xml.Serialization;
using Image = TorvoZo.Oss.PermissionServices.Proxy.Image;

namespace TorvoZo.Oss.PermissionServices.Proxy
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public class Attribute : BaseAttribute {
        
        private string attributeTypeIdField;
        
        private LocalizedText[] nameField;

        private bool isVariableField;

        private string metaInfoField;

        private ulong sortOrderField;

        private bool sortOrderFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string AttributeTypeId {
            get {
                return this.attributeTypeIdField;
            }
            set {
                this.attributeTypeIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute(Order=1)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public bool IsVariable {
            get {
                return this.isVariableField;
            }
            set {
                this.isVariableField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string MetaInfo {
            get {
                return this.metaInfoField;
            }
            set {
                this.metaInfoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public ulong SortOrder {
            get {
                return this.sortOrderField;
            }
            set {
                this.sortOrderField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SortOrderSpecified {
            get {
                return this.sortOrderFieldSpecified;
            }
            set {
                this.sortOrderFieldSpecified = value;
            }
        }

        public Attribute()
        {
        }

        public Common.Attributes.AttributeInstance Convert(ConversionContext context)
        {
            Common.Attributes.AttributeType attributeType = null;
            try
            {
                attributeType = context.GetAttributeType(AttributeTypeId);
            }
            catch
            {
            }

            if (attributeType == null)
            {
                TorvoZo.Common.Trace.Trace.Write("PermissionService.Attribute.Convert() - AttributeType for " + 
                    AttributeTypeId + " not found - use generic attributeType",
                    TraceLevel.Warning, "Service", "OSS");
                if (Value is IntAttributeValue)
                {
                    attributeType = new Common.Attributes.AttributeType<int>(new Guid(AttributeTypeId), "<Unknown>", "<Unknown>");
                }
                else if(Value is DecimalAttributeValue)
                {
                    attributeType = new Common.Attributes.AttributeType<decimal>(new Guid(AttributeTypeId), "<Unknown>", "<Unknown>");
                }
                else if (Value is BooleanAttributeValue)
                {
                    attributeType = new Common.Attributes.AttributeType<bool>(new Guid(AttributeTypeId), "<Unknown>", "<Unknown>");
                }
                else if (Value is StringAttributeValue)
                {
                    attributeType = new Common.Attributes.AttributeType<string>(new Guid(AttributeTypeId), "<Unknown>", "<Unknown>");
                }
                else if (Value is UnsignedLongAttributeValue)
                {
                    attributeType = new Common.Attributes.AttributeType<ulong>(new Guid(AttributeTypeId), "<Unknown>", "<Unknown>");
                }
                else if (Value is LongAttributeValue)
                {
                    attributeType = new Common.Attributes.AttributeType<long>(new Guid(AttributeTypeId), "<Unknown>", "<Unknown>");
                }
                else if (Value is DateTimeAttributeValue)
                {
                    attributeType = new Common.Attributes.AttributeType<DateTime>(new Guid(AttributeTypeId), "<Unknown>", "<Unknown>");
                }
                else if (Value is DateAttributeValue)
                {
                    attributeType = new Common.Attributes.AttributeType<Common.Date>(new Guid(AttributeTypeId), "<Unknown>", "<Unknown>");
                }
                else if (Value is BinaryAttributeValue)
                {
                    attributeType = new Common.Attributes.AttributeType<Common.BinaryData>(new Guid(AttributeTypeId), "<Unknown>", "<Unknown>");
                }
                else if (Value is ImageAttributeValue)
                {
                    attributeType = new Common.Attributes.AttributeType<Common.Photo>(new Guid(AttributeTypeId), "<Unknown>", "<Unknown>");
                }
                else
                {
                    attributeType = null;
                }
            }

            if (Value == null)
            {
                return null;
            }

            
            IComparable attributeValue = null;
            if (attributeType is Common.Attributes.AttributeType<int>)
            {
                attributeValue = ((IntAttributeValue) Value).Value;
            }
            else if (attributeType is Common.Attributes.AttributeType<decimal>)
            {
                attributeValue = ((DecimalAttributeValue) Value).Value;
            }
            else if (attributeType is Common.Attributes.AttributeType<bool>)
            {
                attributeValue = ((BooleanAttributeValue) Value).Value;
            }
            else if (attributeType is Common.Attributes.AttributeType<string>)
            {
                attributeValue = ((StringAttributeValue)Value).Value;
            }
            else if (attributeType is Common.Attributes.AttributeType<ulong>)
            {
                attributeValue = ((UnsignedLongAttributeValue) Value).Value;
            }
            else if (attributeType is Common.Attributes.AttributeType<long>)
            {
                attributeValue = ((LongAttributeValue) Value).Value;
            }
            else if (attributeType is Common.Attributes.AttributeType<DateTime>)
            {
                attributeValue = ((DateTimeAttributeValue) Value).Value;
            }
            else if (attributeType is Common.Attributes.AttributeType<Common.Date>)
            {
                attributeValue = new Common.Date(((DateAttributeValue) Value).Value);
            }
            else if (attributeType is Common.Attributes.AttributeType<Common.BinaryData>)
            {
                attributeValue = new Common.BinaryData(((BinaryAttributeValue) Value).Value,
                                                       ((BinaryAttributeValue) Value).Mimetype);
            }
            else if (attributeType is Common.Attributes.AttributeType<Common.Photo>)
            {
                var photo = ((ImageAttributeValue) Value).Value;
                attributeValue = new Common.Photo(Common.PhotoType.Jpeg, (int) photo.Height, (int) photo.Width, (long) photo.Length,
                                                  photo.Data);
            }

            var result = attributeType.CreateAttribute(attributeValue);

            if (Name == null)
            {
                if (!string.IsNullOrEmpty(Key))
                {
                    result.Name = Key;
                }
                else
                {
                    result.Name = Guid.NewGuid().ToString();
                }
            }
            else
            {
                result.Name = context.Text(Name);
            }

            result.Key = Key;
            result.MetaInfo = MetaInfo;
            result.IsVariable = IsVariable;

            return result;
        }

        public Attribute(Common.Attributes.AttributeInstance attribute, ConversionContext context)
        {
            Name = context.LocalizedText(attribute.Name)?.ToArray();
            Key = attribute.Key;
            MetaInfo = attribute.MetaInfo;

            if (!attribute.IsUnassigned)
            {
                if (attribute.Value is int)
                {
                    Value = new IntAttributeValue {Value = (int)attribute.Value};
                    
                }
                else if (attribute.Value is decimal)
                {
                    Value = new DecimalAttributeValue {Value = (decimal)attribute.Value};
                }
                else if (attribute.Value is string)
                {
                    Value = new StringAttributeValue {Value = (string)attribute.Value};
                }
                else if (attribute.Value is ulong)
                {
                    Value = new UnsignedLongAttributeValue {Value = (ulong)attribute.Value};
                }
                else if (attribute.Value is long)
                {
                    Value = new LongAttributeValue {Value = (long)attribute.Value};
                }
                else if (attribute.Value is bool)
                {
                    Value = new BooleanAttributeValue {Value = (bool)attribute.Value};
                }
                else if (attribute.Value is DateTime)
                {
                    Value = new DateTimeAttributeValue {Value = (DateTime)attribute.Value};
                }
                else if (attribute.Value is Common.Date)
                {
                    Value = new DateAttributeValue() {Value = ((Common.Date)attribute.Value).DateTime};
                }
                else if (attribute.Value is Common.BinaryData)
                {
                    Value = new BinaryAttributeValue()
                                {
                                    Value = ((Common.BinaryData)attribute.Value).Bytes, 
                                    Mimetype = ((Common.BinaryData)attribute.Value).MimeType
                                };
                }
                else if (attribute.Value is Common.Photo)
                {
                    var photo = (Common.Photo) attribute.Value;
                    Value = new ImageAttributeValue
                                {
                                    Value = new Image
                                                {
                                                    ImageType = ImageTypeEnum.Jpeg,
                                                    Height = (ulong) photo.Height,
                                                    Width = (ulong) photo.Width,
                                                    Length = (ulong) photo.DataLength,
                                                    Data = photo.GetData()
                                                }
                                };
                }
            }
            
            IsVariable = attribute.IsVariable;
            AttributeTypeId = attribute.AttributeType.Id.ToString();
        }
    }
}
