namespace TorvoZo.Oss.InventoryServices.Proxy
{
    using System.ServiceModel;
    using System;
    using TorvoZo.Oss.Common.Attributes;
    using TorvoZo.Oss.Common.Ticketing;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class TextPrintMaskItem : PrintMaskItem {
        
        private TextPrintItem[] textPrintItemsField;
        
        private Font fontField;
        
        private Color textColorField;
        
        private StringAlignmentEnum alignmentField;
        
        private StringAlignmentEnum lineAlignmentField;
        
        private StringFormatFlagEnum[] stringFormatFlagsField;
        
        private decimal heightField;
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=0)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable=false)]
        public TextPrintItem[] TextPrintItems {
            get {
                return this.textPrintItemsField;
            }
            set {
                this.textPrintItemsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public Font Font {
            get {
                return this.fontField;
            }
            set {
                this.fontField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public Color TextColor {
            get {
                return this.textColorField;
            }
            set {
                this.textColorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public StringAlignmentEnum Alignment {
            get {
                return this.alignmentField;
            }
            set {
                this.alignmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public StringAlignmentEnum LineAlignment {
            get {
                return this.lineAlignmentField;
            }
            set {
                this.lineAlignmentField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=5)]
        [System.Xml.Serialization.XmlArrayItemAttribute("StringFormatFlag", IsNullable=false)]
        public StringFormatFlagEnum[] StringFormatFlags {
            get {
                return this.stringFormatFlagsField;
            }
            set {
                this.stringFormatFlagsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public decimal Height {
            get {
                return this.heightField;
            }
            set {
                this.heightField = value;
            }
        }
        
        public override TorvoZo.Oss.Common.Ticketing.PrintMaskItem Convert(ConversionContext context)
        {
            System.Drawing.PointF location = new System.Drawing.PointF(System.Convert.ToSingle(Location.X), System.Convert.ToSingle(Location.Y));
            System.Drawing.SizeF size = new System.Drawing.SizeF(System.Convert.ToSingle(Size.X), System.Convert.ToSingle(Size.Y));
            float angle = System.Convert.ToSingle(Angle);
            System.Drawing.Color frameColor = System.Drawing.Color.Empty;
            if (this.Frame != null)
            {
                frameColor = System.Drawing.Color.FromArgb(this.Frame.FrameColor.R, this.Frame.FrameColor.G, this.Frame.FrameColor.B); 
            }
            System.Drawing.Color textColor = System.Drawing.Color.Empty;
            if (this.TextColor != null)
            {
                textColor = System.Drawing.Color.FromArgb(this.TextColor.R, this.TextColor.G, this.TextColor.B);
            }
            
            PrintMaskUsage usage = (PrintMaskUsage)Enum.Parse(typeof(PrintMaskUsage), Usage.ToString());
            
            float fontSize = System.Convert.ToSingle(this.Font.Size);
            System.Drawing.FontStyle fontStyle = 0;
            if (this.Font.Style != null)
            {
                foreach (FontStyleEnum enumItem in this.Font.Style)
                {
                    fontStyle |= (System.Drawing.FontStyle)Enum.Parse(typeof(System.Drawing.FontStyle), enumItem.ToString());
                }
            }
            System.Drawing.GraphicsUnit fontGraphicsUnit = (System.Drawing.GraphicsUnit)Enum.Parse(typeof(System.Drawing.GraphicsUnit), this.Font.Unit.ToString());
            System.Drawing.Font font = new System.Drawing.Font(this.Font.Name, fontSize, fontStyle, fontGraphicsUnit);

            System.Drawing.StringFormat format = new System.Drawing.StringFormat();
            format.Alignment = (System.Drawing.StringAlignment)Enum.Parse(typeof(System.Drawing.StringAlignment), this.Alignment.ToString());
            format.LineAlignment = (System.Drawing.StringAlignment)Enum.Parse(typeof(System.Drawing.StringAlignment), this.LineAlignment.ToString());
            if (this.StringFormatFlags != null)
            {
                foreach (StringFormatFlagEnum enumItem in this.StringFormatFlags)
                {
                    format.FormatFlags |= (System.Drawing.StringFormatFlags)Enum.Parse(typeof(System.Drawing.StringFormatFlags), enumItem.ToString());
                }
            }

            float height = System.Convert.ToSingle(this.Height);
            PrintMaskItemText printMaskItemText = new PrintMaskItemText(location, size, angle, frameColor, textColor, usage, font, format, height, string.Empty);

            if (this.TextPrintItems != null)
            {
                foreach (TextPrintItem textPrintItem in this.TextPrintItems)
                {
                    System.Collections.Generic.List<System.Guid> additionalProducts = new System.Collections.Generic.List<System.Guid>();

                    if (textPrintItem.AdditionalProductIds != null)
                    {
                        foreach (var idString in textPrintItem.AdditionalProductIds)
                        {
                            try
                            {
                                additionalProducts.Add(new System.Guid(idString));
                            }
                            catch (System.Exception e)
                            {
                                TorvoZo.Common.Trace.Trace.Write($"TextPrintMaskItem.Convert: Error converting additional product identifier: '{idString}', ExceptionMessage: '{e.Message}'", System.Diagnostics.TraceLevel.Warning, "Inventory", "OSS");
                            }
                        }
                    }

                    if (textPrintItem is TextPrintItemFixText)
                    {
                        var fixTextItem = (TextPrintItemFixText)textPrintItem;
                        PrintItemTextFixText printItemTextFixText = null;
                        if (fixTextItem.ConditionSpecified)
                        {
                            try
                            {
                                printItemTextFixText = new PrintItemTextFixText(fixTextItem.Text, (PrintItemCondition?)Enum.Parse(typeof(PrintItemCondition), fixTextItem.Condition.ToString())) { AdditionalProductIds = additionalProducts };
                            }
                            catch (System.Exception e)
                            {
                                TorvoZo.Common.Trace.Trace.Write($"TextPrintMaskItem.Convert: Print item fix text condition not found: '{fixTextItem.Condition.ToString()}', ExceptionMessage: '{e.Message}'", System.Diagnostics.TraceLevel.Warning, "Inventory", "OSS");
                            }
                        }
                        else
                        {
                            printItemTextFixText = new PrintItemTextFixText(fixTextItem.Text) { AdditionalProductIds = additionalProducts };
                        }

                        printMaskItemText.AddFixedText(printItemTextFixText);
                    }
                    else if (textPrintItem is TextPrintItemPlaceHolder)
                    {
                        var placeHolderTextItem = (TextPrintItemPlaceHolder)textPrintItem;

                        try
                        {
                            PrintItemTextPlaceHolders placeHolder = (PrintItemTextPlaceHolders)Enum.Parse(typeof(PrintItemTextPlaceHolders), placeHolderTextItem.PlaceHolder.ToString());
                            PrintItemCondition? condition = null;
                            if (placeHolderTextItem.ConditionSpecified)
                            {
                                try
                                {
                                    condition = (PrintItemCondition?)Enum.Parse(typeof(PrintItemCondition), placeHolderTextItem.Condition.ToString());
                                }
                                catch (System.Exception e)
                                {
                                    TorvoZo.Common.Trace.Trace.Write($"TextPrintMaskItem.Convert: Print item place holder condition not found: '{placeHolderTextItem.Condition.ToString()}', ExceptionMessage: '{e.Message}'", System.Diagnostics.TraceLevel.Warning, "Inventory", "OSS");
                                }
                            }

                            PrintItemTextPlaceholder printMaskItemPlaceHolderText = new PrintItemTextPlaceholder(placeHolder, placeHolderTextItem.FormatString, condition) { AdditionalProductIds = additionalProducts };
                            printMaskItemText.AddPlaceHolder(printMaskItemPlaceHolderText);
                        }
                        catch (System.Exception e)
                        {
                            TorvoZo.Common.Trace.Trace.Write($"TextPrintMaskItem.Convert: Print item place holder not found: '{placeHolderTextItem.PlaceHolder.ToString()}', ExceptionMessage: '{e.Message}'", System.Diagnostics.TraceLevel.Warning, "Inventory", "OSS");
                        }
                    }
                    else if (textPrintItem is TextPrintItemAttributeName)
                    {
                        var attributeNameTextItem = (TextPrintItemAttributeName)textPrintItem;
                        PrintItemCondition? condition = null;
                        try
                        {
                            if (attributeNameTextItem.ConditionSpecified)
                            {
                                condition = (PrintItemCondition?)Enum.Parse(typeof(PrintItemCondition), attributeNameTextItem.Condition.ToString());
                            }
                        }
                        catch (System.Exception e)
                        {
                            TorvoZo.Common.Trace.Trace.Write($"TextPrintMaskItem.Convert: Print item attribute name condition not found: '{attributeNameTextItem.Condition.ToString()}', ExceptionMessage: '{e.Message}'", System.Diagnostics.TraceLevel.Warning, "Inventory", "OSS");
                        }
                        PrintItemTextAttributeName printMaskItemAttributeNameText = new PrintItemTextAttributeName(attributeNameTextItem.AttributeKey, attributeNameTextItem.FormatString, condition) { AdditionalProductIds = additionalProducts };
                        printMaskItemText.AddAttribute(printMaskItemAttributeNameText);
                    }
                    else if (textPrintItem is TextPrintItemIndicator)
                    {
                        var indicatorTextItem = (TextPrintItemIndicator)textPrintItem;
                        PrintItemCondition? condition = null;
                        if (indicatorTextItem.ConditionSpecified)
                        {
                            try
                            {
                                condition = (PrintItemCondition?)Enum.Parse(typeof(PrintItemCondition), indicatorTextItem.Condition.ToString());
                            }
                            catch (System.Exception e)
                            {
                                TorvoZo.Common.Trace.Trace.Write($"TextPrintMaskItem.Convert: Print item indicator condition not found: '{indicatorTextItem.Condition.ToString()}', ExceptionMessage: '{e.Message}'", System.Diagnostics.TraceLevel.Warning, "Inventory", "OSS");
                            }
                        }
                        PrintItemTextIndicator printMaskItemIndicatorText = new PrintItemTextIndicator(new System.Guid(indicatorTextItem.IndicatorTypeId), indicatorTextItem.FormatString, condition, additionalProducts);
                        printMaskItemText.TextPrintItems.Add(printMaskItemIndicatorText);
                    }
                    else
                    {
                        throw new System.ArgumentException("unknown ItemsChoiceType for TextPrintMaskItem: " + textPrintItem.GetType().ToString());
                    }
                }
            }
            return printMaskItemText;
        }
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TextPrintItemIndicator))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TextPrintItemAttributeName))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TextPrintItemPlaceHolder))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(TextPrintItemFixText))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public abstract class TextPrintItem {
        
        private string formatStringField;
        
        private TextPrintItemConditionEnum conditionField;
        
        private bool conditionFieldSpecified;
        
        private string[] additionalProductIdsField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string FormatString {
            get {
                return this.formatStringField;
            }
            set {
                this.formatStringField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public TextPrintItemConditionEnum Condition {
            get {
                return this.conditionField;
            }
            set {
                this.conditionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConditionSpecified {
            get {
                return this.conditionFieldSpecified;
            }
            set {
                this.conditionFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("ProductId", IsNullable=false)]
        public string[] AdditionalProductIds {
            get {
                return this.additionalProductIdsField;
            }
            set {
                this.additionalProductIdsField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class TextPrintItemIndicator : TextPrintItem {
        
        private string indicatorTypeIdField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string IndicatorTypeId {
            get {
                return this.indicatorTypeIdField;
            }
            set {
                this.indicatorTypeIdField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class TextPrintItemAttributeName : TextPrintItem {
        
        private string attributeKeyField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string AttributeKey {
            get {
                return this.attributeKeyField;
            }
            set {
                this.attributeKeyField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class TextPrintItemPlaceHolder : TextPrintItem {
        
        private TextPlaceHolderEnum placeHolderField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public TextPlaceHolderEnum PlaceHolder {
            get {
                return this.placeHolderField;
            }
            set {
                this.placeHolderField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class TextPrintItemFixText : TextPrintItem {
        
        private string textField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class Font {
        
        private string nameField;
        
        private decimal sizeField;
        
        private FontStyleEnum[] styleField;
        
        private GraphicsUnitEnum unitField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal Size {
            get {
                return this.sizeField;
            }
            set {
                this.sizeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute("FontStyle", IsNullable=false)]
        public FontStyleEnum[] Style {
            get {
                return this.styleField;
            }
            set {
                this.styleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public GraphicsUnitEnum Unit {
            get {
                return this.unitField;
            }
            set {
                this.unitField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/catalogdata")]
    public class TicketMedia {
        
        private string idField;
        
        private LocalizedText[] nameField;
        
        private LocalizedText[] descriptionField;
        
        private string abbreviationField;
        
        private TicketMediaTypeEnum ticketMediaTypeField;
        
        private decimal printIntensityField;
        
        private bool erasableField;
        
        private bool fanFoldField;
        
        private bool symmetricBarcodeField;
        
        private decimal eraseIntensityField;
        
        private TicketEraseModeEnum eraseModeField;
        
        private bool activeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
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
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Abbreviation {
            get {
                return this.abbreviationField;
            }
            set {
                this.abbreviationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public TicketMediaTypeEnum TicketMediaType {
            get {
                return this.ticketMediaTypeField;
            }
            set {
                this.ticketMediaTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public decimal PrintIntensity {
            get {
                return this.printIntensityField;
            }
            set {
                this.printIntensityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public bool Erasable {
            get {
                return this.erasableField;
            }
            set {
                this.erasableField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool FanFold {
            get {
                return this.fanFoldField;
            }
            set {
                this.fanFoldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public bool SymmetricBarcode {
            get {
                return this.symmetricBarcodeField;
            }
            set {
                this.symmetricBarcodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public decimal EraseIntensity {
            get {
                return this.eraseIntensityField;
            }
            set {
                this.eraseIntensityField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public TicketEraseModeEnum EraseMode {
            get {
                return this.eraseModeField;
            }
            set {
                this.eraseModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }

        public TorvoZo.Oss.Common.Ticketing.TicketMedia Convert(ConversionContext context)
        {
            TorvoZo.Oss.Common.Ticketing.TicketMediaType ticketMediaTypeConverted = (TorvoZo.Oss.Common.Ticketing.TicketMediaType)Enum.Parse(typeof(TorvoZo.Oss.Common.Ticketing.TicketMediaType), TicketMediaType.ToString());
            return new TorvoZo.Oss.Common.Ticketing.TicketMedia(
                 new System.Guid(Id),
                 context.Text(Name),
                 context.Text(Description),
                 Abbreviation,
                 ticketMediaTypeConverted,
                 Erasable,
                 FanFold,
                 PrintIntensity,
                 EraseIntensity);
        }
    }
    
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EnumAttributeType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(UnsignedLongAttributeType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(LongAttributeType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BinaryAttributeType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DateTimeAttributeType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DateAttributeType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(StringAttributeType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ImageAttributeType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BooleanAttributeType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(DecimalAttributeType))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(IntAttributeType))]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commoncatalogdata")]
    public abstract class AttributeType {
        
        private string idField;
        
        private string tagField;
        
        private LocalizedText[] nameField;
        
        private LocalizedText[] descriptionField;
        
        private bool activeField;
        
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
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=2)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlArrayAttribute(Order=3)]
        [System.Xml.Serialization.XmlArrayItemAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/commondata", IsNullable=false)]
        public LocalizedText[] Description {
            get {
                return this.descriptionField;
            }
            set {
                this.descriptionField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public bool Active {
            get {
                return this.activeField;
            }
            set {
                this.activeField = value;
            }
        }
        
        public abstract TorvoZo.Oss.Common.Attributes.AttributeType Convert(ConversionContext context);
        
        public override string ToString()
        {
            if (Name != null && Name.Length > 0)
            {
                return Name[0].Text;
            }

            return base.ToString();
        }

    }
}
