using System;
using System.Collections.Generic;
using System.Text;

using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;

using TraceLevel = System.Diagnostics.TraceLevel;
using Xml = System.Xml;
using XmlDoc = System.Xml.XmlDocument;

namespace TorvoZo.Oss.Devices
{
    /// <summary>The device control object for the parent CO460 device.</summary>
    public partial class Co460DeviceSO : DeviceSO, ICo460Extension,
        IDataCarrierReader, IDataCarrierWriter, ITicketPrinter, ITicketPrinterDevice,
        ITicketEraser, ITicketPositioner, ITicketProducer, ITicketPrinter2, ITicketProducer2,
        ITicketTransporter, ICleanable, IUpdatable, IDrawer, IBll4Configurator, IRFIDReader
    {
        #region ICo460Extension implementation

        /// <summary>
        /// Reads a data-carrier (or card) from the specified source position using
        /// the specified feeding-options and read-parameters.
        /// </summary>
        /// <param name="feedParams">Specifies the source position where to read from and the feeding-options to use.</param>
        /// <param name="readParams">Specifies the read-parameters to be used - see <see cref="DataCarrierReadParams"/>.</param>
        /// <param name="timeout">The maximum allowed time in milliseconds to perform the reading - 0 (zero) means infinity. The default is 0.</param>
        /// <remarks>
        /// If the requested hardware achitecture is (<see cref="DeviceHardwareArchitecture.PlainCo460"/> or
        /// <see cref="DeviceHardwareArchitecture.PlainCo460Extension"/>, the position property will be ignored.
        /// <para/>
        /// If the specified layer position supports auto selection of the RF position, the value of the 'ReadWritePosition'
        /// property within teh DataCarrier class of the result's payload will have to be checked for actual RF position.
        /// See also <see cref="Co460.SensorFlags"/> and <see cref="Bll4.ReadUnit"/>.
        /// <para/>
        /// The final position where the card/carrier may have been transported to can be requested with the following
        /// code snippet:
        /// <code><![CDATA[
        /// Co460ProductionContext productionContext = CurrentContext(typeof(Co460ProductionContext)) as
        ///     Co460ProductionContext;
        /// TicketPosition ticketPosition = productionContext.CurrentPosition;
        /// ]]></code>
        /// Possible values are:
        /// - Slot.
        /// - CardTower.
        /// - ReadPosition.
        /// - ChipCardContactingPosition.
        /// - External.
        /// - ExternalRfidReadWritePosition.
        /// <para/>
        /// The final crosswise position where the card/carrier may have been transported to can be requested with the
        /// following code snippet:
        /// <code><![CDATA[
        /// Co460ProductionContext productionContext = CurrentContext(typeof(Co460ProductionContext)) as
        ///     Co460ProductionContext;
        /// TicketPosition2 ticketPosition2 = productionContext.CurrentTicketPosition2;
        /// ]]></code>
        /// Possible values are:
        /// - Unknown
        /// - DispenserRear via magnetic read-position.
        /// - DispenserRearAfterMagneticRead via internal transport position.
        /// </remarks>
        public DataCarrierReadResult ReadDataCarrier(TicketFeedParams feedParams,
            DataCarrierReadParams readParams, int timeout)
        {
            if (feedParams == null) throw new ArgumentNullException("feedParams");
            if (readParams == null) throw new ArgumentNullException("readParams");

            // At least one read position is required; an empty array is rejected before any device
            // work is done.
            if (readParams.ReadPositions.Length == 0)
            {   throw new ArgumentException("The length of the read position array in the readParams must not be 0!",
                "readParams");   }

            if (Trace.IsActiveLevel("Co460", TraceLevel.Verbose))
            {
                Trace.Write("Co460DeviceSO.ReadDataCarrier() entered", TraceLevel.Verbose, "Co460",
                    "CDL");

                StringBuilder log = new StringBuilder();

                log.Append("ReadDataCarrier() input: ");
                log.Append("Device="); log.Append(_theDevice.DeviceType); log.Append(", ");
                log.Append(feedParams.ToString()); log.Append(", ");
                log.Append(readParams.ToString()); log.Append(", ");
                log.Append("Timout="); log.Append(timeout.ToString());

                Trace.Write(log.ToString(), TraceLevel.Verbose, "Co460", "CDL");
            }   // if

            DataCarrierReadResult readResult = null;
            // Local wall-clock time is used only to measure the elapsed time for the trace.
            DateTime start = DateTime.Now;

            try
            {
                int retryCount = readParams.RetriesOnError;
                Co460.TransportOptions feedOptions = GetCo460TransportOptions(feedParams.FeedOptions);

                // With NoChange the card is taken to be already inside, so no feed from a tower,
                // roll or slot happens.
                Co460.TransportPosition sourcePos = Co460.TransportPosition.Internal;
                if (feedParams.FeedPosition != TicketPosition.Unknown)
                {   sourcePos = GetCo460SourcePosition(feedParams.FeedPosition);    }

                Co460.SensorFlags sensorFlags = GetCo460SensorFlags(readParams);
                ScanResult scanResult = ScanSensors(sourcePos, sensorFlags, timeout);
                // Only NoAntenna on its own means no card was found, and it is reported as
                // NoTicket. Any other flag combination goes on to the read.
                if (scanResult.Sensors == Co460.SensorFlags.NoAntenna)
                {   throw new DeviceException(DeviceErrorCode.NoTicket);    }

                // According to the result of requesting a magnetic/teleflash read-position evaluate the crosswise
                // position ...
                Co460.SensorFlags setSensorFlags = scanResult.Sensors;
                Co460.TransportPosition scanResultPosition  = scanResult.SourcePosition;

                if (readParams.UseRfidOrientationBarcode &&
                    Capabilities.Equipment.HasFlag(DeviceEquipment.CrosswiseBarcodeReader))
                {
                    // The crosswise barcode reader flag is added only when the scan left the card
                    // at the chip contacting position or in the slot. At other positions the flags
                    // stay as scanned.
                    if ((scanResultPosition == Co460.TransportPosition.ChipCardContactingPosition) ||
                        (scanResultPosition == Co460.TransportPosition.Slot))
                    {   setSensorFlags |= Co460.SensorFlags.CrossWiseBarcodeReader; }
                }   // if

                Bll4.SecureFlags bll4Secure = Bll4DataCarrierAccess.CreateBll4SecureFlags(readParams.SecureReadOptions);
                Co460.TransportPosition readerPosition = Co460.TransportPosition.Unknown;

                // The serial-number-only path gets no technology setting; only the standard path
                // also reads application layers by technology.
                if (readParams.ReadOption == DataCarrierReadOption.SerialNumberOnly)
                {
                    Bll4.ReadFlags bll4Flags = GetBll4ReadFlags(readParams);
                    readResult = ReadDataCarrierSerialNumberOnly(scanResultPosition, feedOptions,
                        setSensorFlags, bll4Flags, bll4Secure, retryCount, out readerPosition);
                }   // if
                else
                {
                    Bll4.Technology bll4Technology = GetBll4Technology(readParams.Technology);
                    Bll4.ReadFlags bll4Flags = GetBll4ReadFlags(readParams);
                    readResult = ReadDataCarrierStandard(scanResultPosition, feedOptions,
                        setSensorFlags, bll4Technology, bll4Flags, bll4Secure, retryCount, out readerPosition);
                }   // else

                // Update production context ...
                Co460ProductionContext productionContext = ProductionContext;

                if (productionContext != null)
                {
                    // Only an RFID read marks the card as held at the external RFID position.
                    // Every other read position, including magnetic and barcode, is recorded as
                    // Internal.
                    productionContext.CurrentPosition = (readResult.DataCarrier.ReadPosition ==
                        DataCarrierReadWritePosition.InternalAntenna) ? Co460.TransportPosition.ExternalRfidReadWritePosition
                        : Co460.TransportPosition.Internal;
                    productionContext.CurrentTicketPosition2 = readerPosition;
                    // The context flags are derived from where the data was actually read, not
                    // from the flags used for the scan.
                    productionContext.Sensorflags = GetCo460SensorFlags(readResult.DataCarrier.ReadPosition);
                }   // if

                // According to the read parameters apply changes of the crosswise position if needed ...
                HandleRfidOrientationBarcode(readParams, readResult.DataCarrier, productionContext);

                // According to the read parameters apply ejection of the read card if needed ...
                HandleTicketEjection(readParams);

                // HandleTicketJamError gets null on success and the caught exception on failure,
                // so it sees the outcome of every read.
                HandleTicketJamError(null);
            }   // try
            catch (Bll4DeviceException devExcept)
            {
                HandleTicketJamError(devExcept);
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, devExcept);
            }   // catch
            catch (Co460DeviceException devExcept)
            {
                HandleTicketJamError(devExcept);
                throw new DeviceException(DeviceErrorCode.DataCarrierReadError, devExcept);
            }   // catch
            catch (DeviceException devExcept)
            {
                HandleTicketJamError(devExcept);
                throw;
            }   // catch
            finally
            {
                // Runs on success and on failure alike, so the leporello check and the
                // elapsed-time trace also happen after an exception.
                RaiseTicketRemovedEventOnEmptyLeporello(feedParams.FeedPosition);
                TimeSpan elapsed = DateTime.Now - start;
                Trace.Write("Co460DeviceSO.ReadDataCarrier() finished - elapsed " + elapsed.TotalMilliseconds.ToString(),
                    TraceLevel.Verbose, "Co460", "CDL");
            }   // finally

            // This is reached only when no exception escaped the try block.
            if (Trace.IsActiveLevel("Co460", TraceLevel.Verbose))
            {
                StringBuilder log = new StringBuilder();
                log.Append("Co460DeviceSO.ReadDataCarrier() finished -  data-carrier: ");
                log.Append(readResult.DataCarrier.Xml);

                Trace.Write(log.ToString(), TraceLevel.Verbose, "Co460", "CDL");
            }   // if

            return readResult;
        }   // ReadDataCarrier()

        /// <summary>
        /// Checks and applies the possibly readed barcode orientation in case of a read card.
        /// </summary>
        /// <param name="readParams">The used read parameters.</param>
        /// <param name="dataCarrier">The read data carrier object.</param>
        /// <param name="productionContext">The production context holding the infos about the last
        /// transport postions.</param>
        private void HandleRfidOrientationBarcode(DataCarrierReadParams readParams,
            DataCarrier dataCarrier, Co460ProductionContext productionContext)
        {
            if (readParams.UseRfidOrientationBarcode &&
                Capabilities.Equipment.HasFlag(DeviceEquipment.CrosswiseBarcodeReader))
            {
                Trace.Write("Co460DeviceSO.HandleRfidOrientationBarcode() - " + dataCarrier.Xml,
                    TraceLevel.Verbose, "Co460", "CDL");

                if (_theDevice.Version >= new Version(7, 7, 0))
                {
                    BarcodeLayer rfidOrientationBarcodeLayer = dataCarrier.RetrieveRfidOrientationBarcode();

                    if (rfidOrientationBarcodeLayer != null)
                    {
                        Trace.Write(
                            "Co460DeviceSO.HandleRfidOrientationBarcode() - checking the position and ticket side now ...",
                            TraceLevel.Verbose, "Co460", "CDL");

                        if (productionContext != null)
                        {
                            // A barcode read position with Y at or below 550 marks the card as
                            // reversed, and anything above marks it native. For example, Y = 550
                            // gives Reversed and Y = 551 gives Native.
                            if (rfidOrientationBarcodeLayer.ReadPosition.Y <= 550)
                            {
                                productionContext.InsertionOrientation = TicketInsertionOrientation.Reversed;
                            }   // if
                            else
                            {
                                productionContext.InsertionOrientation = TicketInsertionOrientation.Native;
                            }   // else
                        }   // if

                        // The side the barcode was read from sets the printable surface: Front
                        // gives Straight, any other side gives Turned.
                        dataCarrier.PrintableSurfaceOrientation = (rfidOrientationBarcodeLayer.ReadSide == TicketSide.Front) ?
                            PrintableSurfaceOrientation.Normal : PrintableSurfaceOrientation.Inverted;

                        // The orientation barcode is taken out of the carrier once it has been
                        // used, so the caller never gets it as a normal barcode layer.
                        dataCarrier.RemoveRfidOrientationBarcode();
                    }   // if
                }   // if
            }   // if
        }   // HandleRfidOrientationBarcode()

        /// <summary>
        /// Applies a possibly requested ejecting of the probably read card - pay attention to use correct
        /// ejecting strategies.
        /// </summary>
        /// <param name="readParams">The used read parameters.</param>
        private void HandleTicketEjection(DataCarrierReadParams readParams)
        {
            // Eject runs only when it was requested and the device does not report the read
            // position as Ok.
            if (readParams.Eject && (_theDevice.GetCardPositions().ReadPos != Co460.CardType.NoCard))
            {   Eject();    }
        }   // HandleTicketEjection()
	    
        /// <summary>
        /// Read the provided card data.
        /// </summary>
        /// <param name="sourcePos">he source transport position as defined by the feed parameters.</param>
        /// <param name="sensorFlags">The used co460 sensor flags.</param>
        /// <param name="bll4ReadOptions">The bll4 read options.</param>
        /// <param name="cardDatas">The card datas to read.</param>
        /// <param name="ticketPos">Will return the resulting ticket position after the read.</param>
        /// <returns>The evaluated and read card data.</returns>
        private PhysicalCardDataCollection ReadCardData(Co460.TransportPosition sourcePos,
            Co460.SensorFlags sensorFlags, Bll4.ReadFlags bll4ReadOptions,
            PhysicalCardDataCollection cardDatas, out Co460.TransportPosition ticketPos)
        {
            if (cardDatas == null) throw new ArgumentNullException("cardDatas");
            // Results are collected in a new collection that starts with the given entries. New
            // reads are appended to it, so earlier entries such as an online id stay first.
            PhysicalCardDataCollection result = new PhysicalCardDataCollection();
            result.AddRange(cardDatas);

            ticketPos = sourcePos;

            // These are exact comparisons, not flag tests. A combined flag value, such as external
            // antenna plus magnetic, falls through to the device read in the final branch.
            if (sensorFlags == Co460.SensorFlags.ExternalBllAntenna)
            {
                Bll4.ReadUnit readUnit = GetBll4ReadUnit(sensorFlags);
                PhysicalCardDataCollection readCardDatas =
                    _bll4DataCarrierAccess.ReadCardData(readUnit, bll4ReadOptions);
                result.AddRange(readCardDatas, true);
            }   // if
            else if (sensorFlags == Co460.SensorFlags.InternalBllAntenna)
            {
                Bll4.ReadUnit readUnit = GetBll4ReadUnit(sensorFlags);

                // The internal antenna read is wrapped in a transport helper, and the position it
                // returns becomes the resulting ticket position.
                ticketPos = Co460.ExecuteBll4ActionWithTransport(_theDevice, sourcePos,
                    () =>
                    {
                        PhysicalCardDataCollection readCardDatas =
                            _bll4DataCarrierAccess.ReadCardData(readUnit, bll4ReadOptions);
                        result.AddRange(readCardDatas, true);
                    });
            }   // else
            else
            {
                PhysicalCardDataCollection readCardDatas =
                    _theDevice.ReadCardData(sourcePos, sensorFlags, bll4ReadOptions);
                result.AddRange(readCardDatas, true);
                // A device read always leaves the card at Internal, whatever the source was.
                ticketPos = Co460.TransportPosition.Internal;
            }   // else

            return result;
        }   // ReadCardData()

        /// <summary>
        /// Read the provided card data.
        /// </summary>
        /// <param name="sourcePos">he source transport position as defined by the feed parameters.</param>
        /// <param name="feedOptions">The used feed options.</param>
        /// <param name="sensorFlags">The used co460 sensor flags.</param>
        /// <param name="bll4ReadOptions">The bll4 read options.</param>
        /// <param name="ticketPos">Will return the resulting ticket position after the read.</param>
        /// <returns>The evaluated and read card data.</returns>
        private PhysicalCardDataCollection ReadCardData(Co460.TransportPosition sourcePos,
            Co460.TransportOptions feedOptions, Co460.SensorFlags sensorFlags,
            Bll4.ReadFlags bll4ReadOptions, out Co460.TransportPosition ticketPos)
        {
            PhysicalCardDataCollection cardDatas = new PhysicalCardDataCollection();
            ticketPos = sourcePos;

            // Cards from a tower or roll must first be transported inside before any read.
            if (sourcePos == Co460.TransportPosition.CardTower1 || sourcePos == Co460.TransportPosition.CardTower2 ||
                sourcePos == Co460.TransportPosition.CardTower3 ||
                sourcePos == Co460.TransportPosition.Leporello1 || sourcePos == Co460.TransportPosition.Leporello2)
            {
                // Roll sources need CutOneCard so that exactly one card is separated from the roll
                // before it is transported.
                if (sourcePos == Co460.TransportPosition.Leporello1 || sourcePos == Co460.TransportPosition.Leporello2)
                {   feedOptions |= Co460.TransportOptions.CutOneCard;  }

                // Only an internal antenna read needs the chip contacting position. All other
                // reads transport the card to Internal.
                if (sensorFlags == Co460.SensorFlags.InternalBllAntenna)
                {
                    _theDevice.Transport(sourcePos, Co460.TransportPosition.ChipCardContactingPosition, feedOptions);
                    cardDatas = _bll4DataCarrierAccess.ReadCardData(Bll4.ReadUnit.InternalAntenna, bll4ReadOptions);
                    ticketPos = Co460.TransportPosition.ChipCardContactingPosition;
                }   // if
                else
                {
                    _theDevice.Transport(sourcePos, Co460.TransportPosition.Internal, feedOptions);
                    cardDatas = _theDevice.ReadCardData(Co460.TransportPosition.Internal,
                        sensorFlags, bll4ReadOptions);
                    ticketPos = Co460.TransportPosition.Internal;
                }   // else
            }   // if
            else if (sourcePos == Co460.TransportPosition.External)
            {
                // An external card is read through the external antenna without any transport.
                cardDatas = _bll4DataCarrierAccess.ReadCardData(Bll4.ReadUnit.ExternalAntenna, bll4ReadOptions);
                ticketPos = Co460.TransportPosition.External;
            }   // else if
            else if (sensorFlags == Co460.SensorFlags.InternalBllAntenna)
            {
                _theDevice.Transport(sourcePos, Co460.TransportPosition.ChipCardContactingPosition, feedOptions);
                cardDatas = _bll4DataCarrierAccess.ReadCardData(Bll4.ReadUnit.InternalAntenna, bll4ReadOptions);
                ticketPos = Co460.TransportPosition.ChipCardContactingPosition;
            }   // else if
            else
            {
                cardDatas = _theDevice.ReadCardData(sourcePos, sensorFlags, bll4ReadOptions);
                ticketPos = Co460.TransportPosition.Internal;
            }   // else

            return cardDatas;
        }   // ReadCardData()

        /// <summary>
        /// Read the provided card data.
        /// </summary>
        /// <param name="bll4Technology">The bll4 technology to be used.</param>
        /// <param name="sensorFlags">The used co460 sensor flags.</param>
        /// <param name="cardDatas">The card datas to read.</param>
        /// <returns>The evaluated and read card data.</returns>
        private PhysicalCardDataCollection ReadCardData(Bll4.Technology bll4Technology,
            Co460.SensorFlags sensorFlags, PhysicalCardDataCollection cardDatas)
        {
            if (cardDatas == null)
                throw new ArgumentNullException("cardDatas");
            PhysicalCardDataCollection result = new PhysicalCardDataCollection();
            result.AddRange(cardDatas);

            // The read unit is taken from data that was already read, so the technology reads go
            // through the same antenna as the earlier read.
            Bll4.ReadUnit readUnit = Co460.ExtractBll4ReadUnitFromCardData(cardDatas);

            // Both technologies may be requested together. Each one is read with its own retry,
            // and its results are appended after the earlier entries.
            if ((bll4Technology & Bll4.Technology.TorvoZo) != 0)
            {
                Co460.ExecuteBll4ActionWithRetry(
                    _theDevice,
                    readUnit,
                    () =>
                    {
                        PhysicalCardDataCollection readCardDatas = _theDevice.ReadTorvozoCardData(cardDatas);
                        result.AddRange(readCardDatas, true);
                    });
            }

            if ((bll4Technology & Bll4.Technology.FreeSpace) != 0)
            {
                Co460.ExecuteBll4ActionWithRetry(
                    _theDevice,
                    readUnit,
                    () =>
                    {
                        PhysicalCardDataCollection readCardDatas = _theDevice.ReadFreespaceCardData(cardDatas);
                        result.AddRange(readCardDatas, true);
                    });
            }

            return result;
        }   // ReadCardData()

        /// <summary>Performs the standard card/carrier reading.</summary>
        private DataCarrierReadResult ReadDataCarrierStandard(Co460.TransportPosition sourcePos,
            Co460.TransportOptions co460FeedOptions, Co460.SensorFlags co460SensorFlags,
            Bll4.Technology bll4Technology, Bll4.ReadFlags bll4ReadFlags, Bll4.SecureFlags bll4SecureFlags,
            int retryCountMax, out Co460.TransportPosition co460ResultingPos)
        {
            DataCarrierReadResult drResult = new DataCarrierReadResult();
            co460ResultingPos = Co460.TransportPosition.Unknown;

            // Will usually be null but may contain a communication exception (Bll4DeviceException or
            //  DeviceException).
            Exception communicationExcept = null;
            // After the first failed attempt the card is no longer at its feed source. Later
            // attempts therefore start from Internal, or from External if the read started there.
            Co460.TransportPosition readStartPosition = sourcePos;

            // RetriesOnError is used as the total number of attempts, not as extra tries after a
            // first one. A value of 3 gives at most three calls to the Impl method. Only read and
            // login errors are retried; every other error leaves the loop at once.
            for (int i = 0; i < retryCountMax; i++)
            {
                try
                {
                    // Cleared at the start of each attempt so that a success after an earlier
                    // failure breaks the loop and is returned instead of the old error.
                    communicationExcept = null;
                    drResult = ReadDataCarrierStandardImpl(readStartPosition, co460FeedOptions,
                        co460SensorFlags, bll4Technology, bll4ReadFlags, bll4SecureFlags,
                        out co460ResultingPos);
                }   // try
                catch (Bll4DeviceException bll4Except)
                {
                    if ((bll4Except.Bll4ErrorCode == Bll4ErrorCode.ReadError) ||
                        ((bll4Except.Bll4ErrorCode == Bll4ErrorCode.LoginError)))
                    {
                        // If an error occurred during reading of deactivated cards or the card couldn't be
                        //  read, move the card to its original position before re-trying.
                        readStartPosition = Co460.TransportPosition.Internal;

                        if (sourcePos == Co460.TransportPosition.External)  // "Two fins" device type (CO460 with magnetic).
                        {   readStartPosition = Co460.TransportPosition.External;   }

                        communicationExcept = bll4Except;
                    }   // if
                    else
                    {   throw;  }
                }   // catch
                catch (DeviceException devExcept)
                {
                    if ((devExcept.Error == DeviceErrorCode.DataCarrierReadError) ||
                        (devExcept.Error == DeviceErrorCode.TicketWithoutCoding))
                    {
                        // If an error occurred during reading of deactivated cards or the card couldn't be
                        //  read, move the card to its original position before re-trying.
                        readStartPosition = Co460.TransportPosition.Internal;

                        if (sourcePos == Co460.TransportPosition.External)  // "Two fins" device type (CO460 with magnetic).
                        {   readStartPosition = Co460.TransportPosition.External;   }

                        communicationExcept = devExcept;
                    }   // if
                    else
                    {   throw;  }
                }   // catch

                if (communicationExcept == null)
                {   break;  }
            }   // for

            // When every attempt fails, the error of the last attempt is thrown, not the first.
            if (communicationExcept != null)
            {   throw communicationExcept;   }

            return drResult;
        }   // ReadDataCarrierStandard()

        /// <summary>Performs the real standard card/carrier reading.</summary>
        private DataCarrierReadResult ReadDataCarrierStandardImpl(Co460.TransportPosition sourcePos,
            Co460.TransportOptions co460FeedOptions, Co460.SensorFlags co460SensorFlags,
            Bll4.Technology bll4Technology, Bll4.ReadFlags bll4ReadOptions,
            Bll4.SecureFlags bll4SecureFlags, out Co460.TransportPosition ticketPos)
        {
            DataCarrierReadResult readResult = new DataCarrierReadResult();
            PhysicalCardDataCollection cardDatas;
            ticketPos = sourcePos;

            lock (BaseDevice.Synchronizer)
            {
                cardDatas = new PhysicalCardDataCollection();

                // A secure read first reads the online id and only then the ordinary card data.
                // Without secure flags only the ordinary read is done.
                if (bll4SecureFlags != Bll4.SecureFlags.None)
                {
                    if (sourcePos == Co460.TransportPosition.CardTower1 || sourcePos == Co460.TransportPosition.CardTower2 ||
                        sourcePos == Co460.TransportPosition.CardTower3 || sourcePos == Co460.TransportPosition.Leporello1 ||
                        sourcePos == Co460.TransportPosition.Leporello2 || sourcePos == Co460.TransportPosition.Slot)
                    {
                        // Roll sources need one card cut off before the transport, as in the plain
                        // read.
                        if (sourcePos == Co460.TransportPosition.Leporello1 || sourcePos == Co460.TransportPosition.Leporello2)
                        {   co460FeedOptions |= Co460.TransportOptions.CutOneCard;  }

                        // In the secure path, feed sources go straight to the chip contacting
                        // position. The slot is included here, unlike in the plain read.
                        ticketPos = Co460.TransportPosition.ChipCardContactingPosition;
                        _theDevice.Transport(sourcePos, ticketPos, co460FeedOptions);
                    }   // if

                    // Hint: For Henshin always the internal read-write unit will be used for Bll4 reading/writing,
                    //  since read-positions are always internal. The external antenna will only be used for
                    //  fallback-reads after a magnetic read.
                    Bll4.ReadUnit readUnit = Bll4.ReadUnit.InternalAntenna;
                    // The external antenna is used only when the card is still at External; every
                    // fed card is read internally.
                    if (ticketPos == Co460.TransportPosition.External)
                    {   readUnit = Bll4.ReadUnit.ExternalAntenna;   }

                    Bll4.OnlineIdReadFlags bll4OnlineReadFlags = Bll4.OnlineIdReadFlags.None;
                    if (bll4SecureFlags.HasFlag(Bll4.SecureFlags.Convenient))
                    {   bll4OnlineReadFlags |= Bll4.OnlineIdReadFlags.Convenient;   }

                    if (bll4SecureFlags.HasFlag(Bll4.SecureFlags.Secure))
                    {   bll4OnlineReadFlags |= Bll4.OnlineIdReadFlags.Secure;   }

                    ticketPos = Co460.ExecuteBll4ActionWithTransport(_theDevice, ticketPos,
                        () =>
                        {
                            Bll4.OnlineId onlineId =
                                _bll4DataCarrierAccess.ReadOnlineId(readUnit, bll4OnlineReadFlags);
                            // The online id is stored with the original source position, not with
                            // the position after transport.
                            cardDatas.Add(Co460BllOnlineId.Create(sourcePos, co460SensorFlags, onlineId));
                        });

                    // The plain read continues from wherever the online id read left the card, and
                    // it adds to the collection that already holds the online id.
                    cardDatas = ReadCardData(ticketPos, co460SensorFlags, bll4ReadOptions, cardDatas, out ticketPos);

                    ticketPos = Co460.ExecuteBll4ActionWithTransport(_theDevice, ticketPos,
                        () =>
                        {
                            cardDatas = ReadCardData(bll4Technology, co460SensorFlags, cardDatas);
                        });
                }   // if
                else
                {
                    cardDatas = ReadCardData(sourcePos, co460FeedOptions, co460SensorFlags, bll4ReadOptions, out ticketPos);

                    ticketPos = Co460.ExecuteBll4ActionWithTransport(_theDevice, ticketPos,
                        () =>
                        {
                            cardDatas = ReadCardData(bll4Technology, co460SensorFlags, cardDatas);
                        });
                }   // else

                // An empty result becomes DataCarrierReadError. The retry loop treats that error
                // as retryable and starts another attempt.
                if (cardDatas == null || cardDatas.Count == 0)
                {
                    throw new DeviceException(DeviceErrorCode.DataCarrierReadError,
                        "the received data do not contain any complete barcode/magnetic/rfid layer");
                }   // if

                // The chip id is left out of the identification only when the read flags ask for
                // the serial number alone.
                bool ignoreChipId = ((bll4ReadOptions & Bll4.ReadFlags.SerialNumberOnly) != 0);
                // The carrier is built with the source position given to this attempt, not with
                // the position the card ended at.
                readResult = CreateDataCarrierReadResult(sourcePos, cardDatas, ignoreChipId);
            }   // lock

            return readResult;
        }   // ReadDataCarrierStandardImpl()

        /// <summary>Performs the serial-number-only card/carrier reading.</summary>
        private DataCarrierReadResult ReadDataCarrierSerialNumberOnly(Co460.TransportPosition sourcePos,
            Co460.TransportOptions co460FeedOptions, Co460.SensorFlags co460SensorFlags,
            Bll4.ReadFlags bll4ReadFlags, Bll4.SecureFlags bll4SecureFlags, int retryCountMax,
            out Co460.TransportPosition co460ResultingPos)
        {
            DataCarrierReadResult drResult = new DataCarrierReadResult();
            co460ResultingPos = Co460.TransportPosition.Unknown;

            // Will usually be null but may contain a communication exception (Bll4DeviceException or
            //  DeviceException).
            Exception communicationExcept = null;
            Co460.TransportPosition readStartPosition = sourcePos;

            // Same retry rules as ReadDataCarrierStandard: RetriesOnError is the total attempt
            // count, and only read and login errors start a new attempt from Internal or External.
            for (int i = 0; i < retryCountMax; i++)
            {
                try
                {
                    // Reset before each attempt so that a later success ends the loop.
                    communicationExcept = null;
                    drResult = ReadDataCarrierSerialNumberOnlyImpl(readStartPosition, co460FeedOptions,
                        co460SensorFlags, bll4ReadFlags, bll4SecureFlags);
                }   // try
                catch (Bll4DeviceException bll4Except)
                {
                    if ((bll4Except.Bll4ErrorCode == Bll4ErrorCode.ReadError) ||
                        ((bll4Except.Bll4ErrorCode == Bll4ErrorCode.LoginError)))
                    {
                        // If an error occurred during reading of deactivated cards or the card couldn't be
                        //  read, move the card to its original position before re-trying.
                        readStartPosition = Co460.TransportPosition.Internal;

                        if (sourcePos == Co460.TransportPosition.External)  // "Two fins" device type (CO460 with magnetic).
                        {   readStartPosition = Co460.TransportPosition.External;   }

                        communicationExcept = bll4Except;
                    }   // if
                    else
                    {   throw;  }
                }   // catch
                catch (DeviceException devExcept)
                {
                    if ((devExcept.Error == DeviceErrorCode.DataCarrierReadError) ||
                        (devExcept.Error == DeviceErrorCode.TicketWithoutCoding))
                    {
                        // If an error occurred during reading of deactivated cards or the card couldn't be
                        //  read, move the card to its original position before re-trying.
                        readStartPosition = Co460.TransportPosition.Internal;

                        if (sourcePos == Co460.TransportPosition.External)  // "Two fins" device type (CO460 with magnetic).
                        {   readStartPosition = Co460.TransportPosition.External;   }

                        communicationExcept = devExcept;
                    }   // if
                    else
                    {   throw;  }
                }   // catch

                if (communicationExcept == null)
                {   break;  }
            }   // for

            // After the last failed attempt, its error is thrown.
            if (communicationExcept != null)
            {   throw communicationExcept;   }

            return drResult;
        }   // ReadDataCarrierSerialNumberOnly()

        /// <summary>Performs the real serial-number-only card/carrier reading.</summary>
        private DataCarrierReadResult ReadDataCarrierSerialNumberOnlyImpl(Co460.TransportPosition sourcePos,
            Co460.TransportOptions co460FeedOptions, Co460.SensorFlags co460SensorFlags,
            Bll4.ReadFlags bll4ReadOptions, Bll4.SecureFlags bll4SecureFlags)
        {
            DataCarrierReadResult readResult = new DataCarrierReadResult();
            PhysicalCardDataCollection cardDatas;

            lock (BaseDevice.Synchronizer)
            {
                cardDatas = new PhysicalCardDataCollection();

                if (bll4SecureFlags != Bll4.SecureFlags.None)
                {
                    if (sourcePos == Co460.TransportPosition.CardTower1 || sourcePos == Co460.TransportPosition.CardTower2 ||
                        sourcePos == Co460.TransportPosition.CardTower3 || sourcePos == Co460.TransportPosition.Leporello1 ||
                        sourcePos == Co460.TransportPosition.Leporello2 || sourcePos == Co460.TransportPosition.Slot)
                    {
                        if (sourcePos == Co460.TransportPosition.Leporello1 || sourcePos == Co460.TransportPosition.Leporello2)
                        {   co460FeedOptions |= Co460.TransportOptions.CutOneCard;  }

                        // Unlike the standard secure read, this path moves feed sources to
                        // Internal rather than to the contacting position. The id record and the
                        // result then carry Internal.
                        _theDevice.Transport(sourcePos, Co460.TransportPosition.Internal, co460FeedOptions);
                        sourcePos = Co460.TransportPosition.Internal;
                    }   // if

                    // Hint: For Henshin always the internal read-write unit will be used for Bll4 reading/writing,
                    //  since read-positions are always internal. The external antenna will only be used for
                    //  fallback-reads after a magnetic read.
                    Bll4.ReadUnit readUnit = Bll4.ReadUnit.InternalAntenna;
                    if (sourcePos == Co460.TransportPosition.External)
                    {   readUnit = Bll4.ReadUnit.ExternalAntenna;   }

                    Bll4.OnlineIdReadFlags bll4OnlineReadFlags = Bll4.OnlineIdReadFlags.None;
                    if (bll4SecureFlags.HasFlag(Bll4.SecureFlags.Convenient))
                    {   bll4OnlineReadFlags |= Bll4.OnlineIdReadFlags.Convenient;   }

                    if (bll4SecureFlags.HasFlag(Bll4.SecureFlags.Secure))
                    {   bll4OnlineReadFlags |= Bll4.OnlineIdReadFlags.Secure;   }

                    // Read with retry but without a transport wrapper, so the card stays where the
                    // feed left it.
                    Co460.ExecuteBll4ActionWithRetry(_theDevice, readUnit,
                        () =>
                        {
                            Bll4.OnlineId onlineId =
                                _bll4DataCarrierAccess.ReadOnlineId(readUnit, bll4OnlineReadFlags);
                            cardDatas.Add(Co460BllOnlineId.Create(sourcePos, co460SensorFlags, onlineId));
                        });
                }   // if
                else
                {
                    // Hint: Filtering out the serial numbers ...
                    bll4ReadOptions &= ~Bll4.ReadFlags.SerialNumber;

                    // Hint: The resulting ticket position returned by the method ReadCardData() isn't needed
                    //  here and will be dropped ...
                    Co460.TransportPosition ticketPos;
                    cardDatas = ReadCardData(sourcePos, co460FeedOptions, co460SensorFlags,
                        bll4ReadOptions, out ticketPos);
                }   // else

                if (cardDatas == null || cardDatas.Count == 0)
                {
                    throw new DeviceException(DeviceErrorCode.DataCarrierReadError,
                        "the received data do not contain any complete barcode/magnetic/rfid layer");
                }   // if

                // The result is built inside the lock, and the chip id is always left out in this
                // mode.
                return CreateDataCarrierReadResult(sourcePos, cardDatas, ignoreChipId: true);
            }   // lock
        }   // ReadDataCarrierSerialNumberOnlyImpl()

        /// <summary>Creates the data carrier from the received layer-infos.</summary>
        private static DataCarrierReadResult CreateDataCarrierReadResult(Co460.TransportPosition ticketPos,
            PhysicalCardDataCollection cardDatas, bool ignoreChipId)
        {
            if (cardDatas == null)
                throw new ArgumentNullException("cardDatas");
            // An empty collection is rejected here, because the carrier needs at least one entry
            // to take its identification and read position from.
            if (cardDatas.Count == 0)
                throw new ArgumentException("Card data collection must contain at least one entry.", "cardDatas");

            DataCarrierReadResult readResult = new DataCarrierReadResult();
            DataCarrier carrier = CreateDataCarrier(ticketPos, cardDatas, ignoreChipId);

            readResult.AssignDataCarrier(carrier);
            return readResult;
        }   // CreateDataCarrierReadResult()

        /// <summary>Creates the data carrier from the received layer-infos.</summary>
        private static DataCarrier CreateDataCarrier(Co460.TransportPosition sourcePos,
            PhysicalCardDataCollection cardDatas, bool ignoreChipId)
        {
            DataCarrier carrier = new DataCarrier(
                CreateDataCarrierIdentification(cardDatas, ignoreChipId),
                CreateDataCarrierReadPosition(cardDatas),
                CreateCardFlags(cardDatas),
                CreateChipInfo(cardDatas),
                CreateSecurityInfo(cardDatas));

            // Directory entries carry no layer content and are skipped. Layer order in the carrier
            // follows the order of the collection.
            foreach (PhysicalCardData physData in cardDatas)
            {
                if (physData is Bll4.Directory)           { /* nothing to do */ }
                else if (physData is Bll4.Layer)
                {
                    Bll4.Layer layer = physData as Bll4.Layer;

                    // Mifare layers get only fixed data. Other RF layers also get variable data.
                    if (ChipInfo.IsIso14443AMifare(layer.ChipId))
                    {
                        carrier.AddNewMifareLayer(
                            LayerAction.Read,
                            layer.LayerNumber,
                            layer.ApplicationNumber,
                            layer.CompanyNumber,
                            layer.LevelData.FixedData,
                            layer.LevelData.FixedDataBitLength);
                    }   // if
                    else
                    {
                        carrier.AddNewRFLayer(
                            LayerAction.Read,
                            layer.LayerNumber,
                            layer.ApplicationNumber,
                            layer.CompanyNumber,
                            layer.LevelData.FixedData,
                            layer.LevelData.FixedDataBitLength,
                            layer.LevelData.VariableData,
                            layer.LevelData.VariableDataBitLength);
                    }   // else
                }   // else if
                else if (physData is Bll4.FreeSpaceDirectory)   { /* nothing to do */ }
                else if (physData is Bll4.FreeSpaceLayer)
                {
                    Bll4.FreeSpaceLayer fsLayer = physData as Bll4.FreeSpaceLayer;

                    carrier.AddNewFreeSpaceLayer(
                        LayerAction.Read,
                        fsLayer.LayerNumber,
                        fsLayer.ErrorCode,
                        fsLayer.LayerFlags,
                        fsLayer.DirectoryFlags,
                        fsLayer.ExpirationDate,
                        fsLayer.LevelHeaderData,
                        fsLayer.LevelData);
                }   // else if
                else if (physData is Co460MagneticTrack)
                {
                    Co460MagneticTrack track = physData as Co460MagneticTrack;

                    carrier.AddNewMagnetLayer(LayerAction.Read, GetMagnetRecordingType(track.RecordingType),
                        track.TrackNumber, track.BitDensity, track.TrackData);
                }   // else if
                else if (physData is Co460BarcodeBlock)
                {
                    Co460BarcodeBlock barcode = physData as Co460BarcodeBlock;

                    // In case garbage is returned from Outdoor TI-121 scanner (or at least
                    //  perhaps from any device) bypass creating the barcode information. Potentially no data should
                    //  be included within the data carrier object, but since this is the historic approach,
                    //  "#CodeCopProofOfConcept" will use this code which ignores barcode at all.
                    if (barcode.BlockData.Length != 0)
                    {
                        // Bytes outside the ASCII range are turned into '?' characters rather than
                        // causing an error.
                        string barcodeString = Encoding.ASCII.GetString(barcode.BlockData);

                        carrier.AddNewBarcodeLayer(
                            LayerAction.Read,
                            DetermineBarcodeSymbology(barcode.RecordingType),
                            barcode.PositionX,
                            barcode.PositionY,
                            barcode.Height,
                            GetBarcodeDirection(barcode.Direction),
                            GetTicketReadSide(barcode.ReadSide),
                            barcodeString);
                    }   // if
                }   // else if
            }

            return carrier;
        }   // CreateDataCarrier()

        /// <summary>Get the corresponding read position of the provided card data list.</summary>
        /// <param name="cardDatas">The card datas to be considered.</param>
        /// <returns>The read position - see DataCarrierReadWritePosition</returns>
        private static DataCarrierReadWritePosition CreateDataCarrierReadPosition(PhysicalCardDataCollection cardDatas)
        {
            // Stays NoRead when no known entry type is found, or when a Bll entry has neither
            // antenna bit set.
            DataCarrierReadWritePosition result = DataCarrierReadWritePosition.None;

            // The order of checks sets the priority: online id, then directory, then layer, then
            // magnetic track, then barcode. The first type present decides the position, even if
            // other types are also in the list.
            if (Co460PhysicalCardDataHelper.CardDataListContainsBllOnlineId(cardDatas))
            {
                Co460BllOnlineId cardData = Co460PhysicalCardDataHelper.CardDataListExtractFirstBllOnlineId(cardDatas);

                // When both antenna bits are set, Internal wins because it is tested first.
                if ((cardData.ReadUnit & Bll4.ReadUnit.InternalAntenna) != 0)
                {   result = DataCarrierReadWritePosition.InternalAntenna; }
                else if ((cardData.ReadUnit & Bll4.ReadUnit.ExternalAntenna) != 0)
                {   result = DataCarrierReadWritePosition.InternalAntenna;  }
            }   // if
            else if (Co460PhysicalCardDataHelper.CardDataListContainsBllDirectory(cardDatas))
            {
                Bll4.Directory cardData = Co460PhysicalCardDataHelper.CardDataListExtractBllDirectory(cardDatas);

                if ((cardData.ReadUnit & Bll4.ReadUnit.InternalAntenna) != 0)
                {   result = DataCarrierReadWritePosition.InternalAntenna; }
                else if ((cardData.ReadUnit & Bll4.ReadUnit.ExternalAntenna) != 0)
                {   result = DataCarrierReadWritePosition.InternalAntenna;  }
            }   // else if
            else if (Co460PhysicalCardDataHelper.CardDataListContainsBllLayer(cardDatas))
            {
                Bll4.Layer cardData = Co460PhysicalCardDataHelper.CardDataListExtractFirstBllLayer(cardDatas);

                if ((cardData.ReadUnit & Bll4.ReadUnit.InternalAntenna) != 0)
                {   result = DataCarrierReadWritePosition.InternalAntenna; }
                else if ((cardData.ReadUnit & Bll4.ReadUnit.ExternalAntenna) != 0)
                {   result = DataCarrierReadWritePosition.InternalAntenna;  }
            }   // else if
            else if (Co460PhysicalCardDataHelper.CardDataListContainsMagnetTrack(cardDatas))
            {
                result = DataCarrierReadWritePosition.MagnetReader;   }
            else if (Co460PhysicalCardDataHelper.CardDataListContainsBarcodeBlock(cardDatas))
            {   result = DataCarrierReadWritePosition.BarcodeScanner;    }

            return result;
        }   // CreateDataCarrierReadPosition()

        #endregion
    }   // Co460DeviceSO
}   // TorvoZo.Oss.Devices
