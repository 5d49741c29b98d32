/*
 * Turns card data read by the device into identification, flag, chip and security records, and
 * writes data carriers back onto tickets. On the read side, static helpers check a
 * PhysicalCardDataCollection in a fixed priority order and build their result from the first kind
 * of data found. On the write side, WriteDataCarrier reuses the shared production context or
 * builds a new one, and SendDataCarrier runs the sequence. That sequence is a start command, then
 * the chip layers inside one transport action, then the magnetic and barcode layers, and finally a
 * write-card command. The Co460ProductionContext carries state across these calls: positions,
 * sensor flags, parameters and whether the start command has already been sent.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices
{
	public partial class Co460DeviceSO : DeviceSO, ICo460Extension, IDataCarrierReader, IDataCarrierWriter, ITicketPrinter, ITicketPrinterDevice, ITicketEraser, ITicketPositioner, ITicketProducer, ITicketPrinter2, ITicketProducer2, ITicketTransporter, ICleanable, IUpdatable, IDrawer, IBll4Configurator, IRFIDReader
	{

	#region DataCarrierIdentification
		/// <summary>
		/// Takes the first match in this order: online id, directory, first layer, first magnetic
		/// track, main barcode. A collection that holds several kinds is identified only by the
		/// highest-ranked one. ignoreChipId matters only for the three chip branches. A magnetic
		/// track or barcode with empty data gives an empty identification instead of an error. A
		/// collection with none of these kinds throws InvalidOperationException.
		/// </summary>
		private static Identification CreateDataCarrierIdentification(PhysicalCardDataCollection cardDatas, bool ignoreChipId)
		{
			Identification result = null;

			if (Co460PhysicalCardDataHelper.CardDataListContainsBllOnlineId(cardDatas))
			{
				Co460BllOnlineId read = Co460PhysicalCardDataHelper.CardDataListExtractFirstBllOnlineId(cardDatas);
				result = IdentificationHelper.CreateTicketIdentification(read.ChipId, read.SerialNumber, ignoreChipId);
			}
			else if (Co460PhysicalCardDataHelper.CardDataListContainsBllDirectory(cardDatas))
			{
				Bll4.Directory read = Co460PhysicalCardDataHelper.CardDataListExtractBllDirectory(cardDatas);
				result = IdentificationHelper.CreateTicketIdentification(read.ChipId, read.SerialNumber, ignoreChipId);
			}
			else if (Co460PhysicalCardDataHelper.CardDataListContainsBllLayer(cardDatas))
			{
				Bll4.Layer layer = Co460PhysicalCardDataHelper.CardDataListExtractFirstBllLayer(cardDatas);
				result = IdentificationHelper.CreateTicketIdentification(layer.ChipId, layer.SerialNumber, ignoreChipId);
			}
			else if (Co460PhysicalCardDataHelper.CardDataListContainsMagnetTrack(cardDatas))
			{
				Co460MagneticTrack magneticTrack = Co460PhysicalCardDataHelper.CardDataListExtractFirstMagnetTrack(cardDatas);

				if (magneticTrack.TrackData.Length == 0)
				{
					result = IdentificationHelper.CreateEmptyMagnetTicketIdentification();
				}
				else
				{
					// An unmapped recording type still produces a magnetic identification, tagged
					// MagnetRecordingType.Unknown.
					MagnetRecordingType magnetType = DetermineMagneticRecordingFormat(magneticTrack.RecordingType);

					result = IdentificationHelper.CreateMagnetTicketIdentification(DeviceHelper.CreateMagneticIdentification(magneticTrack.TrackData), magnetType);
				}
			}
			else if (Co460PhysicalCardDataHelper.CardDataListContainsBarcodeBlock(cardDatas))
			{
				Co460BarcodeBlock barcode = Co460PhysicalCardDataHelper.CardDataListExtractMainBarcode(cardDatas);

				if (barcode.BlockData.Length == 0)
				{
					result = IdentificationHelper.CreateEmptyBarcodeTicketIdentification();
				}
				else
				{
					BarcodeSymbology barcodeType = DetermineBarcodeSymbology(barcode.RecordingType);

					// Barcode bytes are decoded with .NET's ASCII encoding, so any byte above 127
					// becomes '?' in the identification text.
					result = IdentificationHelper.CreateBarcodeTicketIdentification(System.Text.Encoding.ASCII.GetString(barcode.BlockData), barcodeType);
				}
			}
			else
			{
				throw new InvalidOperationException("card data not supported");
			}

			return result;
		}

		/// <summary>
		/// Both I2of5 recording types map to interleaved 2 of 5. Every other value, including the
		/// magnetic recording types, maps to Unknown.
		/// </summary>
		private static BarcodeSymbology DetermineBarcodeSymbology(Co460.RecordingType recordingType)
		{
			BarcodeSymbology barcodeType = BarcodeSymbology.Unknown;

			switch (recordingType)
			{
				case Co460.RecordingType.BarcodeI2of5L:
				case Co460.RecordingType.BarcodeI2of5:
					barcodeType = BarcodeSymbology.Interleaved_2Of5;
					break;
				case Co460.RecordingType.BarcodeEAN:
					barcodeType = BarcodeSymbology.EAN;
					break;
				case Co460.RecordingType.BarcodeCODE39:
					barcodeType = BarcodeSymbology.Code_39;
					break;
				case Co460.RecordingType.BarcodeCODE128:
					barcodeType = BarcodeSymbology.Code_128;
					break;
				case Co460.RecordingType.BarcodeQRCode:
					barcodeType = BarcodeSymbology.QR_Code;
					break;
				default:
					barcodeType = BarcodeSymbology.Unknown;
					break;
			}
			return barcodeType;
		}

		/// <summary>
		/// Pure mapping with an Unknown fallback. Barcode recording types passed here also give
		/// Unknown.
		/// </summary>
		private static MagnetRecordingType DetermineMagneticRecordingFormat(Co460.RecordingType recordingType)
		{
			MagnetRecordingType magnetRecordingType = MagnetRecordingType.Unknown;

			switch (recordingType)
			{
				case Co460.RecordingType.MagneticIso:
					magnetRecordingType = MagnetRecordingType.Iso;
					break;
				case Co460.RecordingType.MagneticSchlumberger:
					magnetRecordingType = MagnetRecordingType.Schlumberger;
					break;
				case Co460.RecordingType.MagneticSD440:
					magnetRecordingType = MagnetRecordingType.SD440;
					break;
				case Co460.RecordingType.MagneticSD450:
					magnetRecordingType = MagnetRecordingType.SD450;
					break;
				case Co460.RecordingType.MagneticUSDrivingLicense:
					magnetRecordingType = MagnetRecordingType.US_DRIVING_LICENSE;
					break;
				case Co460.RecordingType.MagneticFederalADP:
					magnetRecordingType = MagnetRecordingType.FEDERAL_ADP;
					break;
				default:
					magnetRecordingType = MagnetRecordingType.Unknown;
					break;
			}
			return magnetRecordingType;
		}
	#endregion

	#region CardFlags
		/// <summary>
		/// Uses the same priority as CreateDataCarrierIdentification, but only across the three
		/// chip kinds. A collection holding only magnetic or barcode data returns null instead of
		/// throwing.
		/// </summary>
		private static CardFlags CreateCardFlags(PhysicalCardDataCollection cardDatas)
		{
			CardFlags cardFlags = null;

			if (Co460PhysicalCardDataHelper.CardDataListContainsBllOnlineId(cardDatas))
			{
				Co460BllOnlineId read = Co460PhysicalCardDataHelper.CardDataListExtractFirstBllOnlineId(cardDatas);
				cardFlags = DataCarrierHelper.CreateCardFlags(read.ChipFlagsVersion, read.ChipFlagsBytes);
			}
			else if (Co460PhysicalCardDataHelper.CardDataListContainsBllDirectory(cardDatas))
			{
				Bll4.Directory read = Co460PhysicalCardDataHelper.CardDataListExtractBllDirectory(cardDatas);
				cardFlags = DataCarrierHelper.CreateCardFlags(read.ChipFlagsVersion, read.ChipFlagsBytes);
			}
			else if (Co460PhysicalCardDataHelper.CardDataListContainsBllLayer(cardDatas))
			{
				Bll4.Layer read = Co460PhysicalCardDataHelper.CardDataListExtractFirstBllLayer(cardDatas);
				cardFlags = DataCarrierHelper.CreateCardFlags(read.ChipFlagsVersion, read.ChipFlagsBytes);
			}
			return cardFlags;
		}
	#endregion

	#region ChipInfo
		/// <summary>
		/// The chip info is built from the serial number alone. It is null whenever no chip kind of
		/// data is present.
		/// </summary>
		private static Iso15693ChipInfo CreateChipInfo(PhysicalCardDataCollection cardDatas)
		{
			Iso15693ChipInfo result = null;
			if (Co460PhysicalCardDataHelper.CardDataListContainsBllOnlineId(cardDatas))
			{
				Co460BllOnlineId read = Co460PhysicalCardDataHelper.CardDataListExtractFirstBllOnlineId(cardDatas);
				result = DataCarrierHelper.CreateChipInfo(read.SerialNumber);
			}
			else if (Co460PhysicalCardDataHelper.CardDataListContainsBllDirectory(cardDatas))
			{
				Bll4.Directory read = Co460PhysicalCardDataHelper.CardDataListExtractBllDirectory(cardDatas);
				result = DataCarrierHelper.CreateChipInfo(read.SerialNumber);
			}
			else if (Co460PhysicalCardDataHelper.CardDataListContainsBllLayer(cardDatas))
			{
				Bll4.Layer read = Co460PhysicalCardDataHelper.CardDataListExtractFirstBllLayer(cardDatas);
				result = DataCarrierHelper.CreateChipInfo(read.SerialNumber);
			}
			return result;
		}
	#endregion

	#region SecurityInfo
		/// <summary>
		/// Returns a copy of Secure and LayerCount only when a directory with a non-null
		/// SecurityInfo is present. Every other case, including a collection holding only layers,
		/// returns null.
		/// </summary>
		private static SecurityInfo CreateSecurityInfo(PhysicalCardDataCollection cardDatas)
		{
			SecurityInfo result = null;

			if (PhysicalCardDataUtils.CardDataListContainsBll4Directory(cardDatas))
			{
				Bll4.Directory read = PhysicalCardDataUtils.CardDataListExtractBll4Directory(cardDatas);
				if (read.SecurityInfo != null)
				{
					result = new SecurityInfo(read.SecurityInfo.Secure, read.SecurityInfo.LayerCount);
				}
			}
			else if (PhysicalCardDataUtils.CardDataListContainsBll4Layer(cardDatas))
			{
				Bll4.Layer read = PhysicalCardDataUtils.CardDataListExtractFirstBll4Layer(cardDatas);
			}
			return result;
		}
	#endregion

		/// <summary>
		/// Returns an array with at most one position, or an empty array when the media type is not
		/// handled or the reader it needs is absent. For example, Barcode on a device with only the
		/// LengthwiseBarcodeReader bit set gives [BarcodeScanner]. Keycard and Keyticket share the
		/// internal antenna, and Swatch uses the external antenna.
		/// </summary>
		public DataCarrierReadWritePosition[] DetermineSingleReadPosition(TorvoZo.Oss.Common.Ticketing.TicketMediaType ticketMediaType)
		{
			DataCarrierReadWritePosition[] result = new DataCarrierReadWritePosition[0];

			switch (ticketMediaType)
			{
				case TorvoZo.Oss.Common.Ticketing.TicketMediaType.Barcode:
					if ((Capabilities.Equipment & DeviceEquipment.CrosswiseBarcodeReader) != 0 || (Capabilities.Equipment & DeviceEquipment.LengthwiseBarcodeReader) != 0)
					{
						result = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.BarcodeScanner };
					}
					break;
				case TorvoZo.Oss.Common.Ticketing.TicketMediaType.Magnetic:
					if ((Capabilities.Equipment & DeviceEquipment.MagnetReader) != 0)
					{
						result = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.MagnetReader };
					}
					break;
				case TorvoZo.Oss.Common.Ticketing.TicketMediaType.Keycard:
				case TorvoZo.Oss.Common.Ticketing.TicketMediaType.Keyticket:
					if ((Capabilities.Equipment & DeviceEquipment.KeycardReader) != 0)
					{
						result = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.InternalAntenna };
					}
					break;
				case TorvoZo.Oss.Common.Ticketing.TicketMediaType.Swatch:
					if ((Capabilities.Equipment & DeviceEquipment.SwatchReader) != 0)
					{
						result = new DataCarrierReadWritePosition[] { DataCarrierReadWritePosition.ExternalAntenna };
					}
					break;
			}

			return result;
		}
		/// <summary>
		/// In production mode the shared ProductionContext is used as it stands. Otherwise a new
		/// context with default write and print parameters is built, starting at the position the
		/// carrier was read from. Bll4 and Co460 device errors are both rethrown as DeviceException
		/// with DataCarrierWriteError. Other exceptions, such as ArgumentNullException from
		/// SendDataCarrier, pass through unwrapped.
		/// </summary>
		public void WriteDataCarrier(DataCarrier dataCarrier)
		{
			try
			{
				Co460ProductionContext prodContext = null;

				if (InProductionMode())
				{
					prodContext = ProductionContext;
				}
				else
				{
					DataCarrierWriteParams writeParams = new DataCarrierWriteParams();
					TicketPrintParams printParams = new TicketPrintParams();

					prodContext = new Co460ProductionContext(null, writeParams, printParams);
					prodContext.CurrentPosition = GetCo460SourcePosition(dataCarrier.ReadPosition);
				}

				SendDataCarrier(dataCarrier, prodContext);
			}
			catch (Bll4DeviceException e)
			{
				throw new DeviceException(DeviceErrorCode.DataCarrierWriteError, e);
			}
			catch (Co460DeviceException e)
			{
				throw new DeviceException(DeviceErrorCode.DataCarrierWriteError, e);
			}
		}

		/// <summary>
		/// Same flow as the parameterless overload, except that the given writeParams are used.
		/// Outside production mode, an eject request can also set the destination.
		/// </summary>
		public void WriteDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams)
		{
			try
			{
				Co460ProductionContext prodContext = null;

				if (InProductionMode())
				{
					// This overwrites the shared context's WriteParams, so later write-card
					// commands in the same production use these parameters, including their Verify
					// override.
					_productionContext.WriteParams = writeParams;
					prodContext = _productionContext;
				}
				else
				{
					TicketPrintParams printParams = new TicketPrintParams();

					prodContext = new Co460ProductionContext(null, writeParams, printParams);
					prodContext.CurrentPosition = GetCo460SourcePosition(dataCarrier.ReadPosition);

					// Only a ticket starting at the internal position gets the configured eject
					// position as its destination. A ticket read elsewhere keeps the destination
					// the new context already has.
					if (writeParams.Eject && prodContext.CurrentPosition == Co460.TransportPosition.Internal)
					{
						prodContext.Destination = GetCo460TargetPosition(MyActiveConfig.EjectPosition);
					}
				}

				SendDataCarrier(dataCarrier, prodContext);
			}
			catch (Bll4DeviceException e)
			{
				throw new DeviceException(DeviceErrorCode.DataCarrierWriteError, e);
			}
			catch (Co460DeviceException e)
			{
				throw new DeviceException(DeviceErrorCode.DataCarrierWriteError, e);
			}
		}

		/// <summary>
		/// The start command is issued before any layer data is sent. The chip layers are sent
		/// first, then magnetic, then barcode. The finishing step runs last, after all layer data
		/// has been handed to the device.
		/// </summary>
		private void SendDataCarrier(DataCarrier dataCarrier, Co460ProductionContext prodContext)
		{

			if (dataCarrier == null)
			{
				throw new ArgumentNullException("dataCarrier");
			}

			if (prodContext == null)
			{
				throw new ArgumentNullException("prodContext", "internal error - SendDataCarrier called without 'production context'!");
			}

			// Sensor flags are derived from the read position only when the caller left them as
			// None, so flags already set in a production context are kept.
			if (prodContext.Sensorflags == Co460.SensorFlags.None)
			{
				prodContext.Sensorflags = GetCo460SensorFlags(dataCarrier.ReadPosition);
			}

			SendStartCommand(prodContext);

			if (dataCarrier.ContainsRfidLayer())
			{
				// The Verify value in WriteParams, when set, overrides the configured VerifyBll
				// for every chip layer written below.
				bool verify = MyActiveConfig.VerifyBll;
				if (prodContext.WriteParams != null && prodContext.WriteParams.Verify.HasValue)
				{
					verify = prodContext.WriteParams.Verify.Value;
				}

				// All chip layers are written inside one transport action at the current ticket
				// position, in the order free space, Mifare, TorvoZo.
				Co460.ExecuteBll4ActionWithTransport(_theDevice, prodContext.CurrentTicketPosition2, delegate
				{
					if (dataCarrier.ContainsFreeSpaceLayer())
					{
						_bll4DataCarrierAccess.Write(dataCarrier, Bll4.Technology.FreeSpace, verify);
					}

					if (dataCarrier.ContainsMifareLayer())
					{
						SendMifareLayer(dataCarrier, verify);
					}

					if (dataCarrier.ContainsTorvoZoLayer())
					{
						SendTorvoZoLayer(dataCarrier, verify);
					}
				});
			}

			// Magnetic and barcode data are sent after the chip transport action has finished, not
			// inside it.
			if (dataCarrier.ContainsMagnetLayer())
			{
				SendMagneticLayer(dataCarrier);
			}

			if (dataCarrier.ContainsBarcodeLayer())
			{
				SendBarcodeLayer(dataCarrier, true);
			}

			// In covered production this method never sends the finishing command; it only sends
			// the layer data. Otherwise the write-card command is sent only for a context whose
			// start command has been issued.
			if (!prodContext.CoveredProduction)
			{
				if (prodContext.StartCommandDone)
				{
					SendWriteCard(prodContext);
				}
				else if (prodContext.Destination != Co460.TransportPosition.Internal && prodContext.CurrentPosition == Co460.TransportPosition.Internal)
				{
					Eject(GetTicketPosition(prodContext.Destination));
				}
			}
		}

		/// <summary>
		/// Shorthand for the standard magnetic option.
		/// </summary>
		private void SendStartCommand(TicketPosition endPosition, DataCarrierReadWritePosition antenna)
		{
			SendStartCommand(endPosition, antenna, MagneticOption.Standard);
		}

		/// <summary>
		/// Starts from the internal position and keeps the print buffer. The HICO sensor flag is
		/// added only when the antenna's sensor flags already include the magnetic reader and HICO
		/// was requested. This overload neither reads nor updates any production context.
		/// </summary>
		private void SendStartCommand(TicketPosition endPosition, DataCarrierReadWritePosition antenna, MagneticOption magneticOption)
		{
			Co460.TransportPosition startPosition = Co460.TransportPosition.Internal;
			Co460.TransportPosition stopPosition = GetCo460TargetPosition(endPosition);
			Co460.SensorFlags sensorFlags = GetCo460SensorFlags(antenna);

			if ((sensorFlags & Co460.SensorFlags.MagneticReader) != 0 && magneticOption ==  MagneticOption.HICO)
			{
				sensorFlags |= Co460.SensorFlags.MagneticHICO;
			}

			Co460.PrintOptions printOptions = Co460.PrintOptions.KeepBuffer;

			_theDevice.StartTicketDataDownload(startPosition, stopPosition, sensorFlags, printOptions);
		}

		/// <summary>
		/// Sends at most once per context, guarded by StartCommandDone. At the external position it
		/// returns without marking the command as done, so SendDataCarrier later skips the
		/// write-card command.
		/// </summary>
		private void SendStartCommand(Co460ProductionContext prodContext)
		{
			if (prodContext == null)
			{
				throw new ArgumentNullException("prodContext", "internal error - SendStartCommand called without ProductionContext");
			}

			if (prodContext.StartCommandDone)
			{
				return;
			}

			if (prodContext.CurrentPosition == Co460.TransportPosition.External)
			{
				// you cannot start from external position - this is a kind of host error
				return;
			}

			// The Waiti flag is removed from the sensors sent with the command; the flags stored
			// in the context stay unchanged.
			Co460.SensorFlags sensors = prodContext.Sensorflags;
			sensors &= ~Co460.SensorFlags.Waiti;
			// Print options start as ClearBuffer. KeepBuffer is added when the print parameters do
			// not ask for ClearPrintBuffer, so PrintAction without that bit gives
			// ClearBuffer|KeepBuffer, and null PrintParams give ClearBuffer alone. PrintOverwrite
			// replaces both with OverwriteBuffer|KeepBuffer.
			Co460.PrintOptions printOptions = Co460.PrintOptions.ClearBuffer;

			if (prodContext.PrintParams != null && (prodContext.PrintParams.PrintAction & TicketPrintAction.ClearPrintBuffer) == 0)
			{
				printOptions |= Co460.PrintOptions.KeepBuffer;
			}

			if (prodContext.PrintOverwrite)
			{
				printOptions = Co460.PrintOptions.OverwriteBuffer | Co460.PrintOptions.KeepBuffer;
			}

			_theDevice.StartTicketDataDownload(prodContext.CurrentPosition, prodContext.Destination, sensors, printOptions);
			// The flag is set only after the device call returns, so if that call throws, a later
			// attempt with the same context sends the start command again.
			prodContext.StartCommandDone = true;
		}

		/// <summary>
		/// Sends the write with print intensity, print pressure and erase intensity all at zero,
		/// and without verification.
		/// </summary>
		private void SendWriteCard(DataCarrierReadWritePosition writePosition)
		{
			SendWriteCard(writePosition, 0, 0, 0);
		}

		private void SendWriteCard(DataCarrierReadWritePosition writePosition, VerifyFlags verifyFlags)
		{
			SendWriteCard(writePosition, verifyFlags, MagneticOption.Standard);
		}

		/// <summary>
		/// A requested verification is dropped when the device lacks the matching reader. The
		/// device stays in position on a coding error only if a remaining verification's sensor is
		/// among the write sensors. For example, Barcode verification on a device with only a
		/// lengthwise reader still gives StayInPosition when the sensors include
		/// CrossWiseBarcodeReader, because either reader keeps barcode verification enabled.
		/// </summary>
		private void SendWriteCard(DataCarrierReadWritePosition writePosition, VerifyFlags verifyFlags, MagneticOption magneticOption)
		{
			Co460.SensorFlags sensorFlags = GetCo460SensorFlags(writePosition);

			if ((sensorFlags & Co460.SensorFlags.MagneticReader) != 0 && magneticOption == MagneticOption.HICO)
			{
				sensorFlags |= Co460.SensorFlags.MagneticHICO;
			}

			Co460.CodingOptions codingOptions = Co460.CodingOptions.KeepBuffer;
			Co460.CodingErrorOption errorOption = Co460.CodingErrorOption.NoCheck;

			bool verifyBll = (verifyFlags & VerifyFlags.RFID) != 0;
			bool verifyBarcode = (verifyFlags & VerifyFlags.Barcode) != 0;
			bool verifyMagnet = (verifyFlags & VerifyFlags.Magnetic) != 0;

			if ((Capabilities.Equipment & DeviceEquipment.KeycardReader) == 0)
			{
				verifyBll = false;
			}

			if ((Capabilities.Equipment & DeviceEquipment.LengthwiseBarcodeReader) == 0 && (Capabilities.Equipment & DeviceEquipment.CrosswiseBarcodeReader) == 0)
			{
				verifyBarcode = false;
			}

			if ((Capabilities.Equipment & DeviceEquipment.MagnetReader) == 0)
			{
				verifyMagnet = false;
			}
			
			if (verifyBll && (sensorFlags & Co460.SensorFlags.AllBllAntenna) != 0)
			{
				errorOption = Co460.CodingErrorOption.StayInPosition;
			}
			if (verifyBarcode && (sensorFlags & Co460.SensorFlags.CrossWiseBarcodeReader) != 0)
			{
				errorOption = Co460.CodingErrorOption.StayInPosition;
			}
			if (verifyMagnet && (sensorFlags & Co460.SensorFlags.MagneticReader) != 0)
			{
				errorOption = Co460.CodingErrorOption.StayInPosition;
			}

			_theDevice.WriteCard(sensorFlags, codingOptions, errorOption, 0, 0, 0);
		}

		/// <summary>
		/// Never verifies. In the default unchecked context the int arguments wrap when cast to
		/// byte, so 300 becomes 44.
		/// </summary>
		private void SendWriteCard(DataCarrierReadWritePosition writePosition, int printIntensity, int printPressure, int eraseIntensity)
		{
			Co460.SensorFlags sensorFlags = GetCo460SensorFlags(writePosition);
			Co460.CodingOptions codingOptions = Co460.CodingOptions.KeepBuffer;
			Co460.CodingErrorOption errorOption = Co460.CodingErrorOption.NoCheck;

			_theDevice.WriteCard(sensorFlags, codingOptions, errorOption, (byte)printIntensity, (byte)printPressure, (byte)eraseIntensity);
		}

		/// <summary>
		/// Intensity, erase intensity and pressure each start from the active configuration and are
		/// overridden by the print or erase parameters when those are set. Percent values are cast
		/// directly to byte.
		/// </summary>
		private void SendWriteCard(Co460ProductionContext prodContext)
		{
			TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.SendWriteCard() entered", TraceLevel.Verbose, "Co460", "CDL");

			Co460Config actConfig = MyActiveConfig;

			Co460.SensorFlags sensors = prodContext.Sensorflags;
			sensors &= ~Co460.SensorFlags.Waiti;
			byte printIntensity = (byte)actConfig.PrintIntensityPercent;

			if (prodContext.PrintParams != null && prodContext.PrintParams.PrintIntensity != null)
			{
				printIntensity = (byte)prodContext.PrintParams.PrintIntensity;
			}

			byte eraseIntensity = (byte)actConfig.EraseIntensityPercent;

			if (prodContext.EraseParams != null && prodContext.EraseParams.EraseIntensity != null)
			{
				eraseIntensity = (byte)prodContext.EraseParams.EraseIntensity;
			}

			byte printPressure = (byte)actConfig.PrintAndErasePressure;

			if (prodContext.PrintParams != null && prodContext.PrintParams.PrintHeadPressure != null)
			{
				printPressure = (byte)prodContext.PrintParams.PrintHeadPressure.Value;
			}

			Co460.CodingOptions writeOptions = Co460.CodingOptions.KeepBuffer;

			// On the leporello positions, a missing stripe or one of length 1 or less gets
			// CutOneCard. In a longer stripe, a ticket that is neither last nor next-to-last gets
			// PrepareNextCard, and the next-to-last gets PrepareNextCard|CutTwoCards. With three
			// tickets that gives PrepareNextCard, then PrepareNextCard|CutTwoCards, then no extra
			// option for the last.
			if (prodContext.CurrentPosition == Co460.TransportPosition.Leporello1 || prodContext.CurrentPosition == Co460.TransportPosition.Leporello2)
			{
				if (prodContext.TicketStripe == null || prodContext.TicketStripe.Length <= 1)
				{
					// .. sole or last ticket
					writeOptions |= Co460.CodingOptions.CutOneCard;
				}
				else
				{
					//.. 1st, 2nd or middle ticket
					if (prodContext.TicketStripe.IsLastTicket == false)
					{
						if (prodContext.TicketStripe.IsNextToLastTicket == false)
						{
							writeOptions |= Co460.CodingOptions.PrepareNextCard;
						}
						else
						{
							writeOptions |= Co460.CodingOptions.PrepareNextCard;
							writeOptions |= Co460.CodingOptions.CutTwoCards;
						}
					}
				}
			}
			else if (prodContext.CurrentPosition == Co460.TransportPosition.CardTower1 || prodContext.CurrentPosition == Co460.TransportPosition.CardTower2 || prodContext.CurrentPosition == Co460.TransportPosition.CardTower1)
			{
				// At a card-tower position, PrepareNextCard is added only when feeding several
				// tickets.
				if (prodContext.MultiTicketFeeding)
				{
					writeOptions |= Co460.CodingOptions.PrepareNextCard;
				}
			}

			// Fast erase is considered only when erase parameters exist; their EraseMode, if set,
			// replaces the configured mode. Fast mode adds TrwMetamorphose and draws two two-point
			// lines into the print image before the write.
			if (prodContext.EraseParams != null)
			{
				TicketEraseMode eraseMode = actConfig.EraseMode;
				if (prodContext.EraseParams.EraseMode != null)
				{
					eraseMode = (TicketEraseMode)prodContext.EraseParams.EraseMode;
				}

				if (eraseMode == TicketEraseMode.Fast)
				{
					writeOptions |= Co460.CodingOptions.TrwMetamorphose;
					_theDevice.DrawLine(new Point(0, 0), new Point(1, 0));
					_theDevice.DrawLine(new Point(0, 1023), new Point(1, 1023));
				}
			}

			bool verifyBll = actConfig.VerifyBll;
			bool verifyBarcode = actConfig.VerifyBarcode;
			bool verifyMagnet = actConfig.VerifyMagnet;

			// A single Verify value in the write parameters overrides all three configured verify
			// settings together.
			if (prodContext.WriteParams != null && prodContext.WriteParams.Verify != null)
			{
				verifyBll = (bool)prodContext.WriteParams.Verify;
				verifyBarcode = (bool)prodContext.WriteParams.Verify;
				verifyMagnet = (bool)prodContext.WriteParams.Verify;
			}

			if ((Capabilities.Equipment & DeviceEquipment.KeycardReader) == 0)
			{
				verifyBll = false;
			}

			if ((Capabilities.Equipment & DeviceEquipment.LengthwiseBarcodeReader) == 0 && (Capabilities.Equipment & DeviceEquipment.CrosswiseBarcodeReader) == 0)
			{
				verifyBarcode = false;
			}

			if ((Capabilities.Equipment & DeviceEquipment.MagnetReader) == 0)
			{
				verifyMagnet = false;
			}

			// Same rule as the verifying overload above: verification is enabled per kind only if
			// the reader exists, and StayInPosition applies only if that kind's sensor is among
			// the Waiti-stripped sensors.
			Co460.CodingErrorOption errorOption = Co460.CodingErrorOption.NoCheck;

			if (verifyBll && (sensors & Co460.SensorFlags.AllBllAntenna) != 0)
			{
				errorOption = Co460.CodingErrorOption.StayInPosition;
			}
			if (verifyBarcode && (sensors & Co460.SensorFlags.CrossWiseBarcodeReader) != 0)
			{
				errorOption = Co460.CodingErrorOption.StayInPosition;
			}
			if (verifyMagnet && (sensors & Co460.SensorFlags.MagneticReader) != 0)
			{
				errorOption = Co460.CodingErrorOption.StayInPosition;
			}

			_theDevice.WriteCard(sensors, writeOptions, errorOption, printIntensity, printPressure, eraseIntensity);
			TorvoZo.Common.Trace.Trace.Write("Co460DeviceSO.SendWriteCard() finished", TraceLevel.Verbose, "Co460", "CDL");
		}

		/// <summary>
		/// The directory is extracted once and reused for every layer. Only Create and Update
		/// layers are written here; Delete layers of this type are ignored. Each write carries the
		/// Verify flag when verify is true.
		/// </summary>
		private void SendMifareLayer(DataCarrier dataCarrier, bool verify)
		{
			Bll4.Directory directory = Bll4DataCarrierAccess.ExtractBll4Directory(dataCarrier);

			foreach (MifareLayer layer in
				from l in dataCarrier.RetrieveLayers<MifareLayer>()
				where l.LayerAction == LayerAction.Update || l.LayerAction == LayerAction.Create
				select l)
			{
				Bll4.WriteFlags writeFlags = Bll4.WriteFlags.None;

				if (verify)
				{
					writeFlags |= Bll4.WriteFlags.Verify;
				}

				_bll4DataCarrierAccess.WriteTorvoZoLayer(directory, layer.LayerNumber, layer.ApplicationNumber, layer.CompanyNumber, new Bll4.LayerData(layer.DataBits), writeFlags);
			}
		}

		/// <summary>
		/// Runs in two passes. First every Update or Delete layer is deleted, then every Update or
		/// Create layer is created, so an update is a delete followed by a create. Each device call
		/// is wrapped in a retry that uses the carrier's read unit.
		/// </summary>
		private void SendTorvoZoLayer(DataCarrier dataCarrier, bool verify)
		{
			Bll4.Directory directory = Bll4DataCarrierAccess.ExtractBll4Directory(dataCarrier);
			Bll4.ReadUnit readUnit = Co460.ExtractBll4ReadUnitFromDataCarrier(dataCarrier);

			foreach (RFLayer layer in
					from l in dataCarrier.RetrieveLayers<RFLayer>()
					where l.LayerAction == LayerAction.Update || l.LayerAction == LayerAction.Delete
					select l)
			{
				Co460.ExecuteBll4ActionWithRetry(_theDevice, readUnit, delegate
				{
					_bll4DataCarrierAccess.DeleteTorvoZoLayer(directory, layer.LayerNumber);
				});
			}
			foreach (RFLayer layer in
					from l in dataCarrier.RetrieveLayers<RFLayer>()
					where l.LayerAction == LayerAction.Update || l.LayerAction == LayerAction.Create
					select l)
			{

				Co460.ExecuteBll4ActionWithRetry(_theDevice, readUnit, delegate
				{
					// Write flags are built per layer from verify, the layer's application number
					// and the carrier's security info.
					Bll4.WriteFlags writeFlags = Bll4DataCarrierAccess.CreateBll4WriteFlags(verify, layer.ApplicationNumber, dataCarrier.SecurityInfo);
					_bll4DataCarrierAccess.CreateTorvoZoLayer(directory, layer.ApplicationNumber, layer.CompanyNumber, new Bll4.LayerData(layer.DataBits, layer.VariableDataBits), writeFlags);
				});
			}
		}

		/// <summary>
		/// Deletes are written first as empty track data, then Create and Update tracks are written
		/// with their data. A track that is both deleted and written in one carrier therefore ends
		/// up holding the new data. BitDensity and TrackNumber are cast to byte.
		/// </summary>
		private void SendMagneticLayer(DataCarrier dataCarrier)
		{
			IList<MagnetLayer> magnetLayers = dataCarrier.RetrieveLayers<MagnetLayer>();

			// first erase all magnetic track data for all tracks
			foreach (MagnetLayer layer in magnetLayers)
			{
				if (layer.LayerAction == LayerAction.Delete)
				{
					Co460MagneticTrack magneticTack = new Co460MagneticTrack();

					magneticTack.BitDensity = (byte)layer.BitDensity;
					magneticTack.RecordingType = GetCo460RecordingType(layer.CodingType);
					magneticTack.TrackNumber = (byte)layer.TrackNumber;
					magneticTack.TrackData = new byte[0];
					_theDevice.SetMagneticData(magneticTack);
				}
			}
			// second write magnetic data on magnetic tracks
			foreach (MagnetLayer layer in magnetLayers)
			{
				if (layer.LayerAction == LayerAction.Create || layer.LayerAction == LayerAction.Update)
				{
					Co460MagneticTrack magneticTack = new Co460MagneticTrack();

					magneticTack.BitDensity = (byte)layer.BitDensity;
					magneticTack.RecordingType = GetCo460RecordingType(layer.CodingType);
					magneticTack.TrackNumber = (byte)layer.TrackNumber;
					magneticTack.TrackData = layer.GetData();
					_theDevice.SetMagneticData(magneticTack);
				}
			}
		}

		/// <summary>
		/// Only Create layers with non-empty data are passed on, one at a time, to the per-layer
		/// overload.
		/// </summary>
		private void SendBarcodeLayer(DataCarrier dataCarrier, bool dummy)
		{
			foreach (BarcodeLayer layer in dataCarrier.RetrieveLayers<BarcodeLayer>(LayerAction.Create))
			{
				if (layer.GetData().Length != 0)
				{
					SendBarcodeLayer(layer, dummy);
				}
			}
		}
	}
}
