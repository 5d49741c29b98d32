#pragma warning disable 1591

namespace TorvoZo.Oss.PermissionServices.Proxy {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Tools.ServiceModel.Svcutil", "2.0.3")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.torvozo.com/dta/saleschannel/v16/datacarrierdata")]
    public class DataCarrier {
        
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public Identification Identification {
            get {
                return this.identificationField;
            }
            set {
                this.identificationField = value;
            }
        }

        /// <remarks/>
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public ReadPositionEnum ReadPosition {
            get {
                return this.readPositionField;
            }
            set {
                this.readPositionField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public ulong TransactionCount {
            get {
                return this.transactionCountField;
            }
            set {
                this.transactionCountField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TransactionCountSpecified {
            get {
                return this.transactionCountFieldSpecified;
            }
            set {
                this.transactionCountFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("CardFlags", Order=4)]
        public FlexSpaceCardFlagsEnum[] CardFlags {
            get {
                return this.cardFlagsField;
            }
            set {
                this.cardFlagsField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public FlexSpaceStructureEnum Structure {
            get {
                return this.structureField;
            }
            set {
                this.structureField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool StructureSpecified {
            get {
                return this.structureFieldSpecified;
            }
            set {
                this.structureFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public FlexSpaceThermalTypeEnum ThermalType {
            get {
                return this.thermalTypeField;
            }
            set {
                this.thermalTypeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ThermalTypeSpecified {
            get {
                return this.thermalTypeFieldSpecified;
            }
            set {
                this.thermalTypeFieldSpecified = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string Manufacturer {
            get {
                return this.manufacturerField;
            }
            set {
                this.manufacturerField = value;
            }
        }

        public DataCarrier()
        {
        }

        public DataCarrier(TorvoZo.Oss.DataCarriers.DataCarrier sdDataCarrier)
        {
            Identification = Proxy.Identification.Convert(sdDataCarrier.Identification);

            ReadPosition = DataCarrier.CreateReadPositionEnum(sdDataCarrier.ReadPosition);

            if(sdDataCarrier.CardFlags != null)
            {
                CardFlags = CreateFlexspaceCardFlagsEnumCollection(sdDataCarrier.CardFlags.CardInformation)?.ToArray();

                Manufacturer = CreateManufacturerValue(sdDataCarrier.CardFlags.ManufacturerInfo);

                FlexSpaceStructureEnum? structure = DataCarrier.CreateFlexSpaceStructureEnum(sdDataCarrier.CardFlags.StructureInfo);
                if(structure.HasValue)
                {
                    Structure = structure.Value;
                    StructureSpecified = true;
                }

                FlexSpaceThermalTypeEnum? thermalType = DataCarrier.CreateFlexSpaceThermalTypeEnum(sdDataCarrier.CardFlags.ThermalTypeInfo);
                if(thermalType.HasValue)
                {
                    ThermalType = thermalType.Value;
                    ThermalTypeSpecified = true;
                }
            }

            if(sdDataCarrier.Layers.Count > 0)
            {
                Layers = new Layer[sdDataCarrier.Layers.Count];
                int layerIndex = 0;
                foreach(TorvoZo.Oss.DataCarriers.Layer sdLayer in sdDataCarrier.Layers)
                {
                    TorvoZo.Oss.DataCarriers.RFLayer sdRFLayer = sdLayer as TorvoZo.Oss.DataCarriers.RFLayer;
                    if(sdRFLayer != null)
                    {
                        Layers[layerIndex++] = new RFCardLayer(sdRFLayer);
                    }
                    else
                    {
                        TorvoZo.Oss.DataCarriers.BarcodeLayer sdBarcodeLayer = sdLayer as TorvoZo.Oss.DataCarriers.BarcodeLayer;
                        if(sdBarcodeLayer != null)
                        {
                            Layers[layerIndex++] = new BarcodeLayer(sdBarcodeLayer);
                        }
                        else
                        {
                            TorvoZo.Oss.DataCarriers.MagnetLayer sdMagnetLayer = sdLayer as TorvoZo.Oss.DataCarriers.MagnetLayer;
                            if(sdMagnetLayer != null)
                            {
                                Layers[layerIndex++] = new MagnetLayer(sdMagnetLayer);
                            }
                        }
                    }
                }
            }
        }

        private static ReadPositionEnum CreateReadPositionEnum(TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition sdReadWritePosition)
        {
            ReadPositionEnum readPosition = ReadPositionEnum.Unknown;
            switch(sdReadWritePosition)
            {
                case TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition.BarcodeScanner:
                    readPosition = ReadPositionEnum.BarcodeScanner;
                    break;
                case TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition.ExternalAntenna:
                    readPosition = ReadPositionEnum.ExternalAntenna;
                    break;
                case TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition.InternalAntenna:
                    readPosition = ReadPositionEnum.InternalAntenna;
                    break;
                case TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition.MagnetReader:
                    readPosition = ReadPositionEnum.MagnetReader;
                    break;
                case TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition.None:
                    readPosition = ReadPositionEnum.Unknown;
                    break;
                default:
                    TorvoZo.Common.Trace.Trace.Write("TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition cannot be converted: " + sdReadWritePosition.ToString(), System.Diagnostics.TraceLevel.Warning, "Service", "OSS");
                    break;
            }
            return readPosition;
        }

        private static List<FlexSpaceCardFlagsEnum> CreateFlexspaceCardFlagsEnumCollection(TorvoZo.Oss.DataCarriers.CardFlags.CardInfo sdCardInformation)
        {
            List<FlexSpaceCardFlagsEnum> cardFlags = null;
            if(sdCardInformation != TorvoZo.Oss.DataCarriers.CardFlags.CardInfo.None)
            {
                cardFlags = new List<FlexSpaceCardFlagsEnum>();

                if((sdCardInformation & TorvoZo.Oss.DataCarriers.CardFlags.CardInfo.DtaNumberPrintedOn) == TorvoZo.Oss.DataCarriers.CardFlags.CardInfo.DtaNumberPrintedOn)
                {
                    cardFlags.Add(FlexSpaceCardFlagsEnum.DtaNumberPrintedOn);
                }

                if((sdCardInformation & TorvoZo.Oss.DataCarriers.CardFlags.CardInfo.HybridCard) == TorvoZo.Oss.DataCarriers.CardFlags.CardInfo.HybridCard)
                {
                    cardFlags.Add(FlexSpaceCardFlagsEnum.HybridCard);
                }

                if((sdCardInformation & TorvoZo.Oss.DataCarriers.CardFlags.CardInfo.NotPrintable) == TorvoZo.Oss.DataCarriers.CardFlags.CardInfo.NotPrintable)
                {
                    cardFlags.Add(FlexSpaceCardFlagsEnum.NotPrintable);
                }

                if((sdCardInformation & TorvoZo.Oss.DataCarriers.CardFlags.CardInfo.WebShopUsageOnly) == TorvoZo.Oss.DataCarriers.CardFlags.CardInfo.WebShopUsageOnly)
                {
                    cardFlags.Add(FlexSpaceCardFlagsEnum.WebShopUsageOnly);
                }

                if((sdCardInformation & TorvoZo.Oss.DataCarriers.CardFlags.CardInfo.OneTimeCodable) == TorvoZo.Oss.DataCarriers.CardFlags.CardInfo.OneTimeCodable)
                {
                    cardFlags.Add(FlexSpaceCardFlagsEnum.OneTimeCodable);
                }
            }

            return cardFlags;
        }

        private static string CreateManufacturerValue(TorvoZo.Oss.DataCarriers.CardFlags.Manufacturer sdManufacturerInfo)
        {
            string manufacturer = null;
            if(sdManufacturerInfo != TorvoZo.Oss.DataCarriers.CardFlags.Manufacturer.Undefined)
            {
                manufacturer = ((int)sdManufacturerInfo).ToString(); 
            }
            return manufacturer;
        }

        private static FlexSpaceStructureEnum? CreateFlexSpaceStructureEnum(TorvoZo.Oss.DataCarriers.CardFlags.Structure sdStructure)
        {
            FlexSpaceStructureEnum? structure = null;

            switch(sdStructure)
            {
                case TorvoZo.Oss.DataCarriers.CardFlags.Structure.Undefined:
                    structure = null;
                    break;
                case TorvoZo.Oss.DataCarriers.CardFlags.Structure.IsoId1Laminated:
                    structure = FlexSpaceStructureEnum.IsoId1Laminated;
                    break;
                case TorvoZo.Oss.DataCarriers.CardFlags.Structure.IsoId1Plastics:
                    structure = FlexSpaceStructureEnum.IsoId1Plastics;
                    break;
                case TorvoZo.Oss.DataCarriers.CardFlags.Structure.IsoId1Paper:
                    structure = FlexSpaceStructureEnum.IsoId1Paper;
                    break;
                case TorvoZo.Oss.DataCarriers.CardFlags.Structure.KeyRing:
                    structure = FlexSpaceStructureEnum.KeyRing;
                    break;
                case TorvoZo.Oss.DataCarriers.CardFlags.Structure.KeyWrist:
                    structure = FlexSpaceStructureEnum.KeyWrist;
                    break;
                case TorvoZo.Oss.DataCarriers.CardFlags.Structure.SwatchAccess:
                    structure = FlexSpaceStructureEnum.SwatchAccess;
                    break;
                case TorvoZo.Oss.DataCarriers.CardFlags.Structure.LaksSwatch:
                    structure = FlexSpaceStructureEnum.LaksSwatch;
                    break;
                case TorvoZo.Oss.DataCarriers.CardFlags.Structure.IsoId3Laminated:
                    structure = FlexSpaceStructureEnum.IsoId3Laminated;
                    break;
                case TorvoZo.Oss.DataCarriers.CardFlags.Structure.XXL45x100Laminated:
                    structure = FlexSpaceStructureEnum.XXL45x100Laminated;
                    break;
                case TorvoZo.Oss.DataCarriers.CardFlags.Structure.KeywristDisposable:
                    structure = FlexSpaceStructureEnum.KeywristDisposable;
                    break;
                default:
                    TorvoZo.Common.Trace.Trace.Write("TorvoZo.Oss.DataCarriers.CardFlags.Structure cannot be converted: " + sdStructure.ToString(), System.Diagnostics.TraceLevel.Warning, "Service", "OSS");
                    break;
            }
            return structure;
        }

        private static FlexSpaceThermalTypeEnum? CreateFlexSpaceThermalTypeEnum(TorvoZo.Oss.DataCarriers.CardFlags.ThermalType sdThermalType)
        {
            FlexSpaceThermalTypeEnum? thermalType = null;

            switch(sdThermalType)
            {
                case TorvoZo.Oss.DataCarriers.CardFlags.ThermalType.NotPrintable:
                    thermalType = FlexSpaceThermalTypeEnum.NotPrintable;
                    break;
                case TorvoZo.Oss.DataCarriers.CardFlags.ThermalType.OneTimePrintableFullSize:
                    thermalType = FlexSpaceThermalTypeEnum.OneTimePrintableFullSize;
                    break;
                case TorvoZo.Oss.DataCarriers.CardFlags.ThermalType.OneTimePrintablePartialSize:
                    thermalType = FlexSpaceThermalTypeEnum.OneTimePrintablePartialSize;
                    break;
                case TorvoZo.Oss.DataCarriers.CardFlags.ThermalType.ThermoReWriteFullSize:
                    thermalType = FlexSpaceThermalTypeEnum.ThermoReWriteFullSize;
                    break;
                case TorvoZo.Oss.DataCarriers.CardFlags.ThermalType.ThermoReWritePartialSize:
                    thermalType = FlexSpaceThermalTypeEnum.ThermoReWritePartialSize;
                    break;
                case TorvoZo.Oss.DataCarriers.CardFlags.ThermalType.ThermoReWriteStripe:
                    thermalType = FlexSpaceThermalTypeEnum.ThermoReWriteStripe;
                    break;
                default:
                    TorvoZo.Common.Trace.Trace.Write("TorvoZo.Oss.DataCarriers.CardFlags.ThermalType cannot be converted: " + sdThermalType.ToString(), System.Diagnostics.TraceLevel.Warning, "Service", "OSS");
                    break;
            }
            return thermalType;
        }

        public TorvoZo.Oss.DataCarriers.DataCarrier Convert()
        {
            TorvoZo.Oss.Common.Identifications.Identification dataCarrierIdentification = Identification.Convert();

            TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition readWritePosition = DataCarrier.Convert(ReadPosition);

            TorvoZo.Oss.DataCarriers.CardFlags sdCardFlags = null;
            if(CardFlags != null
                || !String.IsNullOrEmpty(Manufacturer)
                || StructureSpecified
                || ThermalTypeSpecified)
            {
                TorvoZo.Oss.DataCarriers.CardFlags.CardInfo cardInformation = DataCarrier.Convert(CardFlags?.ToList());
                TorvoZo.Oss.DataCarriers.CardFlags.Manufacturer manuInfo = DataCarrier.Convert(Manufacturer);
                TorvoZo.Oss.DataCarriers.CardFlags.Structure structureInfo = DataCarrier.Convert(Structure, StructureSpecified);
                TorvoZo.Oss.DataCarriers.CardFlags.ThermalType thermalType = DataCarrier.Convert(ThermalType, ThermalTypeSpecified);
                sdCardFlags = new TorvoZo.Oss.DataCarriers.CardFlags(cardInformation, thermalType, structureInfo, manuInfo);
            }

            TorvoZo.Oss.DataCarriers.DataCarrier sdDataCarrier = null;
            if(sdCardFlags != null)
            {
                sdDataCarrier = new TorvoZo.Oss.DataCarriers.DataCarrier(dataCarrierIdentification, readWritePosition, sdCardFlags);
            }
            else
            {
                sdDataCarrier = new TorvoZo.Oss.DataCarriers.DataCarrier(dataCarrierIdentification, readWritePosition);
            }

            if(Layers!=null)
            {
                foreach(Layer layer in Layers)
                {
                    RFCardLayer rfcardLayer = layer as RFCardLayer;
                    if(rfcardLayer!=null)
                    {
                        byte[] layerData = new byte[0];
                        int layerBitCount = 0;
                        if(rfcardLayer.Data != null)
                        {
                            layerData = rfcardLayer.Data;
                            layerBitCount = rfcardLayer.DataBitCount;
                        }

                        byte[] varData = new byte[0];
                        int varDataBitCount = 0;
                        if(rfcardLayer.VarData != null)
                        {
                            varData = rfcardLayer.VarData;
                            varDataBitCount = (rfcardLayer.VarData.Length * 8);
                            if(rfcardLayer.VarDataBitCountSpecified)
                            {
                                varDataBitCount = rfcardLayer.VarDataBitCount;
                            }
                        }

                        TorvoZo.Oss.DataCarriers.RFLayer sdRFLayer = sdDataCarrier.AddNewRFLayer(
                        (TorvoZo.Oss.DataCarriers.LayerAction)Enum.Parse(
                            typeof(TorvoZo.Oss.DataCarriers.LayerAction), rfcardLayer.LayerAction.ToString()),
                            unchecked((int)rfcardLayer.LayerNumber),
                            unchecked((int)rfcardLayer.ApplicationNumber),
                            unchecked((int)rfcardLayer.CompanyNumber),
                            new TorvoZo.Oss.Common.Date(rfcardLayer.ExpiryDate),
                            layerData,
                            layerBitCount,
                            varData,
                            varDataBitCount,
                            rfcardLayer.DataContainsDateInfo);

                        sdRFLayer.Invalidated = rfcardLayer.Invalidated;
                    }
                    else
                    {
                        BarcodeLayer sdBarcodeLayer = layer as BarcodeLayer;
                        if(sdBarcodeLayer != null)
                        {
                            foreach(BarcodeBlock barcodeBlock in sdBarcodeLayer.Blocks)
                            {
                                sdDataCarrier.AddNewBarcodeLayer(
                                        (TorvoZo.Oss.DataCarriers.LayerAction)Enum.Parse(
                                            typeof(TorvoZo.Oss.DataCarriers.LayerAction), sdBarcodeLayer.LayerAction.ToString()),
                                        TorvoZo.Oss.PermissionServices.Proxy.BarcodeSymbologyHelper.Convert(barcodeBlock.BarcodeSymbology),
                                        barcodeBlock.Data,
                                        null);
                            }
                        }
                        else
                        {
                            MagnetLayer sdMagnetLayer = layer as MagnetLayer;
                            if(sdMagnetLayer != null)
                            {
                                foreach(MagnetTrack magnetTrack in sdMagnetLayer.Tracks)
                                {
                                    sdDataCarrier.AddNewMagnetLayer(
                                        (TorvoZo.Oss.DataCarriers.LayerAction)Enum.Parse(
                                            typeof(TorvoZo.Oss.DataCarriers.LayerAction), layer.LayerAction.ToString()),
                                            TorvoZo.Oss.PermissionServices.Proxy.MagnetCodingTypeHelper.Convert(magnetTrack.CodingType),
                                            unchecked((int)magnetTrack.TrackNumber),
                                            unchecked((int)unchecked((byte)magnetTrack.TrackDensity)),
                                            magnetTrack.Data);
                                }
                            }
                        }
                    }
                }
            }
            return sdDataCarrier;
        }

        private static TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition Convert(ReadPositionEnum readPosition)
        {
            TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition sdReadWritePosition = TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition.None;
            switch(readPosition)
            {
                case ReadPositionEnum.BarcodeScanner:
                    sdReadWritePosition = TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition.BarcodeScanner;
                    break;
                case ReadPositionEnum.ExternalAntenna:
                    sdReadWritePosition = TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition.ExternalAntenna;
                    break;
                case ReadPositionEnum.InternalAntenna:
                    sdReadWritePosition = TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition.InternalAntenna;
                    break;
                case ReadPositionEnum.MagnetReader:
                    sdReadWritePosition = TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition.MagnetReader;
                    break;
                case ReadPositionEnum.Unknown:
                    sdReadWritePosition = TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition.None;
                    break;
                default:
                    TorvoZo.Common.Trace.Trace.Write("ReadPositionEnum cannot be converted: " + readPosition.ToString(), System.Diagnostics.TraceLevel.Warning, "Service", "OSS");
                    break;
            }
            return sdReadWritePosition;
        }

        private static TorvoZo.Oss.DataCarriers.CardFlags.CardInfo Convert(List<FlexSpaceCardFlagsEnum> cardFlagsEnumCollection)
        {
            TorvoZo.Oss.DataCarriers.CardFlags.CardInfo sdCardInformation = TorvoZo.Oss.DataCarriers.CardFlags.CardInfo.None;
            if(cardFlagsEnumCollection != null)
            {
                foreach(FlexSpaceCardFlagsEnum flexspaceCardFlags in cardFlagsEnumCollection)
                {
                    switch(flexspaceCardFlags)
                    {
                        case FlexSpaceCardFlagsEnum.DtaNumberPrintedOn:
                            sdCardInformation |= TorvoZo.Oss.DataCarriers.CardFlags.CardInfo.DtaNumberPrintedOn;
                            break;
                        case FlexSpaceCardFlagsEnum.HybridCard:
                            sdCardInformation |= TorvoZo.Oss.DataCarriers.CardFlags.CardInfo.HybridCard;
                            break;
                        case FlexSpaceCardFlagsEnum.NotPrintable:
                            sdCardInformation |= TorvoZo.Oss.DataCarriers.CardFlags.CardInfo.NotPrintable;
                            break;
                        case FlexSpaceCardFlagsEnum.WebShopUsageOnly:
                            sdCardInformation |= TorvoZo.Oss.DataCarriers.CardFlags.CardInfo.WebShopUsageOnly;
                            break;
                        case FlexSpaceCardFlagsEnum.OneTimeCodable:
                            sdCardInformation |= TorvoZo.Oss.DataCarriers.CardFlags.CardInfo.OneTimeCodable;
                            break;
                        default:
                            TorvoZo.Common.Trace.Trace.Write("FlexspaceCardFlagsEnum cannot be converted: " + flexspaceCardFlags.ToString(), System.Diagnostics.TraceLevel.Warning, "Service", "OSS");
                            break;
                    }
                }
            }
            return sdCardInformation;
        }

        private static TorvoZo.Oss.DataCarriers.CardFlags.Manufacturer Convert(string manufacturer)
        {
            TorvoZo.Oss.DataCarriers.CardFlags.Manufacturer manufacturerInfo = TorvoZo.Oss.DataCarriers.CardFlags.Manufacturer.Undefined;
            try
            {
                if(!String.IsNullOrEmpty(manufacturer))
                {
                    manufacturerInfo = (TorvoZo.Oss.DataCarriers.CardFlags.Manufacturer)Enum.Parse(
                        typeof(TorvoZo.Oss.DataCarriers.CardFlags.Manufacturer), manufacturer);
                }
            }
            catch
            {
                TorvoZo.Common.Trace.Trace.Write("Manufacturer cannot be converted: " + manufacturer, System.Diagnostics.TraceLevel.Warning, "Service", "OSS");
            }
            return manufacturerInfo;
        }

        private static TorvoZo.Oss.DataCarriers.CardFlags.Structure Convert(FlexSpaceStructureEnum structure, bool structureSpecified)
        {
            TorvoZo.Oss.DataCarriers.CardFlags.Structure structureINfo = TorvoZo.Oss.DataCarriers.CardFlags.Structure.Undefined;
            if(structureSpecified)
            {
                switch(structure)
                {
                    case FlexSpaceStructureEnum.IsoId1Laminated:
                        structureINfo = TorvoZo.Oss.DataCarriers.CardFlags.Structure.IsoId1Laminated;
                        break;
                    case FlexSpaceStructureEnum.IsoId1Paper:
                        structureINfo = TorvoZo.Oss.DataCarriers.CardFlags.Structure.IsoId1Paper;
                        break;
                    case FlexSpaceStructureEnum.IsoId1Plastics:
                        structureINfo = TorvoZo.Oss.DataCarriers.CardFlags.Structure.IsoId1Plastics;
                        break;
                    case FlexSpaceStructureEnum.IsoId3Laminated:
                        structureINfo = TorvoZo.Oss.DataCarriers.CardFlags.Structure.IsoId3Laminated;
                        break;
                    case FlexSpaceStructureEnum.KeyRing:
                        structureINfo = TorvoZo.Oss.DataCarriers.CardFlags.Structure.KeyRing;
                        break;
                    case FlexSpaceStructureEnum.KeyWrist:
                        structureINfo = TorvoZo.Oss.DataCarriers.CardFlags.Structure.KeyWrist;
                        break;
                    case FlexSpaceStructureEnum.KeywristDisposable:
                        structureINfo = TorvoZo.Oss.DataCarriers.CardFlags.Structure.KeywristDisposable;
                        break;
                    case FlexSpaceStructureEnum.SwatchAccess:
                        structureINfo = TorvoZo.Oss.DataCarriers.CardFlags.Structure.SwatchAccess;
                        break;
                    case FlexSpaceStructureEnum.LaksSwatch:
                        structureINfo = TorvoZo.Oss.DataCarriers.CardFlags.Structure.LaksSwatch;
                        break;
                    case FlexSpaceStructureEnum.XXL45x100Laminated:
                        structureINfo = TorvoZo.Oss.DataCarriers.CardFlags.Structure.XXL45x100Laminated;
                        break;
                    default:
                        TorvoZo.Common.Trace.Trace.Write("FlexSpaceStructureEnum cannot be converted: " + structure.ToString(), System.Diagnostics.TraceLevel.Warning, "Service", "OSS");
                        break;
                }
            }
            return structureINfo;
        }

        private static TorvoZo.Oss.DataCarriers.CardFlags.ThermalType Convert(FlexSpaceThermalTypeEnum thermalType, bool thermalTypeSpecified)
        {
            TorvoZo.Oss.DataCarriers.CardFlags.ThermalType sdThermalInformation = TorvoZo.Oss.DataCarriers.CardFlags.ThermalType.Undefined;
            if(thermalTypeSpecified)
            {
                switch(thermalType)
                {
                    case FlexSpaceThermalTypeEnum.NotPrintable:
                        sdThermalInformation = TorvoZo.Oss.DataCarriers.CardFlags.ThermalType.NotPrintable;
                        break;
                    case FlexSpaceThermalTypeEnum.OneTimePrintableFullSize:
                        sdThermalInformation = TorvoZo.Oss.DataCarriers.CardFlags.ThermalType.OneTimePrintableFullSize;
                        break;
                    case FlexSpaceThermalTypeEnum.OneTimePrintablePartialSize:
                        sdThermalInformation = TorvoZo.Oss.DataCarriers.CardFlags.ThermalType.OneTimePrintablePartialSize;
                        break;
                    case FlexSpaceThermalTypeEnum.ThermoReWriteFullSize:
                        sdThermalInformation = TorvoZo.Oss.DataCarriers.CardFlags.ThermalType.ThermoReWriteFullSize;
                        break;
                    case FlexSpaceThermalTypeEnum.ThermoReWritePartialSize:
                        sdThermalInformation = TorvoZo.Oss.DataCarriers.CardFlags.ThermalType.ThermoReWritePartialSize;
                        break;
                    case FlexSpaceThermalTypeEnum.ThermoReWriteStripe:
                        sdThermalInformation = TorvoZo.Oss.DataCarriers.CardFlags.ThermalType.ThermoReWriteStripe;
                        break;
                    default:
                        TorvoZo.Common.Trace.Trace.Write("FlexSpaceThermalTypeEnum cannot be converted: " + thermalType.ToString(), System.Diagnostics.TraceLevel.Warning, "Service", "OSS");
                        break;
                }
            }
            return sdThermalInformation;
        }
    }
}

#pragma warning restore 1591
