using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Threading;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DataCarriers;
using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Base for reader-device access. Instance members forward to the device given by Bll4Device.
    /// The static helpers ending in Impl take the device as a parameter, so subclasses can build
    /// their abstract Read and Write members on them.
    /// </summary>
    public abstract class Bll4DataCarrierAccess
    {
        /// <summary>
        /// Supplied by the subclass. Every instance read, write, create and delete below goes
        /// through this device.
        /// </summary>
        protected abstract Bll4 Bll4Device { get; }


        /// <summary>
        /// Gets a device specific identifier.
        /// </summary>
        /// <returns>The value indicating device specific identifier.</returns>
        public abstract uint GetId();
        /// <summary>
        /// Indicates whether a data carrier is present in an action range of an underlying physical reader device.
        /// </summary>
        /// <param name="readUnit">specifies the read unit (i.e. the relevant antenna) of an underlying device.</param>
        /// <returns>
        /// <strong>true</strong> if a data carrier is present, otherwise <strong>false</strong>.
        /// </returns>
        public abstract bool IsDataCarrierPresent(Bll4.ReadUnit readUnit);
        /// <summary>
        /// Reads the current transaction value from an underlying physical reader device.
        /// </summary>
        /// <param name="antenna">specifies the antenna of an underlying device.</param>
        /// <returns>
        /// The current transaction value.
        /// </returns>
        public abstract Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit antenna);
        /// <summary>
        /// Reads the 'online id' from an underlying physical reader device.
        /// </summary>
        /// <param name="antenna">specifies the antenna of an underlying device.</param>
        /// <param name="options">specifies the read options.</param>
        /// <returns>
        /// Object with read data.
        /// </returns>
        public abstract Bll4.OnlineId ReadOnlineId(Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options);
        /// <summary>
        /// Reads a data carrier, including all relevant data from an underlying physical reader device.
        /// </summary>
        /// <param name="technology">specifies the card technology to be read.</param>
        /// <param name="readUnit">specifies the antenna of an underlying device.</param>
        /// <param name="readOptions">specifies the read options.</param>
        /// <param name="secureOptions">specifies the &quot;online-id&quot;, i.e. tcn (convenient) and/or sam-tcn (secure) read options.</param>
        /// <returns>
        /// The read data carrier by means of an instance of <see cref="DataCarrier"/>.
        /// </returns>
        public abstract DataCarrier ReadDataCarrierStandard(Bll4.Technology technology, Bll4.ReadUnit readUnit, Bll4.ReadFlags readOptions, Bll4.SecureFlags secureOptions, int retryCountMax);
        /// <summary>
        /// Reads the serial number of a data carrier from an underlying physical reader device..
        /// </summary>
        /// <param name="readUnit">specifies the antenna of an underlying device.</param>
        /// <param name="secureOptions">specifies the &quot;online-id&quot;, i.e. tcn (convenient) and/or sam-tcn (secure) read options.</param>
        /// <param name="iso14443AUidStandard">specifies the whether iso14443A uid standard is to be applied or not.</param>
        /// <param name="retryCountMax">specifies the number of retries in case of an error.</param>
        /// <returns>
        /// The read data carrier by means of an instance of <see cref="DataCarrier"/>. Only the serial number of the carrier is set.
        /// </returns>
        public abstract DataCarrier ReadDataCarrierSerialNumberOnly(Bll4.ReadUnit readUnit, Bll4.SecureFlags secureOptions, bool iso14443AUidStandard, int retryCountMax);
        /// <summary>
        /// Reads the serial number only, as the four-parameter form; the chip flags request of the
        /// newer callers is not passed to the reader by this data carrier access.
        /// </summary>
        public DataCarrier ReadDataCarrierSerialNumberOnly(Bll4.ReadUnit readUnit, Bll4.SecureFlags secureOptions, bool iso14443AUidStandard, bool cardFlags, int retryCountMax)
        {
            return ReadDataCarrierSerialNumberOnly(readUnit, secureOptions, iso14443AUidStandard, retryCountMax);
        }
        /// <summary>
        /// Writes the supplied data onto a data carrier by means of an underlying physical reader device.
        /// </summary>
        /// <param name="dc">specifies the data carrier identification and the data to be written onto the data carrier.</param>
        /// <param name="verify">specifies whether the written to the data carrier has to be verified or not.</param>
        public abstract void Write(DataCarrier dc, bool verify);
        /// <summary>
        /// Writes the supplied data onto a data carrier by means of an underlying physical reader device.
        /// </summary>
        /// <param name="dc">specifies the data carrier identification and the data to be written onto the data carrier.</param>
        /// <param name="technology">specifies the technology of the relevant carrier.</param>
        /// <param name="verify">specifies whether the written to the data carrier has to be verified or not.</param>
        public abstract void Write(DataCarrier dc, Bll4.Technology technology, bool verify);


        /// <summary>
        /// Builds the free-space directory handle for a carrier. dc must carry a
        /// DataCarrierDescriptor identification. Anything else is rejected before
        /// ExtractBll4ReadUnit runs, so the read unit here always comes from the chip id and read
        /// position.
        /// </summary>
        private static Bll4.FreeSpaceDirectory ExtractFreeSpaceDirectory(DataCarrier dc)
        {
            if (dc == null)
            {
                throw new ArgumentNullException("dc");
            }
            if (dc.Identification == null)
            {
                throw new ArgumentException("identification must not be null");
            }
            if ((dc.Identification is DataCarrierDescriptor) == false)
            {
                throw new ArgumentException("wrong identification type");
            }

            Bll4.ReadUnit readUnit = ExtractBll4ReadUnit(dc);
            DataCarrierDescriptor identification = (DataCarrierDescriptor)dc.Identification;
            Bll4.FreeSpaceDirectory directory = new Bll4.FreeSpaceDirectory(identification.ChipId, identification.SerialNumber, readUnit);
            return directory;
        }
        /// <summary>
        /// Applies the carrier's free-space layer actions. All deletes run before any create, so a
        /// ModifyOnDc layer is removed and then created anew rather than overwritten. The layer
        /// number that CreateLayer returns is discarded. A failure in either pass stops the
        /// remaining layers, and layers already deleted are not restored.
        /// </summary>
        private static void WriteFreeSpace(Bll4 bll4Device, DataCarrier dc, bool verify)
        {
            Trace.Write("Bll4DataCarrierAccess.WriteFreeSpace() entered", TraceLevel.Verbose, "BLL4", "CDL");
            DateTime dtStart = DateTime.Now;

            Bll4.FreeSpaceDirectory directory = ExtractFreeSpaceDirectory(dc);
            IList<FreeSpaceLayer> freeSpaceLayers = dc.RetrieveLayers<FreeSpaceLayer>();

            foreach (FreeSpaceLayer layer in freeSpaceLayers)
            {
                if (layer.LayerAction == LayerAction.Delete || layer.LayerAction == LayerAction.Update)
                {
                    bll4Device.DeleteLayer(directory, layer.LayerNumber);
                }
            }
            foreach (FreeSpaceLayer layer in freeSpaceLayers)
            {
                if (layer.LayerAction == LayerAction.Create || layer.LayerAction == LayerAction.Update)
                {
                    bll4Device.CreateLayer(directory, layer.DirectoryFlags, layer.ExpiryDate, layer.GetData());
                }
            }

            TimeSpan duration = DateTime.Now - dtStart;
            Trace.Write("### Bll4DataCarrierAccess.WriteFreeSpace() finished - elapsed time is " + duration.TotalMilliseconds.ToString(CultureInfo.InvariantCulture), TraceLevel.Verbose, "BLL4", "CDL");
        }

        /// <summary>
        /// Reads the current directory of the data carrier.
        /// </summary>
        public Bll4.FreeSpaceDirectory ReadFreeSpaceDirectory(uint chipId, ulong serialNumber, Bll4.ReadUnit readUnit)
        {
            return Bll4Device.ReadFreeSpaceDirectory(chipId, serialNumber, readUnit);
        }
        /// <summary>
        /// Reads a 'free-space' layer from the data carrier by the supplied directory number.
        /// </summary>
        /// <remarks>
        /// The <paramref name="directory"/> parameter defines the layer's number to be obtained.
        /// </remarks>
        public Bll4.FreeSpaceLayer ReadFreeSpaceLayer(Bll4.FreeSpaceDirectory directory, Bll4.FreeSpaceDirectoryEntry directoryEntry)
        {
            return Bll4Device.ReadFreeSpaceLayer(directory, directoryEntry);
        }
        /// <summary>
        /// Writes a single 'free-space' layer to the data carrier.
        /// </summary>
        /// <remarks>
        /// Tha layer is to be specified by an instance of <see cref="FreeSpaceLayer"/>.
        /// </remarks>
        public void WriteFreeSpaceLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, int layerNumber, Date? expirationDate, byte[] layerData)
        {
            Trace.Write("Bll4DataCarrierAccess.WriteFreeSpaceLayer() entered", TraceLevel.Verbose, "BLL4", "CDL");

            Bll4Device.WriteLayer(directory, directoryFlags, layerNumber, expirationDate, layerData);

            Trace.Write("Bll4DataCarrierAccess.WriteFreeSpaceLayer() finished", TraceLevel.Verbose, "BLL4", "CDL");
        }
        /// <summary>
        /// Deletes a 'free-space' layer from the data carrier.
        /// </summary>
        /// <remarks>
        /// Tha layer to be deleted is specified by the supplied <paramref name="layerNumber"/> parameter value.
        /// </remarks>
        public void DeleteFreeSpaceLayer(Bll4.FreeSpaceDirectory directory, int layerNumber)
        {
            Trace.Write("Bll4DataCarrierAccess.DeleteFreeSpaceLayer() entered", TraceLevel.Verbose, "BLL4", "CDL");

            Bll4Device.DeleteLayer(directory, layerNumber);

            Trace.Write("Bll4DataCarrierAccess.DeleteFreeSpaceLayer() finished", TraceLevel.Verbose, "BLL4", "CDL");
        }
        /// <summary>
        /// Creates a new &apos;Free-Space&apos; layer on the data carrier.
        /// </summary>
        /// <remarks>
        /// The layer is specified by means of an instance of <see cref="FreeSpaceLayer"/>.
        /// </remarks>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
        public int CreateFreeSpaceLayer(Bll4.FreeSpaceDirectory directory, byte directoryFlags, Date? expirationDate, byte[] layerData)
        {
            Trace.Write("Bll4DataCarrierAccess.CreateFreeSpaceLayer() entered", TraceLevel.Verbose, "BLL4", "CDL");

            // The device chooses the layer number and returns it here.
            int layerNumber = Bll4Device.CreateLayer(directory, directoryFlags, expirationDate, layerData);

            Trace.Write("Bll4DataCarrierAccess.CreateFreeSpaceLayer() finished", TraceLevel.Verbose, "BLL4", "CDL");

            return layerNumber;
        }


        /// <summary>
        /// Maps read parameters to device flags. SerialNumberOnly replaces the chip-flags read;
        /// every other option reads chip flags. The compatibility and ISO 14443A UID bits are added
        /// on top of either. Example: SerialNumberOnly with Iso14443AUidStandard set gives
        /// SerialNumberOnly | Iso14443AUidStandard.
        /// </summary>
        internal static Bll4.ReadFlags CreateBll4ReadFlags(DataCarrierReadParams readParams)
        {
            Bll4.ReadFlags flags = Bll4.ReadFlags.ChipFlags;

            switch (readParams.ReadOption)
            {
                case DataCarrierReadOption.SerialNumberOnly:
                    flags = Bll4.ReadFlags.SerialNumberOnly;
                    break;

                default:
                    flags = Bll4.ReadFlags.ChipFlags;
                    break;
            }

            if ((readParams.Technology & DataCarrierTechnology.OnCardCompatibility) != 0)
            {
                flags |= Bll4.ReadFlags.OnCardCompatibility;
            }
            if (readParams.Iso14443AUidStandard)
            {
                flags |= Bll4.ReadFlags.Iso14443AUidStandard;
            }

            return flags;
        }
        /// <summary>
        /// Maps carrier technologies to device technologies. OnCardCompatibility has no device
        /// technology of its own and selects TorvoZo. If no bit matches, the result is 0, which
        /// ReadDataCarrierStandardImpl rejects. Example: FreeSpace | OnCardCompatibility gives
        /// FreeSpace | TorvoZo.
        /// </summary>
        internal static Bll4.Technology CreateBll4TechnologyFlags(DataCarrierTechnology technology)
        {
            Bll4.Technology tech = (Bll4.Technology)0;

            if ((technology & DataCarrierTechnology.TorvoZo) != 0)
            {
                tech |= Bll4.Technology.TorvoZo;
            }
            if ((technology & DataCarrierTechnology.FreeSpace) != 0)
            {
                tech |= Bll4.Technology.FreeSpace;
            }
            if ((technology & DataCarrierTechnology.OnCardCompatibility) != 0)
            {
                tech |= Bll4.Technology.TorvoZo;
            }

            return tech;
        }
        /// <summary>
        /// Copies the Convenient and Secure bits one to one. No bit gives None, which the read
        /// helpers treat as no online-id read.
        /// </summary>
        internal static Bll4.SecureFlags CreateBll4SecureFlags(SecureReadOptions secureOptions)
        {
            Bll4.SecureFlags secureFlags = Bll4.SecureFlags.None;

            if ((secureOptions & SecureReadOptions.Convenient) != 0)
            {
                secureFlags |= Bll4.SecureFlags.Convenient;
            }
            if ((secureOptions & SecureReadOptions.Secure) != 0)
            {
                secureFlags |= Bll4.SecureFlags.Secure;
            }

            return secureFlags;
        }
        /// <summary>
        /// Picks the antenna for a carrier. With a DataCarrierDescriptor, the chip id chooses
        /// between the 125 kHz and 13.56 MHz unit on the chosen side. Without one, only the side is
        /// known. A read position other than External or Internal gives None. dc must not be null.
        /// </summary>
        internal static Bll4.ReadUnit ExtractBll4ReadUnit(DataCarrier dc)
        {
            Bll4.ReadUnit readUnit = Bll4.ReadUnit.None;

            DataCarrierDescriptor identification = dc.Identification as DataCarrierDescriptor;
            if (identification != null)
            {
                ChipId chipId = (ChipId)identification.ChipId;
                DataCarrierReadWritePosition readPosition = dc.ReadPosition;

                switch (readPosition)
                {
                    case DataCarrierReadWritePosition.ExternalAntenna:
                        readUnit = (ChipInfo.Is125kHz(chipId) ? Bll4.ReadUnit.ExternalAntenna125kHz : Bll4.ReadUnit.ExternalAntenna13_56MHz);
                        break;

                    case DataCarrierReadWritePosition.InternalAntenna:
                        readUnit = (ChipInfo.Is125kHz(chipId) ? Bll4.ReadUnit.InternalAntenna125kHz : Bll4.ReadUnit.InternalAntenna13_56MHz);
                        break;
                }
            }
            else
            {
                switch (dc.ReadPosition)
                {
                    case DataCarrierReadWritePosition.ExternalAntenna:
                        readUnit = Bll4.ReadUnit.ExternalAntenna;
                        break;

                    case DataCarrierReadWritePosition.InternalAntenna:
                        readUnit = Bll4.ReadUnit.InternalAntenna;
                        break;
                }
            }

            return readUnit;
        }
        /// <summary>
        /// Makes the same checks as ExtractFreeSpaceDirectory, but builds the Bll4.Directory used
        /// for TorvoZo and Mifare layers.
        /// </summary>
        internal static Bll4.Directory ExtractBll4Directory(DataCarrier dc)
        {
            if (dc == null)
            {
                throw new ArgumentNullException("dc");
            }
            if (dc.Identification == null)
            {
                throw new ArgumentException("identification must not be null");
            }
            if ((dc.Identification is DataCarrierDescriptor) == false)
            {
                throw new ArgumentException("wrong identification type");
            }

            Bll4.ReadUnit readUnit = ExtractBll4ReadUnit(dc);
            DataCarrierDescriptor identification = (DataCarrierDescriptor)dc.Identification;
            Bll4.Directory directory = new Bll4.Directory(identification.ChipId, identification.SerialNumber, readUnit);
            return directory;
        }
        /// <summary>
        /// Builds a carrier from raw card data. Identification throws InvalidOperationException
        /// when the collection holds no online id, directory or layer. Card flags and security info
        /// may be null. Every layer is added as CopyToDc, which none of the write helpers act on,
        /// so writing the result back changes nothing until a layer's action is changed. Entries
        /// that are neither layer type add no layer.
        /// </summary>
        private static DataCarrier CreateDataCarrier(PhysicalCardDataCollection cardDatas, bool ignoreChipId)
        {
            DataCarrier dc = new DataCarrier(CreateDataCarrierIdentification(cardDatas, ignoreChipId),
                                             CreateDataCarrierReadPosition(cardDatas),
                                             CreateDataCarrierCardFlags(cardDatas),
                                             CreateDataCarrierSecurityInfo(cardDatas));

            foreach (PhysicalCardData data in cardDatas)
            {
                Bll4.Layer bllLayer = data as Bll4.Layer;
                if (bllLayer != null)
                {
                    // Mifare layers keep only the fixed bits; other BLL4 layers also keep the
                    // variable bits.
                    if (ChipInfo.IsIso14443AMifare(bllLayer.ChipId))
                    {
                        dc.AddNewMifareLayer(LayerAction.Read, bllLayer.LayerNumber, bllLayer.ApplicationNumber, bllLayer.CompanyNumber, bllLayer.LevelData.FixedBits);
                    }
                    else
                    {
                        dc.AddNewRFLayer(LayerAction.Read, bllLayer.LayerNumber, bllLayer.ApplicationNumber, bllLayer.CompanyNumber, bllLayer.LevelData.FixedBits, bllLayer.LevelData.VariableBits);
                    }
                }
                Bll4.FreeSpaceLayer freeSpaceLayer = data as Bll4.FreeSpaceLayer;
                if (freeSpaceLayer != null)
                {
                    dc.AddNewFreeSpaceLayer(LayerAction.Read, freeSpaceLayer.LayerNumber, freeSpaceLayer.ErrorCode, freeSpaceLayer.LayerFlags,
                                            freeSpaceLayer.DirectoryFlags, freeSpaceLayer.ExpirationDate, freeSpaceLayer.LevelHeaderData, freeSpaceLayer.LevelData);
                }
            }

            return dc;
        }
        /// <summary>
        /// Sources are tried in order: online id, then directory, then the first layer. Only the
        /// first source present is used. Internal is tested before External, so a unit with both
        /// bits set reports Internal. With no source, or no antenna bit, the position stays
        /// Undefined.
        /// </summary>
        private static DataCarrierReadWritePosition CreateDataCarrierReadPosition(PhysicalCardDataCollection cardDatas)
        {
            DataCarrierReadWritePosition readPosition = DataCarrierReadWritePosition.None;

            if (PhysicalCardDataUtils.CardDataListContainsBllOnlineId(cardDatas))
            {
                Bll4.OnlineId onlineId = PhysicalCardDataUtils.CardDataListExtractBll4OnlineId(cardDatas);
                if ((onlineId.ReadUnit & Bll4.ReadUnit.InternalAntenna) != 0)
                {
                    readPosition = DataCarrierReadWritePosition.InternalAntenna;
                }
                else if ((onlineId.ReadUnit & Bll4.ReadUnit.ExternalAntenna) != 0)
                {
                    readPosition = DataCarrierReadWritePosition.ExternalAntenna;
                }
            }
            else if (PhysicalCardDataUtils.CardDataListContainsBllDirectory(cardDatas))
            {
                Bll4.Directory directory = PhysicalCardDataUtils.CardDataListExtractBll4Directory(cardDatas);
                if ((directory.ReadUnit & Bll4.ReadUnit.InternalAntenna) != 0)
                {
                    readPosition = DataCarrierReadWritePosition.InternalAntenna;
                }
                else if ((directory.ReadUnit & Bll4.ReadUnit.ExternalAntenna) != 0)
                {
                    readPosition = DataCarrierReadWritePosition.ExternalAntenna;
                }
            }
            else if (PhysicalCardDataUtils.CardDataListContainsBllLayer(cardDatas))
            {
                Bll4.Layer layer = PhysicalCardDataUtils.CardDataListExtractFirstBllLayer(cardDatas);
                if ((layer.Antenna & Bll4.ReadUnit.InternalAntenna) != 0)
                {
                    readPosition = DataCarrierReadWritePosition.InternalAntenna;
                }
                else if ((layer.Antenna & Bll4.ReadUnit.ExternalAntenna) != 0)
                {
                    readPosition = DataCarrierReadWritePosition.ExternalAntenna;
                }
            }

            return readPosition;
        }
        /// <summary>
        /// Uses the same precedence as CreateDataCarrierReadPosition, so identification and read
        /// position come from the same source.
        /// </summary>
        private static Identification CreateDataCarrierIdentification(PhysicalCardDataCollection cardDatas, bool ignoreChipId)
        {
            Identification identification = null;

            if (PhysicalCardDataUtils.CardDataListContainsBllOnlineId(cardDatas))
            {
                Bll4.OnlineId onlineId = PhysicalCardDataUtils.CardDataListExtractBll4OnlineId(cardDatas);
                identification = IdentificationHelper.CreateTicketIdentification((uint)onlineId.ChipId, onlineId.SerialNumber, ignoreChipId);
            }
            else if (PhysicalCardDataUtils.CardDataListContainsBllDirectory(cardDatas))
            {
                Bll4.Directory directory = PhysicalCardDataUtils.CardDataListExtractBll4Directory(cardDatas);
                identification = IdentificationHelper.CreateTicketIdentification(directory.ChipId, directory.SerialNumber, ignoreChipId);
            }
            else if (PhysicalCardDataUtils.CardDataListContainsBllLayer(cardDatas))
            {
                Bll4.Layer layer = PhysicalCardDataUtils.CardDataListExtractFirstBllLayer(cardDatas);
                identification = IdentificationHelper.CreateTicketIdentification(layer.ChipId, layer.SerialNumber, ignoreChipId);
            }
            else
            {
                throw new InvalidOperationException("card data type not supported!");
            }

            return identification;
        }
        /// <summary>
        /// Same precedence as the identification. Returns null when the collection has none of the
        /// three sources.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1726:UsePreferredTerms", MessageId = "Flags")]
        private static CardFlags CreateDataCarrierCardFlags(PhysicalCardDataCollection cardDatas)
        {
            CardFlags cardFlags = null;

            if (PhysicalCardDataUtils.CardDataListContainsBllOnlineId(cardDatas))
            {
                Bll4.OnlineId onlineId = PhysicalCardDataUtils.CardDataListExtractBll4OnlineId(cardDatas);
                cardFlags = DataCarrierHelper.CreateCardFlags(onlineId.ChipFlagsVersion, onlineId.ChipFlagsBytes);
            }
            else if (PhysicalCardDataUtils.CardDataListContainsBllDirectory(cardDatas))
            {
                Bll4.Directory directory = PhysicalCardDataUtils.CardDataListExtractBll4Directory(cardDatas);
                cardFlags = DataCarrierHelper.CreateCardFlags(directory.ChipFlagsVersion, directory.ChipFlagsBytes);
            }
            else if (PhysicalCardDataUtils.CardDataListContainsBllLayer(cardDatas))
            {
                Bll4.Layer layer = PhysicalCardDataUtils.CardDataListExtractFirstBllLayer(cardDatas);
                cardFlags = DataCarrierHelper.CreateCardFlags(layer.ChipFlagsVersion, layer.ChipFlagsBytes);
            }

            return cardFlags;
        }
        /// <summary>
        /// Only a directory is checked for security info. A directory without SecurityInfo, or a
        /// collection with no directory, gives null.
        /// </summary>
        private static SecurityInfo CreateDataCarrierSecurityInfo(PhysicalCardDataCollection cardDatas)
        {
            SecurityInfo secInfo = null;

            if (PhysicalCardDataUtils.CardDataListContainsBllDirectory(cardDatas))
            {
                Bll4.Directory directory = PhysicalCardDataUtils.CardDataListExtractBll4Directory(cardDatas);
                if (directory.SecurityInfo != null)
                {
                    secInfo = new SecurityInfo(directory.SecurityInfo.Secure, directory.SecurityInfo.LayerCount);
                }
            }
            else if (PhysicalCardDataUtils.CardDataListContainsBllLayer(cardDatas))
            {
                Bll4.Layer layer = PhysicalCardDataUtils.CardDataListExtractFirstBllLayer(cardDatas);
            }


            return secInfo;
        }
        /// <summary>
        /// Mifare layers are only rewritten in place at their own layer number, and only for
        /// ModifyOnDc. WriteToDc and DeleteFromDc have no effect here. The flags are rebuilt for
        /// each layer, so Verify is the only flag that can be set.
        /// </summary>
        private static void WriteMifare(Bll4 bll4Device, DataCarrier dc, bool verify)
        {
            Trace.Write("Bll4DataCarrierAccess.WriteMifare() entered", TraceLevel.Verbose, "BLL4", "CDL");
            DateTime dtStart = DateTime.Now;

            Bll4.Directory directory = ExtractBll4Directory(dc);
            IList<MifareLayer> mifareLayers = dc.RetrieveLayers<MifareLayer>();
            Bll4.WriteFlags writeFlags;

            foreach (MifareLayer layer in mifareLayers)
            {
                if (layer.LayerAction == LayerAction.Update)
                {
                    writeFlags = Bll4.WriteFlags.None;
                    if (verify)
                    {
                        writeFlags |= Bll4.WriteFlags.Verify;
                    }
                    bll4Device.WriteLayer(directory, layer.LayerNumber, layer.ApplicationNumber, layer.CompanyNumber, new Bll4.LayerData(layer.DataBits), writeFlags);
                }
            }

            TimeSpan duration = DateTime.Now - dtStart;
            Trace.Write("### Bll4DataCarrierAccess.WriteMifare() finished - elapsed time is " + duration.TotalMilliseconds.ToString(CultureInfo.InvariantCulture), TraceLevel.Verbose, "BLL4", "CDL");
        }
        /// <summary>
        /// Applies RF layer actions with the same two passes as WriteFreeSpace: every delete before
        /// any create. A ModifyOnDc layer is deleted and then created without a layer number, so
        /// the device picks the new number. The number it returns is discarded.
        /// </summary>
        private static void WriteTorvoZo(Bll4 bll4Device, DataCarrier dc, bool verify)
        {
            Trace.Write("Bll4DataCarrierAccess.WriteTorvoZo() entered", TraceLevel.Verbose, "BLL4", "CDL");
            DateTime dtStart = DateTime.Now;

            Bll4.Directory directory = ExtractBll4Directory(dc);
            IList<RFLayer> torvoZoLayers = dc.RetrieveLayers<RFLayer>();

            foreach (RFLayer layer in torvoZoLayers)
            {
                if (layer.LayerAction == LayerAction.Delete || layer.LayerAction == LayerAction.Update)
                {
                    bll4Device.DeleteLayer(directory, layer.LayerNumber);
                }
            }
            foreach (RFLayer layer in torvoZoLayers)
            {
                if (layer.LayerAction == LayerAction.Create || layer.LayerAction == LayerAction.Update)
                {
                        Bll4.WriteFlags writeFlags;
                        writeFlags = Bll4.WriteFlags.None;
                        if (verify)
                        {
                            writeFlags |= Bll4.WriteFlags.Verify;
                        }
                        // Application 32 is always written with OnCardCompatibility.
                        if (layer.ApplicationNumber == 32)
                        {
                            writeFlags |= Bll4.WriteFlags.OnCardCompatibility;
                        }
                        // On a carrier marked secure, every layer except applications 31 and 32
                        // gets SecureOnly. Without SecurityInfo, no layer gets it.
                        if (dc.SecurityInfo != null && dc.SecurityInfo.Secure && (layer.ApplicationNumber != 31 && layer.ApplicationNumber != 32))
                        {
                            writeFlags |= Bll4.WriteFlags.SecureOnly;
                        }
                        bll4Device.CreateLayer(directory, layer.ApplicationNumber, layer.CompanyNumber, new Bll4.LayerData(layer.DataBits, layer.VariableDataBits), writeFlags);
                }
            }

            TimeSpan duration = DateTime.Now - dtStart;
            Trace.Write("### Bll4DataCarrierAccess.WriteTorvoZo() finished - elapsed time is " + duration.TotalMilliseconds.ToString(CultureInfo.InvariantCulture), TraceLevel.Verbose, "BLL4", "CDL");
        }


        /// <summary>
        /// Reads the BLL4 TORVOZO data.
        /// </summary>
        public PhysicalCardDataCollection ReadCardData(Bll4.ReadUnit antenna, Bll4.ReadFlags options)
        {
            return Bll4Device.ReadTorvoZo(antenna, options);
        }
        /// <summary>
        /// Reads the BLL4 TORVOZO data, based on the given <see cref="PhysicalCardDataCollection"/> object.
        /// </summary>
        public PhysicalCardDataCollection ReadCardData(PhysicalCardDataCollection cardDatas)
        {
            return Bll4Device.ReadTorvoZo(cardDatas);
        }

        /// <summary>
        /// Reads the BLL4 data carrier Directory information only.
        /// </summary>
        public Bll4.Directory ReadDirectory(Bll4.ReadUnit antenna)
        {
            return Bll4Device.ReadDirectory(antenna, Bll4.ReadFlags.None);
        }
        /// <summary>
        /// Reads a specific BLL4 data carrier layer object based on the given layer number.
        /// </summary>
        public Bll4.Layer ReadLayer(Bll4.Directory directory, int layerNumber)
        {
            // The cast keeps only the low byte: 255 stays 255, 256 becomes 0 and 300 becomes 44.
            return Bll4Device.ReadLayer(directory, (byte)layerNumber);
        }

        /// <summary>
        /// Writes a specific Layer to the TORVOZO data carrier.
        /// </summary>
        /// <remarks>
        /// The relevant <paramref name="directory"/> has to be obtained by one of the Read...() methods.
        /// </remarks>
        public void WriteTorvoZoLayer(Bll4.Directory directory, int layerNumber, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
        {
            Trace.Write("Bll4DataCarrierAccess.WriteTorvoZoLayer() entered", TraceLevel.Verbose, "BLL4", "CDL");

            Bll4Device.WriteLayer(directory, layerNumber, applicationNumber, companyNumber, layerData, writeFlags);

            Trace.Write("Bll4DataCarrierAccess.WriteTorvoZoLayer() finished", TraceLevel.Verbose, "BLL4", "CDL");
        }
        /// <summary>
        /// Deletes a specific Layer from the TORVOZO data carrier.
        /// </summary>
        /// <remarks>
        /// The relevant <paramref name="directory"/> has to be obtained by one of the Read...() methods.
        /// </remarks>
        public void DeleteTorvoZoLayer(Bll4.Directory directory, int layerNumber)
        {
            Trace.Write("Bll4DataCarrierAccess.DeleteTorvoZoLayer() entered", TraceLevel.Verbose, "BLL4", "CDL");

            Bll4Device.DeleteLayer(directory, layerNumber);

            Trace.Write("Bll4DataCarrierAccess.DeleteTorvoZoLayer() finished", TraceLevel.Verbose, "BLL4", "CDL");
        }
        /// <summary>
        /// Creates a new Layer with an auto-generated layer number on the TORVOZO data carrier.
        /// </summary>
        /// <remarks>
        /// The relevant <paramref name="directory"/> has to be obtained by one of the Read...() methods.
        /// </remarks>
        public int CreateTorvoZoLayer(Bll4.Directory directory, int applicationNumber, int companyNumber, Bll4.LayerData layerData, Bll4.WriteFlags writeFlags)
        {
            Trace.Write("Bll4DataCarrierAccess.CreateTorvoZoLayer() entered", TraceLevel.Verbose, "BLL4", "CDL");

            int layerNumber = Bll4Device.CreateLayer(directory, applicationNumber, companyNumber, layerData, writeFlags);

            Trace.Write("Bll4DataCarrierAccess.CreateTorvoZoLayer() finished", TraceLevel.Verbose, "BLL4", "CDL");

            return layerNumber;
        }


        protected Bll4DataCarrierAccess()
        {
        }


        /// <summary>
        /// Scans the supplied <paramref name="readUnit">antennas</paramref>
        /// for a data carrier present until <paramref name="scanTimeout"/> in ms
        /// is elapsed or a data carrier is found.
        /// </summary>
        /// <param name="readUnit">Read units (=antennas) to be scanned.</param>
        /// <param name="scanTimeout">Timeout in ms to scan antenna for a data carrier.</param>
        /// <returns>Returns the antenna the data carrier is detected on or <see cref="Bll4.ReadUnit.None">None</see>.</returns>
        public Bll4.ReadUnit ScanAntennas(Bll4.ReadUnit readUnit, int scanTimeout)
        {
            // The do-while checks for a carrier at least once, even with a timeout of 0 or less.
            // It sleeps 33 ms between checks, plus whatever time each presence check itself takes.
            // On detection, the supplied readUnit is returned as given, not narrowed to a single
            // antenna.
            Bll4.ReadUnit detectedOn = Bll4.ReadUnit.None;
            DateTime stopWatch = DateTime.Now;

            do
            {
                bool dcPresent = IsDataCarrierPresent(readUnit);
                if (dcPresent)
                {
                    detectedOn = readUnit;
                    break;
                }
                Thread.Sleep(33);
            }
            while (!TimeHelper.IsTimeExpired(stopWatch, scanTimeout));

            return detectedOn;
        }
        /// <summary>
        /// Send a ISO20022 frame to a device
        /// </summary>
        /// <param name="isoCommand">pure message without meta information such as length, crc</param>
        /// <returns>pure received message</returns>
        public byte[] SendIsoCommand(byte[] isoCommand)
        {
            return Bll4Device.SendIsoCommand(isoCommand);
        }


        /// <summary>
        /// Full read with retries. The arguments are checked once, before any device access. Each
        /// attempt reads the card and builds the carrier. A failed attempt waits 200 ms and tries
        /// again, and the wait also follows the last attempt. Example: with retryCountMax 3 and
        /// every attempt failing, this takes three reads plus 600 ms of waits, then throws the last
        /// exception. With retryCountMax 0 or less, no read happens and null is returned.
        /// </summary>
        protected static DataCarrier ReadDataCarrierStandardImpl(Bll4 bll4Device, Bll4.Technology technology, Bll4.ReadUnit readUnit, Bll4.ReadFlags readOptions, Bll4.SecureFlags secureOptions, int retryCountMax)
        {
            if (bll4Device == null)
            {
                throw new ArgumentNullException("bll4Device");
            }
            if (technology == 0)
            {
                throw new ArgumentException("no read technology for reading specified!", "technology");
            }
            if (readUnit == 0)
            {
                throw new ArgumentException("no antenna for reading specified!", "readUnit");
            }
            // SerialNumberOnly reads must go through ReadDataCarrierSerialNumberOnlyImpl.
            if ((readOptions & Bll4.ReadFlags.SerialNumberOnly) != 0)
            {
                throw new ArgumentException("'serial number only' not allowed for full ticket read!", "readOption");
            }

            Trace.Write("Bll4DataCarrierAccess.ReadDataCarrierStandard() entered", TraceLevel.Verbose, "BLL4", "CDL");

            DataCarrier dc = null;
            bool ignoreChipId = ((readOptions & Bll4.ReadFlags.SerialNumberOnly) != 0);
            DateTime dtStart = DateTime.Now;

            try
            {
                Exception exRead = null;
                for (int cnt = 0; cnt < retryCountMax; cnt++)
                {
                    try
                    {
                        // Cleared at the start of every attempt, so one success after earlier
                        // failures ends the loop without throwing.
                        exRead = null;

                        PhysicalCardDataCollection cardDatas = ReadDataCarrierStandardImpl2(bll4Device, technology, readUnit, readOptions, secureOptions);
                        dc = CreateDataCarrier(cardDatas, ignoreChipId);
                        break;
                    }
                    catch (Exception ex)
                    {
                        Thread.Sleep(200);
                        exRead = ex;
                    }
                }

                if (exRead != null)
                {
                    throw exRead;
                }
            }
            catch (Exception)
            {
                throw;
            }

            TimeSpan duration = DateTime.Now - dtStart;
            Trace.Write("### Bll4DataCarrierAccess.ReadDataCarrierStandard() finished - elapsed time is " + duration.TotalMilliseconds.ToString(CultureInfo.InvariantCulture), TraceLevel.Verbose, "BLL4", "CDL");

            return dc;
        }

        /// <summary>
        /// Collects raw data in a fixed order: online id, then TorvoZo layers, then free space. The
        /// free-space step looks for a directory among what the TorvoZo step already added, so this
        /// order matters.
        /// </summary>
        private static PhysicalCardDataCollection ReadDataCarrierStandardImpl2(Bll4 bll4Device, Bll4.Technology technology, Bll4.ReadUnit readUnit, Bll4.ReadFlags readOptions, Bll4.SecureFlags secureOptions)
        {
            PhysicalCardDataCollection cardDatas = new PhysicalCardDataCollection();

            // Convenient, Secure or both select the matching online-id read. With neither bit set,
            // no online id is read.
            if (secureOptions != Bll4.SecureFlags.None)
            {
                Bll4.OnlineId onlineIdData = null;

                if ((secureOptions & Bll4.SecureFlags.Convenient) != 0 && (secureOptions & Bll4.SecureFlags.Secure) == 0)
                {
                    onlineIdData = bll4Device.ReadOnlineId(readUnit, Bll4.OnlineIdReadFlags.Convenient);
                }
                else if ((secureOptions & Bll4.SecureFlags.Convenient) == 0 && (secureOptions & Bll4.SecureFlags.Secure) != 0)
                {
                    onlineIdData = bll4Device.ReadOnlineId(readUnit, Bll4.OnlineIdReadFlags.Secure);
                }
                else if ((secureOptions & Bll4.SecureFlags.Convenient) != 0 && (secureOptions & Bll4.SecureFlags.Secure) != 0)
                {
                    onlineIdData = bll4Device.ReadOnlineId(readUnit, Bll4.OnlineIdReadFlags.All);
                }

                if (onlineIdData != null)
                {
                    cardDatas.Add(onlineIdData);
                }
            }

            if ((technology & Bll4.Technology.TorvoZo) != 0)
            {
                // The second call reads based on the collection the first call returned, and only
                // the second result is added.
                PhysicalCardDataCollection torvoZos = bll4Device.ReadTorvoZo(readUnit, readOptions);
                torvoZos = bll4Device.ReadTorvoZo(torvoZos);
                cardDatas.AddRange(torvoZos);
            }

            if ((technology & Bll4.Technology.FreeSpace) != 0)
            {
                // Directory source for the free-space read, in order: one already collected; else
                // one built from the first layer's chip id, serial number and antenna; else a
                // fresh directory read. Only a freshly read directory is added to the result.
                Bll4.Directory directory = PhysicalCardDataUtils.CardDataListExtractBll4Directory(cardDatas);
                if (directory == null)
                {
                    Bll4.Layer layer = PhysicalCardDataUtils.CardDataListExtractFirstBllLayer(cardDatas);
                    if (layer != null)
                    {
                        directory = new Bll4.Directory(layer.ChipId, layer.SerialNumber, layer.Antenna);
                    }
                    else
                    {
                        directory = bll4Device.ReadDirectory(readUnit, readOptions);
                        cardDatas.Add(directory);
                    }
                }

                // Device errors 0x8d, 0x9f and 0xff are ignored, so the read still returns the
                // online id and TorvoZo data gathered so far. Any other device error, and any
                // other exception, fails this attempt and triggers a retry.
                try
                {
                    PhysicalCardDataCollection freeSpaceDatas = bll4Device.ReadFreeSpace(directory.ChipId, directory.SerialNumber, directory.ReadUnit);
                    freeSpaceDatas = bll4Device.ReadFreeSpace(freeSpaceDatas);
                    cardDatas.AddRange(freeSpaceDatas);
                }
                catch (Bll4DeviceException ex)
                {
                    if ((byte)ex.Bll4ErrorCode != 0x8d &&
                        (byte)ex.Bll4ErrorCode != 0x9f &&
                        (byte)ex.Bll4ErrorCode != 0xff)
                    {
                        throw;
                    }
                }
            }

            return cardDatas;
        }

        /// <summary>
        /// Same retry pattern as ReadDataCarrierStandardImpl: a 200 ms wait after each failure, the
        /// last exception rethrown, and null when retryCountMax is 0 or less. The chip id is always
        /// ignored when the identification is built.
        /// </summary>
        protected static DataCarrier ReadDataCarrierSerialNumberOnlyImpl(Bll4 bll4Device, Bll4.ReadUnit readUnit, Bll4.SecureFlags secureOptions, bool iso14443AUidStandard, int retryCountMax)
        {
            if (bll4Device == null)
            {
                throw new ArgumentNullException("bll4Device");
            }
            if (readUnit == 0)
            {
                throw new ArgumentException("no antenna for reading specified!", "readUnit");
            }

            Trace.Write("Bll4DataCarrierAccess.ReadDataCarrierSerialNumberOnly() entered", TraceLevel.Verbose, "BLL4", "CDL");

            DataCarrier dc = null;
            DateTime dtStart = DateTime.Now;

            try
            {
                Exception exRead = null;
                for (int cnt = 0; cnt < retryCountMax; cnt++)
                {
                    try
                    {
                        exRead = null;

                        PhysicalCardDataCollection cardDatas = ReadDataCarrierSerialNumberOnlyImpl2(bll4Device, readUnit, secureOptions, iso14443AUidStandard);
                        dc = CreateDataCarrier(cardDatas, true);
                        break;
                    }
                    catch (Exception ex)
                    {
                        Thread.Sleep(200);
                        exRead = ex;
                    }
                }

                if (exRead != null)
                {
                    throw exRead;
                }
            }
            catch (Exception)
            {
                throw;
            }

            TimeSpan duration = DateTime.Now - dtStart;
            Trace.Write("### Bll4DataCarrierAccess.ReadDataCarrierSerialNumberOnly() finished - elapsed time is " + duration.TotalMilliseconds.ToString(CultureInfo.InvariantCulture), TraceLevel.Verbose, "BLL4", "CDL");

            return dc;
        }

        /// <summary>
        /// Reads one of two things, never both: a directory with SerialNumberOnly when no secure
        /// option is set, otherwise the online id only. The ISO 14443A flag applies only to the
        /// directory read, so it has no effect once a secure option is given.
        /// </summary>
        private static PhysicalCardDataCollection ReadDataCarrierSerialNumberOnlyImpl2(Bll4 bll4Device, Bll4.ReadUnit readUnit, Bll4.SecureFlags secureOptions, bool iso14443AUidStandard)
        {
            PhysicalCardDataCollection cardDatas = new PhysicalCardDataCollection();

            if (secureOptions == Bll4.SecureFlags.None)
            {
                Bll4.ReadFlags options = Bll4.ReadFlags.SerialNumberOnly;
                if (iso14443AUidStandard)
                {
                    options |= Bll4.ReadFlags.Iso14443AUidStandard;
                }

                Bll4.Directory directory = bll4Device.ReadDirectory(readUnit, options);
                cardDatas.Add(directory);
            }
            else
            {
                Bll4.OnlineIdReadFlags options = Bll4.OnlineIdReadFlags.None;
                if ((secureOptions & Bll4.SecureFlags.Convenient) != 0)
                {
                    options |= Bll4.OnlineIdReadFlags.Convenient;
                }
                if ((secureOptions & Bll4.SecureFlags.Secure) != 0)
                {
                    options |= Bll4.OnlineIdReadFlags.Secure;
                }

                Bll4.OnlineId onlineId = bll4Device.ReadOnlineId(readUnit, options);
                cardDatas.Add(onlineId);
            }

            return cardDatas;
        }

        /// <summary>
        /// Writes every layer kind in the order TorvoZo, Mifare, free space. A failure stops the
        /// later kinds, and writes already done stay on the card.
        /// </summary>
        protected static void WriteImpl(Bll4 bll4Device, DataCarrier dc, bool verify)
        {
            if (bll4Device == null)
            {
                throw new ArgumentNullException("bll4Device");
            }
            if (dc == null)
            {
                throw new ArgumentNullException("dc");
            }

            try
            {
                WriteTorvoZo(bll4Device, dc, verify);
                WriteMifare(bll4Device, dc, verify);
                WriteFreeSpace(bll4Device, dc, verify);
            }
            catch (Exception)
            {
                throw;
            }
        }
        /// <summary>
        /// Same order as above, limited by technology. TorvoZo also covers Mifare layers, FreeSpace
        /// covers free-space layers, and a technology of 0 writes nothing.
        /// </summary>
        protected static void WriteImpl(Bll4 bll4Device, DataCarrier dc, Bll4.Technology technology, bool verify)
        {
            if (bll4Device == null)
            {
                throw new ArgumentNullException("bll4Device");
            }
            if (dc == null)
            {
                throw new ArgumentNullException("dc");
            }

            try
            {
                if ((technology & Bll4.Technology.TorvoZo) != 0)
                {
                    WriteTorvoZo(bll4Device, dc, verify);
                    WriteMifare(bll4Device, dc, verify);
                }
                if ((technology & Bll4.Technology.FreeSpace) != 0)
                {
                    WriteFreeSpace(bll4Device, dc, verify);
                }
            }
            catch (Exception)
            {
                throw;
            }
        }
    
        /// <summary>
        /// reserve single torvozo layer to data carrier
        /// </summary>
        /// <param name="directory">
        /// chip id, serial number, etc to be used for reserving the layer
        /// </param>
        /// <param name="fixDataBitsCount">
        /// fixed layer data bits count
        /// </param>
        /// <param name="varDataBitsCount">
        /// variable layer data bits count
        /// </param>
        /// <param name="writeFlags">
        /// write flags to be used for creating the layer
        /// </param>
        /// <returns>
        /// The layer number reserved
        /// </returns>
        public int ReserveTorvoZoLayer(
            Bll4.Directory directory,
            int fixDataBitsCount,
            int varDataBitsCount,
            Bll4.WriteFlags writeFlags) {
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.ReserveTorvoZoLayer() entered", TraceLevel.Verbose, "BLL4", "CDL");
            //
            // reserve torvozo layer
            //
            int retval = Bll4Device.ReserveLayer(
                    directory,
                    fixDataBitsCount,
                    varDataBitsCount,
                    writeFlags);
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.ReserveTorvoZoLayer() finished", TraceLevel.Verbose, "BLL4", "CDL");
            return retval;
        }


        /// <summary>
        /// cancel the layer data reservation
        /// </summary>
        /// <param name="directory">
        /// the chip id, serial number, read unit, etc
        /// </param>
        /// <param name="layerNumber">
        /// the layer number which shall be released
        /// </param>
        public void CancelLayerReservation (Bll4.Directory directory, int layerNumber) {
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.CancelLayerReservation() entered", TraceLevel.Verbose, "BLL4", "CDL");
            // Releases a reservation made by ReserveTorvoZoLayer, using the layer number that call
            // returned.
            Bll4Device.CancelLayerReservation(directory, layerNumber);
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.CancelLayerReservation() finished", TraceLevel.Verbose, "BLL4", "CDL");
        }

        /// <summary>
        /// evaluate write options Bll4.WriteFlags from verifyOption,
        /// applicationNumber and secureInfo.
        /// </summary>
        /// <param name="verifyBll">
        /// write verify mode.
        /// </param>
        /// <param name="applicationNumber">
        /// layer application number.
        /// </param>
        /// <param name="securityInfo">
        /// security layer info.
        /// </param>
        /// <returns>
        /// Bll4.WriteFlags.
        /// </returns>
        internal static Bll4.WriteFlags CreateBll4WriteFlags (
                bool verifyBll, 
                int applicationNumber, 
                DataCarriers.SecurityInfo securityInfo) {
            //
            // output: initialize flags
            //
            Bll4.WriteFlags bll4_flags = Bll4.WriteFlags.None;
            // Verify is the only flag taken from the caller. The others depend on the layer's
            // application number and the security info.
            if (verifyBll) {
                bll4_flags |= Bll4.WriteFlags.Verify;
            }
            //
            // input: evaluate flags depending of input parameters
            //
            if (applicationNumber == 0x20) {
                // Application number 0x20 adds OnCardCompatibility. It is also one of the two
                // numbers that never get SecureOnly.
                bll4_flags |= Bll4.WriteFlags.OnCardCompatibility;
            }
            //
            if ((securityInfo != null) &&
                securityInfo.Secure && applicationNumber != 0x1f && applicationNumber != 0x20)
                bll4_flags |= Bll4.WriteFlags.SecureOnly;
            //
        return bll4_flags;
        }
    }
}
