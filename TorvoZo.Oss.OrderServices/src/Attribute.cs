namespace TorvoZo.Oss.OrderServices.Proxy {
    using System;
    using System.Collections.Generic;
    using TorvoZo.Oss.Common.Attributes;
    using TorvoZo.Oss.InventoryServices;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public partial class Attribute : BaseAttribute {
        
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
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false, Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata")]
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

        public Attribute() { }

        public Attribute(AttributeInstance attributeInstance, string languageCode) : this()
        {
            List<LocalizedText>                 localizedTexts = null;
            string                              attributeTypeId;
            AttributeValue                      attributeValue;
            ulong                               sortOrder;
            bool                                sortOrderSpecified;
 
            if (attributeInstance.Name != null && !attributeInstance.Name.StartsWith ("<unknown> -"))
            {
                localizedTexts = new List<LocalizedText> ();

                LocalizedText                   localText = new LocalizedText ();

                localText.SetLanguage (languageCode);
                localText.Text = attributeInstance.Name;
                localizedTexts.Add (localText);
            }

            attributeTypeId = (attributeInstance.AttributeType.Id != System.Guid.Empty) ? attributeInstance.AttributeType.Id.ToString () : null;
            attributeValue = GetAttributeValue (attributeInstance);
            sortOrder = (attributeInstance.SortOrder == null) ? 0 : attributeInstance.SortOrder.Value;
            sortOrderSpecified = attributeInstance.SortOrder != null;

            this.AttributeTypeId = attributeTypeId;
            this.Name = (localizedTexts != null) ? localizedTexts.ToArray () : null;
            this.Key = attributeInstance.Key;
            if (attributeValue is StringAttributeValue stringAttributeValue && stringAttributeValue.Value.Trim ().Length == 0)
            {
                // HACK: OSS ignores empty values of type StringAttributeValue, so we have to supply something non emtpy
                this.Value = new StringAttributeValue() { Value = "." };
            }
            else
            {
                this.Value = attributeValue;
            }
            this.IsVariable = attributeInstance.IsVariable;
            this.MetaInfo = attributeInstance.MetaInfo;
            this.SortOrder = sortOrder;
            this.SortOrderSpecified = sortOrderSpecified;
        }

        public AttributeInstance Convert (ConversionContext context)
        {
            AttributeInstance                   ossAttributeInstance = null;

            try
            {

                // resolve attribute type

                AttributeType                   ossAttributeType = null;
                bool                            found = false;

                foreach (CatalogContext catalogContext in context.Catalogs)
                {
                    if (catalogContext.Catalog != null)
                    {
                        foreach (AttributeType ossAttributeTypeToBeChecked in catalogContext.Catalog.AttributeTypes)
                        {
                            if (ossAttributeTypeToBeChecked.Id.ToString () == this.AttributeTypeId)
                            {
                                ossAttributeType = ossAttributeTypeToBeChecked;
                                found = true;
                                break;
                            }
                        }
                        if (found)
                        {
                            break;
                        }
                    }
                }

                if (ossAttributeType == null)
                {
                    // no matching attribute type found => generate one

                    System.Guid             guidAttributeTypeId = new System.Guid (this.AttributeTypeId);

                    ossAttributeType = CreateGenericAttributeType ("<Unknown>", "<Unknown>", guidAttributeTypeId);
                }

                // resolve value type

                if (ossAttributeType != null)
                {
                    // found a matching attribute type or created a generic one

                    if (this.Value == null)
                    {
                        if (ossAttributeType is AttributeType<string> && ! ossAttributeType.HasRange)
                        {
                            ossAttributeInstance = ossAttributeType.CreateAttribute ("");
                        }
                        else
                        {
                            ossAttributeInstance = ossAttributeType.CreateAttribute (null);
                        }
                    }
                    else
                    {
                        IComparable         attributeValue = null;

                        if (ossAttributeType is AttributeType<int>)
                        {
                            attributeValue = ((IntAttributeValue)this.Value).Value;
                        }
                        else if (ossAttributeType is AttributeType<decimal>)
                        {
                            attributeValue = ((DecimalAttributeValue)this.Value).Value;
                        }
                        else if (ossAttributeType is AttributeType<bool>)
                        {
                            attributeValue = ((BooleanAttributeValue)this.Value).Value;
                        }
                        else if (ossAttributeType is AttributeType<string>)
                        {
                            attributeValue = ((StringAttributeValue)this.Value).Value;
                        }
                        else if (ossAttributeType is AttributeType<ulong>)
                        {
                            attributeValue = ((UnsignedLongAttributeValue)this.Value).Value;
                        }
                        else if (ossAttributeType is AttributeType<long>)
                        {
                            attributeValue = ((LongAttributeValue)this.Value).Value;
                        }
                        else if (ossAttributeType is AttributeType<DateTime>)
                        {
                            attributeValue = ((DateTimeAttributeValue)this.Value).Value;
                        }
                        else if (ossAttributeType is AttributeType<Common.Date>)
                        {
                            attributeValue = new Common.Date(((DateAttributeValue)this.Value).Value);
                        }
                        else if (ossAttributeType is AttributeType<Common.BinaryData>)
                        {
                            attributeValue = new Common.BinaryData (((BinaryAttributeValue)this.Value).Value, ((BinaryAttributeValue)this.Value).Mimetype);
                        }
                        else if (ossAttributeType is AttributeType<Common.Photo>)
                        {
                            Image       proxyImage = ((ImageAttributeValue)this.Value).Value;

                            attributeValue = new Common.Photo ( Common.PhotoType.Jpeg, 
                                                                        (int)proxyImage.Height, 
                                                                           (int)proxyImage.Width, 
                                                                           (long)proxyImage.Length, 
                                                                           proxyImage.Data);
                        }

                        try
                        {
                            ossAttributeInstance = ossAttributeType.CreateAttribute (attributeValue);
                        }
                        catch (Exception ex)
                        {
                            string              attributeName = "";

                            try
                            {
                                attributeName = context.Text (this.Name);
                            }
                            catch
                            {
                                attributeName = "<unknown>";
                            }

                            string              attributeValueToken = "";

                            try
                            {
                                attributeValueToken = attributeValue.ToString ();
                            }
                            catch
                            {
                                attributeValueToken = "NULL";
                            }
                            
                            TorvoZo.Common.Trace.Trace.Write ("Attribute '" + attributeName + 
                                                                     "', Value '" + attributeValueToken + 
                                                                     "' could not be converted: " + ex.Message, 
                                                                     System.Diagnostics.TraceLevel.Warning, "Service", "OSS");
                            TorvoZo.Common.Trace.Trace.Write ("Generate temporary attribute type for " + attributeName, 
                                                                     System.Diagnostics.TraceLevel.Warning, "Service", "OSS");
                            try
                            {
                                AttributeType           temporaryAttributeType = CreateGenericAttributeType (ossAttributeType.Name, ossAttributeType.Description, System.Guid.NewGuid ());
                                
                                temporaryAttributeType.Tag = ossAttributeType.Tag;
                                ossAttributeInstance = temporaryAttributeType.CreateAttribute (attributeValue);
                            }
                            catch
                            {
                                TorvoZo.Common.Trace.Trace.Write ("Generating temporary attribute type for '" + attributeName + "' failed - attribute will be skipped!", 
                                                                         System.Diagnostics.TraceLevel.Error, "Service", "OSS");
                                return null;
                            }
                        }
                    }
                }

                // translate name
                try
                {
                    if (this.Name != null)
                    {
                        ossAttributeInstance.Name = context.Text (this.Name);
                    }
                    else
                    {
                        ossAttributeInstance.Name = $"<undefined> - {Guid.NewGuid ()}";
                    }
                }
                catch
                {
                    ossAttributeInstance.Name = $"<unknown> - {Guid.NewGuid ()}";
                }

                ossAttributeInstance.Key = this.Key;
                ossAttributeInstance.MetaInfo = this.MetaInfo;
                ossAttributeInstance.Key = this.Key;
                ossAttributeInstance.IsVariable = this.IsVariable;
                if (ossAttributeInstance.Name == "FDTansactionNumber")
                {
                    ossAttributeInstance.Name = "FDTransactionNumber"; // HACK: Fix TSOL typo
                }
                if (this.SortOrderSpecified)
                {
                    ossAttributeInstance.SortOrder = this.SortOrder;
                }
                else
                {
                    ossAttributeInstance.SortOrder = null;
                }
            }
            catch (Exception ex)
            {
                // try to translate name
                string                              name = "";

                try
                {
                    if (this.Name != null)
                    {
                        name = context.Text (this.Name);
                    }
                    else
                    {
                        name = "<undefined>";
                    }
                }
                catch
                {
                    name = "<unknown>";
                }

                TorvoZo.Common.Trace.Trace.Write ($"Attribute '{name}' could not be converted: '{ex.Message}'", System.Diagnostics.TraceLevel.Error, "Order", "OSS");
                return null;
            }

            return ossAttributeInstance;
        }

        private AttributeType CreateGenericAttributeType (string name, string description, System.Guid attributeTypeId)
        {
            AttributeType                       ossAttributeType = null;

            if (this.Value is IntAttributeValue)
            {
                ossAttributeType = new AttributeType<int> (attributeTypeId, name, description);
            }
            else if (this.Value is DecimalAttributeValue)
            {
                ossAttributeType = new AttributeType<decimal> (attributeTypeId, name, description);
            }
            else if (this.Value is BooleanAttributeValue)
            {
                ossAttributeType = new AttributeType<bool> (attributeTypeId, name, description);
            }
            else if (this.Value is StringAttributeValue)
            {
                ossAttributeType = new AttributeType<string> (attributeTypeId, name, description);
            }
            else if (this.Value is UnsignedLongAttributeValue)
            {
                ossAttributeType = new AttributeType<ulong> (attributeTypeId, name, description);
            }
            else if (this.Value is LongAttributeValue)
            {
                ossAttributeType = new AttributeType<long> (attributeTypeId, name, description);
            }
            else if (this.Value is DateTimeAttributeValue)
            {
                ossAttributeType = new AttributeType<DateTime> (attributeTypeId, name, description);
            }
            else if (this.Value is DateAttributeValue)
            {
                ossAttributeType = new AttributeType<Common.Date>(attributeTypeId, name, description);
            }
            else if (this.Value is BinaryAttributeValue)
            {
                ossAttributeType = new AttributeType<Common.BinaryData> (attributeTypeId, name, description);
            }
            else if (this.Value is ImageAttributeValue)
            {
                ossAttributeType = new AttributeType<Common.Photo> (attributeTypeId, name, description);
            }
            else
            {
                ossAttributeType = null;
            }

            return ossAttributeType;
        }

        internal static AttributeValue? GetAttributeValue (AttributeInstance attributeInstance)
        {
            AttributeValue? attributeValue = null;
            if (attributeInstance == null)
            {
                throw new System.ArgumentNullException(nameof(attributeInstance));
            }

            // resolve value type
            if (attributeInstance.Value is int intAttributUnsignedLongValue)
            {
                attributeValue = new IntAttributeValue(){Value = intAttributUnsignedLongValue};
            }
            else if (attributeInstance.Value is decimal decimalAttributValue)
            {
                attributeValue = new DecimalAttributeValue(){Value = decimalAttributValue};
            }
            else if (attributeInstance.Value is string stringAttributValue)
            {
                attributeValue = new StringAttributeValue(){Value = stringAttributValue};
            }
            else if (attributeInstance.Value is ulong unsignedLongAttributValue)
            {
                attributeValue = new UnsignedLongAttributeValue(){Value = unsignedLongAttributValue};
            }
            else if (attributeInstance.Value is long longAttributValue)
            {
                attributeValue = new LongAttributeValue(){Value = longAttributValue};
            }
            else if (attributeInstance.Value is bool booleanAttributValue)
            {
                attributeValue = new BooleanAttributeValue(){Value = booleanAttributValue};
            }
            else if (attributeInstance.Value is DateTime dateTimeAttributeValue)
            {
                attributeValue = new DateTimeAttributeValue(){Value = dateTimeAttributeValue};
            }
            else if (attributeInstance.Value is Common.Date dateAttributeValue)
            {
                attributeValue = new DateAttributeValue(){Value = dateAttributeValue.DateTime};
            }
            else if (attributeInstance.Value is Common.BinaryData binaryDataAttributeValue)
            {
                attributeValue = new BinaryAttributeValue(){Value = binaryDataAttributeValue.Bytes, Mimetype = binaryDataAttributeValue.MimeType};
            }
            else if (attributeInstance.Value is Common.Photo photoData)
            {
                attributeValue = new ImageAttributeValue()
                {
                    Value = new Image
                    {
                        ImageType = ImageTypeEnum.Jpeg,
                        Height = (ulong)photoData.Height,
                        Width = (ulong)photoData.Width,
                        Length = (ulong)photoData.DataLength,
                        Data = photoData.GetData()
                    }
                };
            }
            return attributeValue;
        }
    }
}
