/*
 * Reads chip identification values and changes per-device settings, working from two shared
 * tables: FDevices, indexed by the result of CheckHandle, and FTracks, indexed by the result of
 * CheckTrackHandle. The four identification getters take either a communication handle or a track
 * handle. A communication handle is resolved to a track handle that is cached on its device entry.
 * The getters then read the serial number or chip id from whichever directory object the data
 * carrier holds. The mode switchers close the current connection and reopen the same port and baud
 * rate through OpenPort with a different DeviceType. Sound, LED and output calls claim the
 * high-level device around the hardware call and release it afterwards, or call the base device
 * directly when there is no high-level one.
 */
using System;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Common;

namespace Torvozo.OEM4
{
	/// <include file='SDOpenDevice.doc' path='members/class[@name="SDOpenDevice"]/*' />
	public partial class SDOpenDevice : ISDOpenDevice
	{
		/// <include file='SDOEM4.doc' path='members/method[@name="GetSerialNumber64"]/*' />
		public ulong GetSerialNumber64(int nHandle, bool lCommHandle)
		{
			int nSts;
			int nDevice;
			// nTrackHandle ends up as either the track handle cached on the device entry or the
			// caller's nHandle, depending on lCommHandle.
			int nTrackHandle = 0;
			if(FDebug)
				__Global.WriteLog("GetSerialNumber64(" + nHandle + ")");

			// With lCommHandle true, nHandle is a communication handle that is validated first and
			// whose device entry supplies the track handle; otherwise nHandle is used as the track
			// handle itself.
			if(lCommHandle)
			{
				nSts = CheckHandle(nHandle);
				if(nSts < 0)
				{
					// A negative status reaches the ulong return through a uint conversion, so it
					// arrives as a value below 2^32 instead of being sign-extended; for example -1
					// becomes 4294967295.
					ulong lSts = (uint)nSts;

					if(FDebug)
						__Global.WriteLog("GetSerialNumber64=" + lSts);

					return lSts;
				}

				// -1 marks a device entry that has no track handle yet; the handle from
				// GetTrackHandle is stored on the entry, so later calls with the same
				// communication handle reuse it.
				if(((TDevice)FDevices[nSts]).nTrackHandle == -1)
				{
					((TDevice)FDevices[nSts]).nTrackHandle = GetTrackHandle(-1, -1);
				}

				nTrackHandle = ((TDevice)FDevices[nSts]).nTrackHandle;
			}
			else
			{
				nTrackHandle = nHandle;
			}

			// CheckTrackHandle yields an index into FTracks, or a negative value when the track
			// handle is not accepted.
			nDevice = CheckTrackHandle(nTrackHandle);
			if(nDevice < 0)
			{
				// Unlike the int getters below, which return the negative index, this path reports
				// an unusable track handle as 0.
				ulong lSts = 0;

				if(FDebug)
					__Global.WriteLog("GetSerialNumber64=" + lSts + " - Wrong parameter nTrackHandle: " + nTrackHandle);

				return lSts;
			}

			nSts = CheckHandle(((TDataCarrier)FTracks[nDevice]).nCommHandle);
			// The security check uses the communication handle stored on the data carrier, so it
			// also applies when the caller passed a track handle directly.
			if(!IsSecurityOK(((TDataCarrier)FTracks[nDevice]).nCommHandle))
			{
				// unchecked is needed because converting the constant -908 to uint is otherwise a
				// compile-time error; the value returned is 4294966388.
				ulong lSts = unchecked((uint)-908);
				if(FDebug)
					__Global.WriteLog("GetSerialNumber64=" + lSts);

				return lSts;
			}

			try
			{
				ulong lSTSSerialNumber;
				// The serial number comes from the first non-null source in the order oDirectory,
				// oFSDirectory, oOnlineId; when none is set the result is 0.
				if(((TDataCarrier)FTracks[nDevice]).oDirectory != null)
				{
					lSTSSerialNumber = ((TDataCarrier)FTracks[nDevice]).oDirectory.SerialNumber;
				}
				else if(((TDataCarrier)FTracks[nDevice]).oFSDirectory != null)
				{
					lSTSSerialNumber = ((TDataCarrier)FTracks[nDevice]).oFSDirectory.SerialNumber;
				}
				else if(((TDataCarrier)FTracks[nDevice]).oOnlineId != null)
				{
					lSTSSerialNumber = ((TDataCarrier)FTracks[nDevice]).oOnlineId.SerialNumber;
				}
				else
				{
					lSTSSerialNumber = 0;
				}
				
				if(FDebug)
					__Global.WriteLog("GetSerialNumber64=" + lSTSSerialNumber);

				return lSTSSerialNumber;
			}
			catch(OposDeviceException err)
			{
				// The ErrorHandling status goes through the same uint conversion as the handle
				// failure above, so a negative code comes back wrapped into the 32-bit range.
				ulong lSTSSerialNumber = (uint)ErrorHandling(err, "GetSerialNumber64");
				
				if(FDebug)
					__Global.WriteLog("GetSerialNumber64=" + lSTSSerialNumber);

				return lSTSSerialNumber;
			}
			catch(Bll4DeviceException err)
			{
				ulong lSTSSerialNumber = (uint)ErrorHandling(err, "GetSerialNumber64");
				
				if(FDebug)
					__Global.WriteLog("GetSerialNumber64=" + lSTSSerialNumber);

				return lSTSSerialNumber;
			}
			catch(DeviceException err)
			{
				ulong lSTSSerialNumber = (uint)ErrorHandling(err, "GetSerialNumber64");
				
				if(FDebug)
					__Global.WriteLog("GetSerialNumber64=" + lSTSSerialNumber);

				return lSTSSerialNumber;
			}
		}

		/// <include file='SDOEM4.doc' path='members/method[@name="GetChipID"]/*' />
		public int GetChipID(int nHandle, bool lCommHandle)
		{
			int nSts;
			int nDevice;
			int nTrackHandle = 0;
			if(FDebug)
				__Global.WriteLog("GetChipID(" + nHandle + ")");
		
			// Handle resolution matches GetSerialNumber64, but failures stay negative int values
			// and are returned unchanged.
			if(lCommHandle)
			{
				nSts = CheckHandle(nHandle);
				if(nSts < 0)
				{
					if(FDebug)
						__Global.WriteLog("GetChipID=" + nSts);

					return nSts;
				}

				if(((TDevice)FDevices[nSts]).nTrackHandle == -1)
				{
					((TDevice)FDevices[nSts]).nTrackHandle = GetTrackHandle(-1, -1);
				}

				nTrackHandle = ((TDevice)FDevices[nSts]).nTrackHandle;
			}
			else
			{
				nTrackHandle = nHandle;
			}

			nDevice = CheckTrackHandle(nTrackHandle);
			if(nDevice < 0)
			{
				if(FDebug)
					__Global.WriteLog("GetChipID=" + nDevice);

				return nDevice;
			}
				
			nSts = CheckHandle(((TDataCarrier)FTracks[nDevice]).nCommHandle);
			if(!IsSecurityOK(((TDataCarrier)FTracks[nDevice]).nCommHandle))
			{
				int lSTSChipId = -908;
				if(FDebug)
					__Global.WriteLog("GetChipID=" + lSTSChipId);

				return lSTSChipId;
			}

			try
			{
				int lSTSChipId;

				// The chip id is taken in the same source order as the serial number and cast to
				// int; 0 is returned when no source is set.
				if(((TDataCarrier)FTracks[nDevice]).oDirectory != null)
				{
					lSTSChipId = (int)((TDataCarrier)FTracks[nDevice]).oDirectory.ChipId;
				}
				else if(((TDataCarrier)FTracks[nDevice]).oFSDirectory != null)
				{
					lSTSChipId = (int)((TDataCarrier)FTracks[nDevice]).oFSDirectory.ChipId;
				}
				else if(((TDataCarrier)FTracks[nDevice]).oOnlineId != null)
				{
					lSTSChipId = (int)((TDataCarrier)FTracks[nDevice]).oOnlineId.ChipId;
				}
				else
				{
					lSTSChipId = 0;
				}
				
				if(FDebug)
					__Global.WriteLog("GetChipID=" + lSTSChipId);
	
				return lSTSChipId;
			}
			catch(OposDeviceException err)
			{
				int lSTSChipId = ErrorHandling(err, "GetChipID");

				if(FDebug)
					__Global.WriteLog("GetChipID=" + lSTSChipId);

				return lSTSChipId;
			}
			catch(Bll4DeviceException err)
			{
				int lSTSChipId = ErrorHandling(err, "GetChipID");

				if(FDebug)
					__Global.WriteLog("GetChipID=" + lSTSChipId);

				return lSTSChipId;
			}
			catch(DeviceException err)
			{
				int lSTSChipId = ErrorHandling(err, "GetChipID");

				if(FDebug)
					__Global.WriteLog("GetChipID=" + lSTSChipId);

				return lSTSChipId;
			}
		}

		/// <include file='SDOEM4.doc' path='members/method[@name="GetLuhnDigit"]/*' />
		public int GetLuhnDigit(int nHandle, bool lCommHandle)
		{
			int nSts;
			int nDevice;
			int nTrackHandle = 0;
			if(FDebug)
				__Global.WriteLog("GetLuhnDigit(" + nHandle + ")");

			if(lCommHandle)
			{
				nSts = CheckHandle(nHandle);
				if(nSts < 0)
				{
					if(FDebug)
						__Global.WriteLog("GetLuhnDigit=" + nSts);

					return nSts;
				}

				if(((TDevice)FDevices[nSts]).nTrackHandle == -1)
				{
					((TDevice)FDevices[nSts]).nTrackHandle = GetTrackHandle(-1, -1);
				}

				nTrackHandle = ((TDevice)FDevices[nSts]).nTrackHandle;
			}
			else
			{
				nTrackHandle = nHandle;
			}

			nDevice = CheckTrackHandle(nTrackHandle);
			if(nDevice < 0)
			{
				if(FDebug)
					__Global.WriteLog("GetLuhnDigit=" + nDevice);

				return nDevice;
			}
				
			nSts = CheckHandle(((TDataCarrier)FTracks[nDevice]).nCommHandle);
			if(!IsSecurityOK(((TDataCarrier)FTracks[nDevice]).nCommHandle))
			{
				int lSTSLuhnNumber = -908;
				if(FDebug)
					__Global.WriteLog("GetLuhnDigit=" + lSTSLuhnNumber);

				return lSTSLuhnNumber;
			}

			try
			{
				int lSTSLuhnNumber;

				// IdentificationHelper.CalculateLuhnNumber receives both the chip id and the
				// serial number from the chosen source, and its result is cast to int.
				if(((TDataCarrier)FTracks[nDevice]).oDirectory != null)
				{
					lSTSLuhnNumber = (int)IdentificationHelper.CalculateLuhnNumber(((TDataCarrier)FTracks[nDevice]).oDirectory.ChipId, ((TDataCarrier)FTracks[nDevice]).oDirectory.SerialNumber);
				}
				else if(((TDataCarrier)FTracks[nDevice]).oFSDirectory != null)
				{
					lSTSLuhnNumber = (int)IdentificationHelper.CalculateLuhnNumber(((TDataCarrier)FTracks[nDevice]).oFSDirectory.ChipId, ((TDataCarrier)FTracks[nDevice]).oFSDirectory.SerialNumber);
				}
				else if(((TDataCarrier)FTracks[nDevice]).oOnlineId != null)
				{
					// The online id's ChipId is converted to uint before the call, while the other
					// two sources pass theirs unchanged.
					lSTSLuhnNumber = (int)IdentificationHelper.CalculateLuhnNumber((uint)((TDataCarrier)FTracks[nDevice]).oOnlineId.ChipId, ((TDataCarrier)FTracks[nDevice]).oOnlineId.SerialNumber);
				}
				else
				{
					lSTSLuhnNumber = 0;
				}
				
				if(FDebug)
					__Global.WriteLog("GetLuhnDigit=" + lSTSLuhnNumber);
	
				return lSTSLuhnNumber;
			}
			catch(OposDeviceException err)
			{
				int lSTSLuhnNumber = ErrorHandling(err, "GetLuhnDigit");

				if(FDebug)
					__Global.WriteLog("GetLuhnDigit=" + lSTSLuhnNumber);

				return lSTSLuhnNumber;
			}
			catch(Bll4DeviceException err)
			{
				int lSTSLuhnNumber = ErrorHandling(err, "GetLuhnDigit");

				if(FDebug)
					__Global.WriteLog("GetLuhnDigit=" + lSTSLuhnNumber);

				return lSTSLuhnNumber;
			}
			catch(DeviceException err)
			{
				int lSTSLuhnNumber = ErrorHandling(err, "GetLuhnDigit");

				if(FDebug)
					__Global.WriteLog("GetLuhnDigit=" + lSTSLuhnNumber);

				return lSTSLuhnNumber;
			}
		}

		/// <include file='SDOEM4.doc' path='members/method[@name="GetCheckDigit"]/*' />
		public int GetCheckDigit(int nHandle, bool lCommHandle)
		{
			int nSts;
			int nDevice;
			int nTrackHandle = 0;
			if(FDebug)
				__Global.WriteLog("GetCheckDigit(" + nHandle + ")");
		
			if(lCommHandle)
			{
				nSts = CheckHandle(nHandle);
				if(nSts < 0)
				{
					if(FDebug)
						__Global.WriteLog("GetCheckDigit=" + nSts);

					return nSts;
				}

				if(((TDevice)FDevices[nSts]).nTrackHandle == -1)
				{
					((TDevice)FDevices[nSts]).nTrackHandle = GetTrackHandle(-1, -1);
				}

				nTrackHandle = ((TDevice)FDevices[nSts]).nTrackHandle;
			}
			else
			{
				nTrackHandle = nHandle;
			}

			nDevice = CheckTrackHandle(nTrackHandle);
			if(nDevice < 0)
			{
				if(FDebug)
					__Global.WriteLog("GetCheckDigit=" + nDevice);

				return nDevice;
			}
				
			nSts = CheckHandle(((TDataCarrier)FTracks[nDevice]).nCommHandle);
			if(!IsSecurityOK(((TDataCarrier)FTracks[nDevice]).nCommHandle))
			{
				int lSTSCheckDigit = -908;
				if(FDebug)
					__Global.WriteLog("GetCheckDigit=" + lSTSCheckDigit);

				return lSTSCheckDigit;
			}

			try
			{
				int lSTSCheckDigit;

				// With the chip id fixed at 0, only the serial number varies the digit, which is
				// what separates this from GetLuhnDigit.
				if(((TDataCarrier)FTracks[nDevice]).oDirectory != null)
				{
					lSTSCheckDigit = (int)IdentificationHelper.CalculateLuhnNumber(0, ((TDataCarrier)FTracks[nDevice]).oDirectory.SerialNumber);
				}
				else if(((TDataCarrier)FTracks[nDevice]).oFSDirectory != null)
				{
					lSTSCheckDigit = (int)IdentificationHelper.CalculateLuhnNumber(0, ((TDataCarrier)FTracks[nDevice]).oFSDirectory.SerialNumber);
				}
				else if(((TDataCarrier)FTracks[nDevice]).oOnlineId != null)
				{
					lSTSCheckDigit = (int)IdentificationHelper.CalculateLuhnNumber(0, ((TDataCarrier)FTracks[nDevice]).oOnlineId.SerialNumber);
				}
				else
				{
					lSTSCheckDigit = 0;
				}
				
				if(FDebug)
					__Global.WriteLog("GetCheckDigit=" + lSTSCheckDigit);
	
				return lSTSCheckDigit;
			}
			catch(OposDeviceException err)
			{
				int lSTSCheckDigit = ErrorHandling(err, "GetCheckDigit");

				if(FDebug)
					__Global.WriteLog("GetCheckDigit=" + lSTSCheckDigit);

				return lSTSCheckDigit;
			}
			catch(Bll4DeviceException err)
			{
				int lSTSCheckDigit = ErrorHandling(err, "GetCheckDigit");

				if(FDebug)
					__Global.WriteLog("GetCheckDigit=" + lSTSCheckDigit);
	
				return lSTSCheckDigit;
			}
			catch(DeviceException err)
			{
				int lSTSCheckDigit = ErrorHandling(err, "GetCheckDigit");

				if(FDebug)
					__Global.WriteLog("GetCheckDigit=" + lSTSCheckDigit);
	
				return lSTSCheckDigit;
			}
		}

		/// <include file='SDOEM4.doc' path='members/method[@name="SetReadingDevice"]/*' />
		public int SetReadingDevice(int nHandle, int nAntenna)
		{
			int nSts;
			if(FDebug)
				__Global.WriteLog("SetReadingDevice(" + nHandle + "," + nAntenna + ")");

			nSts = CheckHandle(nHandle);
			if(nSts < 0)
			{
				if(FDebug)
					__Global.WriteLog("SetReadingDevice=" + nSts);
	
				return nSts;
			}

			// The security check runs only after CheckHandle succeeds, so an unknown handle
			// reports CheckHandle's negative status instead of -908.
			if(!IsSecurityOK(nHandle))
			{
				if(FDebug)
					__Global.WriteLog("SetReadingDevice=" + (-908));

				return -908;
			}

			((TDevice)FDevices[nSts]).nAntenna = nAntenna;
			// Only the antenna number on the device entry changes; no device call is made, and
			// success is reported as 0.
			nSts = 0;
			if(FDebug)
				__Global.WriteLog("SetReadingDevice=" + nSts);

			return nSts;
		}

		/// <include file='SDOEM4.doc' path='members/method[@name="SetOPOS"]/*' />
		public int SetOPOS(int nHandle, bool lOPOS)
		{
			int nSts;
			if(FDebug)
				__Global.WriteLog("SetOPOS(" + nHandle + "," + lOPOS + ")");

			nSts = CheckHandle(nHandle);
			if(nSts < 0)
			{
				if(FDebug)
					__Global.WriteLog("SetOPOS=" + nSts);
	
				return nSts;
			}

			// The port is reopened as Bdoc only when lOPOS is true and the entry has another type;
			// otherwise the method returns 0 and changes nothing.
			if(lOPOS && (((TDevice)FDevices[nSts]).nType != (int)DeviceType.Bdoc))
			{
				// The current connection is closed first. A high-level device is shut down and
				// loses its StateChanged handler, plus the ticket handlers for a Co460Device;
				// otherwise a base device is disconnected.
				if(((TDevice)FDevices[nSts]).oDevice != null)
				{
					((TDevice)FDevices[nSts]).oDevice.Shutdown();
					((TDevice)FDevices[nSts]).oDevice.StateChanged -= new EventHandler<StateChangedEventArgs>(Device_StateChanged);
					// Handlers are removed using fresh delegate instances, which match the
					// subscribed ones because delegate equality compares target and method.
					if(((TDevice)FDevices[nSts]).oDevice is Co460Device)
					{
						((Co460Device)((TDevice)FDevices[nSts]).oDevice).TicketInserted -= new EventHandler<TicketInsertedEventArgs>(TicketInsertedEvent);
						((Co460Device)((TDevice)FDevices[nSts]).oDevice).TicketRemoved -= new EventHandler<TicketRemovedEventArgs>(TicketRemovedEvent);
					}
				}
				else if(((TDevice)FDevices[nSts]).oBaseDevice != null)
				{
					((TDevice)FDevices[nSts]).oBaseDevice.Disconnect();
				}
				// Port and baud rate are read from entry nSts before OpenPort's result overwrites
				// nSts, so the reopened connection keeps the old port settings.
				nSts = OpenPort(nHandle, (uint)DeviceType.Bdoc, (uint)((TDevice)FDevices[nSts]).nPort, (uint)((TDevice)FDevices[nSts]).nBaudrate);
			}
			else
			{
				nSts = 0;
			}

			if(FDebug)
				__Global.WriteLog("SetOPOS=" + nSts);

			return nSts;
		}

		/// <include file='SDOEM4.doc' path='members/method[@name="SetBLL4"]/*' />
		public int SetBLL4(int nHandle, bool lBLL4)
		{
			int nSts;
			int nPort;

			if(FDebug)
				__Global.WriteLog("SetBLL4(" + nHandle + "," + lBLL4 + ")");

			nSts = CheckHandle(nHandle);
			if(nSts < 0)
			{
				if(FDebug)
					__Global.WriteLog("SetBLL4=" + nSts);
	
				return nSts;
			}

			// Only an entry currently of type Bdoc is switched; any other type, or lBLL4 false,
			// returns 0 without touching the connection.
			if(lBLL4)
			{
				if(((TDevice)FDevices[nSts]).nType == (int)DeviceType.Bdoc)
				{
					if(((TDevice)FDevices[nSts]).oDevice != null)
					{
						((TDevice)FDevices[nSts]).oDevice.Shutdown();
							((TDevice)FDevices[nSts]).oDevice.StateChanged -= new EventHandler<StateChangedEventArgs>(Device_StateChanged);
						if(((TDevice)FDevices[nSts]).oDevice is Co460Device)
						{
							((Co460Device)((TDevice)FDevices[nSts]).oDevice).TicketInserted -= new EventHandler<TicketInsertedEventArgs>(TicketInsertedEvent);
							((Co460Device)((TDevice)FDevices[nSts]).oDevice).TicketRemoved -= new EventHandler<TicketRemovedEventArgs>(TicketRemovedEvent);
						}
					}
					else if(((TDevice)FDevices[nSts]).oBaseDevice != null)
					{
						((TDevice)FDevices[nSts]).oBaseDevice.Disconnect();
					}

					nPort = ((TDevice)FDevices[nSts]).nPort;
					// The port number chooses the type: 401 to 500 inclusive opens as Cdd and
					// anything else as Pdd. For example, port 450 gives Cdd and port 501 gives
					// Pdd.
					if((nPort >= 401) && (nPort < 501))
					{
						nSts = OpenPort(nHandle, (uint)DeviceType.Cdd, (uint)nPort, (uint)((TDevice)FDevices[nSts]).nBaudrate);
					}
					else
					{
						nSts = OpenPort(nHandle, (uint)DeviceType.Pdd, (uint)nPort, (uint)((TDevice)FDevices[nSts]).nBaudrate);
					}
				}
				else
				{
					nSts = 0;
				}
			}
			else
			{
				nSts = 0;
			}

			if(FDebug)
				__Global.WriteLog("SetBLL4=" + nSts);

			return nSts;
		}

		/// <include file='SDOEM4.doc' path='members/method[@name="SetSIO"]/*' />
		public int SetSIO(int nHandle, bool lSIO)
		{
			int nSts;
			if(FDebug)
				__Global.WriteLog("SetSIO(" + nHandle + "," + lSIO + ")");

			nSts = CheckHandle(nHandle);
			if(nSts < 0)
			{
				if(FDebug)
					__Global.WriteLog("SetSIO=" + nSts);
	
				return nSts;
			}

			if(lSIO)
			{
				// The entry is reopened as Sio only when it has another type; an entry already of
				// type Sio, or lSIO false, returns 0.
				if(((TDevice)FDevices[nSts]).nType != (int)DeviceType.Sio)
				{
					if(((TDevice)FDevices[nSts]).oDevice != null)
					{
						((TDevice)FDevices[nSts]).oDevice.Shutdown();
						((TDevice)FDevices[nSts]).oDevice.StateChanged -= new EventHandler<StateChangedEventArgs>(Device_StateChanged);
						if(((TDevice)FDevices[nSts]).oDevice is Co460Device)
						{
							((Co460Device)((TDevice)FDevices[nSts]).oDevice).TicketInserted -= new EventHandler<TicketInsertedEventArgs>(TicketInsertedEvent);
							((Co460Device)((TDevice)FDevices[nSts]).oDevice).TicketRemoved -= new EventHandler<TicketRemovedEventArgs>(TicketRemovedEvent);
						}
					}
					else if(((TDevice)FDevices[nSts]).oBaseDevice != null)
					{
						((TDevice)FDevices[nSts]).oBaseDevice.Disconnect();
					}
					// As in SetOPOS, the existing port and baud rate carry over to the reopened
					// connection.
					nSts = OpenPort(nHandle, (uint)DeviceType.Sio, (uint)((TDevice)FDevices[nSts]).nPort, (uint)((TDevice)FDevices[nSts]).nBaudrate);
				}
				else
				{
					nSts = 0;
				}
			}
			else
			{
				nSts = 0;
			}

			if(FDebug)
				__Global.WriteLog("SetSIO=" + nSts);

			return nSts;
		}

		/// <include file='SDOEM4.doc' path='members/method[@name="SetSound"]/*' />
		public int SetSound(int nHandle, int nDuration, int nOnTime, int nOffTime, int nFrequency)
		{
			int nSts;
			if(FDebug)
				__Global.WriteLog("SetSound(" + nHandle + "," + nDuration + "," + nOnTime + "," + nOffTime + "," + nFrequency + ")");

			nSts = CheckHandle(nHandle);
			if(nSts < 0)
			{
				if(FDebug)
					__Global.WriteLog("SetSound=" + nSts);
	
				return nSts;
			}

			if(!IsSecurityOK(nHandle))
			{
				if(FDebug)
					__Global.WriteLog("SetSound=" + (-908));

				return -908;
			}

			// The index is kept in nDevice because nSts is overwritten with the result status, and
			// the release step after the try block still needs it.
			int nDevice = nSts;

			try
			{
				Device device = ((TDevice)FDevices[nSts]).oDevice;
				if(device != null)
				{
					// The device is claimed before any sound call and released after the try
					// block, including when one of the caught exceptions occurred.
					device.Claim();
					DeviceSO deviceSO = null;
					if(device is KeyDetectorDuoDevice)
					{
						// A key detector duo receives duration, on time and off time through its
						// DeviceSO; the frequency is not passed on this path.
						deviceSO = ((KeyDetectorDuoDevice)device).DeviceSO;
						if(deviceSO != null)
							((KeyDetectorDuoDeviceSO)deviceSO).Sound(nDuration, nOnTime, nOffTime);
					}
					else if(device is TicketReaderFamilyDevice)
					{
						deviceSO = ((TicketReaderFamilyDevice)device).DeviceSO;
						// The ticket reader gets an explicit tone list in which on and off phases
						// alternate. Each phase lasts its configured time or the remaining
						// duration, whichever is shorter, and off phases use frequency 0.
						SoundEntryCollection soundSequence = new SoundEntryCollection();
						int currentTime = 0;
						int frequency = 0;
						bool onOff = true;
						// Example: nDuration 500, nOnTime 200, nOffTime 100 and nFrequency 2000
						// give (2000,200), (0,100), (2000,200). With nDuration 250 the list is
						// (2000,200), (0,50). A duration of 0 or less gives an empty list.
						while(nDuration > 0)
						{
							int actOnOffTime;
							if(onOff == true)
							{
								frequency = nFrequency;
								actOnOffTime = nOnTime;
							}
							else
							{
								frequency = 0;
								actOnOffTime = nOffTime;
							}
							if(actOnOffTime <= nDuration)
							{
								currentTime = actOnOffTime;
								nDuration -= actOnOffTime;
							}
							else
							{
								currentTime = nDuration;
								nDuration = 0;
							}
							SoundEntry soundEntry = new SoundEntry(frequency, currentTime);
							soundSequence.Add(soundEntry);
							onOff = !onOff;
						}
						((TicketReaderFamilyDevice)device).Sound(soundSequence);
					}
					// This runs for an ISound device whenever deviceSO is still null, using only
					// the frequency and on time. The ticket-reader branch also leaves deviceSO
					// null when its DeviceSO is null, so both sound calls can run.
					if(deviceSO == null && ((TDevice)FDevices[nSts]).oDevice is ISound)
					{
						((ISound)((TDevice)FDevices[nSts]).oDevice).Sound(nFrequency, nOnTime);
					}
				}
				else if(((TDevice)FDevices[nSts]).oBaseDevice != null)
				{
					// Without a high-level device, a KeyDetectorDuo base device gets duration, on
					// time and off time. Any other base device is cast to TicketReaderFamily and
					// also gets the frequency.
					if(((TDevice)FDevices[nSts]).oBaseDevice is KeyDetectorDuo)
						((KeyDetectorDuo)((TDevice)FDevices[nSts]).oBaseDevice).SetSound(nDuration, nOnTime, nOffTime);
					else
						((TicketReaderFamily)((TDevice)FDevices[nSts]).oBaseDevice).SetSound(nDuration, nOnTime, nOffTime, nFrequency);
				}

				// An entry with neither device object also reaches this point and returns 0.
				nSts = 0;
			}
			catch(Bll4DeviceException err)
			{
				nSts = ErrorHandling(err, "SetSound");
			}
			catch(DeviceException err)
			{
				nSts = ErrorHandling(err, "SetSound");
			}

			// Release runs only when IsClaimed reports the device as claimed, whether the calls
			// above succeeded or ended in a caught exception.
			if(((TDevice)FDevices[nDevice]).oDevice != null && ((TDevice)FDevices[nDevice]).oDevice.IsClaimed())
			{
				((TDevice)FDevices[nDevice]).oDevice.Release();
			}

			if(FDebug)
				__Global.WriteLog("SetSound=" + nSts);

			return nSts;
		}

		/// <include file='SDOEM4.doc' path='members/method[@name="SetLED"]/*' />
		public int SetLED(int nHandle, int nColor, int nDuration, int nDurationCol1, int nDurationCol2)
		{
			int nSts;
			LightColor col1 = 0, col2 = 0;

			if(FDebug)
				__Global.WriteLog("SetLED(" + nHandle + "," + nColor + "," + nDuration + "," + nDurationCol1 + "," + nDurationCol2 + ")");

			nSts = CheckHandle(nHandle);
			if(nSts < 0)
			{
				if(FDebug)
					__Global.WriteLog("SetLED=" + nSts);
	
				return nSts;
			}

			if(!IsSecurityOK(nHandle))
			{
				if(FDebug)
					__Global.WriteLog("SetLED=" + (-908));

				return -908;
			}
			// nColor codes 1 green, 2 red, 0 orange and 15 none give a steady light. Codes 3 to 8
			// pick a blinking pair into col1 and col2. Every other value also sets lBlink but
			// leaves both colors at enum value 0.
			bool lBlink = false;
			if(nColor == 1)
			{
				col1 = LightColor.Green;
			}
			else if(nColor == 2)
			{
				col1 = LightColor.Red;
			}
			else if(nColor == 0)
			{
				col1 = LightColor.Orange;
			}
			else if(nColor == 15)
			{
				col1 = LightColor.None;
			}
			else
			{
				lBlink = true;

				if(nColor == 3)
				{
					col1 = LightColor.Green;
					col2 = LightColor.Red;
				}
				else if(nColor == 4)
				{
					col1 = LightColor.Green;
					col2 = LightColor.Orange;
				}
				else if(nColor == 5)
				{
					col1 = LightColor.Red;
					col2 = LightColor.Orange;
				}
				else if(nColor == 6)
				{
					col1 = LightColor.None;
					col2 = LightColor.Red;
				}
				else if(nColor == 7)
				{
					col1 = LightColor.None;
					col2 = LightColor.Green;
				}
				else if(nColor == 8)
				{
					col1 = LightColor.None;
					col2 = LightColor.Orange;
				}
			}

			// The device reference is read once, before the try block, so the object that is
			// claimed is the same one released afterwards.
			Device device = ((TDevice)FDevices[nSts]).oDevice;

			try
			{
				if(device != null)
				{
					device.Claim();
					// Blinking passes both colors with their own durations, and a steady light
					// uses col1 only. Other device types are claimed and released with no light
					// call.
					if(lBlink)
					{
						if(device is KeyDetectorDuoDevice)
						{
							((KeyDetectorDuoDevice)device).LightBlink(col1, nDurationCol1, col2, nDurationCol2); 
						}
						else if(device is TicketReaderFamilyDevice)
						{
							((TicketReaderFamilyDevice)device).LightBlink(col1, nDurationCol1, col2, nDurationCol2); 
						}
					}
					else 
					{
						if(device is KeyDetectorDuoDevice)
						{
							((KeyDetectorDuoDevice)device).LightOn(col1); 
						}
						else if(device is TicketReaderFamilyDevice)
						{
							((TicketReaderFamilyDevice)device).LightOn(col1); 
						}
					}
				}
				else if(((TDevice)FDevices[nSts]).oBaseDevice != null)
				{
					// When both color durations are 0, the overall duration is forced to 0 before
					// it reaches the base device.
					if(nDurationCol1 == 0 && nDurationCol2 == 0)
						nDuration = 0;
					// ILight is tested first, so a base device implementing it never reaches the
					// KeyDetectorDuo or KeyDetectorGate branches. Those branches pass the raw
					// nColor cast to their LightControl enums, with all three durations.
					if(((TDevice)FDevices[nSts]).oBaseDevice is ILight)
					{
						// An ILight device takes a single color: col2 when blinking and col1 when
						// steady, so nColor 6 blinks with Red.
						if(lBlink)
						{
							((ILight)((TDevice)FDevices[nSts]).oBaseDevice).LightBlink(col2);
						}
						else
						{
							((ILight)((TDevice)FDevices[nSts]).oBaseDevice).LightOn(col1);
						}
					}
					else if(((TDevice)FDevices[nSts]).oBaseDevice is KeyDetectorDuo)
					{
						((KeyDetectorDuo)((TDevice)FDevices[nSts]).oBaseDevice).SetLightFlashing((KeyDetectorDuo.LightControl)nColor, nDuration, nDurationCol1, nDurationCol2);
					}
					else if(((TDevice)FDevices[nSts]).oBaseDevice is KeyDetectorGate)
					{
						((TicketReaderFamily)((TDevice)FDevices[nSts]).oBaseDevice).SetLightFlashing((TicketReaderFamily.LightControl)nColor, nDuration, nDurationCol1, nDurationCol2);
					}
				}

				// 0 is returned for every path that finishes without a caught exception, including
				// entries whose device type matched no branch.
				nSts = 0;
			}
			catch(Bll4DeviceException err)
			{
				nSts = ErrorHandling(err, "SetLED");
			}
			catch(DeviceException err)
			{
				nSts = ErrorHandling(err, "SetLED");
			}

			if(device != null && device.IsClaimed())
			{
				device.Release();
			}

			if(FDebug)
				__Global.WriteLog("SetLED=" + nSts);

			return nSts;
		}

		/// <include file='SDOEM4.doc' path='members/method[@name="SetIO"]/*' />
		public int SetIO(int nHandle, int nPort, bool lSwitchOn, int nDuration)
		{
			int nSts;
			if(FDebug)
				__Global.WriteLog("SetIO(" + nHandle + "," + nPort + "," + lSwitchOn + "," + nDuration + ")");

			nSts = CheckHandle(nHandle);
			if(nSts < 0)
			{
				if(FDebug)
					__Global.WriteLog("SetIO=" + nSts);
	
				return nSts;
			}

			if(!IsSecurityOK(nHandle))
			{
				if(FDebug)
					__Global.WriteLog("SetIO=" + (-908));

				return -908;
			}

			// As in SetLED, the device is read once so the claimed object is the one released.
			Device device = ((TDevice)FDevices[nSts]).oDevice;
		
			try
			{
				if(device != null)
				{
					device.Claim();

					// Output ports are driven only on key detector duo and gate devices. Other
					// high-level device types are claimed and released without an output call, and
					// the method still returns 0.
					if(device is KeyDetectorDuoDevice)
					{
						((KeyDetectorDuoDevice)device).SetOutputPort(nPort, lSwitchOn, nDuration);
					}
					else if(device is KeyDetectorGateDevice)
					{
						((KeyDetectorGateDevice)device).SetOutputPort(nPort, lSwitchOn, nDuration);
					}
				}
				else if(((TDevice)FDevices[nSts]).oBaseDevice != null)
				{
					// On the base device path, KeyDetectorDuo is called directly, while a
					// KeyDetectorGate is called through a TicketReaderFamily cast with the same
					// port, switch state and duration.
					if(((TDevice)FDevices[nSts]).oBaseDevice is KeyDetectorDuo)
					{
						((KeyDetectorDuo)((TDevice)FDevices[nSts]).oBaseDevice).SetOutputPort(nPort, lSwitchOn, nDuration);
					}
					else if(((TDevice)FDevices[nSts]).oBaseDevice is KeyDetectorGate)
					{
						((TicketReaderFamily)((TDevice)FDevices[nSts]).oBaseDevice).SetOutputPort(nPort, lSwitchOn, nDuration);
					}
				}

				nSts = 0;
			}
			catch(Bll4DeviceException err)
			{
				nSts = ErrorHandling(err, "SetIO");
			}
			catch(DeviceException err)
			{
				nSts = ErrorHandling(err, "SetIO");
			}

			// Release uses the same IsClaimed check as SetSound and SetLED.
			if(device != null && device.IsClaimed())
			{
				device.Release();
			}
	
			if(FDebug)
				__Global.WriteLog("SetIO=" + nSts);

			return nSts;
		}
	}
}
