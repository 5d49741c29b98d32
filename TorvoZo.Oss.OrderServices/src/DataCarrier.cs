/*
 * Translates a card description between the domain type TorvoZo.Oss.DataCarriers.DataCarrier and
 * the XML-serialized proxy class of the same name, in both directions. The constructor reads the
 * domain object's card-flag bitmask, manufacturer, structure and thermal type into the proxy's
 * flag array, numeric string and enum-plus-Specified pairs. It then wraps each RF, barcode or
 * magnet layer in its proxy layer class. Convert runs the reverse path: it rebuilds a CardFlags
 * object only when at least one of those proxy values is present, creates the domain carrier, and
 * appends domain layers in proxy order. The identification is handed to Identification.Convert in
 * both directions.
 */
using CardInfo = TorvoZo.Oss.DataCarriers.CardFlags.CardInfo;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TorvoZo.Oss.OrderServices.Proxy
{
    public partial class DataCarrier
    {
        /// <summary>
        /// Needed by XmlSerializer, which creates instances through a parameterless constructor;
        /// every field keeps its default until set.
        /// </summary>
        public DataCarrier()
        { }

        /// <summary>
        /// sdDataCarrier must not be null. Its Identification goes to the static
        /// Identification.Convert, which throws ArgumentNullException when that is null and
        /// NotSupportedException for an identification type it does not map.
        /// </summary>
        public DataCarrier(TorvoZo.Oss.DataCarriers.DataCarrier sdDataCarrier)
        {
            this.Identification = Identification.Convert(sdDataCarrier.Identification);

            // Card flags are optional: without them CardFlags, Manufacturer, Structure and
            // ThermalType all stay unset, so Convert later builds the domain carrier without
            // flags.
            if (sdDataCarrier.CardFlags != null)
            {
                // Each CardInfo bit is tested on its own and mapped to one enum value in this
                // fixed order. For example, a mask with DtaNumberPrintedOn and HybridCard set
                // yields [DtaNumberPrintedOn, HybridCard]. Bits other than these five are not
                // carried over.
                List<FlexSpaceCardFlagsEnum> flags = new List<FlexSpaceCardFlagsEnum>();
                if ((sdDataCarrier.CardFlags.CardInformation & CardInfo.DtaNumberPrintedOn) == CardInfo.DtaNumberPrintedOn) { flags.Add(FlexSpaceCardFlagsEnum.DtaNumberPrintedOn); }
                if ((sdDataCarrier.CardFlags.CardInformation & CardInfo.HybridCard) == CardInfo.HybridCard) { flags.Add(FlexSpaceCardFlagsEnum.HybridCard); }
                if ((sdDataCarrier.CardFlags.CardInformation & CardInfo.NotPrintable) == CardInfo.NotPrintable) { flags.Add(FlexSpaceCardFlagsEnum.NotPrintable); }
                if ((sdDataCarrier.CardFlags.CardInformation & CardInfo.WebShopUsageOnly) == CardInfo.WebShopUsageOnly) { flags.Add(FlexSpaceCardFlagsEnum.WebShopUsageOnly); }
                if ((sdDataCarrier.CardFlags.CardInformation & CardInfo.OneTimeCodable) == CardInfo.OneTimeCodable) { flags.Add(FlexSpaceCardFlagsEnum.OneTimeCodable); }
                // CardFlags stays null rather than becoming an empty array when no bit matched, so
                // Convert's presence check treats the flags as absent.
                if (flags.Count > 0)
                {
                    this.CardFlags = new FlexSpaceCardFlagsEnum[flags.Count];
                    for (int i = 0; i < flags.Count; i++)
                    { this.CardFlags[i] = flags[i]; }
                }

                // The manufacturer travels as the decimal string of the enum's underlying value; a
                // value of 3 becomes "3". Convert reads it back with Enum.Parse, which accepts
                // numeric strings.
                if (sdDataCarrier.CardFlags.ManufacturerInfo != TorvoZo.Oss.DataCarriers.CardFlags.Manufacturer.Undefined)
                { this.Manufacturer = ((int)sdDataCarrier.CardFlags.ManufacturerInfo).ToString(); }

                if (sdDataCarrier.CardFlags.StructureInfo != TorvoZo.Oss.DataCarriers.CardFlags.Structure.Undefined)
                {
                    // Structure is matched between the two enum types by member name, ignoring
                    // case. A name with no counterpart makes Enum.Parse throw; that is caught and
                    // traced as a warning, and the value stays unset with StructureSpecified
                    // false.
                    try
                    {
                        this.Structure = (FlexSpaceStructureEnum)Enum.Parse(typeof(FlexSpaceStructureEnum), sdDataCarrier.CardFlags.StructureInfo.ToString(), true);
                        // XmlSerializer writes Structure only when StructureSpecified is true, and
                        // Convert also checks this flag, so without it the value would be lost.
                        this.StructureSpecified = true;
                    }
                    catch
                    { TorvoZo.Common.Trace.Trace.Write("FlexSpaceStructureEnum not converted: " + sdDataCarrier.CardFlags.StructureInfo.ToString(), System.Diagnostics.TraceLevel.Warning, "Service", "OSS"); }
                }

                if (sdDataCarrier.CardFlags.ThermalTypeInfo != TorvoZo.Oss.DataCarriers.CardFlags.ThermalType.Undefined)
                {
                    // Same case-insensitive name mapping and warning fallback as for the structure
                    // above.
                    try
                    {
                        this.ThermalType = (FlexSpaceThermalTypeEnum)Enum.Parse(typeof(FlexSpaceThermalTypeEnum), sdDataCarrier.CardFlags.ThermalTypeInfo.ToString(), true);
                        this.ThermalTypeSpecified = true;
                    }
                    catch
                    { TorvoZo.Common.Trace.Trace.Write("FlexSpaceThermalEnum not converted: " + sdDataCarrier.CardFlags.ThermalTypeInfo.ToString(), System.Diagnostics.TraceLevel.Warning, "Service", "OSS"); }
                }
            }

            // When the domain carrier has no layers, Layers stays null and Convert skips the layer
            // step. Otherwise the array is filled in enumeration order, and each layer is tested
            // as RF first, then barcode, then magnet, and wrapped in the matching proxy class.
            if (sdDataCarrier.Layers.Count > 0)
            {
                this.Layers = new Layer[sdDataCarrier.Layers.Count];
                int i = 0;
                foreach (TorvoZo.Oss.DataCarriers.Layer sdLayer in sdDataCarrier.Layers)
                {
                    TorvoZo.Oss.DataCarriers.RFLayer sdRFLayer = sdLayer as TorvoZo.Oss.DataCarriers.RFLayer;
                    if (sdRFLayer != null)
                    {
                        this.Layers[i] = new RFCardLayer(sdRFLayer);
                        i = i + 1;
                    }
                    else
                    {
                        TorvoZo.Oss.DataCarriers.BarcodeLayer sdBarcodeLayer = sdLayer as TorvoZo.Oss.DataCarriers.BarcodeLayer;
                        if (sdBarcodeLayer != null)
                        {
                            this.Layers[i] = new BarcodeLayer(sdBarcodeLayer);
                            i = i + 1;
                        }
                        else
                        {
                            TorvoZo.Oss.DataCarriers.MagnetLayer sdMagnetLayer = sdLayer as TorvoZo.Oss.DataCarriers.MagnetLayer;
                            if (sdMagnetLayer != null)
                            {
                                this.Layers[i] = new MagnetLayer(sdMagnetLayer);
                                i = i + 1;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds a new domain carrier from the proxy's current properties. Identification must be
        /// non-null, because its instance Convert is called first.
        /// </summary>
        public TorvoZo.Oss.DataCarriers.DataCarrier Convert()
        {
            TorvoZo.Oss.Common.Identifications.Identification sdIdentification = this.Identification.Convert();
            TorvoZo.Oss.DataCarriers.CardFlags cardFlags = null;
            // Card flags are rebuilt when any one of the four inputs is present. For example, a
            // proxy with only Manufacturer "5" still gets a CardFlags object with that
            // manufacturer and Undefined structure and thermal type.
            if (this.CardFlags != null || !string.IsNullOrEmpty(this.Manufacturer) || this.StructureSpecified || this.ThermalTypeSpecified)
            {
                List<FlexSpaceCardFlagsEnum> flags;
                // The array is copied into a list for FlexSpaceCardFlagsHelper. When only
                // manufacturer, structure or thermal type is present, a null list is passed
                // instead.
                if (this.CardFlags == null) { flags = null; }
                else { flags = this.CardFlags.ToList<FlexSpaceCardFlagsEnum>(); }

                TorvoZo.Oss.DataCarriers.CardFlags.CardInfo cardInfo = FlexSpaceCardFlagsHelper.Convert(flags);

                // Each of the next three parts starts at Undefined and is replaced only if its
                // source is present and parses. A parse failure is traced as a warning and leaves
                // that part Undefined instead of failing the whole conversion.
                TorvoZo.Oss.DataCarriers.CardFlags.Manufacturer manufacturerInfo = TorvoZo.Oss.DataCarriers.CardFlags.Manufacturer.Undefined;
                try
                {
                    // This Enum.Parse is case-sensitive and accepts both member names and the
                    // numeric strings the constructor writes. A number that is not a defined
                    // member still parses to that value.
                    if (!string.IsNullOrEmpty(this.Manufacturer))
                    { manufacturerInfo = (TorvoZo.Oss.DataCarriers.CardFlags.Manufacturer)Enum.Parse(typeof(TorvoZo.Oss.DataCarriers.CardFlags.Manufacturer), this.Manufacturer); }
                }
                catch
                { if (!string.IsNullOrEmpty(this.Manufacturer)) { TorvoZo.Common.Trace.Trace.Write("Manufacturer not converted: " + this.Manufacturer.ToString(), System.Diagnostics.TraceLevel.Warning, "Service", "OSS"); } }

                TorvoZo.Oss.DataCarriers.CardFlags.Structure structureInfo = TorvoZo.Oss.DataCarriers.CardFlags.Structure.Undefined;
                try
                {
                    if (this.StructureSpecified)
                    { structureInfo = (TorvoZo.Oss.DataCarriers.CardFlags.Structure)Enum.Parse(typeof(TorvoZo.Oss.DataCarriers.CardFlags.Structure), this.Structure.ToString(), true); }
                }
                catch
                { if (this.StructureSpecified) { TorvoZo.Common.Trace.Trace.Write("FlexSpaceStructureEnum not converted: " + this.Structure.ToString(), System.Diagnostics.TraceLevel.Warning, "Service", "OSS"); } }

                TorvoZo.Oss.DataCarriers.CardFlags.ThermalType thermalTypeInfo = TorvoZo.Oss.DataCarriers.CardFlags.ThermalType.Undefined;
                try
                {
                    if (this.ThermalTypeSpecified)
                    { thermalTypeInfo = (TorvoZo.Oss.DataCarriers.CardFlags.ThermalType)Enum.Parse(typeof(TorvoZo.Oss.DataCarriers.CardFlags.ThermalType), this.ThermalType.ToString(), true); }
                }
                catch
                { if (this.ThermalTypeSpecified) { TorvoZo.Common.Trace.Trace.Write("FlexSpaceThermalEnum not converted: " + this.ThermalType.ToString(), System.Diagnostics.TraceLevel.Warning, "Service", "OSS"); } }

                cardFlags = new TorvoZo.Oss.DataCarriers.CardFlags(cardInfo, thermalTypeInfo, structureInfo, manufacturerInfo);
            }

            // With flags, the three-argument constructor is given
            // DataCarrierReadWritePosition.None; without flags, the identification-only
            // constructor is used.
            TorvoZo.Oss.DataCarriers.DataCarrier sdDataCarrier = null;
            if (cardFlags != null)
            { sdDataCarrier = new TorvoZo.Oss.DataCarriers.DataCarrier(sdIdentification, TorvoZo.Oss.DataCarriers.DataCarrierReadWritePosition.None, cardFlags); }
            else
            { sdDataCarrier = new TorvoZo.Oss.DataCarriers.DataCarrier(sdIdentification); }

            // Each proxy layer becomes one or more domain layers, in order. An RF layer adds one,
            // a barcode layer adds one per block, and a magnet layer adds one per track. Each uses
            // the layer's LayerAction, matched by exact, case-sensitive member name.
            if (this.Layers != null)
            {
                foreach (Layer layer in this.Layers)
                {
                    RFCardLayer rfLayer = layer as RFCardLayer;
                    BarcodeLayer barcodeLayer;
                    MagnetLayer magnetLayer;
                    if (rfLayer != null)
                    {
                        // A missing Data array becomes an empty array with bit count 0, so the RF
                        // layer is still added. When Data is present, its bit count is taken from
                        // DataBitCount as is.
                        byte[] dataBytes = new byte[0];
                        int dataBits = 0;
                        if (rfLayer.Data != null)
                        {
                            dataBytes = rfLayer.Data;
                            dataBits = rfLayer.DataBitCount;
                        }

                        byte[] varDataBytes = new byte[0];
                        int varDataBits = 0;
                        // The VarData bit count defaults to the full byte length, so 4 bytes give
                        // 32 bits. It is replaced by VarDataBitCount only when
                        // VarDataBitCountSpecified is set.
                        if (rfLayer.VarData != null)
                        {
                            varDataBytes = rfLayer.VarData;
                            varDataBits = rfLayer.VarData.Length * 8;
                            if (rfLayer.VarDataBitCountSpecified)
                            { varDataBits = rfLayer.VarDataBitCount; }
                        }

                        // AddNewRFLayer returns the created layer, and the proxy's Invalidated
                        // flag is copied onto it. The numeric proxy fields are cast to int, and
                        // the expiry date is wrapped in the domain Date type.
                        sdDataCarrier.AddNewRFLayer(
                            (TorvoZo.Oss.DataCarriers.LayerAction)Enum.Parse(typeof(TorvoZo.Oss.DataCarriers.LayerAction), rfLayer.LayerAction.ToString()),
                            (int)rfLayer.LayerNumber,
                            (int)rfLayer.ApplicationNumber,
                            (int)rfLayer.CompanyNumber,
                            new TorvoZo.Oss.Common.Date(rfLayer.ExpiryDate),
                            dataBytes, dataBits,
                            varDataBytes, varDataBits,
                            rfLayer.DataContainsDateInfo
                        ).Invalidated = rfLayer.Invalidated;

                    }
                    else
                    {
                        barcodeLayer = layer as BarcodeLayer;
                        if (barcodeLayer != null)
                        {
                            // Blocks is enumerated without a null check, so a barcode layer must
                            // carry a Blocks array. Each block becomes a separate barcode layer
                            // with the parent layer's action.
                            foreach (BarcodeBlock barcodeBlock in barcodeLayer.Blocks)
                            { sdDataCarrier.AddNewBarcodeLayer((TorvoZo.Oss.DataCarriers.LayerAction)Enum.Parse(typeof(TorvoZo.Oss.DataCarriers.LayerAction), layer.LayerAction.ToString()), BarcodeSymbologyHelper.Convert(barcodeBlock.BarcodeSymbology), barcodeBlock.Data, null); }
                        }
                        else
                        {
                            magnetLayer = layer as MagnetLayer;
                            if (magnetLayer != null)
                            {
                                // Tracks must likewise be non-null. Track number and density are
                                // cast to int, and the coding type goes through
                                // MagnetCodingTypeHelper.
                                foreach (MagnetTrack track in magnetLayer.Tracks)
                                { sdDataCarrier.AddNewMagnetLayer((TorvoZo.Oss.DataCarriers.LayerAction)Enum.Parse(typeof(TorvoZo.Oss.DataCarriers.LayerAction), layer.LayerAction.ToString()), MagnetCodingTypeHelper.Convert(track.CodingType), (int)track.TrackNumber, (int)track.TrackDensity, track.Data); }
                            }
                        }
                    }
                }
            }

            return sdDataCarrier;
        }
    }
}
