/*
 * Reads contactless carriers (Mifare tickets and online IDs), sets the online-ID read flags, picks
 * trays and feeds tickets, and reports the serial number of the last carrier read. Each public
 * method turns a device handle into an index in FDevices through CheckHandle. The read methods
 * also turn a track handle into an index in FTracks through CheckTrackHandle and leave their
 * results on that track entry. The device entry remembers its track handle, chosen tray and read
 * flags between calls. So SetOnlineIdReadFlags and ChooseTray affect later ReadOnlineId and
 * GetTicket calls, and the serial-number getters report whatever the last read stored on the
 * track.
 */
using System;

using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using static Torvozo.OEM4.__Global;

namespace Torvozo.OEM4
{
	//************************************************************
	//	Class SDOpenDevice
	//************************************************************
	public partial class SDOpenDevice : ISDOpenDevice
	{
		/// <summary>
		/// Reads a Mifare carrier into the device's track entry and returns _OK, a code from
		/// CheckHandle or CheckTrackHandle, or an error code. The guards run in this order: valid
		/// handle, security, RFID support, track handle, then opened state.
		/// </summary>
		public int ReadMifareTicket(int nHandle, int nTrackHandle, int nTimeout)
		{
			// Every exit below writes a matching log line, but only when FDebug is set.
			if (FDebug) __Global.WriteLog(string.Format("ReadMifareTicket({0},{1},{2})", nHandle, nTrackHandle, nTimeout));
			//
			int nIndex;
			int nTrackIndex;
			// CheckHandle gives either the device index (zero or above) or an error code below
			// zero, which is passed back unchanged.
			int nResult = CheckHandle(nHandle);
			if (nResult < 0) 
			{
				if (FDebug) __Global.WriteLog(string.Format("ReadMifareTicket={0}", nResult));
				return nResult;
			}
			nIndex = nResult;
			if (!IsSecurityOK(nHandle)) 
			{
				nResult = _ERROR_NOTALLOWED;
				if (FDebug) __Global.WriteLog(string.Format("ReadTicket={0}", nResult));
				return nResult;
			}
			// Devices without the lRFID flag cannot take part in contactless reads, so the call is
			// rejected before any track is touched.
			if (!((TDevice)FDevices[nIndex]).lRFID)
			{
				nResult = _ERROR_FUNCVALUE;
				if (FDebug) __Global.WriteLog(string.Format("ReadTicket={0}", nResult));
				return nResult;
			}
			// An explicit track handle is stored on the device only if it is valid. If no handle
			// is passed, the device's remembered handle is used, and one is allocated on first
			// use. Either way, nResult then holds the track index or an error.
			if (nTrackHandle != _CARRIER_NOHANDLE) 
			{
				nResult = CheckTrackHandle(nTrackHandle);
				if (nResult >= 0) ((TDevice)FDevices[nIndex]).nTrackHandle = nTrackHandle;
			}
			else
			{
				if (((TDevice)FDevices[nIndex]).nTrackHandle == _CARRIER_NOHANDLE) 
				{
					((TDevice)FDevices[nIndex]).nTrackHandle = GetTrackHandle(_CARRIER_NOHANDLE, _CARRIER_NOHANDLE);
				}
				nResult = CheckTrackHandle(((TDevice)FDevices[nIndex]).nTrackHandle);
			}
			if (nResult < 0) 
			{
				if (FDebug) __Global.WriteLog(string.Format("ReadTicket={0}", nResult));
				return nResult;
			}
			// The track is stamped with this device handle, and its image data is cleared, before
			// the opened check. A call that fails as not opened has therefore still changed the
			// track. The serial-number getters later check security against nCommHandle.
			nTrackIndex = nResult;
			((TDataCarrier)FTracks[nTrackIndex]).nCommHandle = nHandle;
			((TDataCarrier)FTracks[nTrackIndex]).aImageData = new byte[0];
			//
			TDevice oDevice = (TDevice)FDevices[nIndex];
			if (!oDevice.lOpened) 
			{
				nResult = _ERROR_NOTOPENED;
				if (FDebug) __Global.WriteLog(string.Format("ReadTicket={0}", nResult));
				return nResult;
			}
			// The result defaults to a read error, so it stays _ERROR_READ when oDevice is null or
			// the reader returns no carrier.
			nResult = _ERROR_READ;
			try 
			{
				if (oDevice.oDevice != null) 
				{
					// The claim is held for the whole read and dropped in the finally block.
					oDevice.oDevice.Claim();
					IDataCarrierReader oDataCarrierReader = (IDataCarrierReader)oDevice.oDevice;
					TicketFeedParams cTicketFeedParams = new TicketFeedParams(TicketPosition.ReadPosition);
					DataCarrierReadParams cDataCarrierReadParams;
					// The antenna mask picks the read position: both the front and rear bits give
					// FrontRear, one bit gives that side, and no bits give the default parameters.
					// For example, a mask holding only the rear bit reads at Rear.
					if ((oDevice.nAntenna & _CARRIER_RFID_CONTACTLESS_FRONT) == _CARRIER_RFID_CONTACTLESS_FRONT && 
						(oDevice.nAntenna & _CARRIER_RFID_CONTACTLESS_REAR ) == _CARRIER_RFID_CONTACTLESS_REAR) 
					{
						cDataCarrierReadParams = new DataCarrierReadParams(DataCarrierReadWritePosition.FrontRear);
					}
					else if ((oDevice.nAntenna & _CARRIER_RFID_CONTACTLESS_FRONT) == _CARRIER_RFID_CONTACTLESS_FRONT) 
					{
						cDataCarrierReadParams = new DataCarrierReadParams(DataCarrierReadWritePosition.Front);
					}
					else if ((oDevice.nAntenna & _CARRIER_RFID_CONTACTLESS_REAR ) == _CARRIER_RFID_CONTACTLESS_REAR) 
					{
						cDataCarrierReadParams = new DataCarrierReadParams(DataCarrierReadWritePosition.Rear);
					}
					else
					{
						cDataCarrierReadParams = new DataCarrierReadParams();
					}
					// The ticket is read without ejecting it and only as Mifare, using the
					// device's stored read option.
					cDataCarrierReadParams.Eject = false;
					cDataCarrierReadParams.Technology = DataCarrierTechnology.Mifare;
					cDataCarrierReadParams.ReadOption = oDevice.nReadOption;
					//					
					DataCarrierReadResult cDataCarrierReadResult = oDataCarrierReader.ReadDataCarrier(cTicketFeedParams, cDataCarrierReadParams, nTimeout);
					// Only a result that holds a carrier is kept on the track. Any other result
					// leaves the track's earlier read result as it was.
					if (cDataCarrierReadResult.DataCarrier != null) 
					{
						((TDataCarrier)FTracks[nTrackIndex]).oDataCarrierReadResult = cDataCarrierReadResult;
						nResult = _OK;
					}
				}
				//
				if (FDebug) __Global.WriteLog(string.Format("ReadTicket={0}", nResult));
			}
			catch (OposDeviceException ex) 
			{
				nResult = ErrorHandling(ex, "ReadTicket");
			}
			catch (Bll4DeviceException ex) 
			{
				nResult = ErrorHandling(ex, "ReadTicket");
			}
			catch (DeviceException ex) 
			{
				// Only the DeviceException path changes the code: "no data" is reported as a read
				// error, and a read collision as "in use". The two catches above return
				// ErrorHandling's code unchanged.
				nResult = ErrorHandling(ex, "ReadTicket");
				if (nResult == _ERROR_NODATA) nResult = _ERROR_READ;
				else if (nResult == _ERROR_READ_COLLISION) nResult = _ERROR_INUSE;
			}
			finally
			{
				// The release runs only if a claim is actually held, so a failure before or during
				// Claim does not release a device that was never claimed.
				if (oDevice.oDevice != null && oDevice.oDevice.IsClaimed()) oDevice.oDevice.Release();
			}
			//
			return nResult;
		} //ReadMifareTicket


		/// <summary>
		/// Reads an online ID into the track entry. It uses the same guards and track-handle
		/// resolution as ReadMifareTicket, and the read flags come from SetOnlineIdReadFlags.
		/// </summary>
		public int ReadOnlineId(int nHandle, int nTrackHandle)
		{
			if (FDebug) __Global.WriteLog(string.Format("ReadOnlineId({0},{1})", nHandle, nTrackHandle));
			//
			int nIndex;
			int nTrackIndex;
			int nResult = CheckHandle(nHandle);
			if (nResult < 0) 
			{
				if (FDebug) __Global.WriteLog(string.Format("ReadOnlineId={0}", nResult));
				return nResult;
			}
			nIndex = nResult;
			if (!IsSecurityOK(nHandle)) 
			{
				nResult = _ERROR_NOTALLOWED;
				if (FDebug) __Global.WriteLog(string.Format("ReadOnlineId={0}", nResult));
				return nResult;
			}
			if (!((TDevice)FDevices[nIndex]).lRFID)
			{
				nResult = _ERROR_FUNCVALUE;
				if (FDebug) __Global.WriteLog(string.Format("ReadOnlineId={0}", nResult));
				return nResult;
			}
			if (nTrackHandle != _CARRIER_NOHANDLE) 
			{
				nResult = CheckTrackHandle(nTrackHandle);
				if (nResult >= 0) ((TDevice)FDevices[nIndex]).nTrackHandle = nTrackHandle;
			}
			else
			{
				if (((TDevice)FDevices[nIndex]).nTrackHandle == _CARRIER_NOHANDLE) 
				{
					((TDevice)FDevices[nIndex]).nTrackHandle = GetTrackHandle(_CARRIER_NOHANDLE, _CARRIER_NOHANDLE);
				}
				nResult = CheckTrackHandle(((TDevice)FDevices[nIndex]).nTrackHandle);
			}
			if (nResult < 0) 
			{
				if (FDebug) __Global.WriteLog(string.Format("ReadOnlineId={0}", nResult));
				return nResult;
			}
			// The track is stamped with the device handle and its image data cleared, both before
			// the opened check, as in ReadMifareTicket.
			nTrackIndex = nResult;
			((TDataCarrier)FTracks[nTrackIndex]).nCommHandle = nHandle;
			((TDataCarrier)FTracks[nTrackIndex]).aImageData = new byte[0];
			//
			TDevice oDevice = (TDevice)FDevices[nIndex];
			if (!oDevice.lOpened) 
			{
				nResult = _ERROR_NOTOPENED;
				if (FDebug) __Global.WriteLog(string.Format("ReadOnlineId={0}", nResult));
				return nResult;
			}
			nResult = _ERROR_READ;
			try 
			{
				// There are two routes: a claimed IRFIDReader when oDevice exists, otherwise the
				// Bll4 object of the base device. Both keep a non-null result on the track.
				Bll4.OnlineId cOnlineId = null;
				if (oDevice.oDevice != null) 
				{
					oDevice.oDevice.Claim();
					IRFIDReader oRFIDReader = (IRFIDReader)oDevice.oDevice;
					Bll4.ReadUnit cReadUnit;
					// The read units are built from the antenna bits. Front adds ContactLessFront
					// with ContactTransport, and rear adds ContactLessRear with ContactPosition.
					// Both bits give all four units, and no bits give 0.
					if ((oDevice.nAntenna & _CARRIER_RFID_CONTACTLESS_FRONT) == _CARRIER_RFID_CONTACTLESS_FRONT && 
						(oDevice.nAntenna & _CARRIER_RFID_CONTACTLESS_REAR ) == _CARRIER_RFID_CONTACTLESS_REAR) 
					{
						cReadUnit = Bll4.ReadUnit.ContactLessFront | Bll4.ReadUnit.ContactTransport | Bll4.ReadUnit.ContactLessRear | Bll4.ReadUnit.ContactPosition;
						cOnlineId = oRFIDReader.ReadOnlineId(cReadUnit, ((TDevice)FDevices[nIndex]).nOnlineIdReadFlags);
					}
					else if ((oDevice.nAntenna & _CARRIER_RFID_CONTACTLESS_FRONT) == _CARRIER_RFID_CONTACTLESS_FRONT) 
					{
						cReadUnit = Bll4.ReadUnit.ContactLessFront | Bll4.ReadUnit.ContactTransport;
						cOnlineId = oRFIDReader.ReadOnlineId(cReadUnit, ((TDevice)FDevices[nIndex]).nOnlineIdReadFlags);
					}
					else if ((oDevice.nAntenna & _CARRIER_RFID_CONTACTLESS_REAR ) == _CARRIER_RFID_CONTACTLESS_REAR) 
					{
						cReadUnit = Bll4.ReadUnit.ContactLessRear | Bll4.ReadUnit.ContactPosition;
						cOnlineId = oRFIDReader.ReadOnlineId(cReadUnit, ((TDevice)FDevices[nIndex]).nOnlineIdReadFlags);
					}
					else
					{
						cReadUnit = 0;
						cOnlineId = oRFIDReader.ReadOnlineId(cReadUnit, ((TDevice)FDevices[nIndex]).nOnlineIdReadFlags);
					}
					if (cOnlineId != null) 
					{
						((TDataCarrier)FTracks[nTrackIndex]).oOnlineId = cOnlineId;
						nResult = _OK;
					}
				}
				else
				{
					// With no oDevice, a base device that is not a KeyDetectorDuo is cast as a
					// KeyDetectorGate to reach its Bll4 device. No claim is taken on this route,
					// and the finally block sees a null oDevice.
					Bll4 cBll4;
					if (oDevice.oBaseDevice is KeyDetectorDuo) cBll4 = ((KeyDetectorDuo)oDevice.oBaseDevice).Bll4Device;
					else cBll4 = ((KeyDetectorGate)oDevice.oBaseDevice).Bll4Device;
					if ((oDevice.nAntenna & _CARRIER_RFID_CONTACTLESS_FRONT) == _CARRIER_RFID_CONTACTLESS_FRONT && 
						(oDevice.nAntenna & _CARRIER_RFID_CONTACTLESS_REAR ) == _CARRIER_RFID_CONTACTLESS_REAR) 
					{
						// The same antenna-to-read-unit mapping as above, passed directly to the
						// Bll4 device.
						cOnlineId = cBll4.ReadOnlineId(Bll4.ReadUnit.ContactLessFront | Bll4.ReadUnit.ContactTransport | Bll4.ReadUnit.ContactLessRear | Bll4.ReadUnit.ContactPosition, ((TDevice)FDevices[nIndex]).nOnlineIdReadFlags);
					}
					else if ((oDevice.nAntenna & _CARRIER_RFID_CONTACTLESS_FRONT) == _CARRIER_RFID_CONTACTLESS_FRONT) 
					{
						cOnlineId = cBll4.ReadOnlineId(Bll4.ReadUnit.ContactLessFront | Bll4.ReadUnit.ContactTransport, ((TDevice)FDevices[nIndex]).nOnlineIdReadFlags);
					}
					else if ((oDevice.nAntenna & _CARRIER_RFID_CONTACTLESS_REAR ) == _CARRIER_RFID_CONTACTLESS_REAR) 
					{
						cOnlineId = cBll4.ReadOnlineId(Bll4.ReadUnit.ContactLessRear | Bll4.ReadUnit.ContactPosition, ((TDevice)FDevices[nIndex]).nOnlineIdReadFlags);
					}
					else
					{
						cOnlineId = cBll4.ReadOnlineId(0, ((TDevice)FDevices[nIndex]).nOnlineIdReadFlags);
					}
					if (cOnlineId != null) 
					{
						((TDataCarrier)FTracks[nTrackIndex]).oOnlineId = cOnlineId;
						nResult = _OK;
					}
				}
				//
				if (FDebug) __Global.WriteLog(string.Format("ReadOnlineId={0}", nResult));
			}
			catch (OposDeviceException ex) 
			{
				nResult = ErrorHandling(ex, "ReadOnlineId");
			}
			catch (Bll4DeviceException ex) 
			{
				nResult = ErrorHandling(ex, "ReadOnlineId");
			}
			catch (DeviceException ex) 
			{
				nResult = ErrorHandling(ex, "ReadOnlineId");
				// As in ReadMifareTicket: "no data" becomes a read error, and a collision becomes
				// "in use".
				if (nResult == _ERROR_NODATA) nResult = _ERROR_READ;
				else if (nResult == _ERROR_READ_COLLISION) nResult = _ERROR_INUSE;
			}
			finally
			{
				if (oDevice.oDevice != null && oDevice.oDevice.IsClaimed()) oDevice.oDevice.Release();
			}
			//
			return nResult;
		} //ReadOnlineId
        /// <summary>
        /// Stores the flags that later ReadOnlineId calls pass to the reader. Nothing is sent to
        /// the hardware here.
        /// </summary>
        public int SetOnlineIdReadFlags(int nHandle, uint nFlags)
        {
            if (FDebug) __Global.WriteLog(string.Format("SetOnlineIdReadFlags({0},{1})", nHandle, nFlags));
            //
            int nIndex;
            int nResult = CheckHandle(nHandle);
            if (nResult < 0) 
            {
                if (FDebug) __Global.WriteLog(string.Format("SetOnlineIdReadFlags={0}", nResult));
                return nResult;
            }
            nIndex = nResult;
            // Besides the security check, the device must have non-zero nProperties; otherwise the
            // call is refused.
            if (!IsSecurityOK(nHandle) || ((TDevice)FDevices[nIndex]).nProperties == 0) 
            {
                nResult = _ERROR_NOTALLOWED;
                if (FDebug) __Global.WriteLog(string.Format("SetOnlineIdReadFlags={0}", nResult));
                return nResult;
            }
            try 
            {
                //
                Bll4.OnlineIdReadFlags eOnlineIdReadFlags;
                // Only the listed flag combinations are accepted. Any other value, for example
                // Reserved together with CrcSecured, falls to the default and stores no flags, and
                // the call still returns _OK.
                switch (nFlags)
                {
                    case (uint)Bll4.OnlineIdReadFlags.SingleOnlineId:
                        eOnlineIdReadFlags = Bll4.OnlineIdReadFlags.SingleOnlineId;
                        break;
                    case (uint)Bll4.OnlineIdReadFlags.Reserved:
                        eOnlineIdReadFlags = Bll4.OnlineIdReadFlags.Reserved;
                        break;
                    case (uint)Bll4.OnlineIdReadFlags.CrcSecured:
                        eOnlineIdReadFlags = Bll4.OnlineIdReadFlags.CrcSecured;
                        break;
                    case (uint)(Bll4.OnlineIdReadFlags.SingleOnlineId | Bll4.OnlineIdReadFlags.CrcSecured):
                        eOnlineIdReadFlags = Bll4.OnlineIdReadFlags.SingleOnlineId | Bll4.OnlineIdReadFlags.CrcSecured;
                        break;
                    case (uint)Bll4.OnlineIdReadFlags.ManufacturerCode216:
                        eOnlineIdReadFlags = Bll4.OnlineIdReadFlags.ManufacturerCode216;
                        break;
                    case (uint)(Bll4.OnlineIdReadFlags.Reserved | Bll4.OnlineIdReadFlags.ManufacturerCode216):
                        eOnlineIdReadFlags = Bll4.OnlineIdReadFlags.Reserved | Bll4.OnlineIdReadFlags.ManufacturerCode216;
                        break;
                    case (uint)(Bll4.OnlineIdReadFlags.SingleOnlineId | Bll4.OnlineIdReadFlags.Reserved | Bll4.OnlineIdReadFlags.CrcSecured | Bll4.OnlineIdReadFlags.ManufacturerCode216):
                        eOnlineIdReadFlags = Bll4.OnlineIdReadFlags.SingleOnlineId | Bll4.OnlineIdReadFlags.Reserved | Bll4.OnlineIdReadFlags.CrcSecured | Bll4.OnlineIdReadFlags.ManufacturerCode216;
                        break;
                    default:
                        eOnlineIdReadFlags = 0;
                        break;
                }
                ((TDevice)FDevices[nIndex]).nOnlineIdReadFlags = eOnlineIdReadFlags;
                //
                nResult = _OK;
                if (FDebug) __Global.WriteLog(string.Format("SetOnlineIdReadFlags={0}", nResult));
            }
            catch (OposDeviceException ex) 
            {
                nResult = ErrorHandling(ex, "SetOnlineIdReadFlags");
                if (FDebug) __Global.WriteLog(string.Format("SetOnlineIdReadFlags={0}", nResult));
            }
            catch (Bll4DeviceException ex) 
            {
                nResult = ErrorHandling(ex, "SetOnlineIdReadFlags");
                if (FDebug) __Global.WriteLog(string.Format("SetOnlineIdReadFlags={0}", nResult));
            }
            catch (DeviceException ex) 
            {
                nResult = ErrorHandling(ex, "SetOnlineIdReadFlags");
                if (FDebug) __Global.WriteLog(string.Format("SetOnlineIdReadFlags={0}", nResult));
            }
            catch (Exception ex) 
            {
                nResult = ErrorHandling(ex, "SetOnlineIdReadFlags");
                if (FDebug) __Global.WriteLog(string.Format("SetOnlineIdReadFlags={0}", nResult));
            }
            //
            return nResult;
        } //SetOnlineIdReadFlags

		/// <summary>
		/// Returns the device's tray count, or an error code. Unlike the read methods, this one
		/// checks security before it checks the handle.
		/// </summary>
		public int GetNumOfTrays(int nHandle)
		{
			if (FDebug) __Global.WriteLog(string.Format("GetNumOfTrays({0})", nHandle));
			//
			int nResult;
			if (!IsSecurityOK(nHandle)) 
			{
				nResult = _ERROR_NOTALLOWED;
				if (FDebug) __Global.WriteLog(string.Format("GetNumOfTrays={0}", nResult));
				return nResult;
			}
			nResult = CheckHandle(nHandle);
			if (nResult < 0) 
			{
				if (FDebug) __Global.WriteLog(string.Format("GetNumOfTrays={0}", nResult));
				return nResult;
			}
			int nIndex = nResult;
			if (!((TDevice)FDevices[nIndex]).lOpened) 
			{
				nResult = _ERROR_NOTOPENED;
				if (FDebug) __Global.WriteLog(string.Format("GetNumOfTrays={0}", nResult));
				return nResult;
			}
			//
			nResult = 0;
			if (((TDevice)FDevices[nIndex]).oDevice != null) 
			{
				// CoderUnlimitedDevice reports its count through Capabilities, while Cox70TxDevice
				// exposes its own TrayCount.
				if (((TDevice)FDevices[nIndex]).oDevice is CoderUnlimitedDevice) 
				{
					nResult = ((TDevice)FDevices[nIndex]).oDevice.Capabilities.TrayCount;
				}
				else if (((TDevice)FDevices[nIndex]).oDevice is Cox70TxDevice) 
				{
					nResult = ((Cox70TxDevice)((TDevice)FDevices[nIndex]).oDevice).TrayCount;
				}
			}
			//
			if (FDebug) __Global.WriteLog(string.Format("GetNumOfTrays={0}", nResult));
			return nResult;
		} //GetNumOfTrays


		/// <summary>
		/// Records the tray that GetTicket later compares against the _COXTRAY_ constants. No
		/// device call is made, and tray numbers are not range-checked here.
		/// </summary>
		public int ChooseTray(int nHandle, int nTrayNo, bool lRetract)
		{
			if (FDebug) __Global.WriteLog(string.Format("ChooseTray({0},{1},{2})", nHandle, nTrayNo, lRetract));
			//
			int nResult;
			if (!IsSecurityOK(nHandle)) 
			{
				nResult = _ERROR_NOTALLOWED;
				if (FDebug) __Global.WriteLog(string.Format("ChooseTray={0}", nResult));
				return nResult;
			}
			nResult = CheckHandle(nHandle);
			if (nResult < 0) 
			{
				if (FDebug) __Global.WriteLog(string.Format("ChooseTray={0}", nResult));
				return nResult;
			}
			int nIndex = nResult;
			if (!((TDevice)FDevices[nIndex]).lOpened) 
			{
				nResult = _ERROR_NOTOPENED;
				if (FDebug) __Global.WriteLog(string.Format("ChooseTray={0}", nResult));
				return nResult;
			}
			//
			((TDevice)FDevices[nIndex]).nTray = nTrayNo;
			nResult = _OK;
			//
			if (FDebug) __Global.WriteLog(string.Format("ChooseTray={0}", nResult));
			return nResult;
		} //ChooseTray
		/// <summary>
		/// Moves a ticket to the print position, either from the read position or, when lTray is
		/// set, from the tray chosen by ChooseTray. Devices that match none of the three branches
		/// do nothing and still get _OK.
		/// </summary>
		public int GetTicket(int nHandle, bool lTray)
		{
			if (FDebug) __Global.WriteLog(string.Format("GetTicket({0},{1})", nHandle, lTray));
			//
			int nIndex;
			int nResult;
			if (!IsSecurityOK(nHandle)) 
			{
				nResult = _ERROR_NOTALLOWED;
				if (FDebug) __Global.WriteLog(string.Format("GetTicket={0}", nResult));
				return nResult;
			}
			nResult = CheckHandle(nHandle);
			if (nResult < 0) 
			{
				if (FDebug) __Global.WriteLog(string.Format("GetTicket={0}", nResult));
				return nResult;
			}
			nIndex = nResult;
			if (!((TDevice)FDevices[nIndex]).lOpened) 
			{
				nResult = _ERROR_NOTOPENED;
				if (FDebug) __Global.WriteLog(string.Format("GetTicket={0}", nResult));
				return nResult;
			}
			//
			try 
			{
				if (((TDevice)FDevices[nIndex]).oDevice != null && ((TDevice)FDevices[nIndex]).oDevice is Co460Device) 
				{
					TicketPosition eTicketPosition;
					TicketFeedParams cTicketFeedParams;
					// When the production parameters hold no TicketStripe, the ticket is fed now.
					// Otherwise only the tray choice is recorded in lGetTicketFromTray.
					if (((TDevice)FDevices[nIndex]).oProdParams.TicketStripe == null) 
					{
						if (!lTray) eTicketPosition = TicketPosition.ReadPosition;
						else
						{
							// On this device, LOW1, LOW2, HIGH1 and HIGH2 map to Tray1 to Tray4.
							// Any other tray value feeds from Stack.
							if (((TDevice)FDevices[nIndex]).nTray == _COXTRAY_LOW1) eTicketPosition = TicketPosition.Tray1;
							else if (((TDevice)FDevices[nIndex]).nTray == _COXTRAY_LOW2) eTicketPosition = TicketPosition.Tray2;
							else if (((TDevice)FDevices[nIndex]).nTray == _COXTRAY_HIGH1) eTicketPosition = TicketPosition.Tray3;
							else if (((TDevice)FDevices[nIndex]).nTray == _COXTRAY_HIGH2) eTicketPosition = TicketPosition.Tray4;
							else eTicketPosition = TicketPosition.Stack;
						}
						cTicketFeedParams = new TicketFeedParams(eTicketPosition);
						//
						Co460Device oCo460Device = (Co460Device)((TDevice)FDevices[nIndex]).oDevice;
						oCo460Device.Claim();
						ITicketPositioner oTicketPositioner = (ITicketPositioner)((TDevice)FDevices[nIndex]).oDevice;
						// Feeding is skipped when a ticket already sits at the print position, so
						// repeated calls do not feed a second ticket.
						if (!oTicketPositioner.IsTicketInPosition(TicketPosition.PrintPosition))
						{
							oCo460Device.Feed(cTicketFeedParams);
						}
					}
					else
					{
						((TDevice)FDevices[nIndex]).lGetTicketFromTray = lTray;
					}
				}
				else if (((TDevice)FDevices[nIndex]).oDevice != null && ((TDevice)FDevices[nIndex]).oDevice is Cox70TxDevice) 
				{
					TicketPosition eTicketPosition;
					TicketFeedParams cTicketFeedParams;
					if (!lTray) eTicketPosition = TicketPosition.ReadPosition;
					else
					{
						// This device maps only LOW1 and LOW2 to trays. Every other value,
						// including HIGH1 and HIGH2, feeds from Stack.
						if (((TDevice)FDevices[nIndex]).nTray == _COXTRAY_LOW1) eTicketPosition = TicketPosition.Tray1;
						else if (((TDevice)FDevices[nIndex]).nTray == _COXTRAY_LOW2) eTicketPosition = TicketPosition.Tray2;
						else eTicketPosition = TicketPosition.Stack;
					}
					cTicketFeedParams = new TicketFeedParams(eTicketPosition);
					//
					Cox70TxDevice oCox70TxDevice = (Cox70TxDevice)((TDevice)FDevices[nIndex]).oDevice;
					oCox70TxDevice.Claim();
					ITicketPositioner oTicketPositioner = (ITicketPositioner)((TDevice)FDevices[nIndex]).oDevice;
					if (!oTicketPositioner.IsTicketInPosition(TicketPosition.PrintPosition))
					{
						oCox70TxDevice.Feed(cTicketFeedParams);
					}
				}
				else if (((TDevice)FDevices[nIndex]).oBaseDevice != null && ((TDevice)FDevices[nIndex]).oBaseDevice is Co460) 
				{
					// The base Co460 device is moved with Transport, from the source position to
					// the print position. The integer position constants are cast to the device's
					// TransportPosition enum.
					if (!lTray)
					{
						((Co460)((TDevice)FDevices[nIndex]).oBaseDevice).Transport((Co460.TransportPosition)_TRANSPORTPOSITION_READPOSITION, (Co460.TransportPosition)_TRANSPORTPOSITION_PRINTPOSITION, Co460.TransportOptions.None);
					}
					else 
					{
						if (((TDevice)FDevices[nIndex]).nTray == _COXTRAY_LOW1) 
						{
							((Co460)((TDevice)FDevices[nIndex]).oBaseDevice).Transport((Co460.TransportPosition)_TRANSPORTPOSITION_TRAY1, (Co460.TransportPosition)_TRANSPORTPOSITION_PRINTPOSITION, Co460.TransportOptions.None);
						}
						else if (((TDevice)FDevices[nIndex]).nTray == _COXTRAY_LOW2) 
						{
							((Co460)((TDevice)FDevices[nIndex]).oBaseDevice).Transport((Co460.TransportPosition)_TRANSPORTPOSITION_TRAY2, (Co460.TransportPosition)_TRANSPORTPOSITION_PRINTPOSITION, Co460.TransportOptions.None);
						}
						else 
						{
							((Co460)((TDevice)FDevices[nIndex]).oBaseDevice).Transport((Co460.TransportPosition)_TRANSPORTPOSITION_STACK, (Co460.TransportPosition)_TRANSPORTPOSITION_PRINTPOSITION, Co460.TransportOptions.None);
						}
					}
				}
				nResult = _OK;
			}
			catch (Bll4DeviceException ex) 
			{
				nResult = ErrorHandling(ex, "GetTicket");
			}
			catch (DeviceException ex) 
			{
				nResult = ErrorHandling(ex, "GetTicket");
			}
			// The claim is released after the catches for either Co460Device or Cox70TxDevice,
			// whichever was claimed.
			if (((TDevice)FDevices[nIndex]).oDevice != null && ((TDevice)FDevices[nIndex]).oDevice.IsClaimed()) ((TDevice)FDevices[nIndex]).oDevice.Release();
			//
			if (FDebug) __Global.WriteLog(string.Format("GetTicket={0}", nResult));
			return nResult;
		} //GetTicket
		/// <summary>
		/// Puts the serial number of the carrier last read on a track into sSerialNumber. With
		/// lCommHandle set, nHandle is a device handle resolved to that device's track, and a track
		/// is allocated if none exists yet. Otherwise, nHandle is taken as the track handle itself.
		/// </summary>
		public int GetSerialNumberString(int nHandle, ref string sSerialNumber, bool lCommHandle)
		{
			int nIndex;
			int nTrackIndex;
			int nResult;
			//
			int nTrackHandle = 0;
			if (FDebug) __Global.WriteLog(string.Format("GetSerialNumberString({0},\"\")", nTrackHandle));
			// The output is cleared first, so every early return leaves an empty string.
			sSerialNumber = "";
			//
			if (lCommHandle) 
			{
				nResult = CheckHandle(nHandle);
				if (nResult < 0) 
				{
					if (FDebug) __Global.WriteLog(string.Format("GetSerialNumberString={0}", nResult));
					return nResult;
				}
				nIndex = nResult;
				if (((TDevice)FDevices[nIndex]).nTrackHandle == _CARRIER_NOHANDLE) 
				{
					((TDevice)FDevices[nIndex]).nTrackHandle = GetTrackHandle(_CARRIER_NOHANDLE, _CARRIER_NOHANDLE);
				}
				nTrackHandle = ((TDevice)FDevices[nIndex]).nTrackHandle;
			}
			else nTrackHandle = nHandle;
			nResult = CheckTrackHandle(nTrackHandle);
			if (nResult < 0) 
			{
				if (FDebug) __Global.WriteLog(string.Format("GetSerialNumberString={0}", nResult));
				return nResult;
			}
			nTrackIndex = nResult;
			nResult = CheckHandle(((TDataCarrier)FTracks[nTrackIndex]).nCommHandle);
			// Security is checked against the device handle that the last read stamped on the
			// track, not against nHandle.
			if (!IsSecurityOK(((TDataCarrier)FTracks[nTrackIndex]).nCommHandle)) 
			{
				nResult = _ERROR_NOTALLOWED;
				if (FDebug) __Global.WriteLog(string.Format("GetSerialNumberString={0}", nResult));
				return nResult;
			}
			//
			nResult = _OK;
			try 
			{
				// The first source set on the track wins: oDirectory, then oFSDirectory, then
				// oOnlineId. If none is set, the result is an empty string with _OK.
				if (((TDataCarrier)FTracks[nTrackIndex]).oDirectory != null) 
				{
					sSerialNumber = ((TDataCarrier)FTracks[nTrackIndex]).oDirectory.SerialNumber.ToString();
				}
				else if (((TDataCarrier)FTracks[nTrackIndex]).oFSDirectory != null) 
				{
					sSerialNumber = ((TDataCarrier)FTracks[nTrackIndex]).oFSDirectory.SerialNumber.ToString();
				}
				else if (((TDataCarrier)FTracks[nTrackIndex]).oOnlineId != null) 
				{
					sSerialNumber = ((TDataCarrier)FTracks[nTrackIndex]).oOnlineId.SerialNumber.ToString();
				}
			}
			catch (OposDeviceException ex) 
			{
				nResult = ErrorHandling(ex, "GetSerialNumberString");
			}
			catch (Bll4DeviceException ex) 
			{
				nResult = ErrorHandling(ex, "GetSerialNumberString");
			}
			catch (DeviceException ex) 
			{
				nResult = ErrorHandling(ex, "GetSerialNumberString");
			}
			//
			if (FDebug) __Global.WriteLog(string.Format("GetSerialNumberString={0}, {1}", nResult, sSerialNumber));
			return nResult;
		} //GetSerialNumberString

		/// <summary>
		/// Returns the serial number as an unsigned value. Error codes are cast too, so a negative
		/// code such as -1 comes back as 0xFFFFFFFF.
		/// </summary>
		public uint GetSerialNumber(int nHandle, bool lCommHandle)
		{
			int nIndex;
			int nTrackIndex;
			int nResult;
			//
			int nTrackHandle = 0;
			if (FDebug) __Global.WriteLog(string.Format("GetSerialNumber({0})", nTrackHandle));
			//
			if (lCommHandle) 
			{
				nResult = CheckHandle(nHandle);
				if (nResult < 0) 
				{
					if (FDebug) __Global.WriteLog(string.Format("GetSerialNumber={0}", (uint)nResult));
					return (uint)nResult;
				}
				nIndex = nResult;
				if (((TDevice)FDevices[nIndex]).nTrackHandle == _CARRIER_NOHANDLE) 
				{
					((TDevice)FDevices[nIndex]).nTrackHandle = GetTrackHandle(_CARRIER_NOHANDLE, _CARRIER_NOHANDLE);
				}
				nTrackHandle = ((TDevice)FDevices[nIndex]).nTrackHandle;
			}
			else nTrackHandle = nHandle;
			// An invalid track handle returns 0 rather than an error code, so callers cannot tell
			// it apart from a carrier that has no serial number.
			nResult = CheckTrackHandle(nTrackHandle);
			if (nResult < 0) 
			{
				nResult = 0;
				if (FDebug) __Global.WriteLog(string.Format("GetSerialNumber={0} - Wrong parameter nTrackHandle: {1}", nResult, nTrackHandle));
				return (uint)nResult;
			}
			nTrackIndex = nResult;
			nResult = CheckHandle(((TDataCarrier)FTracks[nTrackIndex]).nCommHandle);
			if (!IsSecurityOK(((TDataCarrier)FTracks[nTrackIndex]).nCommHandle)) 
			{
				nResult = _ERROR_NOTALLOWED;
				if (FDebug) __Global.WriteLog(string.Format("GetSerialNumber={0}", (uint)nResult));
				return (uint)nResult;
			}
			//
			try 
			{
				// The cast to int keeps only the low 32 bits of a wider serial number in an
				// unchecked context. For example, 0x0000000A12345678 gives 0x12345678. The source
				// order is the same as in GetSerialNumberString.
				if (((TDataCarrier)FTracks[nTrackIndex]).oDirectory != null) 
				{
					nResult = (int)((TDataCarrier)FTracks[nTrackIndex]).oDirectory.SerialNumber;
				}
				else if (((TDataCarrier)FTracks[nTrackIndex]).oFSDirectory != null) 
				{
					nResult = (int)((TDataCarrier)FTracks[nTrackIndex]).oFSDirectory.SerialNumber;
				}
				else if (((TDataCarrier)FTracks[nTrackIndex]).oOnlineId != null) 
				{
					nResult = (int)((TDataCarrier)FTracks[nTrackIndex]).oOnlineId.SerialNumber;
				}
				else nResult = 0;
			}
			catch (OposDeviceException ex) 
			{
				nResult = ErrorHandling(ex, "GetSerialNumber");
			}
			catch (Bll4DeviceException ex) 
			{
				nResult = ErrorHandling(ex, "GetSerialNumber");
			}
			catch (DeviceException ex) 
			{
				nResult = ErrorHandling(ex, "GetSerialNumber");
			}
			//
			if (FDebug) __Global.WriteLog(string.Format("GetSerialNumber={0}", (uint)nResult));
			return (uint)nResult;
		} //GetSerialNumber


		/// <summary>
		/// Returns the bits of the serial number above the low 32, which pairs with
		/// GetSerialNumber. Handle resolution and error results are the same as there.
		/// </summary>
		public uint GetSerialNumberHigh(int nHandle, bool lCommHandle)
		{
			int nIndex;
			int nTrackIndex;
			int nResult;
			//
			int nTrackHandle = 0;
			if (FDebug) __Global.WriteLog(string.Format("GetSerialNumberHigh({0})", nTrackHandle));
			//
			if (lCommHandle) 
			{
				nResult = CheckHandle(nHandle);
				if (nResult < 0) 
				{
					if (FDebug) __Global.WriteLog(string.Format("GetSerialNumberHigh={0}", (uint)nResult));
					return (uint)nResult;
				}
				nIndex = nResult;
				if (((TDevice)FDevices[nIndex]).nTrackHandle == _CARRIER_NOHANDLE) 
				{
					((TDevice)FDevices[nIndex]).nTrackHandle = GetTrackHandle(_CARRIER_NOHANDLE, _CARRIER_NOHANDLE);
				}
				nTrackHandle = ((TDevice)FDevices[nIndex]).nTrackHandle;
			}
			else nTrackHandle = nHandle;
			nResult = CheckTrackHandle(nTrackHandle);
			if (nResult < 0) 
			{
				nResult = 0;
				if (FDebug) __Global.WriteLog(string.Format("GetSerialNumberHigh={0} - Wrong parameter nTrackHandle: {1}", nResult, nTrackHandle));
				return (uint)nResult;
			}
			nTrackIndex = nResult;
			nResult = CheckHandle(((TDataCarrier)FTracks[nTrackIndex]).nCommHandle);
			if (!IsSecurityOK(((TDataCarrier)FTracks[nTrackIndex]).nCommHandle)) 
			{
				nResult = _ERROR_NOTALLOWED;
				if (FDebug) __Global.WriteLog(string.Format("GetSerialNumberHigh={0}", (uint)nResult));
				return (uint)nResult;
			}
			//
			try 
			{
				// Shifting right by 32 moves the high half down: for example, 0x0000000A12345678
				// gives 0xA. With no stored source the result is 0.
				if (((TDataCarrier)FTracks[nTrackIndex]).oDirectory != null) 
				{
					nResult = (int)(((TDataCarrier)FTracks[nTrackIndex]).oDirectory.SerialNumber >> 32);
				}
				else if (((TDataCarrier)FTracks[nTrackIndex]).oFSDirectory != null) 
				{
					nResult = (int)(((TDataCarrier)FTracks[nTrackIndex]).oFSDirectory.SerialNumber >> 32);
				}
				else if (((TDataCarrier)FTracks[nTrackIndex]).oOnlineId != null) 
				{
					nResult = (int)(((TDataCarrier)FTracks[nTrackIndex]).oOnlineId.SerialNumber >> 32);
				}
				else nResult = 0;
			}
			catch (OposDeviceException ex) 
			{
				nResult = ErrorHandling(ex, "GetSerialNumberHigh");
			}
			catch (Bll4DeviceException ex) 
			{
				nResult = ErrorHandling(ex, "GetSerialNumberHigh");
			}
			catch (DeviceException ex) 
			{
				nResult = ErrorHandling(ex, "GetSerialNumberHigh");
			}
			//
			if (FDebug) __Global.WriteLog(string.Format("GetSerialNumberHigh={0}", (uint)nResult));
			return (uint)nResult;
		} //GetSerialNumberHigh
	} //End Class SDOpenDevice
} //End of namespace Torvozo.OEM4
