/*
 * Turns the card data read by the device into DataCarrier objects, and implements the device's
 * asynchronous read, ticket transport, feed, eject, position query and printing members. The
 * static Create helpers check the same card-data collection in the same order: online id, then
 * directory, then first layer, then magnetic track, then barcode. As a result, identification,
 * read position and chip flags all come from the same kind of element. Feed, Transport and
 * printing share the production context: transports update its current position, and printing
 * builds a context whose buffer is written to the card unless the production is covered. The
 * available-positions list is cached under a lock until it is cleared.
 */
#region Using

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.Text;
using System.Threading;

using Co460 = TorvoZo.OssInterop.Co460.Co460Com;
using Trace = TorvoZo.Common.Trace.Trace;

using TorvoZo.Communications;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common.Errors;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Interface.Bll4;
using TorvoZo.Oss.Interface.Bll4.Bll410;
using TorvoZo.Oss.Interface.Bll4.Bll414;
using TorvoZo.Oss.Interface.Communications;

#endregion

namespace TorvoZo.Oss.Devices
{
   public partial class Co460DeviceSO : DeviceSO, ICo460Extension, IDataCarrierReaderAsync, ITicketPrinter, ITicketEraser,
      ITicketPositioner, ITicketProducer, ITicketPrinterDevice, IDataCarrierReader, IDataCarrierWriter, ITicketPrinter2,
      ITicketProducer2, ITicketTransporter, ITicketDetector, ICleanable, IUpdatable, IDrawer, IRFIDReader, IBll4Configurator
   {
      #region Create Datacarrier Helper

      /// <summary>
      /// Builds the carrier header first, from the helpers below, and then adds one layer per
      /// element in collection order. Arguments are evaluated left to right, so an empty or
      /// unsupported collection makes CreateDataCarrierIdentification throw
      /// InvalidOperationException before any layer is added. Elements that match none of the four
      /// tested types add nothing.
      /// </summary>
      private static DataCarrier CreateDataCarrier(PhysicalCardDataCollection cardDatas, bool ignoreChipId)
      {
         DataCarrier dataCarrier = new DataCarrier(CreateDataCarrierIdentification(cardDatas, ignoreChipId),
                                                   CreateDataCarrierReadPosition(cardDatas),
                                                   CreateCardFlags(cardDatas),
                                                   CreateSecurityInfo(cardDatas));
         foreach (PhysicalCardData cardData in cardDatas)
         {
            // The four type tests are independent if statements, not an else-if chain. Each
            // element is therefore checked against every layer kind.
            Bll4.Layer bllLayer = cardData as Bll4.Layer;
            if (bllLayer != null)
            {
               // Mifare chips get a layer built from the fixed bits only. Every other chip also
               // passes the variable bits.
               if (ChipInfo.IsIso14443AMifare(bllLayer.ChipId))
               {
                  dataCarrier.AddNewMifareLayer(LayerAction.Copy,
                     bllLayer.LayerNumber,
                     bllLayer.ApplicationNumber,
                     bllLayer.CompanyNumber,
                     bllLayer.LevelData.FixedBits);
               }
               else
               {
                  dataCarrier.AddNewRFLayer(LayerAction.Copy,
                     bllLayer.LayerNumber,
                     bllLayer.ApplicationNumber,
                     bllLayer.CompanyNumber,
                     bllLayer.LevelData.FixedBits,
                     bllLayer.LevelData.VariableBits);
               }
            }
            Bll4.FreeSpaceLayer bllFreeSpaceLayer = cardData as Bll4.FreeSpaceLayer;
            if (bllFreeSpaceLayer != null)
            {
               dataCarrier.AddNewFreeSpaceLayer(
                  LayerAction.Copy,
                  bllFreeSpaceLayer.LayerNumber,
                  bllFreeSpaceLayer.ErrorCode,
                  bllFreeSpaceLayer.LayerFlags,
                  bllFreeSpaceLayer.DirectoryFlags,
                  bllFreeSpaceLayer.ExpirationDate,
                  bllFreeSpaceLayer.LevelHeaderData,
                  bllFreeSpaceLayer.LevelData);
            }

            // Magnetic tracks become magnet layers. Their device recording type is converted by
            // GetMagnetRecordingType.
            Co460MagneticTrack cardMagnetTrack = cardData as Co460MagneticTrack;
            if (cardMagnetTrack != null)
            {
               dataCarrier.AddNewMagnetLayer(LayerAction.Copy,
                  GetMagnetRecordingType(cardMagnetTrack.RecordingType),
                  cardMagnetTrack.TrackNumber,
                  cardMagnetTrack.BitDensity,
                  cardMagnetTrack.TrackData);
            }
            Co460BarcodeBlock cardBarcodeBlock = cardData as Co460BarcodeBlock;
            // Barcode blocks with no data are skipped, so no empty barcode layer is created.
            if (cardBarcodeBlock != null && cardBarcodeBlock.BlockData.Length > 0)
            {
               // Decoded as ASCII. With the standard .NET ASCII encoding, any byte above 0x7F
               // comes out as '?'.
               String barcodeString = System.Text.Encoding.ASCII.GetString(cardBarcodeBlock.BlockData);
               // The layer symbology is always Code2Of5 here, whatever the block's recording type.
               // Identification, by contrast, maps the recording type through
               // DetermineBarcodeSymbology.
               dataCarrier.AddNewBarcodeLayer(LayerAction.Copy,
                  BarcodeSymbology.Code2Of5,
                  cardBarcodeBlock.PositionX,
                  cardBarcodeBlock.PositionY,
                  cardBarcodeBlock.Height,
                  GetBarcodeDirection(cardBarcodeBlock.Direction),
                  GetTicketReadSide(cardBarcodeBlock.ReadSide),
                  barcodeString);
            }
         }
         return dataCarrier;
      }

      /// <summary>
      /// Picks the read position from the highest-priority element present. When the chosen online
      /// id, directory or layer has both antenna bits set, InternalPosition wins. For example, a
      /// ReadUnit of InternalAntenna | ExternalAntenna yields InternalPosition.
      /// </summary>
      private static DataCarrierReadWritePosition CreateDataCarrierReadPosition(PhysicalCardDataCollection cardDatas)
      {
         // Zero value of the enum. It is returned unchanged when the chosen BLL element has
         // neither antenna bit set.
         DataCarrierReadWritePosition readPosition = (DataCarrierReadWritePosition)0;
         if (Co460PhysicalCardDataHelper.CardDataListContainsBllOnlineId(cardDatas))
         {
            Co460BllOnlineId onlineId = Co460PhysicalCardDataHelper.CardDataListExtractFirstBllOnlineId(cardDatas);
            if ((onlineId.ReadUnit & Bll4.ReadUnit.InternalAntenna) != 0)
            {
               readPosition = DataCarrierReadWritePosition.InternalPosition;
            }
            else if ((onlineId.ReadUnit & Bll4.ReadUnit.ExternalAntenna) != 0)
            {
               readPosition = DataCarrierReadWritePosition.ExternalPosition;
            }
         }
         else if (Co460PhysicalCardDataHelper.CardDataListContainsBllDirectory(cardDatas))
         {
            Bll4.Directory directory = Co460PhysicalCardDataHelper.CardDataListExtractBllDirectory(cardDatas);
            if ((directory.ReadUnit & Bll4.ReadUnit.InternalAntenna) != 0)
            {
               readPosition = DataCarrierReadWritePosition.InternalPosition;
            }
            else
            {
               if ((directory.ReadUnit & Bll4.ReadUnit.ExternalAntenna) != 0)
               {
                  readPosition = DataCarrierReadWritePosition.ExternalPosition;
               }
            }
         }
         else if (Co460PhysicalCardDataHelper.CardDataListContainsBllLayer(cardDatas))
         {
            // Layers carry their antenna in the Antenna property rather than ReadUnit, but the
            // same two bits are tested.
            Bll4.Layer layer = Co460PhysicalCardDataHelper.CardDataListExtractFirstBllLayer(cardDatas);
            if ((layer.Antenna & Bll4.ReadUnit.InternalAntenna) != 0)
            {
               readPosition = DataCarrierReadWritePosition.InternalPosition;
            }
            else
            {
               if ((layer.Antenna & Bll4.ReadUnit.ExternalAntenna) != 0)
               {
                  readPosition = DataCarrierReadWritePosition.ExternalPosition;
               }
            }
         }
         else if (Co460PhysicalCardDataHelper.CardDataListContainsMagnetTrack(cardDatas))
         {
            readPosition = DataCarrierReadWritePosition.MagneticTrackPosition;
         }
         else if (Co460PhysicalCardDataHelper.CardDataListContainsBarcodeBlock(cardDatas))
         {
            readPosition = DataCarrierReadWritePosition.BarcodePosition;
         }
         else
         {
            // Reached when no supported element is present, including for an empty collection.
            throw new InvalidOperationException("card data not supported");
         }
         return readPosition;
      }

      /// <summary>
      /// Builds the ticket identification from the same priority order as the read position.
      /// ignoreChipId is passed through unchanged to the BLL identification factory. Empty magnetic
      /// or barcode data produce the dedicated empty identifications instead of an error.
      /// </summary>
      private static Identification CreateDataCarrierIdentification(PhysicalCardDataCollection cardDatas, bool ignoreChipId)
      {
         Identification ticketId = null;

         if (Co460PhysicalCardDataHelper.CardDataListContainsBllOnlineId(cardDatas))
         {
            Co460BllOnlineId onlineId = Co460PhysicalCardDataHelper.CardDataListExtractFirstBllOnlineId(cardDatas);
            ticketId = IdentificationHelper.CreateTicketIdentification(onlineId.ChipId, onlineId.SerialNumber, ignoreChipId);
         }
         else if (Co460PhysicalCardDataHelper.CardDataListContainsBllDirectory(cardDatas))
         {
            Bll4.Directory directory = Co460PhysicalCardDataHelper.CardDataListExtractBllDirectory(cardDatas);
            ticketId = IdentificationHelper.CreateTicketIdentification(directory.ChipId, directory.SerialNumber, ignoreChipId);
         }
         else if (Co460PhysicalCardDataHelper.CardDataListContainsBllLayer(cardDatas))
         {
            Bll4.Layer layer = Co460PhysicalCardDataHelper.CardDataListExtractFirstBllLayer(cardDatas);
            ticketId = IdentificationHelper.CreateTicketIdentification(layer.ChipId, layer.SerialNumber, ignoreChipId);
         }
         else if (Co460PhysicalCardDataHelper.CardDataListContainsMagnetTrack(cardDatas))
         {
            Co460MagneticTrack magnetTrack = Co460PhysicalCardDataHelper.CardDataListExtractFirstMagnetTrack(cardDatas);
            // A track with zero bytes gets the empty-magnet identification and skips
            // recording-format mapping entirely.
            if (magnetTrack.TrackData.Length == 0)
            {
               ticketId = IdentificationHelper.CreateEmptyMagnetTicketIdentification();
            }
            else
            {
               // Unlisted recording types map to MagnetRecordingType.Unknown; they do not throw.
               MagnetRecordingType recordingFormat = DetermineMagneticRecordingFormat(magnetTrack.RecordingType);
               String magneticData = DeviceHelper.CreateMagneticIdentification(magnetTrack.TrackData);
               ticketId = IdentificationHelper.CreateMagnetTicketIdentification(magneticData, recordingFormat);
            }
         }
         else if (Co460PhysicalCardDataHelper.CardDataListContainsBarcodeBlock(cardDatas))
         {
            // Uses the collection's main barcode, not simply the first barcode block.
            Co460BarcodeBlock barcodeBlock = Co460PhysicalCardDataHelper.CardDataListExtractMainBarcode(cardDatas);
            if (barcodeBlock.BlockData.Length == 0)
            {
               ticketId = IdentificationHelper.CreateEmptyBarcodeTicketIdentification();
            }
            else
            {
               // Recording types without a listed symbology give BarcodeSymbology.None, and the
               // identification is still created.
               BarcodeSymbology barcodeSymbology = DetermineBarcodeSymbology(barcodeBlock.RecordingType);
               String barcodeString = System.Text.Encoding.ASCII.GetString(barcodeBlock.BlockData);
               ticketId = IdentificationHelper.CreateBarcodeTicketIdentification(barcodeString, barcodeSymbology);
            }
         }
         else
         {
            throw new InvalidOperationException("card data not supported");
         }
         return ticketId;
      }

      /// <summary>
      /// Maps the device's barcode recording type to the generic symbology. Both interleaved 2-of-5
      /// variants become Code2Of5, and anything else becomes None.
      /// </summary>
      private static BarcodeSymbology DetermineBarcodeSymbology(Co460.RecordingType recordingType)
      {
         BarcodeSymbology symbology = BarcodeSymbology.None;
         switch(recordingType)
         {
            case Co460.RecordingType.BarcodeI2of5L:
            case Co460.RecordingType.BarcodeI2of5:
               symbology = BarcodeSymbology.Code2Of5;
               break;
               
            case Co460.RecordingType.BarcodeEAN:
               symbology = BarcodeSymbology.Ean;
               break;
               
            case Co460.RecordingType.BarcodeCODE39:
               symbology = BarcodeSymbology.Code39;
               break;

            case Co460.RecordingType.BarcodeCODE128:
               symbology = BarcodeSymbology.Code128;
               break;
               
            default:
               symbology = BarcodeSymbology.None;
               break;
         }
         return symbology;
      }

      /// <summary>
      /// Maps the device's magnetic recording type to the generic format. Any type not listed,
      /// including barcode types, becomes Unknown.
      /// </summary>
      private static MagnetRecordingType DetermineMagneticRecordingFormat(Co460.RecordingType recordingType)
      {
         MagnetRecordingType recordingFormat = MagnetRecordingType.Unknown;
         switch (recordingType)
         {
            case Co460.RecordingType.MagneticIso:
               recordingFormat = MagnetRecordingType.Iso;
               break;
            case Co460.RecordingType.MagneticSchlumberger:
               recordingFormat = MagnetRecordingType.Slg;
               break;
            case Co460.RecordingType.MagneticSD440:
               recordingFormat = MagnetRecordingType.Sd440;
               break;
            case Co460.RecordingType.MagneticSD450:
               recordingFormat = MagnetRecordingType.Sd450;
               break;
            default:
               recordingFormat = MagnetRecordingType.Unknown;
               break;
         }
         return recordingFormat;
      }

      /// <summary>
      /// Reads the chip flags version and bytes from the online id, directory or first layer, in
      /// that priority. Collections holding only magnetic or barcode data yield null, which is then
      /// passed into the DataCarrier constructor.
      /// </summary>
      private static CardFlags CreateCardFlags(PhysicalCardDataCollection cardDatas)
      {
         CardFlags cardFlags = null;

         if (Co460PhysicalCardDataHelper.CardDataListContainsBllOnlineId(cardDatas))
         {
            Co460BllOnlineId onlineId = Co460PhysicalCardDataHelper.CardDataListExtractFirstBllOnlineId(cardDatas);
            cardFlags = DataCarrierHelper.CreateCardFlags(onlineId.ChipFlagsVersion, onlineId.ChipFlagsBytes);
         }
         else if (Co460PhysicalCardDataHelper.CardDataListContainsBllDirectory(cardDatas))
         {
            Bll4.Directory directory = Co460PhysicalCardDataHelper.CardDataListExtractBllDirectory(cardDatas);
            cardFlags = DataCarrierHelper.CreateCardFlags(directory.ChipFlagsVersion, directory.ChipFlagsBytes);
         }
         else if (Co460PhysicalCardDataHelper.CardDataListContainsBllLayer(cardDatas))
         {
            Bll4.Layer layer = Co460PhysicalCardDataHelper.CardDataListExtractFirstBllLayer(cardDatas);
            cardFlags = DataCarrierHelper.CreateCardFlags(layer.ChipFlagsVersion, layer.ChipFlagsBytes);
         }
         return cardFlags;
      }

      /// <summary>
      /// Returns security info only when a directory is present and carries a non-null
      /// SecurityInfo. In every other case the result is null. This helper uses
      /// PhysicalCardDataUtils instead of the Co460 helper used elsewhere.
      /// </summary>
      private static SecurityInfo CreateSecurityInfo(PhysicalCardDataCollection cardDatas)
      {
         SecurityInfo securityInfo = null;

         if (PhysicalCardDataUtils.CardDataListContainsBllDirectory(cardDatas))
         {
            Bll4.Directory directory = PhysicalCardDataUtils.CardDataListExtractBll4Directory(cardDatas);
            if (directory.SecurityInfo != null)
            {
               // Copies only the Secure flag and the layer count into a new SecurityInfo.
               securityInfo = new SecurityInfo(directory.SecurityInfo.Secure, directory.SecurityInfo.LayerCount);
            }
         }
         else if (PhysicalCardDataUtils.CardDataListContainsBllLayer(cardDatas))
         {
            PhysicalCardDataUtils.CardDataListExtractFirstBllLayer(cardDatas);
         }
         return securityInfo;
      }

      #endregion

      #region IDataCarrierReaderAsync interface

      /// <summary>
      /// Returns either an empty array or a single position for the media type. The array is empty
      /// when the device lacks the matching reader or the media type is not listed. For example,
      /// Bll or Rf with a KeycardReader gives InternalPosition, and Raht with a SwatchReader gives
      /// ExternalPosition.
      /// </summary>
      public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TicketMediaType ticketMediaType)
      {
         DataCarrierReadWritePosition[] positions = new DataCarrierReadWritePosition[0];
         switch (ticketMediaType)
         {
            case TicketMediaType.Barcode:
               // Either barcode reader orientation is enough for the barcode position.
               if ((Capabilities.Equipment & DeviceEquipment.CrosswiseBarcodeReader) != 0 ||
                  (Capabilities.Equipment & DeviceEquipment.LengthwiseBarcodeReader) != 0)
               {
                  positions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.BarcodePosition };
               }
               break;
            case TicketMediaType.Magnet:
               if ((Capabilities.Equipment & DeviceEquipment.MagnetReader) != 0)
               {
                  positions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.MagneticTrackPosition };
               }
               break;
            case TicketMediaType.Bll:
            case TicketMediaType.Rf:
               if ((Capabilities.Equipment & DeviceEquipment.KeycardReader) != 0)
               {
                  positions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.InternalPosition };
               }
               break;
            case TicketMediaType.Raht:
               if ((Capabilities.Equipment & DeviceEquipment.SwatchReader) != 0)
               {
                  positions = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.ExternalPosition };
               }
               break;
         }
         return positions;
      }

      /// <summary>
      /// This event is raised whenever the DataReader successfully or unsuccessfully reads a data carrier.
      /// </summary>
      public event EventHandler<DataCarrierReadEventArgs> DataCarrierRead
      {
         // Lock-free subscription. The current delegate is combined with the new handler, and
         // CompareExchange stores the result only if ao still holds the value that was read. If
         // another thread changed it in between, CompareExchange returns that newer value and the
         // loop retries with it, so concurrent subscriptions are never lost.
         add
         {
            EventHandler<DataCarrierReadEventArgs> current = ao;
            EventHandler<DataCarrierReadEventArgs> previous;
            do
            {
               previous = current;
               EventHandler<DataCarrierReadEventArgs> combined =
                  (EventHandler<DataCarrierReadEventArgs>)Delegate.Combine(previous, value);
               current = Interlocked.CompareExchange(ref ao, combined, previous);
            } while (current != previous);
         }
         // Same compare-and-swap loop for unsubscription. Removing a handler that was never added
         // leaves the delegate unchanged, so the loop exits after one pass.
         remove
         {
            EventHandler<DataCarrierReadEventArgs> current = ao;
            EventHandler<DataCarrierReadEventArgs> previous;
            do
            {
               previous = current;
               EventHandler<DataCarrierReadEventArgs> reduced =
                  (EventHandler<DataCarrierReadEventArgs>)Delegate.Remove(previous, value);
               current = Interlocked.CompareExchange(ref ao, reduced, previous);
            } while (current != previous);
         }
      }

      /// <summary>
      /// Raises the DataCarrierRead event.
      /// </summary>
      /// <param name="args">A <see cref="DataCarrierReadEventArgs"/> that contains the event data.</param>
      protected virtual void OnDataCarrierRead(DataCarrierReadEventArgs args)
      {
         // Tracing is skipped when the arguments carry no data carrier. Otherwise the carrier's
         // XML is written at verbose level.
         if (args.DataCarrier != null)
         {
            Trace.Write(
               "Co460DeviceSO.OnDataCarrierRead: " + args.DataCarrier.Xml,
               System.Diagnostics.TraceLevel.Verbose,
               "Co460",
               "CDL");
         }
         EventsHelper.FireAsync(ao, this, args);
      }

      /// <summary>
      /// Begins an asynchronous read-ticket operation.
      /// </summary>
      /// <param name="feedParams">
      /// The parameters describing the ticket feed in more detail
      /// (see <see cref="TicketFeedParams"/>).
      /// </param>
      /// <param name="readParams">
      /// An object containing data reading specific parameters.
      /// </param>
      /// <returns>
      /// An <see cref="IAsyncResult"/> that represents an asynchronous operation, which could still be pending.
      /// </returns>
      public IAsyncResult StartReadTicket(TicketFeedParams feedParams, DataCarrierReadParams readParams)
      {
         // The shared implementation receives OnDataCarrierRead, the method that raises
         // DataCarrierRead.
         return StartReadTicketImpl(feedParams, readParams, OnDataCarrierRead);
      }

      /// <summary>
      /// Attempts to abort a previously started asynchronous read-ticket operation.
      /// </summary>
      public void StopReadTicket()
      {
         StopReadTicketImpl();
      }

      /// <summary>
      /// Gets an object that allows to track the asynchronous data-carrier-read operation.
      /// </summary>
      public IAsyncResult ReadTicketAsyncOperation
      {
         get
         {
            return ReadTicketAsyncOperationImpl;
         }
      }
   
      #endregion

      #region ITicketTransporter interface

      /// <summary>
      /// Clearing the cache makes the next AvailablePositions read query the device's utilisation
      /// again. It uses the same lock as the getter, so a clear cannot interleave with a refill.
      /// </summary>
      private void ClearAvailableTicketPositionsCache()
      {
         lock (_availablePositionsCacheSynchronizer)
         {
            _availablePositionsCache = null;
         }
      }

      /// <summary>
      /// Retrieves the currently available ticket positions.
      /// </summary>
      /// <remarks>
      /// Not all ticket positions available for the device can be used
      /// at every time. Depending on the current slot configuration,
      /// some ticket positions are available and others not. Use this
      /// method to retrieve the ticket destinations and sources that
      /// can be used at the current slot configuration.
      /// </remarks>
      public TicketPosition[] AvailablePositions
      {
         get
         {
            // Under the lock, concurrent first reads compute the list only once. Every caller then
            // receives the same cached array instance until the cache is cleared.
            lock (_availablePositionsCacheSynchronizer)
            {
               if (_availablePositionsCache == null)
               {
                  _availablePositionsCache = DetermineAvailableTicketPositions();
               }
               return _availablePositionsCache;
            }
         }
      }

      /// <summary>
      /// Internal, Manual, Front and FrontTray are always offered, and the rest depends on the
      /// utilisation bits. For example, bits containing only Leporello1 and ParkPosition2 give
      /// Internal, Manual, Front, FrontTray, Leporello1, ParkPosition2 and Retract.
      /// </summary>
      private TicketPosition[] DetermineAvailableTicketPositions()
      {
         Co460.Utilisation utilization = _theDevice.Utilization;

         List<TicketPosition> availablePositions = new List<TicketPosition>();
         availablePositions.Add(TicketPosition.Internal);
         availablePositions.Add(TicketPosition.Manual);
         availablePositions.Add(TicketPosition.Front);
         availablePositions.Add(TicketPosition.FrontTray);
         if ((utilization.Bits & Co460.UtilisationBits.Leporello1) != (Co460.UtilisationBits)0)
         {
            availablePositions.Add(TicketPosition.Leporello1);
         }
         if ((utilization.Bits & Co460.UtilisationBits.Leporello2) != (Co460.UtilisationBits)0)
         {
            availablePositions.Add(TicketPosition.Leporello2);
         }
         if ((utilization.Bits & Co460.UtilisationBits.ParkPosition1) != (Co460.UtilisationBits)0)
         {
            availablePositions.Add(TicketPosition.ParkPosition1);
         }
         if ((utilization.Bits & Co460.UtilisationBits.ParkPosition2) != (Co460.UtilisationBits)0)
         {
            availablePositions.Add(TicketPosition.ParkPosition2);
         }
         // The tower bits are masked with TicketTower3 and compared for equality. A masked value
         // equal to TicketTower1 adds Tray1 alone, one equal to TicketTower3 adds Tray1 to Tray3,
         // and any other value adds no tray.
         if ((utilization.Bits & Co460.UtilisationBits.TicketTower3) == Co460.UtilisationBits.TicketTower1)
         {
            availablePositions.Add(TicketPosition.Tray1);
         }
         if ((utilization.Bits & Co460.UtilisationBits.TicketTower3) == Co460.UtilisationBits.TicketTower3)
         {
            availablePositions.Add(TicketPosition.Tray1);
            availablePositions.Add(TicketPosition.Tray2);
            availablePositions.Add(TicketPosition.Tray3);
         }
         // Retract is offered only when the Leporello1 bit is set.
         if ((utilization.Bits & Co460.UtilisationBits.Leporello1) != (Co460.UtilisationBits)0)
         {
            availablePositions.Add(TicketPosition.Retract);
         }
         return availablePositions.ToArray();
      }

      /// <summary>
      /// Gets the default eject position.
      /// </summary>
      public TicketPosition DefaultEjectPosition
      {
         get
         {
            return MyActiveConfig.EjectPosition;
         }
      }

      /// <summary>
      /// Transports a ticket from source- to target position.
      /// </summary>
      /// <param name="source">The source ticket position.</param>
      /// <param name="destination">The target ticket position.</param>
      public void Transport(TicketPosition source, TicketPosition destination)
      {
         // Leporello sources automatically get CutOneCard. All other sources use no options.
         TransportOptions transportOptions = TransportOptions.None;
         if (source == TicketPosition.Leporello1 || source == TicketPosition.Leporello2)
         {
            transportOptions = TransportOptions.CutOneCard;
         }

         Transport(source, destination, transportOptions);
      }

      /// <summary>
      /// Transports a ticket from source- to target position.
      /// </summary>
      /// <param name="source">The source ticket position.</param>
      /// <param name="target">The target ticket position.</param>
      /// <param name="options">A combination of <see cref="TransportOptions"/> flags.</param>
      public void Transport(TicketPosition source,
                            TicketPosition target,
                            TransportOptions options)
      {
         Trace.Write("Co460DeviceSO.Transport() entered", TraceLevel.Verbose, "Co460", "CDL");
         Co460.TransportPosition sourcePositionToTransport = GetCo460SourcePosition(source);
         Co460.TransportPosition targetPositionToTransport = GetCo460TargetPosition(target);
         // Numeric cast between the two option enums, so their flag values must line up.
         Co460.TransportOptions devTransportOptions = (Co460.TransportOptions)options;

         _theDevice.Transport(sourcePositionToTransport,
                              targetPositionToTransport,
                              devTransportOptions);
         // The context is read once into a local, so the null check and the assignment use the
         // same object. It is updated only after the device transport returns; if the transport
         // throws, CurrentPosition keeps its old value.
         Co460ProductionContext productionContext = ProductionContext;
         if (productionContext != null)
         {
            productionContext.CurrentPosition = targetPositionToTransport;
         }
         Trace.Write("Co460DeviceSO.Transport() finished", TraceLevel.Verbose, "Co460", "CDL");
      }
      #endregion

      #region ITicketProducer interface

      /// <summary>
      /// Feeds a ticket to from a source position into a device.
      /// </summary>
      /// <param name="feedParams">
      /// The parameters describing the ticket feed in more detail
      /// (see <see cref="TicketFeedParams"/>).
      /// </param>
      /// <remarks>
      /// In this situation, no data-carrier information is exchanged
      /// between host and device. Just feed the ticket from a specified
      /// source position into the device where it is kept pending
      /// until further processing.
      /// </remarks>
      public void Feed(TicketFeedParams feedParams)
      {
         // Read before the try block so the finally block can pass the same source.
         TicketPosition source = feedParams.FeedPosition;

         try
         {
            FeedOptions feedOptions = feedParams.FeedOptions;

            // The configured manual feed timeout applies unless the feed parameters supply their
            // own value.
            int manualFeedTimeout = MyActiveConfig.ManualFeedTimeout;
            if (feedParams.FeedTimeout != null)
            {
               manualFeedTimeout = feedParams.FeedTimeout.Value;
            }

            FeedImpl(source, feedOptions, null, manualFeedTimeout);
         }
         finally
         {
            // Runs whether FeedImpl returns or throws.
            RaiseTicketRemovedEventOnEmptyLeporello(source);
         }
      }

      /// <summary>
      /// Feeds a ticket to from a source position into a device.
      /// </summary>
      /// <param name="source">The source position.</param>
      /// <remarks>
      /// Use the manual feed timeout that is specified
      /// in the active configuration.
      /// </remarks>
      public void Feed(TicketPosition source)
      {
         try
         {
            int manualFeedTimeout = MyActiveConfig.ManualFeedTimeout;
            FeedImpl(source, FeedOptions.None, null, manualFeedTimeout);
         }
         finally
         {
            RaiseTicketRemovedEventOnEmptyLeporello(source);
         }
      }

      /// <summary>
      /// Feeds a ticket to from a source position into a device.
      /// </summary>
      /// <param name="source">The source position.</param>
      /// <param name="timeout">The timeout value in seconds.</param>
      public void Feed(TicketPosition source, int timeout)
      {
         try
         {
            FeedImpl(source, FeedOptions.None, null, timeout);
         }
         finally
         {
            RaiseTicketRemovedEventOnEmptyLeporello(source);
         }
      }

      /// <summary>
      /// Records the feed parameters in the production context and then prepares the source. Manual
      /// waits for an inserted ticket, External scans the external antenna, and leporellos add
      /// CutOneCard. It then transports the ticket to Internal and records that position.
      /// manualFeedTimeout serves as the wait time for both Manual and External sources.
      /// </summary>
      private void FeedImpl(TicketPosition source,
                            FeedOptions feedOptions,
                            TicketStripe ticketStripe,
                            int manualFeedTimeout)
      {
         Co460ProductionContext productionContext = ProductionContext;
         if (productionContext != null)
         {
            productionContext.FeedParams = new TicketFeedParams(source, feedOptions);
            // When a ticket stripe is already held in the context, a leporello feed returns here.
            // No device transport happens and CurrentPosition is left as it was.
            if (source == TicketPosition.Leporello1 || source == TicketPosition.Leporello2)
            {
               if (productionContext.TicketStripe != null)
               {
                  return;
               }
            }
         }

         Co460.TransportPosition transportSourcePosition = GetCo460SourcePosition(source);
         Co460.TransportOptions co460TransportOptions = GetCo460TransportOptions(feedOptions);
         if (source == TicketPosition.Manual)
         {
            bool ticketInserted = WaitForTicketInserted(source, manualFeedTimeout);
            // Failing to see a ticket in time becomes DeviceException with NoTicket.
            if (ticketInserted == false)
            {
               throw new DeviceException(DeviceErrorCode.NoTicket);
            }
         }
         else if (source == TicketPosition.External)
         {
            // The scan must report exactly the external antenna. Any other result, including a
            // combined value, counts as no ticket.
            Bll4.ReadUnit readUnit = _bll4DataCarrierAccess.ScanAntennas(Bll4.ReadUnit.ExternalAntenna, manualFeedTimeout);
            if (readUnit != Bll4.ReadUnit.ExternalAntenna)
            {
               throw new DeviceException(DeviceErrorCode.NoTicket);
            }
         }
         else if (source == TicketPosition.Leporello1 || source == TicketPosition.Leporello2)
         {
            co460TransportOptions |= Co460.TransportOptions.CutOneCard;
         }
         _theDevice.Transport(transportSourcePosition,
                             Co460.TransportPosition.Internal,
                             co460TransportOptions);

         if (productionContext != null)
         {
            productionContext.CurrentPosition = Co460.TransportPosition.Internal;
         }
      }

      /// <summary>
      /// First checks the device's current card positions, where Manual and Front both read the
      /// slot. If no card is already present, it waits for a single insertion event. Positions
      /// other than those four always go through the wait path.
      /// </summary>
      private bool WaitForTicketInserted(TicketPosition position, int timeout)
      {
         bool ticketInserted = false;
         Co460.CardPositions cardPositions = _theDevice.GetCardPositions();
         if (position == TicketPosition.Manual && cardPositions.Slot != Co460.CardType.NoCard ||
             position == TicketPosition.Front && cardPositions.Slot != Co460.CardType.NoCard ||
             position == TicketPosition.Leporello1 && cardPositions.Leporello1 != Co460.CardType.NoCard ||
             position == TicketPosition.Leporello2 && cardPositions.Leporello2 != Co460.CardType.NoCard)
         {
            ticketInserted = true;
         }
         else
         {
            try
            {
               // A fresh queue is published under the lock and set back to null in finally. The
               // field is therefore non-null only while this wait is running.
               lock (_cardInsertedQueueSynchronizer)
               {
                  _cardInsertedQueue = new BlockingQueue<TicketInsertedEventArgs>();
               }
               // Waits 100 longer than the given timeout; for example, a timeout of 5000 waits
               // 5100 in the units Dequeue uses. Only the first event is checked, so an insertion
               // at a different position returns false without waiting further.
               TicketInsertedEventArgs args = _cardInsertedQueue.Dequeue(timeout + 100);
               if (args.Position == position)
               {
                  ticketInserted = true;
               }
            }
            catch (TimeoutException)
            {
            } // ignore
            finally
            {
               lock (_cardInsertedQueueSynchronizer)
               {
                  _cardInsertedQueue = null;
               }
            }
         }
         return ticketInserted;
      }

      /// <summary>
      /// Ejects a ticket.
      /// </summary>
      /// <remarks>
      /// Use the eject position from active configuration.
      /// </remarks>
      public void Eject()
      {
         // On success, HandleTicketJamError receives null. On a DeviceException it receives the
         // exception, which is then rethrown with its original stack trace.
         try
         {
            EjectImpl(MyActiveConfig.EjectPosition, TransportOptions.None);
            HandleTicketJamError(null);
         }
         catch (DeviceException ex)
         {
            HandleTicketJamError(ex);
            throw;
         }
      }

      /// <summary>
      /// Ejects a ticket.
      /// </summary>
      /// <param name="ejectParams">Parameters, which influence ticket eject behaviour.</param>
      public void Eject(TicketEjectParams ejectParams)
      {
         // Checked outside the try block, so the ArgumentNullException never reaches
         // HandleTicketJamError.
         if (ejectParams == null)
         {
            throw new ArgumentNullException("ejectParams");
         }
         try
         {
            // The configured eject position is used unless the parameters supply one.
            TicketPosition destination = MyActiveConfig.EjectPosition;
            if (ejectParams.EjectPosition != null)
            {
               destination = ejectParams.EjectPosition.Value;
            }
            EjectImpl(destination, TransportOptions.None);
            HandleTicketJamError(null);
         }
         catch (DeviceException ex)
         {
            HandleTicketJamError(ex);
            throw;
         }
      }

      /// <summary>
      /// Ejects a ticket.
      /// </summary>
      /// <param name="destination">The target ticket position.</param>
      public void Eject(TicketPosition destination)
      {
         try
         {
            EjectImpl(destination, TransportOptions.None);
            HandleTicketJamError(null);
         }
         catch (DeviceException ex)
         {
            HandleTicketJamError(ex);
            throw;
         }
      }

      /// <summary>
      /// Ejecting is a transport from Internal. Both Co460DeviceException and DeviceException are
      /// rewrapped as TicketEjectError, with the original kept as the inner exception.
      /// </summary>
      private void EjectImpl(TicketPosition destination, TransportOptions options)
      {
         try
         {
            Transport(TicketPosition.Internal, destination, options);
         }
         catch (Co460DeviceException ex)
         {
            throw new DeviceException(DeviceErrorCode.TicketEjectError, ex);
         }
         catch (DeviceException ex)
         {
            throw new DeviceException(DeviceErrorCode.TicketEjectError, ex);
         }
      }
      #endregion

      #region ITicketPositioner interface

      /// <summary>
      /// Determines whether a ticket is in a specified position.
      /// </summary>
      /// <param name="position">The position where to check for a ticket.</param>
      /// <returns>
      /// <b>true</b>, if a ticket currently is in the specified position;
      /// otherwise, <b>false</b>.
      /// </returns>
      /// <exception cref="DeviceException">
      /// An error occured determining the position.
      /// </exception>
      public bool IsTicketInPosition(TicketPosition position)
      {
         // Makes one card-position query. Manual and Front both report the slot. Positions without
         // a case, such as trays, FrontTray, External or Retract, return false without an error.
         bool inPosition = false;
         Co460.CardPositions cardPositions = _theDevice.GetCardPositions();
         switch (position)
         {
            case TicketPosition.Manual:
               inPosition = (cardPositions.Slot != Co460.CardType.NoCard);
               break;
            case TicketPosition.Front:
               inPosition = (cardPositions.Slot != Co460.CardType.NoCard);
               break;
            case TicketPosition.Internal:
               inPosition = (cardPositions.ReadPos != Co460.CardType.NoCard);
               break;
            case TicketPosition.Leporello1:
               inPosition = (cardPositions.Leporello1 != Co460.CardType.NoCard);
               break;
            case TicketPosition.Leporello2:
               inPosition = (cardPositions.Leporello2 != Co460.CardType.NoCard);
               break;
            case TicketPosition.ParkPosition1:
               inPosition = (cardPositions.ParkPosition1 != Co460.CardType.NoCard);
               break;
            case TicketPosition.ParkPosition2:
               inPosition = (cardPositions.ParkPosition2 != Co460.CardType.NoCard);
               break;
            default:
               inPosition = false;
               break;
         }
         return inPosition;
      }

      /// <summary>
      /// With suppressException set, a DeviceException from the query is swallowed and the method
      /// returns false. Other exception types still propagate.
      /// </summary>
      public bool IsTicketInPosition(TicketPosition position,
                                     bool suppressException)
      {
         bool inPosition = false;
         try
         {
            inPosition = IsTicketInPosition(position);
         }
         catch (DeviceException)
         {
            if (!suppressException)
            {
               throw;
            }
         }
         return inPosition;
      }

      /// <summary>
      /// Stops at the first occupied position, and an empty list returns false. When exceptions are
      /// suppressed, a failed query counts as an empty position and the scan continues.
      /// </summary>
      public bool IsTicketInPosition(IList<TicketPosition> positionList, bool suppressException)
      {
         bool inPosition = false;
         foreach (TicketPosition position in positionList)
         {
            inPosition = IsTicketInPosition(position, suppressException);
            if (inPosition)
            {
               break;
            }
         }
         return inPosition;
      }

      /// <summary>
      /// Gets the supported transport positions.
      /// </summary>
      public TicketPosition[] SupportedTicketPositions
      {
         // Queries the device on every read, with no cache. Compared with AvailablePositions, this
         // list leaves out FrontTray, the trays and Retract.
         get
         {
            Co460.Utilisation utilization = _theDevice.Utilization;

            List<TicketPosition> availablePositions = new List<TicketPosition>();
            availablePositions.Add(TicketPosition.Internal);
            availablePositions.Add(TicketPosition.Manual);
            availablePositions.Add(TicketPosition.Front);
            if ((utilization.Bits & Co460.UtilisationBits.Leporello1) != (Co460.UtilisationBits)0)
            {
               availablePositions.Add(TicketPosition.Leporello1);
            }
            if ((utilization.Bits & Co460.UtilisationBits.Leporello2) != (Co460.UtilisationBits)0)
            {
               availablePositions.Add(TicketPosition.Leporello2);
            }
            if ((utilization.Bits & Co460.UtilisationBits.ParkPosition1) != (Co460.UtilisationBits)0)
            {
               availablePositions.Add(TicketPosition.ParkPosition1);
            }
            if ((utilization.Bits & Co460.UtilisationBits.ParkPosition2) != (Co460.UtilisationBits)0)
            {
               availablePositions.Add(TicketPosition.ParkPosition2);
            }
            return availablePositions.ToArray();
         }
      }

      #endregion

      #region ITicketPrinter interface

      /// <summary>
      /// Gets the printer capabilities.
      /// </summary>
      public TicketPrinterCapabilities TicketPrinterCapabilities
      {
         get
         {
            return Capabilities.PrintingCaps;
         }
      }

      /// <summary>
      /// Prints a ticket from a memory bitmap.
      /// </summary>
      /// <param name="imprint">The memory bitmap to be printed.</param>
      /// <param name="printParams">
      /// Parameters describing the ticket print in more detail (see <see cref="TicketPrintParams"/>). 
      /// </param>
      public void PrintTicket(Bitmap imprint, TicketPrintParams printParams)
      {
         if (imprint == null) throw new ArgumentNullException("imprint");
         if (printParams == null) throw new ArgumentNullException("printParams");

         // Each dimension is checked against the printer capabilities. For example, with a maximum
         // of 600 by 300, a bitmap of 601 by 300 is rejected.
         if (imprint.Size.Width > Capabilities.PrintingCaps.Width ||
            imprint.Size.Height > Capabilities.PrintingCaps.Height)
         {
            throw new ArgumentException(
               String.Format(CultureInfo.InvariantCulture,
                             "invalid bitmap height and/or width: received [{0}, {1}], expected max: [{2}, {3}]",
                             imprint.Size.Width,
                             imprint.Size.Height,
                             Capabilities.PrintingCaps.Width,
                             Capabilities.PrintingCaps.Height));
         }

         // The print context is created before any image processing, so it exists even if
         // dithering fails.
         Co460ProductionContext productionContext = CreatePrintContext(printParams);
         // Dithering and rotation work on a clone, so the caller's bitmap is not modified. The
         // clone is disposed when the using block ends.
         using (Bitmap imprintClone = (Bitmap)imprint.Clone())
         {
            DeviceHelper.DitherBitmap(imprintClone, "Co460");
            // A reversed imprint direction rotates the dithered clone before it goes to the print
            // buffer.
            if (MyActiveConfig.ImprintDirection == Co460Config.ImprintOrientation.Reversed)
            {
               DeviceHelper.RotateImage(imprintClone);
            }
            UpdatePrintBufferImpl(imprintClone, productionContext);
         }
         // Covered productions only fill the buffer here. Every other production writes the card
         // immediately.
         if (productionContext.CoveredProduction == false)
         {
            SendWriteCard(productionContext);
         }
      }

      #endregion

      #region ITicketPrinterDevice interface

      /// <summary>
      /// Refuses to run while a production whose start command has been sent is in progress. Print
      /// intensity and head pressure come from the active configuration unless the parameters
      /// override them.
      /// </summary>
      public void PrintTestCard(TicketTestCardParams printParams)
      {
         Co460ProductionContext productionContext = ProductionContext;
         if (productionContext != null && productionContext.StartCommandDone)
         {
            throw new DeviceException(DeviceErrorCode.TicketProductionInterference);
         }
         int testCardNumber = GetCo460TestCardNumber(printParams);
         Co460Config config = MyActiveConfig;
         // In C#'s default unchecked context the byte casts keep only the low eight bits; for
         // example, 300 becomes 44.
         byte printIntensityPercent = (byte)config.PrintIntensityPercent;
         if (printParams.PrintIntensity != null)
         {
            printIntensityPercent = (byte)printParams.PrintIntensity.Value;
         }
         byte printAndErasePressure = (byte)config.PrintAndErasePressure;
         if (printParams.PrintHeadPressure != null)
         {
            printAndErasePressure = (byte)printParams.PrintHeadPressure.Value;
         }
         // Starts a download from Internal to SlotEject with a cleared buffer, draws the test
         // pattern, and then writes the card. The three device calls are issued in that order.
         _theDevice.StartTicketDataDownload(Co460.TransportPosition.Internal,
                                            Co460.TransportPosition.SlotEject,
                                            Co460.SensorFlags.None,
                                            Co460.PrintOptions.ClearBuffer);
         _theDevice.DrawTestPattern((byte)testCardNumber);
         // The test card is written with CutOneCard and no coding error check.
         _theDevice.WriteCard(Co460.SensorFlags.None,
                              Co460.CodingOptions.CutOneCard,
                              Co460.CodingErrorOption.NoCheck,
                              printIntensityPercent,
                              printAndErasePressure);
      }
      #endregion
   }
}
