/*
 * Builds the capability description of a Co460 ticket device from its utilisation bits, turns
 * asynchronous device messages into ticket events and queued responses, and writes data carriers
 * to tickets. Writing runs through a Co460ProductionContext. The public WriteDataCarrier overloads
 * either reuse the shared ProductionContext in production mode or build a fresh one.
 * WriteDataCarrierImpl then sends the start command once, writes each present layer, and finally
 * issues the coding command or an eject. SendStartCommand records its progress in the context's
 * StartCommandDone flag, so the start command precedes the coding command within one context.
 * Verification and buffer options come from the active configuration, per-call parameters and the
 * equipment reported in Capabilities.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Common.Trace;
using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Utility;
using Co460 = TorvoZo.Oss.Devices.Co460;
using Bll4 = TorvoZo.Oss.Devices.Bll4;
using TraceLevel = System.Diagnostics.TraceLevel;

namespace TorvoZo.Oss.Devices {
	public partial class Co460DeviceSO : DeviceSO, ICo460Extension {
		
		/// <summary>
		/// Returns an empty DeviceCapabilities when the device is not alive or is in Download
		/// state. Otherwise every functionality, equipment flag, tray setting and position list
		/// below comes from one Utilization value. Each hardware bit is tested independently, so
		/// several bits may add the same flag.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity")]
		protected override DeviceCapabilities CreateDeviceCapabilities() {
			DeviceCapabilities deviceCaps = new DeviceCapabilities();

			if (_theDevice.IsAlive() && _theDevice.DeviceState != DeviceState.Download) {
				// Reading Utilization once keeps every check below working on the same bit field.
				Co460.Utilisation util = _theDevice.Utilization;

				// ProduceTicket
				if ((util.Bits & Co460.UtilisationBits.PrintHead) != 0) {
					deviceCaps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.DataCarrier);
					deviceCaps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.FreeSpace);
					deviceCaps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Barcode);
					deviceCaps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Print);

				}
				// Producing on Swatch media depends only on the external antenna, independent of
				// the print head.
				if ((util.Bits & Co460.UtilisationBits.BllAntennaExtern) != 0) {
					deviceCaps.AddDeviceFunctionality(DeviceFunction.ProduceTicket, TicketMediaType.Swatch);
				}
					
				// EraseTicket
				if ((util.Bits & Co460.UtilisationBits.PrintHead) != 0) {
					deviceCaps.AddDeviceFunctionality(DeviceFunction.EraseTicket, TicketMediaType.DataCarrier);
				}
					
				// ReadTicket
				if ((util.Bits & (Co460.UtilisationBits.BarcodeDiode1 
				                  | Co460.UtilisationBits.BarcodeReader1)) != 0) {
					// Either the first diode or the first reader is enough for barcode reading;
					// the second diode and reader only affect Equipment below.
					deviceCaps.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Barcode);
				}
				if ((util.Bits & Co460.UtilisationBits.BllAntennaIntern) != 0) {
					deviceCaps.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.DataCarrier);
					deviceCaps.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.FreeSpace);
				}
				if ((util.Bits & (Co460.UtilisationBits.MagnetHead1)) != 0) {
					// Only the first magnet head enables magnetic reading; the second one only
					// adds MagnetReader equipment.
					deviceCaps.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.MagneticStripe);
				}
				if ((util.Bits & Co460.UtilisationBits.BllAntennaExtern) != 0) {
					deviceCaps.AddDeviceFunctionality(DeviceFunction.ReadTicket, TicketMediaType.Swatch);
				}


				// Equipment
				DeviceEquipment equip = DeviceEquipment.None;
				// Paired bits such as reader 1 and reader 2 collapse into one equipment flag, so
				// Equipment does not tell how many of a kind are fitted.
				if ((util.Bits & (Co460.UtilisationBits.BarcodeReader1)) != 0) {
					equip |= DeviceEquipment.CrosswiseBarcodeReader;
				}
				if ((util.Bits & (Co460.UtilisationBits.BarcodeReader2)) != 0) {
					equip |= DeviceEquipment.CrosswiseBarcodeReader;
				}
				if ((util.Bits & (Co460.UtilisationBits.BarcodeDiode1)) != 0) {
					equip |= DeviceEquipment.LengthwiseBarcodeReader;
				}
				if ((util.Bits & (Co460.UtilisationBits.BarcodeDiode2)) != 0) {
					equip |= DeviceEquipment.LengthwiseBarcodeReader;
				}
				if ((util.Bits & (Co460.UtilisationBits.BllAntennaExtern)) != 0) {
					equip |= DeviceEquipment.SwatchReader;
				}
				if ((util.Bits & (Co460.UtilisationBits.BllAntennaIntern)) != 0) {
					equip |= DeviceEquipment.KeycardReader;
				}
				if ((util.Bits & (Co460.UtilisationBits.Cutter)) != 0) {
					equip |= DeviceEquipment.Cutter;
				}
				if ((util.Bits & (Co460.UtilisationBits.Diverter)) != 0) {
					equip |= DeviceEquipment.Diverter;
				}
				if ((util.Bits & (Co460.UtilisationBits.Leporello1)) != 0) {
					equip |= DeviceEquipment.Leporello;
				}
				if ((util.Bits & (Co460.UtilisationBits.Leporello2)) != 0) {
					equip |= DeviceEquipment.Leporello;
				}
				if ((util.Bits & (Co460.UtilisationBits.MagnetHead1)) != 0) {
					equip |= DeviceEquipment.MagnetReader;
				}
				if ((util.Bits & (Co460.UtilisationBits.MagnetHead2)) != 0) {
					equip |= DeviceEquipment.MagnetReader;
				}
				if ((util.Bits & (Co460.UtilisationBits.ParkPosition1)) != 0) {
					equip |= DeviceEquipment.ParkPosition;
				}
				if ((util.Bits & (Co460.UtilisationBits.ParkPosition2)) != 0) {
					equip |= DeviceEquipment.ParkPosition;
				}
				if ((util.Bits & (Co460.UtilisationBits.PrintHead)) != 0) {
					equip |= DeviceEquipment.PrintHead;
				}
				// TicketTower3 serves as a mask. The masked value equal to the TicketTower1
				// pattern counts as a one-tray tower, and equal to the full TicketTower3 pattern
				// as three trays. Any other pattern adds no Tray flag.
				if ((util.Bits & (Co460.UtilisationBits.TicketTower3)) == (Co460.UtilisationBits.TicketTower1)) {
					equip |= DeviceEquipment.Tray;
				}
				if ((util.Bits & (Co460.UtilisationBits.TicketTower3)) == (Co460.UtilisationBits.TicketTower3)) {
					equip |= DeviceEquipment.Tray;
				}
				if ((util.Bits & (Co460.UtilisationBits.ValidationHoleDetector)) != 0) {
					equip |= DeviceEquipment.ValidationHoleDetector;
				}
				deviceCaps.Equipment = equip;
				
				
				// TrayEquipment
				TrayEquipment trayEquip = TrayEquipment.None;
				// Same two tower patterns as above: one tray gives Tray1, three give Tray1 to
				// Tray3; leporello bits are added independently.
				if ((util.Bits & (Co460.UtilisationBits.TicketTower3)) == (Co460.UtilisationBits.TicketTower1)) {
					trayEquip |= TrayEquipment.Tray1;
				}
				if ((util.Bits & (Co460.UtilisationBits.TicketTower3)) == (Co460.UtilisationBits.TicketTower3)) {
					trayEquip |= TrayEquipment.Tray1;
					trayEquip |= TrayEquipment.Tray2;
					trayEquip |= TrayEquipment.Tray3;
				}
				if ((util.Bits & (Co460.UtilisationBits.Leporello1)) != 0) {
					trayEquip |= TrayEquipment.Leporello1;
				}
				if ((util.Bits & (Co460.UtilisationBits.Leporello2)) != 0) {
					trayEquip |= TrayEquipment.Leporello2;
				}
				deviceCaps.TrayEquipment = trayEquip;
				

				// TrayCount
				int trays = 0;
				// When neither tower pattern matches, TrayCount stays 0 even if leporello bits are
				// set.
				if ((util.Bits & (Co460.UtilisationBits.TicketTower3)) == (Co460.UtilisationBits.TicketTower1)) {
					trays = 1;
				}
				if ((util.Bits & (Co460.UtilisationBits.TicketTower3)) == (Co460.UtilisationBits.TicketTower3)) {
					trays = 3;
				}
				deviceCaps.TrayCount = trays;

				
				// TicketFeedPositions  O---------O
				// TicketEjectPositions   O---------O    
				List<TicketPosition> holderList = new List<TicketPosition>();
				// Manual feeding is always listed first, so the feed list is never empty; tower
				// trays and then leporellos are appended after it.
				holderList.Add(TicketPosition.Manual);
				if ((util.Bits & (Co460.UtilisationBits.TicketTower3)) == (Co460.UtilisationBits.TicketTower1)) {
					holderList.Add(TicketPosition.Tray1);
				}
				if ((util.Bits & (Co460.UtilisationBits.TicketTower3)) == (Co460.UtilisationBits.TicketTower3)) {
					holderList.Add(TicketPosition.Tray1);
					holderList.Add(TicketPosition.Tray2);
					holderList.Add(TicketPosition.Tray3);
				}
				if ((util.Bits & (Co460.UtilisationBits.Leporello1)) != 0) {
					holderList.Add(TicketPosition.Leporello1);
				}
				if ((util.Bits & (Co460.UtilisationBits.Leporello2)) != 0) {
					holderList.Add(TicketPosition.Leporello2);
				}
				deviceCaps.TicketFeedPositions = holderList;

				holderList = new List<TicketPosition>();
				// Front and FrontTray are always offered as eject targets; Retract depends only on
				// the first leporello bit.
				holderList.Add(TicketPosition.Front);
				holderList.Add(TicketPosition.FrontTray);
				if ((util.Bits & (Co460.UtilisationBits.Leporello1)) != 0) {
					holderList.Add(TicketPosition.Retract);
				}
				deviceCaps.TicketEjectPositions = holderList;

				
				// PaperType
				PaperType paperType = PaperType.None;
				// Single sheets take precedence: a device with a tower and a leporello reports
				// Single, and with neither PaperType stays None.
				if ((util.Bits & (Co460.UtilisationBits.TicketTower3)) == (Co460.UtilisationBits.TicketTower1) || 
				    (util.Bits & (Co460.UtilisationBits.TicketTower3)) == (Co460.UtilisationBits.TicketTower3)) {
					paperType = PaperType.Single;
				}
				else if ((util.Bits & (Co460.UtilisationBits.Leporello1)) != 0 || 
				         (util.Bits & (Co460.UtilisationBits.Leporello2)) != 0) {
					paperType = PaperType.Leporello;
				}
				deviceCaps.PaperType = paperType;


				// Printing
				deviceCaps.PrintingCaps = CreateTicketPrinterCapabilities();
			}
			return deviceCaps;
		}

		/// <summary>
		/// Size and resolution come from the utilisation data. Colour depth, offsets, the intensity
		/// range of 50 to 150 and the head pressure range of 1 to 4 are fixed here.
		/// </summary>
		TicketPrinterCapabilities CreateTicketPrinterCapabilities() {

			Co460.Utilisation util = _theDevice.Utilization;

			TicketPrinterCapabilities ret = new TicketPrinterCapabilities();
			ret.BitsPerPixel = 1;
			ret.Width = util.PrinterSizeX;
			ret.Height = util.PrinterSizeY;
			ret.HorizontalResolution = util.PrinterResolutionX;
			ret.VerticalResolution = util.PrinterResolutionY;
			ret.HorizontalOffset = -0.2F;
			ret.VerticalOffset = 0;
			ret.ValidPrintIntensities = new Range<float>(50, 150);
			ret.ValidEraseIntensities = new Range<float>(50, 150);
			ret.ValidPrintHeadPressures = new Range<int>(1, 4);
			return ret;
		}

		/// <summary>
		/// Runs for each asynchronous device message and dispatches on the argument's runtime type;
		/// types not listed are ignored. Card reads only go to the read-response queue, insertions
		/// and removals become both a queued item and a raised event, and device errors go through
		/// OnErrorDetected.
		/// </summary>
		void BaseDevice_AsyncMessage(object sender, Co460.AsyncMessageEventArgs args) {
			if (args is Co460.CardReadEventArgs) {
				// Bei Leporello: Alle gelesenen Ticket ohne lüks (Zumindestens einmal pro Ticketdaten, nicht pro Ticketstripe)
				Trace.Write("Co460.AsyncMessageHandler(): 'CardReadEvent' received", TraceLevel.Verbose, "Co460", "CDL");
				// A queue is only filled while it exists; when it is null the message is dropped
				// here.
				lock (_readResponseQueueSynchronizer) {
					if (_readResponseQueue != null) {
						_readResponseQueue.Enqueue(args);
					}
				}
			} else if (args is Co460.CardInsertedEventArgs) {
				// User schiebt ein Ticket ein
				Trace.Write("Co460.AsyncMessageHandler(): 'CardInsertedEvent' received", TraceLevel.Verbose, "Co460", "CDL");

				// Insertions at Front are reported as Manual, while removals below map Manual back
				// to Front, so the two event kinds use opposite names for the same slot.
				TicketPosition where = GetTicketPosition(((Co460.CardInsertedEventArgs)args).Position);
				// Schächte werden im Manual Modus nicht differenziert 
				if (where == TicketPosition.Front) {
					where = TicketPosition.Manual;
				}
				
				TicketInsertedEventArgs newArgs = new TicketInsertedEventArgs(where);
				lock (_cardInsertedQueueSynchronizer) {
					if (_cardInsertedQueue != null) {
						_cardInsertedQueue.Enqueue(newArgs);
					}
				}
				// The event is raised after the queue lock is released, and it is raised even when
				// no queue exists.
				OnTicketInserted(newArgs);

				// Each insertion also raises TicketDetected with the same mapped position.
				TicketDetectedEventArgs newTicketDetectedArgs = new TicketDetectedEventArgs(where);
				OnTicketDetected(newTicketDetectedArgs);

			} else if (args is Co460.CardRemovedEventArgs) {
				// User zieht Ticket heraus
				Trace.Write("Co460.AsyncMessageHandler(): 'CardRemovedEvent' received", TraceLevel.Verbose, "Co460", "CDL");

				TicketPosition where = GetTicketPosition(((Co460.CardRemovedEventArgs)args).Position);
				// Schächte werden im Manual Modus nicht differenziert 
				if (where == TicketPosition.Manual) {
					where = TicketPosition.Front;
				}

				TicketRemovedEventArgs newArgs = new TicketRemovedEventArgs(where);
				lock (_cardRemovedQueueSynchronizer) {
					if (_cardRemovedQueue != null) {
						_cardRemovedQueue.Enqueue(newArgs);
					}
				}
				OnTicketRemoved(newArgs);
			   
			} else if (args is Co460.CardCodedEventArgs) {
				// Lese/Schreibvorgang beendet
				Trace.Write("Co460.AsyncMessageHandler(): 'CardCodedEvent' received", TraceLevel.Verbose, "Co460", "CDL");

			} else if (args is Co460.InputChangedEventArgs) {
				Trace.Write("Co460.AsyncMessageHandler(): 'InputChangedEvent' received", TraceLevel.Verbose, "Co460", "CDL");

			} else if (args is Co460.ErrorMessageEventArgs) {
				// Fehler vom Device
				Trace.Write("Co460.AsyncMessageHandler(): 'ErrorMessageEvent' received", TraceLevel.Verbose, "Co460", "CDL");

				// Handing the exception to OnErrorDetected lets a waiting reader receive it
				// instead of the base error handling.
				Exception e = ((Co460.ErrorMessageEventArgs)args).Exception;
				OnErrorDetected(new ErrorDetectedEventArgs(this, e));
			}
		}

		/// <summary>
		/// If a read-response queue exists, the exception is queued there for the waiting reader
		/// and OK is returned without base handling; otherwise the base class decides the result.
		/// The base call runs while the lock on _readResponseQueueSynchronizer is held.
		/// </summary>
		protected override System.Windows.Forms.DialogResult OnErrorDetected(ErrorDetectedEventArgs args) {
			System.Windows.Forms.DialogResult ret;
			// Lauscht zufaellig der Desktopcontroller gerade auf einem Response?
			lock (_readResponseQueueSynchronizer) {
				if (_readResponseQueue != null) {
					_readResponseQueue.Enqueue(args.Exception);
					ret = System.Windows.Forms.DialogResult.OK;
				} else {
					ret = base.OnErrorDetected(args);
				}
			}
			
			return ret;
		}
		
		#region IDataCarrierWriter Members

		/// <summary>
		/// Outside production mode a throwaway context with default write and print parameters is
		/// built, so nothing carries over between calls; in production mode the shared
		/// ProductionContext is used as it is. Bll4 and Co460 device exceptions are rewrapped as
		/// DeviceException, and other exceptions pass through unchanged.
		/// </summary>
		public void WriteDataCarrier(DataCarrier dataCarrier) {

			try {
				if (InProductionMode()) {
					WriteDataCarrierImpl(dataCarrier, ProductionContext);
				} else {
					DataCarrierWriteParams writeParams = new DataCarrierWriteParams();
					TicketPrintParams printParams = new TicketPrintParams();
					Co460ProductionContext prodContext = new Co460ProductionContext(false, null, writeParams, printParams);
					WriteDataCarrierImpl(dataCarrier, prodContext);
				}
			} catch (Bll4DeviceException ex) {
				throw new DeviceException(DeviceErrorCode.DataCarrierWriteError, ex);
			} catch (Co460DeviceException ex) {
				throw new DeviceException(DeviceErrorCode.DataCarrierReadError, ex);
			}
		}
		
		/// <summary>
		/// In production mode writeParams is stored into the shared ProductionContext, so it stays
		/// in effect for later steps using that context. Outside it writeParams must be non-null,
		/// because its Eject flag is read. The ticket stays Internal unless Eject asks for the
		/// configured eject position.
		/// </summary>
		public void WriteDataCarrier(DataCarrier dataCarrier, DataCarrierWriteParams writeParams) {

			try {
				Co460ProductionContext prodContext;
				if (InProductionMode()) {
					ProductionContext.WriteParams = writeParams;
					prodContext = ProductionContext;
				} else {
					TicketPrintParams printParams = new TicketPrintParams();
					prodContext = new Co460ProductionContext(false, null, writeParams, printParams);
					prodContext.Destination = Co460.TransportPosition.Internal;
					if (writeParams.Eject) {
						prodContext.Destination = GetCo460TargetPosition(MyActiveConfig.EjectPosition); 
					}
				}
				WriteDataCarrierImpl(dataCarrier, prodContext);
			} catch (Bll4DeviceException ex) {
				throw new DeviceException(DeviceErrorCode.DataCarrierWriteError, ex);
			} catch (Co460DeviceException ex) {
				throw new DeviceException(DeviceErrorCode.DataCarrierReadError, ex);
			}
		}
		
		/// <summary>
		/// Order matters: sensor flags are filled in before the start command uses them, the start
		/// command precedes all layer writes, and the coding or eject step comes last.
		/// </summary>
		void WriteDataCarrierImpl(DataCarrier dataCarrier, Co460ProductionContext prodContext) {
			if (dataCarrier == null) {
				throw new ArgumentNullException("dataCarrier");
			}
			if (prodContext == null) {
				throw new ArgumentNullException("prodContext", "internal error - WriteDataCarrier called without ProductionContext");
			}

			// Only a context without sensor flags takes them from the carrier's read position;
			// flags set earlier by the caller are kept.
			if (prodContext.Sensorflags == Co460.SensorFlags.None) {
				// noch nicht belegt
				prodContext.Sensorflags = GetCo460SensorFlags(dataCarrier.ReadPosition);
			}

			// Sends nothing if this context already sent its start command or the ticket is
			// External.
			SendStartCommand(prodContext);

			// The configured VerifyBll default is replaced only by a non-null Verify in
			// WriteParams, and the same value is used for both BLL writes below.
			bool verify = MyActiveConfig.VerifyBll;
			if (prodContext.WriteParams != null) {
				if (prodContext.WriteParams.Verify != null)
					verify = (bool)prodContext.WriteParams.Verify;
			}

			if (dataCarrier.ContainsFreeSpaceLayer()) {
               _bll4DataCarrierAccess.Write(dataCarrier, Bll4.Technology.FreeSpace, verify);
			}
			// TorvoZo and Mifare layers share one write with the TorvoZo technology; a carrier
			// with free space and these layers gets two separate writes.
			if (dataCarrier.ContainsTorvoZoLayer() || dataCarrier.ContainsMifareLayer()) {
				_bll4DataCarrierAccess.Write(dataCarrier, Bll4.Technology.TorvoZo, verify);
			}
			if (dataCarrier.ContainsMagnetLayer()) {
				SendMagneticLayer(dataCarrier);
			}

			if (dataCarrier.ContainsBarcodeLayer()) {
				SendBarcodeLayer(dataCarrier, true);
			}

			// Covered production skips this final step entirely. Otherwise the coding command
			// follows only if a start command was sent in this context. Without one, an Internal
			// ticket is ejected when its destination lies elsewhere.
			if (!prodContext.CoveredProduction) {
				if (prodContext.StartCommandDone) {
					SendWriteCard(prodContext);
				} else {
					if (prodContext.Destination != Co460.TransportPosition.Internal 
						&& prodContext.CurrentPosition == Co460.TransportPosition.Internal) {
						Eject(GetTicketPosition(prodContext.Destination));
					}
				}
			}
		}

		#endregion		
		
		/// <summary>
		/// Shorthand for the standard magnetic option.
		/// </summary>
		private void SendStartCommand(TicketPosition endPosition, DataCarrierReadWritePosition antenna) {
			SendStartCommand(endPosition, antenna, MagneticOption.Standard);
		}

		/// <summary>
		/// Always starts at Internal and keeps the print buffer. HICO is added only when the
		/// antenna mapping already selects the magnetic reader, so for a non-magnetic position the
		/// HICO option has no effect.
		/// </summary>
		private void SendStartCommand(TicketPosition endPosition, DataCarrierReadWritePosition antenna, MagneticOption magneticOption) {
						
			Co460.TransportPosition starPos = Co460.TransportPosition.Internal;
			Co460.TransportPosition endPos = GetCo460TargetPosition(endPosition);
			Co460.SensorFlags sensor = GetCo460SensorFlags(antenna);
			if (((sensor & Co460.SensorFlags.MagneticReader) != Co460.SensorFlags.None) && (magneticOption == MagneticOption.HICO))
				sensor |= Co460.SensorFlags.MagneticHICO;
			Co460.PrintOptions printOption = Co460.PrintOptions.KeepBuffer;
			_theDevice.StartTicketDataDownload(starPos, endPos, sensor, printOption);
		}

		private void SendStartCommand(Co460ProductionContext prodContext) {
			
			if (prodContext == null) {
				throw new ArgumentNullException("prodContext", "internal error - SendStartCommand called without ProductionContext");
			}

			// Makes the start command one-shot per context: a second call, or a ticket at
			// External, sends nothing and leaves StartCommandDone unchanged.
			if (prodContext.StartCommandDone) {
				return;
			}
			if (prodContext.CurrentPosition == Co460.TransportPosition.External) {
				return;
			}

			Co460.SensorFlags sensorFlags = prodContext.Sensorflags;
			// Barcode lasers are removed from the flags for this command; SendWriteCard removes
			// them the same way.
			sensorFlags &= ~Co460.SensorFlags.AllBarcodeLasers;

			// note: always start with clear buffer - otherwise messes when tickets with unsupported datacarrier are punched
			Co460.PrintOptions printOption = Co460.PrintOptions.ClearBuffer;

			// Example: PrintParams present without ClearPrintBuffer gives ClearBuffer |
			// KeepBuffer. With ClearPrintBuffer set, or with no PrintParams, it stays ClearBuffer
			// alone.
			if (prodContext.PrintParams != null && (prodContext.PrintParams.PrintAction & TicketPrintAction.ClearPrintBuffer) == TicketPrintAction.None) {
				printOption |= Co460.PrintOptions.KeepBuffer;
			}

			// Overwrite replaces whatever was chosen above rather than adding to it.
			if (prodContext.PrintOverwrite) {
				printOption = Co460.PrintOptions.OverwriteBuffer | Co460.PrintOptions.KeepBuffer;
			}
			
			_theDevice.StartTicketDataDownload(
				prodContext.CurrentPosition, prodContext.Destination,
				sensorFlags, printOption);

			// Set only after the device call returns, so if StartTicketDataDownload throws, a
			// later call with the same context sends the command again.
			prodContext.StartCommandDone = true;
		}
		
		private void SendWriteCard(DataCarrierReadWritePosition writePosition) {
			// Intensity, pressure and erase values of 0 are passed on to the device unchanged.
			SendWriteCard(writePosition, 0, 0, 0);
		}
		
		private void SendWriteCard(DataCarrierReadWritePosition writePosition, VerifyFlags verifyFlags) {
			SendWriteCard(writePosition, verifyFlags, MagneticOption.Standard);
		}
		
		/// <summary>
		/// Verification is requested per medium by verifyFlags but dropped for media whose
		/// equipment is missing. If any remaining medium has its sensor selected, the device is
		/// told to stay in position on a coding error; otherwise errors are not checked. Intensity,
		/// pressure and erase are sent as 0.
		/// </summary>
		private void SendWriteCard(DataCarrierReadWritePosition writePosition, VerifyFlags verifyFlags, MagneticOption magneticOption) {

			Co460.SensorFlags sensor = GetCo460SensorFlags(writePosition);
			if (((sensor & Co460.SensorFlags.MagneticReader) != Co460.SensorFlags.None) && (magneticOption == MagneticOption.HICO))
				sensor |= Co460.SensorFlags.MagneticHICO;
			Co460.CodingOptions printOption = Co460.CodingOptions.KeepBuffer;
			Co460.CodingErrorOption errOpt = Co460.CodingErrorOption.NoCheck;

			bool verifyRFID = ((verifyFlags & VerifyFlags.RFID) != VerifyFlags.None);
			bool verifyBarcode = ((verifyFlags & VerifyFlags.Barcode) != VerifyFlags.None);
			bool verifyMagnetic = ((verifyFlags & VerifyFlags.Magnetic) != VerifyFlags.None);

			if ((this.Capabilities.Equipment & DeviceEquipment.KeycardReader) == DeviceEquipment.None) {
				verifyRFID = false;
			}
			if ((this.Capabilities.Equipment & (DeviceEquipment.LengthwiseBarcodeReader | DeviceEquipment.CrosswiseBarcodeReader)) == DeviceEquipment.None) {
				verifyBarcode = false;
			}
			if ((this.Capabilities.Equipment & DeviceEquipment.MagnetReader) == DeviceEquipment.None) {
				verifyMagnetic = false;
			}

			// Prüfen, ob RFIDentsprechend vorhanden ist (Ticketposition steht)
			if (verifyRFID && (sensor & Co460.SensorFlags.AllBllAntenna) != Co460.SensorFlags.None) {
				errOpt = Co460.CodingErrorOption.StayInPosition;
			}
			// Prüfen, ob Barcode entsprechend vorhanden ist (Ticketposition steht)
			if (verifyBarcode && (sensor & Co460.SensorFlags.AllBarcodeReaders) != Co460.SensorFlags.None) {
				errOpt = Co460.CodingErrorOption.StayInPosition;
			}
			// Prüfen, ob Magnet entsprechend vorhanden ist (Ticketposition steht)
			if (verifyMagnetic && (sensor & Co460.SensorFlags.MagneticReader) != Co460.SensorFlags.None) {
				errOpt = Co460.CodingErrorOption.StayInPosition;
			}


			_theDevice.WriteCard(sensor, printOption, errOpt, 0, 0, 0);
		}
		
		/// <summary>
		/// Narrows the three values to bytes without range checks and never requests error
		/// checking.
		/// </summary>
		private void SendWriteCard(DataCarrierReadWritePosition writePosition, int printIntensity, int printPressure, int eraseIntensity) {
			Co460.SensorFlags sensor = GetCo460SensorFlags(writePosition);
			Co460.CodingOptions printOption = Co460.CodingOptions.KeepBuffer;
			Co460.CodingErrorOption errOpt = Co460.CodingErrorOption.NoCheck;
			_theDevice.WriteCard(sensor, printOption, errOpt,
			                     (byte)printIntensity, (byte)printPressure, (byte)eraseIntensity);
		}
		
		/// <summary>
		/// Builds the final coding command from the context. PrintParams and EraseParams values
		/// override configuration defaults one by one. Leporello or tower feeding selects cut and
		/// prepare options, fast erase adds its own option, and verification decides the error
		/// option.
		/// </summary>
		private void SendWriteCard(Co460ProductionContext prodContext) {
			Trace.Write("Co460DeviceSO.SendWriteCard() entered", TraceLevel.Verbose, "Co460", "CDL");
			
			Co460Config config = MyActiveConfig;

			Co460.SensorFlags sensor = prodContext.Sensorflags;
			sensor &= ~Co460.SensorFlags.AllBarcodeLasers;
			
			// Each value below is narrowed to a byte with no check against the ranges advertised
			// in CreateTicketPrinterCapabilities.
			byte printIntensity = (byte)config.PrintIntensityPercent;   // Default-Wert kommt aus der Config
			if (prodContext.PrintParams != null && prodContext.PrintParams.PrintIntensity != null) {
				printIntensity = (byte)prodContext.PrintParams.PrintIntensity.Value;
			}

			byte eraseIntensity = (byte)(config.EraseIntensityPercent);  // Default-Wert kommt aus der Config
			if (prodContext.EraseParams != null && prodContext.EraseParams.EraseIntensity != null) {
				eraseIntensity = (byte)prodContext.EraseParams.EraseIntensity.Value;
			}

			// The pressure override comes from PrintParams only, although the same value is used
			// for erasing.
			byte printAndErasePressure = (byte)(config.PrintAndErasePressure);  // Default-Wert kommt aus der Config
			if (prodContext.PrintParams != null && prodContext.PrintParams.PrintHeadPressure != null) {
				printAndErasePressure = (byte)prodContext.PrintParams.PrintHeadPressure.Value;
			}
			
			Co460.CodingOptions printOption = Co460.CodingOptions.KeepBuffer;

			// bei Leporello Ausschnitt als einzigen Command, sonst wenn mehrere Tickets bedruckt werden und es das letzte Ticket vom Leporello ist ausschneiden
			// sonst wird bei fehlerhaften Daten nicht ausgeschnitten
			if (prodContext.CurrentPosition == Co460.TransportPosition.Leporello1
			    || prodContext.CurrentPosition == Co460.TransportPosition.Leporello2) {
				// Example for a stripe of three tickets: the first gets PrepareNextCard, and the
				// second, being next to last, gets PrepareNextCard and CutTwoCards. The last gets
				// neither. A null stripe or one of length 1 gets CutOneCard instead.
				if (prodContext.TicketStripe != null && prodContext.TicketStripe.Length > 1) {
					// mehrere Tickets aufnehmen
					if (!prodContext.TicketStripe.IsLastTicket) {
						if (prodContext.TicketStripe.IsNextToLastTicket) {
							printOption |= Co460.CodingOptions.PrepareNextCard;
							printOption |= Co460.CodingOptions.CutTwoCards;
						} else {
							printOption |= Co460.CodingOptions.PrepareNextCard;
						}
					}
				} else {
					printOption |= Co460.CodingOptions.CutOneCard;
				}
			} else if 
			    (prodContext.CurrentPosition == Co460.TransportPosition.CardTower1 
			     || prodContext.CurrentPosition == Co460.TransportPosition.CardTower2 
			     || prodContext.CurrentPosition == Co460.TransportPosition.CardTower3) {
				// mehrere Tickets in die Schachten aufnehmen
				if (prodContext.MultiTicketFeeding) {
					// Towers only prepare the next card when MultiTicketFeeding is set; no cut
					// option is added for tower feeding.
					printOption |= Co460.CodingOptions.PrepareNextCard;
				}
			}

			// Erase handling applies only when EraseParams exists; its EraseMode, when set,
			// overrides the configured mode.
			if (prodContext.EraseParams != null) {
				TicketEraseMode eraseMode = config.EraseMode;
				if (prodContext.EraseParams.EraseMode != null) {
					eraseMode = (TicketEraseMode)prodContext.EraseParams.EraseMode;
				}
				if (eraseMode == TicketEraseMode.Fast) {
					printOption |= Co460.CodingOptions.TrwMetamorphose;
					// In fast mode, besides the metamorphose option, two short lines are drawn at
					// rows 0 and 1023 before the coding command.
					_theDevice.DrawLine(new System.Drawing.Point(0, 0), new System.Drawing.Point(1, 0));
					_theDevice.DrawLine(new System.Drawing.Point(0, 1023), new System.Drawing.Point(1, 1023));
				}
			}

			bool verifyRFID = config.VerifyBll;
			bool verifyBarcode = config.VerifyBarcode;
			bool verifyMagnetic = config.VerifyMagnet;
			// Unlike the separate configuration defaults, a single Verify value in WriteParams
			// overrides all three media at once.
			if (prodContext.WriteParams != null && prodContext.WriteParams.Verify != null) {
				verifyRFID = (bool)prodContext.WriteParams.Verify;
				verifyBarcode = (bool)prodContext.WriteParams.Verify;
				verifyMagnetic = (bool)prodContext.WriteParams.Verify;
			}
			if ((this.Capabilities.Equipment & DeviceEquipment.KeycardReader) == DeviceEquipment.None) {
				verifyRFID = false;
			}
			if ((this.Capabilities.Equipment & (DeviceEquipment.LengthwiseBarcodeReader | DeviceEquipment.CrosswiseBarcodeReader)) == DeviceEquipment.None) {
				verifyBarcode = false;
			}
			if ((this.Capabilities.Equipment & DeviceEquipment.MagnetReader) == DeviceEquipment.None) {
				verifyMagnetic = false;
			}

			// Any one verified medium whose sensor is selected is enough for StayInPosition; the
			// three checks only ever set that option and never reset it.
			Co460.CodingErrorOption printErrOpt = Co460.CodingErrorOption.NoCheck;

			// Prüfen, ob RFIDentsprechend vorhanden ist (Ticketposition steht)
			if (verifyRFID && (sensor & Co460.SensorFlags.AllBllAntenna) != Co460.SensorFlags.None) {
				printErrOpt = Co460.CodingErrorOption.StayInPosition;
			}
			// Prüfen, ob Barcode entsprechend vorhanden ist (Ticketposition steht)
			if (verifyBarcode && (sensor & Co460.SensorFlags.AllBarcodeReaders) != Co460.SensorFlags.None) {
				printErrOpt = Co460.CodingErrorOption.StayInPosition;
			}
			// Prüfen, ob Magnet entsprechend vorhanden ist (Ticketposition steht)
			if (verifyMagnetic && (sensor & Co460.SensorFlags.MagneticReader) != Co460.SensorFlags.None) {
				printErrOpt = Co460.CodingErrorOption.StayInPosition;
			}
			
			_theDevice.WriteCard(sensor, printOption, printErrOpt,
			                     printIntensity, printAndErasePressure, eraseIntensity);
			Trace.Write("Co460DeviceSO.SendWriteCard() finished", TraceLevel.Verbose, "Co460", "CDL");
		}

		/// <summary>
		/// Builds one keycard record per Mifare layer marked InsertNew and sends each one
		/// separately through SetKeycardData; other layers are skipped. Multi-byte fields are
		/// written most significant byte first.
		/// </summary>
		private void SendMifareLayer(DataCarrier dataCarrier, Bll4.WriteFlags writeFlags) {

			IList<MifareLayer> mifareLayers = dataCarrier.RetrieveLayers<MifareLayer>();
			foreach (MifareLayer mifareLayer in mifareLayers) {
				// on purpose only considering MifareLayers which have been written to dataCarrier
				if (mifareLayer.LayerAction == LayerAction.InsertNew) {

					// Co460 disregards Tech.
					// GetKeyCardData checks the formats, not being valid Mifare!
					// workaround:

					Bll4.ReadUnit bll4Unit = Bll4DataCarrierAccess.ExtractBll4ReadUnit(dataCarrier);

					DataCarrierDescriptor dcDescriptor = (DataCarrierDescriptor)dataCarrier.Identification;
					List<byte> layerData = new List<byte>(512);  // avoids unnecessary reallocations for all mifare media (so far)
					layerData.Add(0x4A); // header

					// BitConverter returns platform byte order, so taking index 1 and then 0 gives
					// big-endian output on a little-endian platform. For example, a unit value of
					// 0x0102 yields bytes 0x01 and 0x02.
					byte[] u2Bytes = BitConverter.GetBytes((short)((int)bll4Unit));
					layerData.Add(u2Bytes[1]);
					layerData.Add(u2Bytes[0]);
					layerData.Add((byte)dcDescriptor.ChipId);
					// All eight bytes of the serial, widened to long, are added, highest index
					// first.
					byte[] u4Bytes = BitConverter.GetBytes((long)dcDescriptor.SerialNumber);
					for (int i = 0; i < 8; ++i) {  // serial is actually 7 bytes
						layerData.Add(u4Bytes[7 - i]);
					}
					layerData.Add((byte)mifareLayer.LayerNumber);
					u2Bytes = BitConverter.GetBytes((short)mifareLayer.CompanyNumber);
					layerData.Add(u2Bytes[1]);
					layerData.Add(u2Bytes[0]);
					u2Bytes = BitConverter.GetBytes((short)mifareLayer.ApplicationNumber);
					layerData.Add(u2Bytes[1]);
					layerData.Add(u2Bytes[0]);
					// The timestamp is local time at the moment of sending: day, month, years
					// since 1900, hour and minute, one byte each.
					System.DateTime dateTime = DateTime.Now;
					layerData.Add((byte)dateTime.Day);   // continue assembling the Co460 header
					layerData.Add((byte)dateTime.Month);
					layerData.Add((byte)(dateTime.Year - 1900));    // confusing but c-like
					layerData.Add((byte)dateTime.Hour);
					layerData.Add((byte)dateTime.Minute);
					layerData.Add((byte)writeFlags);   // write flags (perhaps for verify)
					// The DataBits length is written as two bytes, high byte first; for example,
					// 300 gives 0x01 and 0x2C.
					int dataLength = mifareLayer.DataBits.Length;
					layerData.Add((byte)(dataLength >> 8));   // layer datablock length
					layerData.Add((byte)dataLength);
					if (dataLength > 0) {
						layerData.AddRange(mifareLayer.GetData()); // data
					}
					layerData.Add(0x01); //  normal write mode: 0 Fast write mode: 16 -
					layerData.Add(0);
					layerData.Add(0);
					layerData.Add(0);

					_theDevice.SetKeycardData(layerData.ToArray());
				}
			}
		}
	}
}
