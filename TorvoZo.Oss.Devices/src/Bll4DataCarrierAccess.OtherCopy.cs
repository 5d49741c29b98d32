using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Threading;

namespace TorvoZo.Oss.Devices {
    /// <summary>
    /// access to the data carrier object across the BLL4 card reader
    /// </summary>
    public abstract class Bll4DataCarrierAccess {
        //
        // abstract interface
        //
        /// <summary>
        /// BLL4 card reader object used for the access
        /// </summary>
        protected abstract Bll4 Bll4Device {
            get;
        }

        /// <summary>
        /// id of the card reader
        /// </summary>
        /// <returns>
        /// id
        /// </returns>
        public abstract uint GetId();

        /// <summary>
        /// check whether a data carrier is present at the read unit
        /// </summary>
        /// <param name="readUnit">
        /// read unit to be checked
        /// </param>
        /// <returns>
        /// true if a data carrier is present
        /// </returns>
        public abstract bool IsDataCarrierPresent(Bll4.ReadUnit readUnit);

        /// <summary>
        /// read the transaction counter of the data carrier
        /// </summary>
        /// <param name="antenna">
        /// antenna to be used
        /// </param>
        /// <returns>
        /// TransactionCounter
        /// </returns>
        public abstract Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit antenna);

        /// <summary>
        /// read the online id of the data carrier
        /// </summary>
        /// <param name="antenna">
        /// antenna to be used
        /// </param>
        /// <param name="options">
        /// online id read options
        /// </param>
        /// <returns>
        /// OnlineId
        /// </returns>
        public abstract Bll4.OnlineId ReadOnlineId(Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options);

        /// <summary>
        /// read the data carrier with all requested technologies
        /// </summary>
        public abstract DataCarriers.DataCarrier ReadDataCarrierStandard(
                Bll4.Technology technology,
                Bll4.ReadUnit readUnit,
                Bll4.ReadFlags readOptions,
                Bll4.SecureFlags secureOptions,
                int retryCountMax);

        /// <summary>
        /// read the serial number of the data carrier only
        /// </summary>
        public abstract DataCarriers.DataCarrier ReadDataCarrierSerialNumberOnly(
                Bll4.ReadUnit readUnit,
                Bll4.SecureFlags secureOptions,
                bool iso14443AUidStandard,
                bool cardFlags,
                int retryCountMax);

        /// <summary>
        /// write the data carrier
        /// </summary>
        public abstract void Write(DataCarriers.DataCarrier dc, bool verify);

        /// <summary>
        /// write the data carrier for the given technologies
        /// </summary>
        public abstract void Write(DataCarriers.DataCarrier dc, Bll4.Technology technology, bool verify);

        //
        // internal interface
        //
        /// <summary>
        /// Implementation for a special sub-device for 125kHz data carriers.
        /// </summary>
        /// <param name="bll4Device">
        /// BLL4 card reader object interface.
        /// </param>
        /// <param name="technology">
        /// data carrier technology to be read.
        /// </param>
        /// <param name="readUnit">
        /// read unit for identifying the sub-device of the card reader to be used.
        /// </param>
        /// <param name="readOptions">
        /// additional read options.
        /// </param>
        /// <param name="secureOptions">
        /// secure read options for reading with secure operation. Checking authentication checksums
        /// on reader-side can be requested by these attributes.
        /// </param>
        /// <param name="retryCountMax">
        /// amount of read operation tries.
        /// </param>
        /// <returns>
        /// DataCarrier
        /// </returns>
        protected static DataCarriers.DataCarrier ReadDataCarrierStandardImpl(
                Bll4 bll4Device,
                Bll4.Technology technology,
                Bll4.ReadUnit readUnit,
                Bll4.ReadFlags readOptions,
                Bll4.SecureFlags secureOptions,
                int retryCountMax) {
            //
            // var
            //
            DataCarriers.DataCarrier retval = null;
            // This is passed on as ignoreChipId. The check below rejects SerialNumberOnly, so a
            // full read always evaluates the chip id exactly.
            bool serialNumberOnly = ((readOptions & Bll4.ReadFlags.SerialNumberOnly) != 0);
            DateTime readTime;
            TimeSpan readTimeSpan;
            Exception savedException;
            //
            // check parameters
            //
            if (bll4Device == null) {
                throw new ArgumentNullException("bll4Device");
            }
            //
            if (technology == Bll4.Technology.None) {
                throw new ArgumentException("no read technology for reading specified!", "technology");
            }
            //
            if (readUnit == Bll4.ReadUnit.None) {
                throw new ArgumentException("no antenna for reading specified!", "readUnit");
            }
            //
            if ((readOptions & Bll4.ReadFlags.SerialNumberOnly) != 0) {
                // Serial-number-only reads must go through ReadDataCarrierSerialNumberOnlyImpl,
                // which always passes ignoreChipId as true.
                throw new ArgumentException("'serial number only' not allowed for full ticket read!", "readOption");
            }
            //
            if (TorvoZo.Common.Trace.Trace.IsActiveLevel("BLL4", TraceLevel.Verbose)) {
                //
                // first display time stamp
                //
                TorvoZo.Common.Trace.Trace.Write(
                    "Bll4DataCarrierAccess.ReadDataCarrierStandard() entered",
                    TraceLevel.Verbose, "BLL4", "CDL");
                //
                // then the parameter
                //
                System.Text.StringBuilder sbBll4 = new System.Text.StringBuilder();
                sbBll4.Append("Bll4DataCarrierAccess.ReadDataCarrierStandard():");
                sbBll4.Append(" Bll4.Technology=");
                sbBll4.Append(technology.ToString());
                sbBll4.Append(" Bll4.ReadUnit=");
                sbBll4.Append(readUnit.ToString());
                sbBll4.Append(" Bll4.ReadFlags=");
                sbBll4.Append(readOptions.ToString());
                sbBll4.Append(" Bll4.SecureFlags=");
                sbBll4.Append(secureOptions.ToString());
                sbBll4.Append(" ReadRetryCount=");
                sbBll4.Append(retryCountMax.ToString());
                //
                TorvoZo.Common.Trace.Trace.Write(sbBll4.ToString(), TraceLevel.Verbose, "BLL4", "CDL");
            }
            //
            // read
            //
            readTime = DateTime.Now;
            //
            try {
                savedException = null;
                // Each attempt starts by clearing the saved exception, so a failure on an earlier
                // attempt is forgotten once a later attempt succeeds and the loop breaks. With
                // retryCountMax of zero or less the loop never runs, nothing is thrown and null is
                // returned.
                for (int i = 0; i < retryCountMax; i++) {
                    try {
                        savedException = null;
                        //
                        retval = CreateDataCarrier(
                            ReadDataCarrierStandardImpl2(bll4Device, technology, readUnit, readOptions, secureOptions),
                            serialNumberOnly);
                        break;
                    }
                    catch (Exception ex) {
                        // A failed attempt waits 200 ms before the next try, so three failing
                        // attempts cost at least 600 ms plus the device time. The wait also
                        // happens after the last attempt, before the saved exception is rethrown.
                        Thread.Sleep(200);
                        savedException = ex;
                    }
                }
                if (savedException != null) {
                    // Only the exception from the final attempt reaches the caller. Earlier
                    // failures are dropped, and rethrowing this way restarts its stack trace here.
                    throw savedException;
                }
            }
            catch (Exception ) {
                throw;
            }
            //
            // finish calculation and trace
            //
            readTimeSpan = DateTime.Now - readTime;
            TorvoZo.Common.Trace.Trace.Write(
                "### Bll4DataCarrierAccess.ReadDataCarrierStandard() finished" +
                " - elapsed time is " + readTimeSpan.TotalMilliseconds.ToString(CultureInfo.InvariantCulture),
                TraceLevel.Verbose, "BLL4", "CDL");
            //
        return retval;
        }

        /// <summary>
        /// Builds the raw card data in a fixed order: online id first if secure options are given,
        /// then TorvoZo layers, then free space layers. The later steps look up directory and layer
        /// info from the entries already collected, so this order matters.
        /// </summary>
        private static PhysicalCardDataCollection ReadDataCarrierStandardImpl2(
            Bll4 bll4Device,
            Bll4.Technology technology,
            Bll4.ReadUnit readUnit,
            Bll4.ReadFlags readOptions,
            Bll4.SecureFlags secureOptions
            ) {
            //
            // var
            //
            PhysicalCardDataCollection datas = new PhysicalCardDataCollection();
            //
            // read identification data if requested
            //
            if (secureOptions != Bll4.SecureFlags.None) {
                //
                // evaluate other read options for online ID
                //
                Bll4.OnlineIdReadFlags idReadFlags = Bll4.OnlineIdReadFlags.None;
                if (secureOptions.HasFlag(Bll4.SecureFlags.Convenient)) {
                    idReadFlags |= Bll4.OnlineIdReadFlags.Convenient;
                }
                if (secureOptions.HasFlag(Bll4.SecureFlags.Secure)) {
                    idReadFlags |= Bll4.OnlineIdReadFlags.Secure;
                }
                //
                Bll4.OnlineId onlineId = bll4Device.ReadOnlineId(readUnit, idReadFlags);
                datas.Add(onlineId);
            }
            //
            // read TorvoZo if requested
            //
            if ((technology & Bll4.Technology.TorvoZo) != 0) {
                //
                PhysicalCardDataCollection torvoZos = bll4Device.ReadTorvoZo(readUnit, readOptions);
                // The first call returns the carrier's entries. The second call takes that
                // collection and returns the layer contents it points to. Only the result of the
                // second call is kept.
                torvoZos = bll4Device.ReadTorvoZo(torvoZos);
                //
                datas.AddRange(torvoZos);
            }
            //
            // read free space if requested
            //
            if ((technology & Bll4.Technology.FreeSpace) != 0) {
                //
                // evaluate the directory address for chip id and serial number
                // read directory if there is no valid info already available
                //
                Bll4.Directory directory = PhysicalCardDataUtils.CardDataListExtractBll4Directory(datas);
                // Free space reading needs a chip id, serial number and read unit. These come from
                // an existing directory entry, or else from the first layer, and only when neither
                // is present is a directory read from the card.
                if (directory == null) {
                    //
                    // evaluate from layer
                    //
                    Bll4.Layer layer = PhysicalCardDataUtils.CardDataListExtractFirstBll4Layer(datas);
                    if (layer != null) {
                        // A directory built from a layer is not added to the data list. The
                        // identification and read position are still derived from the layer
                        // itself.
                        directory = new Bll4.Directory(
                            layer.ChipId,
                            layer.SerialNumber,
                            layer.ReadUnit);
                    }
                    //
                    // or read directory
                    //
                    else {
                        directory = bll4Device.ReadDirectory(readUnit, readOptions);
                        // The directory read here is added to the list. From then on,
                        // CreateDataCarrier takes identification, read position, card flags and
                        // chip info from it rather than from a layer, because the online id is
                        // checked first and the directory second.
                        datas.Add(directory);
                    }
                }
                //
                // read free space layers
                //
                try {
                    // If the secure branch ran and TorvoZo was not read, there is no directory or
                    // layer in the list, so the directory is read in the else branch above. The
                    // directory is therefore never null at this point.
                    PhysicalCardDataCollection freeSpaceDatas = bll4Device.ReadFreeSpace(
                        directory.ChipId,
                        directory.SerialNumber,
                        directory.ReadUnit);
                    // Same two-step pattern as for TorvoZo. The first call yields the entries and
                    // the second yields their contents.
                    freeSpaceDatas = bll4Device.ReadFreeSpace(freeSpaceDatas);
                    //
                    datas.AddRange(freeSpaceDatas);
                }
                catch (Bll4DeviceException ex) {
                    //
                    // device supports no free space layers
                    //
                    if ((byte)ex.Bll4ErrorCode == 0x8D ||
                        (byte)ex.Bll4ErrorCode == 0x9F ||
                        (byte)ex.Bll4ErrorCode == 0xFF) {
                        //
                        // ignore this error
                        //
                    }
                    else {
                        throw;
                    }
                }
            }
        return datas;
        }


        /// <summary>
        /// Implementation for a special sub-device for 125kHz data carriers.
        /// </summary>
        /// <param name="bll4Device">
        /// BLL4 card reader object interface.
        /// </param>
        /// <param name="readUnit">
        /// read unit for identifying the sub-device of the card reader to be used.
        /// </param>
        /// <param name="secureOptions">
        /// secure read options for reading with secure operation. Checking authentication checksums
        /// on reader-side can be requested by these attributes.
        /// </param>
        /// <param name="iso14443AUidStandard">
        /// uid data conversion option
        /// </param>
        /// <param name="cardFlags">
        /// flag for returning the card flags as part of the data carrier info
        /// </param>
        /// <param name="retryCountMax">
        /// amount of read operation tries.
        /// </param>
        /// <returns>
        /// DataCarrier
        /// </returns>
        protected static DataCarriers.DataCarrier ReadDataCarrierSerialNumberOnlyImpl(
            Bll4 bll4Device,
            Bll4.ReadUnit readUnit,
            Bll4.SecureFlags secureOptions,
            bool iso14443AUidStandard,
            bool cardFlags,
            int retryCountMax
            ) {
            //
            // var
            //
            DataCarriers.DataCarrier retval = null;
            DateTime readTime;
            TimeSpan readTimeSpan;
            Exception savedException;
            //
            // check parameters
            //
            if (bll4Device == null) {
                throw new ArgumentNullException("bll4Device");
            }
            //
            if (readUnit == Bll4.ReadUnit.None) {
                throw new ArgumentException("no antenna for reading specified!", "readUnit");
            }
            //
            if (TorvoZo.Common.Trace.Trace.IsActiveLevel("BLL4", TraceLevel.Verbose)) {
                //
                // first display time stamp
                //
                TorvoZo.Common.Trace.Trace.Write(
                    "Bll4DataCarrierAccess.ReadDataCarrierSerialNumberOnly() entered",
                    TraceLevel.Verbose, "BLL4", "CDL");
                //
                // then the parameter
                //
                System.Text.StringBuilder sbBll4 = new System.Text.StringBuilder();
                sbBll4.Append("Bll4DataCarrierAccess.ReadDataCarrierSerialNumberOnly() params:");
                sbBll4.Append(" Bll4.Technology=TorvoZo");
                sbBll4.Append(" Bll4.ReadUnit=");
                sbBll4.Append(readUnit.ToString());
                sbBll4.Append(" Bll4.ReadFlags=SerialNumberOnly");
                sbBll4.Append(" Bll4.SecureFlags=");
                sbBll4.Append(secureOptions.ToString());
                sbBll4.Append(" Iso14443AUidStandard=");
                sbBll4.Append(iso14443AUidStandard.ToString());
                sbBll4.Append(" ReadRetryCount=");
                sbBll4.Append(retryCountMax.ToString());
                //
                TorvoZo.Common.Trace.Trace.Write(sbBll4.ToString(), TraceLevel.Verbose, "BLL4", "CDL");
            }
            //
            // read
            //
            readTime = DateTime.Now;
            //
            try {
                savedException = null;
                // Same retry rule as the full read: the last failure is rethrown after the 200 ms
                // pause. A retry count of zero or less returns null.
                for (int i = 0; i < retryCountMax; i++) {
                    try {
                        savedException = null;
                        //
                        retval = CreateDataCarrier(
                            ReadDataCarrierSerialNumberOnlyImpl2(
                                bll4Device,
                                readUnit,
                                secureOptions,
                                iso14443AUidStandard,
                                cardFlags
                                ),
                            true);
                        break;
                    }
                    catch (Exception ex) {
                        Thread.Sleep(200);
                        savedException = ex;
                    }
                }
                if (savedException != null) {
                    throw savedException;
                }
            }
            catch (Exception ) {
                throw;
            }
            //
            // finish calculation and trace
            //
            readTimeSpan = DateTime.Now - readTime;
            TorvoZo.Common.Trace.Trace.Write (
                "### Bll4DataCarrierAccess.ReadDataCarrierSerialNumberOnly() finished" +
                " - elapsed time is " + readTimeSpan.TotalMilliseconds.ToString(CultureInfo.InvariantCulture),
                TraceLevel.Verbose, "BLL4", "CDL");
            //
        return retval;
        }


        private static PhysicalCardDataCollection ReadDataCarrierSerialNumberOnlyImpl2(
            Bll4 bll4Device,
            Bll4.ReadUnit readUnit,
            Bll4.SecureFlags secureOptions,
            bool iso14443AUidStandard,
            bool cardFlags
            ) {
            //
            // var
            //
            PhysicalCardDataCollection datas = new PhysicalCardDataCollection();
            //
            // for secure read options read online ID, else read Directory
            //
            if (secureOptions != Bll4.SecureFlags.None) {
                //
                // evaluate other read options for online ID
                //
                Bll4.OnlineIdReadFlags idReadFlags = Bll4.OnlineIdReadFlags.None;
                if ((secureOptions & Bll4.SecureFlags.Convenient) != 0) {
                    idReadFlags |= Bll4.OnlineIdReadFlags.Convenient;
                }
                if ((secureOptions & Bll4.SecureFlags.Secure) != 0) {
                    idReadFlags |= Bll4.OnlineIdReadFlags.Secure;
                }
                //
                Bll4.OnlineId onlineId = bll4Device.ReadOnlineId(readUnit, idReadFlags);
                datas.Add(onlineId);
            }
            else {
                // The directory read gets only the uid conversion and chip flag options. Every
                // other read flag is left out.
                Bll4.ReadFlags readFlags = Bll4.ReadFlags.None;
                if (iso14443AUidStandard) {
                    readFlags |= Bll4.ReadFlags.Iso14443AUidStandard;
                }
                if (cardFlags) {
                    readFlags |= Bll4.ReadFlags.ChipFlags;
                }
                Bll4.Directory directory = bll4Device.ReadDirectory(readUnit, readFlags);
                datas.Add(directory);
            }
        return datas;
        }

        /// <summary>
        /// implementation for a special sub-device for 125kHz/13.56MHz data carriers
        /// </summary>
        /// <param name="bll4Device">
        /// Bll4.
        /// </param>
        /// <param name="dc">
        /// dataCarrier.
        /// </param>
        /// <param name="verify">
        /// Verify or not.
        /// </param>
        protected static void WriteImpl(Bll4 bll4Device, DataCarriers.DataCarrier dc, bool verify) {
            //
            // check parameters
            //
            if (bll4Device == null) {
                throw new ArgumentNullException("bll4Device");
            }
            if (dc == null) {
                throw new ArgumentNullException("dc");
            }
            //
            // write
            //
            try {
                // The order is TorvoZo, then MIFARE, then free space. An exception in one step
                // stops the later steps, so earlier writes may already be on the card.
                WriteTorvoZo(bll4Device, dc, verify);
                WriteMifare(bll4Device, dc, verify);
                WriteFreeSpace(bll4Device, dc, verify);
            }
            catch (Exception ) {
                throw;
            }
        }

        /// <summary>
        /// implementation for a special sub-device for 125kHz/13.56MHz data carriers
        /// </summary>
        /// <param name="bll4Device">
        /// Bll4.
        /// </param>
        /// <param name="dc">
        /// dataCarrier.
        /// </param>
        /// <param name="technology">
        /// TorvoZo.
        /// </param>
        /// <param name="verify">
        /// Verify or not.
        /// </param>
        protected static void WriteImpl (
                Bll4 bll4Device, 
                DataCarriers.DataCarrier dc, 
                Bll4.Technology technology, 
                bool verify) {
            //
            // check parameters
            //
            if (bll4Device == null) {
                throw new ArgumentNullException("bll4Device");
            }
            if (dc == null) {
                throw new ArgumentNullException("dc");
            }
            //
            // write
            //
            try {
                // The TorvoZo technology bit covers both TorvoZo and MIFARE layers. Free space is
                // written only when its own bit is set.
                if ((technology & Bll4.Technology.TorvoZo) != 0) {
                    WriteTorvoZo(bll4Device, dc, verify);
                    WriteMifare(bll4Device, dc, verify);
                }
                if ((technology & Bll4.Technology.FreeSpace) != 0) {
                    WriteFreeSpace(bll4Device, dc, verify);
                }
            }
            catch (Exception ) {
                throw;
            }
        }

        /// <summary>
        /// extract free space directory from read unit and ski ticket id
        /// </summary>
        /// <param name="dc">
        /// dataCarrier.
        /// </param>
        /// <returns>
        /// FreeSpaceDirectory.
        /// </returns>
        private static Bll4.FreeSpaceDirectory ExtractFreeSpaceDirectory(DataCarriers.DataCarrier dc) {
            //
            // check parameters
            //
            if (dc == null) {
                throw new ArgumentNullException("dc");
            }
            if (dc.Identification == null) {
                throw new ArgumentException("identification must not be null");
            }
            // Free space writing needs the descriptor's chip id and serial number. Other
            // identification types, such as one created from an online id, are rejected here.
            if ((dc.Identification is Common.Identifications.DataCarrierDescriptor) == false) {
                throw new ArgumentException("wrong identification type");
            }
            //
            var readUnit = ExtractBll4ReadUnit(dc);
            var ticketId = ((Common.Identifications.DataCarrierDescriptor)dc.Identification);
            //
            return new Bll4.FreeSpaceDirectory (ticketId.ChipId, ticketId.SerialNumber, readUnit);
        }


        /// <summary>
        /// write the free space layers contained in an data carrier
        /// </summary>
        /// <param name="bll4Device">
        /// Bll4.
        /// </param>
        /// <param name="dc">
        /// dataCarrier.
        /// </param>
        /// <param name="verify">
        /// verify after write or not.
        /// </param>
        private static void WriteFreeSpace(Bll4 bll4Device, DataCarriers.DataCarrier dc, bool verify) {
            //
            // determine directory address why first free space layer object
            //
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.WriteFreeSpace() entered", TraceLevel.Verbose, "BLL4", "CDL");
            DateTime readTime = DateTime.Now;
            //
            Bll4.FreeSpaceDirectory directory = ExtractFreeSpaceDirectory(dc);
            IList<DataCarriers.FreeSpaceLayer> freeSpaceLayers = dc.RetrieveLayers<DataCarriers.FreeSpaceLayer>();
            //
            // delete the free space layers
            //
            foreach (var freeSpaceLayer in freeSpaceLayers) {
                if (freeSpaceLayer.LayerAction == DataCarriers.LayerAction.Delete ||
                    freeSpaceLayer.LayerAction == DataCarriers.LayerAction.CreateOrUpdate) {
                    //
                    bll4Device.DeleteLayer(directory, freeSpaceLayer.LayerNumber);
                }
            }
            //
            // write the free space layers
            //
            foreach (var freeSpaceLayer in freeSpaceLayers) {
                if (freeSpaceLayer.LayerAction == DataCarriers.LayerAction.Create ||
                    freeSpaceLayer.LayerAction == DataCarriers.LayerAction.CreateOrUpdate) {
                    //
                    bll4Device.CreateLayer(directory, freeSpaceLayer.DirectoryFlags, freeSpaceLayer.ExpiryDate, freeSpaceLayer.GetData());
                }
            }
            //
            // finish calculation and trace
            //
            TimeSpan timeSpan = DateTime.Now - readTime;
            TorvoZo.Common.Trace.Trace.Write(
                "### Bll4DataCarrierAccess.WriteFreeSpace() finished" +
                " - elapsed time is " + timeSpan.TotalMilliseconds.ToString(CultureInfo.InvariantCulture),
                TraceLevel.Verbose, "BLL4", "CDL");
        }


        // 
        // public interface
        //
        /// <summary>
        /// scanning all antennas
        /// </summary>
        /// <param name="readUnit">
        /// Bll4.ReadUnit.
        /// </param>
        /// <param name="scanTimeout">
        /// scanTimeout.
        /// </param>
        /// <returns>
        /// Bll4.ReadUnit. Antenna having a data carrier.
        /// </returns>
        public Bll4.ReadUnit ScanAntennas (Bll4.ReadUnit readUnit, int scanTimeout) {
            //
            // var
            //
            Bll4.ReadUnit retval = Bll4.ReadUnit.None;
            // The scan polls about every 33 ms until a carrier is present or the timeout passes.
            // The presence check always runs at least once, even with a zero timeout.
            DateTime scanTime = DateTime.Now;
            //
            // waiting for data carrier present or time expired
            //
            do {
                //
                // exit loop if data carrier was found
                //
                if (IsDataCarrierPresent(readUnit)) {
                    // Only the single read unit that was passed in is polled, and it is returned
                    // as given when a carrier is found. If the time runs out, None is returned.
                    retval = readUnit;
                    break;
                }
                //
                // wait for next loop, then try again
                //
                System.Threading.Thread.Sleep(33);
            } while (TorvoZo.Oss.Common.Time.TimeHelper.IsTimeExpired(scanTime, scanTimeout) == false);
            //
            // done
            //
        return retval;
        }


        /// <summary>
        /// transparent ISO command
        /// </summary>
        /// <param name="isoCommand">
        /// input
        /// </param>
        /// <returns>
        /// output
        /// </returns>
        public byte[] SendIsoCommand (byte[] isoCommand) {
            //
            return Bll4Device.SendIsoCommand(isoCommand);
        }


        //
        // internal service
        //
        internal static Bll4.ReadUnit ExtractBll4ReadUnit (TorvoZo.Oss.DataCarriers.DataCarrier dc) {
            //
            // var
            //
            Bll4.ReadUnit readUnit = Bll4.ReadUnit.None;
            //
            // evaluate read technology and read position depending on identification data
            //
            var ticket = (dc.Identification as Common.Identifications.DataCarrierDescriptor);
            // Only a descriptor identification tells 125 kHz chips apart from others. Any other
            // identification maps to the internal or external antenna directly.
            if (ticket != null) {
                //
                var chipId = (Common.Identifications.ChipId)ticket.ChipId;
                //
                switch (dc.ReadPosition) {
                // A read position other than Internal or External leaves the result as None.
                case DataCarriers.DataCarrierReadWritePosition.Internal:
                    readUnit = Common.Identifications.ChipInfo.Is125kHz(chipId) ?
                        Bll4.ReadUnit.InternalAntenna125 :
                        Bll4.ReadUnit.InternalAntenna;
                    break;
                //
                case DataCarriers.DataCarrierReadWritePosition.External:
                    readUnit = Common.Identifications.ChipInfo.Is125kHz(chipId) ?
                        Bll4.ReadUnit.ExternalAntenna125 :
                        Bll4.ReadUnit.ExternalAntenna;
                    break;
                }
            }
            //
            else {
                //
                // Bll4OnlineId Bll4Directory Bll4Layer
                //
                switch (dc.ReadPosition) {
                case DataCarriers.DataCarrierReadWritePosition.Internal:
                    readUnit = Bll4.ReadUnit.InternalAntenna;
                    break;
                //
                case DataCarriers.DataCarrierReadWritePosition.External:
                    readUnit = Bll4.ReadUnit.ExternalAntenna;
                    break;
                }
            }
        return readUnit;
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


        /// <summary>
        /// extract directory from read unit and ski ticket id
        /// </summary>
        /// <param name="dc">
        /// dataCarrier.
        /// </param>
        /// <returns>
        /// Bll4.Directory.
        /// </returns>
        internal static Bll4.Directory ExtractBll4Directory (DataCarriers.DataCarrier dc) {
            //
            // check parameters
            //
            if (dc == null) {
                throw new ArgumentNullException("dc");
            }
            if (dc.Identification == null) {
                throw new ArgumentException("identification must not be null");
            }
            // Same preconditions as for the free space directory. An online id identification
            // cannot be used to write layers.
            if (dc.Identification is Common.Identifications.DataCarrierDescriptor == false) {
                throw new ArgumentException("wrong identification type");
            }
            //
            var readUnit = ExtractBll4ReadUnit(dc);
            var ticketId = ((Common.Identifications.DataCarrierDescriptor)dc.Identification);
            //
        return new Bll4.Directory (ticketId.ChipId, ticketId.SerialNumber, readUnit);
        }

        /// <summary>
        /// create a data carrier object from BLL4 card data
        /// </summary>
        /// <param name="cardDatas">
        /// Card data read.
        /// </param>
        /// <param name="ignoreChipId">
        /// chip id must not be exactly evaluated.
        /// </param>
        /// <returns>
        /// DataCarrier.
        /// </returns>
        internal static TorvoZo.Oss.DataCarriers.DataCarrier CreateDataCarrier(
            PhysicalCardDataCollection cardDatas,
            bool ignoreChipId)
        {
            //
            var retval = new Oss.DataCarriers.DataCarrier(
                CreateDataCarrierIdentification(cardDatas, ignoreChipId),
                CreateDataCarrierReadPosition(cardDatas),
                CreateDataCarrierCardFlags(cardDatas),
                CreateDataCarrierChipInfo(cardDatas),
                CreateDataCarrierSecurityInfo(cardDatas)
            );
            //
            foreach (PhysicalCardData cardData in cardDatas) {
                //
                if (cardData is Bll4.Layer) {
                    //
                    var bll4Layer = (Bll4.Layer)cardData;
                    //
                    // MIFARE cards
                    //
                    if (Common.Identifications.ChipInfo.IsIso14443AMifare(bll4Layer.ChipId)) {
                        //
                        // MIFARE layers
                        //
                        retval.AddNewMifareLayer(
                            DataCarriers.LayerAction.Update, 
                            bll4Layer.LayerNumber,
                            bll4Layer.ApplicationNumber, 
                            bll4Layer.CompanyNumber,
                            bll4Layer.LevelData.FixedData,
                            bll4Layer.LevelData.FixedDataBitLength);
                    }
                    //
                    else {
                        //
                        retval.AddNewRFLayer(
                            DataCarriers.LayerAction.Update,
                            bll4Layer.LayerNumber,
                            bll4Layer.ApplicationNumber,
                            bll4Layer.CompanyNumber,
                            bll4Layer.LevelData.FixedData,
                            bll4Layer.LevelData.FixedDataBitLength,
                            bll4Layer.LevelData.VariableData,
                            bll4Layer.LevelData.VariableDataBitLength);
                    }
                }
                //
                if (cardData is Bll4.FreeSpaceLayer) {
                    //
                    var bll4FreeSpaceLayer = ((Bll4.FreeSpaceLayer)cardData);
                    //
                    retval.AddNewFreeSpaceLayer(
                        DataCarriers.LayerAction.Update,
                        bll4FreeSpaceLayer.LayerNumber,
                        bll4FreeSpaceLayer.ErrorCode,
                        bll4FreeSpaceLayer.LayerFlags,
                        bll4FreeSpaceLayer.DirectoryFlags,
                        bll4FreeSpaceLayer.ExpirationDate,
                        bll4FreeSpaceLayer.LevelHeaderData,
                        bll4FreeSpaceLayer.LevelData);
                }
            }
        return retval;
        }

        /// <summary>
        /// create a data carrier read position from card data
        /// </summary>
        /// <param name="cardDatas">
        /// Card data read.
        /// </param>
        /// <returns>
        /// data carrier read position.
        /// </returns>
        private static DataCarriers.DataCarrierReadWritePosition CreateDataCarrierReadPosition(
            PhysicalCardDataCollection cardDatas) {
            //
            // read position is taken from read unit from BLL4
            //
            DataCarriers.DataCarrierReadWritePosition retval =
                DataCarriers.DataCarrierReadWritePosition.Unknown;
            //
            // never mind from which layer
            //
            if (PhysicalCardDataUtils.CardDataListContainsBll4OnlineId(cardDatas)) {
                //
                Bll4.OnlineId onlineId = PhysicalCardDataUtils.CardDataListExtractBll4OnlineId(cardDatas);
                //
                if ((onlineId.ReadUnit & Bll4.ReadUnit.InternalAntenna) != 0) {
                    retval = DataCarriers.DataCarrierReadWritePosition.Internal;
                }
                else if ((onlineId.ReadUnit & Bll4.ReadUnit.ExternalAntenna) != 0) {
                    retval = DataCarriers.DataCarrierReadWritePosition.External;
                }
            }
            //
            else if (PhysicalCardDataUtils.CardDataListContainsBll4Directory(cardDatas)) {
                //
                Bll4.Directory directory = PhysicalCardDataUtils.CardDataListExtractBll4Directory(cardDatas);
                //
                if ((directory.ReadUnit & Bll4.ReadUnit.InternalAntenna) != 0) {
                    retval = DataCarriers.DataCarrierReadWritePosition.Internal;
                }
                else if ((directory.ReadUnit & Bll4.ReadUnit.ExternalAntenna) != 0) {
                    retval = DataCarriers.DataCarrierReadWritePosition.External;
                }
            }
            //
            else if (PhysicalCardDataUtils.CardDataListContainsBll4Layer(cardDatas)) {
                //
                Bll4.Layer layer = PhysicalCardDataUtils.CardDataListExtractFirstBll4Layer(cardDatas);
                //
                if ((layer.ReadUnit & Bll4.ReadUnit.InternalAntenna) != 0) {
                    retval = DataCarriers.DataCarrierReadWritePosition.Internal;
                }
                else if ((layer.ReadUnit & Bll4.ReadUnit.ExternalAntenna) != 0) {
                    retval = DataCarriers.DataCarrierReadWritePosition.External;
                }
            }
        return retval;
        }

        /// <summary>
        /// create a data carrier identification from card data
        /// </summary>
        /// <param name="cardDatas">
        /// Card data read.
        /// </param>
        /// <param name="ignoreChipId">
        /// chip id must not be exactly evaluated.
        /// </param>
        /// <returns>
        /// Identification.
        /// </returns>
        private static TorvoZo.Oss.Common.Identifications.Identification CreateDataCarrierIdentification(
                PhysicalCardDataCollection cardDatas,
                bool ignoreChipId) {
            //
            TorvoZo.Oss.Common.Identifications.Identification retval = null;
            //
            // never mind from which layer
            //
            if (PhysicalCardDataUtils.CardDataListContainsBll4OnlineId(cardDatas)) {
                //
                var onlineId = PhysicalCardDataUtils.CardDataListExtractBll4OnlineId(cardDatas);
                retval = Common.Identifications.IdentificationHelper.CreateTicketIdentification(
                        (uint)onlineId.ChipId, 
                        onlineId.SerialNumber,
                        ignoreChipId);
            }
            //
            else if (PhysicalCardDataUtils.CardDataListContainsBll4Directory(cardDatas)) {
                //
                var directory = PhysicalCardDataUtils.CardDataListExtractBll4Directory(cardDatas);
                retval = Common.Identifications.IdentificationHelper.CreateTicketIdentification(
                        directory.ChipId, 
                        directory.SerialNumber,
                        ignoreChipId);
            }
            //
            else if (PhysicalCardDataUtils.CardDataListContainsBll4Layer(cardDatas)) {
                //
                var layer = PhysicalCardDataUtils.CardDataListExtractFirstBll4Layer(cardDatas);
                retval = Common.Identifications.IdentificationHelper.CreateTicketIdentification(
                        layer.ChipId, 
                        layer.SerialNumber,
                        ignoreChipId);
            }
            //
            else {
                // A collection with no online id, directory or layer cannot be identified. For
                // example, an empty free space result with nothing else read ends here and counts
                // as a failed attempt.
                throw new InvalidOperationException("card data type not supported!");
            }
        return retval;
        }

        /// <summary>
        /// create a card data flags object from card data
        /// </summary>
        /// <param name="cardDatas">
        /// Card data read.
        /// </param>
        /// <returns>
        /// CardFlags.
        /// </returns>
        private static TorvoZo.Oss.DataCarriers.CardFlags CreateDataCarrierCardFlags(
            PhysicalCardDataCollection cardDatas) {
            //
            DataCarriers.CardFlags retval = null;
            //
            // never mind from which layer
            //
            if (PhysicalCardDataUtils.CardDataListContainsBll4OnlineId(cardDatas)) {
                //
                var onlineId = PhysicalCardDataUtils.CardDataListExtractBll4OnlineId(cardDatas);
                //
                retval = DataCarriers.DataCarrierHelper.CreateCardFlags(
                        onlineId.ChipFlagsVersion,
                        onlineId.ChipFlagsBytes);
            }
            //
            else if (PhysicalCardDataUtils.CardDataListContainsBll4Directory(cardDatas)) {
                //
                var directory = PhysicalCardDataUtils.CardDataListExtractBll4Directory(cardDatas);
                //
                retval = DataCarriers.DataCarrierHelper.CreateCardFlags(
                        directory.ChipFlagsVersion,
                        directory.ChipFlagsBytes);
            }
            //
            else if (PhysicalCardDataUtils.CardDataListContainsBll4Layer(cardDatas)) {
                //
                var layer = PhysicalCardDataUtils.CardDataListExtractFirstBll4Layer(cardDatas);
                //
                retval = DataCarriers.DataCarrierHelper.CreateCardFlags(
                        layer.ChipFlagsVersion,
                        layer.ChipFlagsBytes);
            }
        // The result is null when no online id, directory or layer is present.
        return retval;
        }

        /// <summary>
        /// create an data carrier chip info from card data
        /// </summary>
        /// <param name="cardDatas">
        /// Card data read.
        /// </param>
        /// <returns>
        /// Iso15693ChipInfo.
        /// </returns>
        private static TorvoZo.Oss.DataCarriers.Iso15693ChipInfo CreateDataCarrierChipInfo(
                PhysicalCardDataCollection cardDatas) {
            //
            DataCarriers.Iso15693ChipInfo retval = null;
            //
            // never mind from which layer
            //
            if (PhysicalCardDataUtils.CardDataListContainsBll4OnlineId(cardDatas)) {
                //
                var onlineId = PhysicalCardDataUtils.CardDataListExtractBll4OnlineId(cardDatas);
                retval = DataCarriers.DataCarrierHelper.CreateChipInfo (
                        onlineId.SerialNumber);
            }
            //
            else if (PhysicalCardDataUtils.CardDataListContainsBll4Directory(cardDatas)) {
                //
                var directory = PhysicalCardDataUtils.CardDataListExtractBll4Directory(cardDatas);
                retval = DataCarriers.DataCarrierHelper.CreateChipInfo (
                        directory.SerialNumber);
            }
            //
            else if (PhysicalCardDataUtils.CardDataListContainsBll4Layer(cardDatas)) {
                //
                var layer = PhysicalCardDataUtils.CardDataListExtractFirstBll4Layer(cardDatas);
                retval = DataCarriers.DataCarrierHelper.CreateChipInfo (
                        layer.SerialNumber);
            }
        return retval;
        }

        /// <summary>
        /// create an data carrier security info from card data
        /// </summary>
        /// <param name="cardDatas">
        /// Card data read.
        /// </param>
        /// <returns>
        /// SecurityInfo.
        /// </returns>
        private static DataCarriers.SecurityInfo CreateDataCarrierSecurityInfo(
                PhysicalCardDataCollection cardDatas) {
            //
            DataCarriers.SecurityInfo retval = null;
            //
            if (PhysicalCardDataUtils.CardDataListContainsBll4Directory(cardDatas)) {
                //
                var directory = PhysicalCardDataUtils.CardDataListExtractBll4Directory(cardDatas);
                if (directory.SecurityInfo != null) {
                    //
                    retval = new DataCarriers.SecurityInfo(
                            directory.SecurityInfo.Secure, directory.SecurityInfo.LayerCount);
                }
            }
            //
            else if (PhysicalCardDataUtils.CardDataListContainsBll4Layer(cardDatas)) {
                //
                // layer does not have security information
                //
                var layer = PhysicalCardDataUtils.CardDataListExtractFirstBll4Layer(cardDatas);
            }
        return retval;
        }

        /// <summary>
        /// write the MIFARE layers contained in an data carrier
        /// </summary>
        /// <param name="bll4Device">
        /// Bll4.
        /// </param>
        /// <param name="dc">
        /// dataCarrier.
        /// </param>
        /// <param name="verify">
        /// verify after write or not.
        /// </param>
        private static void WriteMifare (Bll4 bll4Device, DataCarriers.DataCarrier dc, bool verify) {
            //
            // determine directory address why first MIFARE layer object
            //
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.WriteMifare() entered", TraceLevel.Verbose, "BLL4", "CDL");
            // MIFARE layers are never deleted here. Only Create and CreateOrUpdate are written, in
            // place, at their layer number.
            DateTime writeTime = DateTime.Now;
            //
            Bll4.Directory directory = ExtractBll4Directory(dc);
            IEnumerable<DataCarriers.MifareLayer> mifareLayers = dc.RetrieveLayers<DataCarriers.MifareLayer>();
            //
            // write the MIFARE layers
            //
            foreach (var mifareLayer in mifareLayers) {
                if (mifareLayer.LayerAction == DataCarriers.LayerAction.Create ||
                    mifareLayer.LayerAction == DataCarriers.LayerAction.CreateOrUpdate) {
                    //
                    var writeFlags = Bll4.WriteFlags.None;
                    //
                    if (verify) {
                        // MIFARE writes carry only the Verify flag. The application number and
                        // security rules apply to TorvoZo layers only.
                        writeFlags |= Bll4.WriteFlags.Verify;
                    }
                    //
                    bll4Device.WriteLayer(
                            directory,
                            mifareLayer.LayerNumber,
                            mifareLayer.ApplicationNumber,
                            mifareLayer.CompanyNumber,
                            new Bll4.LayerData(mifareLayer.GetData(), mifareLayer.GetDataBitLength()),
                            writeFlags);
                }
            }
            //
            // finish calculation and trace
            //
            TimeSpan timeSpan = DateTime.Now - writeTime;
            TorvoZo.Common.Trace.Trace.Write(
                "### Bll4DataCarrierAccess.WriteMifare() finished" +
                " - elapsed time is " + timeSpan.TotalMilliseconds.ToString(CultureInfo.InvariantCulture),
                TraceLevel.Verbose, "BLL4", "CDL");
        }

        /// <summary>
        /// write the TorvoZo layers contained in an data carrier
        /// </summary>
        /// <param name="bll4Device">
        /// Bll4.
        /// </param>
        /// <param name="dc">
        /// dataCarrier.
        /// </param>
        /// <param name="verify">
        /// verify after write or not.
        /// </param>
        private static void WriteTorvoZo (Bll4 bll4Device, DataCarriers.DataCarrier dc, bool verify) {
            //
            // determine directory address why first TorvoZo layer object
            //
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.WriteTorvoZo() entered", TraceLevel.Verbose, "BLL4", "CDL");
            DateTime writeTime = DateTime.Now;
            //
            Bll4.Directory directory = ExtractBll4Directory(dc);
            // As with free space, all deletes finish before any create. A CreateOrUpdate layer is
            // removed and then created again.
            IList<DataCarriers.RFLayer> torvoZoLayers = dc.RetrieveLayers<DataCarriers.RFLayer>();
            //
            // delete the TorvoZo layers
            //
            foreach (var torvoZoLayer in torvoZoLayers) {
                //
                if (torvoZoLayer.LayerAction == DataCarriers.LayerAction.Delete ||
                    torvoZoLayer.LayerAction == DataCarriers.LayerAction.CreateOrUpdate) {
                    //
                    bll4Device.DeleteLayer(directory, torvoZoLayer.LayerNumber);
                }
            }
            //
            // write the TorvoZo layers
            //
            foreach (var torvoZoLayer in torvoZoLayers) {
                //
                if (torvoZoLayer.LayerAction == DataCarriers.LayerAction.Create ||
                    torvoZoLayer.LayerAction == DataCarriers.LayerAction.CreateOrUpdate) {
                    //
                    var writeFlags = CreateBll4WriteFlags (verify, torvoZoLayer.ApplicationNumber, dc.SecurityInfo);
                    //
                    bll4Device.CreateLayer(
                            directory,
                            torvoZoLayer.ApplicationNumber,
                            torvoZoLayer.CompanyNumber,
                            new Bll4.LayerData(torvoZoLayer.GetData(), torvoZoLayer.GetDataBitLength(), torvoZoLayer.GetVariableData(), torvoZoLayer.GetVariableDataBitLength()),
                            writeFlags);
                }
            }
            //
            // finish calculation and trace
            //
            TimeSpan timeSpan = DateTime.Now - writeTime;
            TorvoZo.Common.Trace.Trace.Write(
                "### Bll4DataCarrierAccess.WriteTorvoZo() finished" +
                " - elapsed time is " + timeSpan.TotalMilliseconds.ToString(CultureInfo.InvariantCulture),
                TraceLevel.Verbose, "BLL4", "CDL");
        }

        /// <summary>
        /// read all layers in data carrier
        /// </summary>
        /// <param name="antenna">
        /// antenna to be used
        /// </param>
        /// <param name="options">
        /// trailing read options
        /// </param>
        /// <returns>
        /// list of card data
        /// </returns>
        public PhysicalCardDataCollection ReadCardData(Bll4.ReadUnit antenna, Bll4.ReadFlags options) {
            //
            // read torvozo
            //
            return Bll4Device.ReadTorvoZo(antenna, options);
        }


        /// <summary>
        /// read all layers indicated in card data
        /// </summary>
        /// <param name="cardDatas">
        /// list of card data, online id, directory or layer
        /// </param>
        /// <returns>
        /// list of card data
        /// </returns>
        public PhysicalCardDataCollection ReadCardData(PhysicalCardDataCollection cardDatas) {
            //
            // read torvozo
            //
            return Bll4Device.ReadTorvoZo(cardDatas);
        }

        /// <summary>
        /// read directory from data carrier
        /// </summary>
        /// <param name="antenna">
        /// antenna to be used
        /// </param>
        /// <returns>
        /// Directory
        /// </returns>
        public Bll4.Directory ReadDirectory(Bll4.ReadUnit antenna) {
            //
            // read torvozo
            //
            return Bll4Device.ReadDirectory(antenna, Bll4.ReadFlags.None);
        }

        /// <summary>
        /// read single torvozo layer from data carrier
        /// </summary>
        /// <param name="directory">
        /// chip id and serial number 
        /// </param>
        /// <param name="layerNumber">
        /// the layer to be read
        /// </param>
        /// <returns>
        /// Layer
        /// </returns>
        public Bll4.Layer ReadLayer(Bll4.Directory directory, int layerNumber) {
            //
            // read torvozo layer
            //
            return Bll4Device.ReadLayer(directory, (byte)layerNumber);
        }

        /// <summary>
        /// write single torvozo layer to data carrier
        /// </summary>
        /// <param name="directory">
        /// chip id, serial number, etc to be used for writing the layer
        /// </param>
        /// <param name="layerNumber">
        /// the layer to be written
        /// </param>
        /// <param name="applicationNumber">
        /// the application number to be used for writing the layer
        /// </param>
        /// <param name="companyNumber">
        /// the company number to be used for writing the layer
        /// </param>
        /// <param name="layerData">
        /// the layer data to be used for writing the layer
        /// </param>
        /// <param name="writeFlags">
        /// write flags to be used for writing the layer
        /// </param>
        public void WriteTorvoZoLayer(
            Bll4.Directory directory, 
            int layerNumber, 
            int applicationNumber,
            int companyNumber,
            Bll4.LayerData layerData, 
            Bll4.WriteFlags writeFlags) {
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.WriteTorvoZoLayer() entered", TraceLevel.Verbose, "BLL4", "CDL");
            //
            // write torvozo layer
            //
            Bll4Device.WriteLayer(
                    directory,
                    layerNumber,
                    applicationNumber,
                    companyNumber,
                    layerData,
                    writeFlags);
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.WriteTorvoZoLayer() finished", TraceLevel.Verbose, "BLL4", "CDL");
        }


        /// <summary>
        /// delete single torvozo layer from data carrier
        /// </summary>
        /// <param name="directory">
        /// chip id, serial number, etc to be used for deleting the layer
        /// </param>
        /// <param name="layerNumber">
        /// the layer to be deleted
        /// </param>
        public void DeleteTorvoZoLayer(Bll4.Directory directory, int layerNumber) {
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.DeleteTorvoZoLayer() entered", TraceLevel.Verbose, "BLL4", "CDL");
            //
            // delete torvozo layer
            //
            Bll4Device.DeleteLayer(directory, layerNumber);
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.DeleteTorvoZoLayer() finished", TraceLevel.Verbose, "BLL4", "CDL");
        }


        /// <summary>
        /// create single torvozo layer to data carrier
        /// </summary>
        /// <param name="directory">
        /// chip id, serial number, etc to be used for creating the layer
        /// </param>
        /// <param name="applicationNumber">
        /// the application number to be used for creating the layer
        /// </param>
        /// <param name="companyNumber">
        /// the company number to be used for creating the layer
        /// </param>
        /// <param name="layerData">
        /// the layer data to be used for creating the layer
        /// </param>
        /// <param name="writeFlags">
        /// write flags to be used for creating the layer
        /// </param>
        /// <returns>
        /// The layer number created
        /// </returns>
        public int CreateTorvoZoLayer(
            Bll4.Directory directory,
            int applicationNumber,
            int companyNumber,
            Bll4.LayerData layerData,
            Bll4.WriteFlags writeFlags) {
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.CreateTorvoZoLayer() entered", TraceLevel.Verbose, "BLL4", "CDL");
            //
            // create torvozo layer
            //
            int retval = Bll4Device.CreateLayer(
                    directory,
                    applicationNumber,
                    companyNumber,
                    layerData,
                    writeFlags);
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.CreateTorvoZoLayer() finished", TraceLevel.Verbose, "BLL4", "CDL");
        return retval;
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



        public void WriteFreeSpaceLayer(
                Bll4.FreeSpaceDirectory directory,
                byte directoryFlags,
                int layerNumber,
                TorvoZo.Oss.Common.Date? expirationDate,
                byte[] layerData) {
            //
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.WriteFreeSpaceLayer() entered", TraceLevel.Verbose, "BLL4", "CDL");
            Bll4Device.WriteLayer(
                directory,
                directoryFlags, 
                layerNumber,
                expirationDate,
                layerData);
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.WriteFreeSpaceLayer() finished", TraceLevel.Verbose, "BLL4", "CDL");
        }


        public void DeleteFreeSpaceLayer(Bll4.FreeSpaceDirectory directory, int layerNumber) {
            //
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.DeleteFreeSpaceLayer() entered", TraceLevel.Verbose, "BLL4", "CDL");
            Bll4Device.DeleteLayer(directory, layerNumber);
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.DeleteFreeSpaceLayer() finished", TraceLevel.Verbose, "BLL4", "CDL");
        }


        public int CreateFreeSpaceLayer(
            Bll4.FreeSpaceDirectory directory, 
            byte directoryFlags,
            TorvoZo.Oss.Common.Date? expirationDate,
            byte[] layerData) {
            //
            int retval;
            //
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.CreateFreeSpaceLayer() entered", TraceLevel.Verbose, "BLL4", "CDL");
            retval = Bll4Device.CreateLayer(
                directory,
                directoryFlags,
                expirationDate,
                layerData);
            TorvoZo.Common.Trace.Trace.Write("Bll4DataCarrierAccess.CreateFreeSpaceLayer() finished", TraceLevel.Verbose, "BLL4", "CDL");
            return retval;
        }

        /// <summary>
        /// Reads the free space directory for one chip id and serial number at the given read unit.
        /// </summary>
        public Bll4.FreeSpaceDirectory ReadFreeSpaceDirectory(uint chipId, ulong serialNumber, Bll4.ReadUnit readUnit) {
            return Bll4Device.ReadFreeSpaceDirectory(chipId, serialNumber, readUnit);
        }


        public Bll4.FreeSpaceLayer ReadFreeSpaceLayer(
            Bll4.FreeSpaceDirectory directory, 
            Bll4.FreeSpaceDirectoryEntry directoryEntry) {
            return Bll4Device.ReadFreeSpaceLayer(directory, directoryEntry);
        }


        /// <summary>
        /// data carrier read parameter to BLL4 read flags 
        /// </summary>
        /// <param name="readParams">
        /// data carrier read parameter
        /// </param>
        /// <returns>
        /// BLL4 read flags
        /// </returns>
        public static Bll4.ReadFlags CreateBll4ReadFlags(DataCarrierReadParams readParams) {
            //
            Bll4.ReadFlags readFlags = Bll4.ReadFlags.None;
            //
            if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly) {
                readFlags |= Bll4.ReadFlags.SerialNumberOnly;
            }
            //
            if ((readParams.Technology & DataCarrierTechnology.OnCardCompatibility) != 0) {
                readFlags |= Bll4.ReadFlags.OnCardCompatibility;
            }
            if (readParams.Iso14443AUidStandard) {
                readFlags |= Bll4.ReadFlags.Iso14443AUidStandard;
            }
            //
            if (readParams.RfidReadOptions.HasFlag(RfidReadOptions.ChipFlags)) {
                readFlags |= Bll4.ReadFlags.ChipFlags;
            }
            if (readParams.RfidReadOptions.HasFlag(RfidReadOptions.FastMode2)) {
                readFlags |= Bll4.ReadFlags.FastMode2;
            }
            // Both the top-level property and the RFID option can set the uid conversion flag.
            // Setting both gives the same single flag.
            if (readParams.RfidReadOptions.HasFlag(RfidReadOptions.Iso14443AUidStandard)) {
                readFlags |= Bll4.ReadFlags.Iso14443AUidStandard;
            }
            if (readParams.RfidReadOptions.HasFlag(RfidReadOptions.LegicSerialNumberOnly)) {
                readFlags |= Bll4.ReadFlags.LegicSerialNumberOnly;
            }
            if (readParams.RfidReadOptions.HasFlag(RfidReadOptions.OnCardCompatibility)) {
                readFlags |= Bll4.ReadFlags.OnCardCompatibility;
            }
            if (readParams.RfidReadOptions.HasFlag(RfidReadOptions.SerialNumberOnly)) {
                readFlags |= Bll4.ReadFlags.SerialNumberOnly;
            }
            if (readParams.RfidReadOptions.HasFlag(RfidReadOptions.TransactionCounterOnly)) {
                readFlags |= Bll4.ReadFlags.TransactionCounterOnly;
            }
        return readFlags;
        }

        /// <summary>
        /// data carrier technology to BLL4 technology flags 
        /// </summary>
        /// <param name="technology">
        /// data carrier technology
        /// </param>
        /// <returns>
        /// BLL4 technology flags
        /// </returns>
        public static Bll4.Technology CreateBll4TechnologyFlags (DataCarrierTechnology technology) {
            //
            Bll4.Technology bll4_techno_flags = 0;
            //
            if ((technology & DataCarrierTechnology.TorvoZo) != 0) {
                bll4_techno_flags |= Bll4.Technology.TorvoZo;
            }
            if ((technology & DataCarrierTechnology.FreeSpace) != 0) {
                bll4_techno_flags |= Bll4.Technology.FreeSpace;
            }
            //
            if ((technology & DataCarrierTechnology.OnCardCompatibility) != 0) {
                bll4_techno_flags |= Bll4.Technology.TorvoZo;
            }
        return bll4_techno_flags;
        }

        /// <summary>
        /// data carrier secure read options to BLL4 secure flags 
        /// </summary>
        /// <param name="secureOptions">
        /// data carrier secure read options
        /// </param>
        /// <returns>
        /// BLL4 secure flags
        /// </returns>
        public static Bll4.SecureFlags CreateBll4SecureFlags (SecureReadOptions secureOptions) {
            //
            Bll4.SecureFlags bll4_flags = Bll4.SecureFlags.None;
            // Any other secure option bits are dropped. No bits at all gives None, which skips the
            // online id read.
            if ((secureOptions & SecureReadOptions.Convenient) != 0) {
                bll4_flags |= Bll4.SecureFlags.Convenient;
            }
            if ((secureOptions & SecureReadOptions.Secure) != 0) {
                bll4_flags |= Bll4.SecureFlags.Secure;
            }
        return bll4_flags;
        }
    }
}
