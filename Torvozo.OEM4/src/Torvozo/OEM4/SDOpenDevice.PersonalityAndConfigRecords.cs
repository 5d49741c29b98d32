/*
 * Exposes device functions that return integer status codes, with negative values for errors. Most
 * take a handle, map it with CheckHandle to an index in FDevices, and return -908 when
 * IsSecurityOK rejects it. Callers build a per-device list of chip configuration records with the
 * Add methods, then push the whole list with SetConfigRecords; ClearConfigRecords empties both the
 * device and the list. Device commands run between Claim and Release on oDevice. The other methods
 * write a personality file through a helper program or library in a VSAccess folder, set Co460
 * high-speed eject, report liveness, and decode chip flag bytes from a track's directory.
 */
using System;
using System.IO;
using System.Drawing;
using System.Management;
using System.Diagnostics;
using System.Runtime.InteropServices;
using System.Text;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.DataCarriers;


namespace Torvozo.OEM4
{
	/// <summary>
	/// This class involces the device wrapper for SD4OEM
	/// </summary>
	public partial class SDOpenDevice: ISDOpenDevice
	{
		#region DEVICE API - FREE ACCESS MODE functions
		/// <summary>
		/// Needs a valid handle, passed security and a device whose lVirtSki flag is set; otherwise
		/// it returns the CheckHandle error or -908. It works inside the VSAccess subfolder of the
		/// current directory. If PersBuilder.exe is there it runs that program; otherwise it calls
		/// an export of a native library in the same folder. A negative result, or no file at sFile
		/// afterwards, becomes -903. A missing export gives -901. An exception outside the inner
		/// handlers gives -932.
		/// </summary>
		public int CreateVSPersonality(int nHandle, string sODBC, int nPoolNr, int nLanguage, string sFile)
		{
			int nResult = 0;
			string sPath;
			string sCurPath;
			
			if(FDebug) __Global.WriteLog("CreateVSPersonality(" + nHandle.ToString() + "," + sODBC + "," + nPoolNr.ToString() + "," + nLanguage.ToString() + "," + sFile + ")");
			int nIndex = CheckHandle(nHandle);
			if (nIndex < 0)
			{
				nResult = nIndex;
				if(FDebug) __Global.WriteLog("CreateVSPersonality=" + nIndex.ToString());
				return nResult;
			}
			if (!IsSecurityOK(nHandle) || !((TDevice)FDevices[nIndex]).lVirtSki)
			{
				nResult = -908;
				if(FDebug) __Global.WriteLog("CreateVSPersonality=" + nResult.ToString());
				return nResult;
			}
			
			// Free access modus!
			sCurPath = Directory.GetCurrentDirectory();
			// Example: a current directory of C:\App gives C:\App\VSAccess\ as the working folder.
			sPath = sCurPath;
			// A root directory such as C:\ already ends in a backslash, so one is appended only
			// when it is missing; this prevents a doubled separator.
			if (!sPath.EndsWith("\\"))
			{
				sPath += "\\";
			}
			sPath += "VSAccess\\";

			try
			{
				// Both the program and the library run with VSAccess as their working directory.
				// If the folder does not exist, this call throws, and the outer handler returns
				// -932.
				Directory.SetCurrentDirectory(sPath);
				
				string	sDllPathName = sPath + "AS370CTLU.dll";
				string	sFilePathname = sPath + "PersBuilder.exe";

				// The executable takes precedence. The library branch runs only when
				// PersBuilder.exe is absent.
				if (File.Exists(sFilePathname))
				{
					if(FDebug) __Global.WriteLog(string.Format("Start {0}", sFilePathname));
					try
					{
                        // Database credentials come from the SQLUSER and SQLPASSWORD environment
                        // variables. Each one that is unset falls back to a built-in Base64 value,
                        // decoded as ASCII.
                        string sUserID = Environment.GetEnvironmentVariable("SQLUSER");
                        string sPwd = Environment.GetEnvironmentVariable("SQLPASSWORD");
                        if (sUserID == null)
                        {
                            sUserID = "<BASE64_SQL_USER>";
                            byte[] encodedBytes = Convert.FromBase64String(sUserID);
                            sUserID = Encoding.ASCII.GetString(encodedBytes);
                        }
                        if (sPwd == null)
                        {
                            sPwd = "<BASE64_SQL_PASSWORD>";
                            byte[] encodedBytes = Convert.FromBase64String(sPwd);
                            sPwd = Encoding.ASCII.GetString(encodedBytes);
                        }
						// Type 5 on the command line matches the last argument passed to the
						// library export below. Example: pool 3, language 1 and file C:\out.p give
						// -n 3 -l 1 -o "C:\out.p".
						string sCmdLine = string.Format("-t {0} -d {1} -u {2} -p {3} -n {4} -l {5} -o {6}", 5, QuoteArgument(sODBC), QuoteArgument(sUserID), QuoteArgument(sPwd), nPoolNr, nLanguage, QuoteArgument(sFile));
						Process process = new Process();
						// The call blocks in WaitForExit until the program ends. Its exit code
						// becomes the result and is then checked together with the output file.
						process.StartInfo.UseShellExecute = true;
						process.StartInfo.Arguments = sCmdLine;
						process.StartInfo.FileName = sFilePathname;
						process.Start();
						process.WaitForExit();
						nResult = process.ExitCode;
						if(FDebug) __Global.WriteLog(string.Format("Exit Code {0}", nResult));
					}
					catch(Exception)
					{
						// A failure to start or wait is reported as -1, which the check below then
						// turns into -903.
						nResult = -1;
					}
					if(FDebug) __Global.WriteLog(string.Format("Result Personality export: {0}", nResult));
					// Success needs both a non-negative code and the output file. Example: exit
					// code 0 with no file at sFile still returns -903.
					if ((nResult < 0) || !File.Exists(sFile))
					{
						nResult = -903;
					}
				}
				else
				{
					// These checks only write to the log. A missing library does not stop the load
					// attempt that follows.
					if(FDebug)
					{
						__Global.WriteLog(string.Format("Loading DLL {0}", sDllPathName));
						if (!File.Exists(sDllPathName))
						{
							__Global.WriteLog(string.Format("{0} not found!", sDllPathName));
						}
						if (!File.Exists(sPath + "sddblibbaseU.dll"))
						{
							__Global.WriteLog(string.Format("{0} not found!", sPath + "sddblibbaseU.dll"));
						}
						if (!File.Exists(sPath + "SDDbLibU.dll"))
						{
							__Global.WriteLog(string.Format("{0} not found!", sPath + "SDDbLibU.dll"));
						}
						if (!File.Exists(sPath + "sdsysU.dll"))
						{
							__Global.WriteLog(string.Format("{0} not found!", sPath + "sdsysU.dll"));
						}
					}
					// The module handle is cast to int, and 0 means the load failed.
					int DllHandle = (int) __Global.LoadLibrary(sDllPathName);
					if (DllHandle != 0)
					{
						if(FDebug) __Global.WriteLog(string.Format("DLL {0} loaded OK", sDllPathName));
						// The named export is bound to the PB_CreatePersonality delegate field, so
						// the native function is called through that field.
						PB_CreatePersonality = Marshal.GetDelegateForFunctionPointer(__Global.GetProcAddress(DllHandle, "PB_CreatePersonality"), typeof(TPB_CreatePersonality)) as TPB_CreatePersonality;
						if(PB_CreatePersonality != null)
						{
							if(FDebug)
							{
								__Global.WriteLog("Export function loaded in memory");
							}
							try
							{
								// The first argument is an empty string. The type constant 5 is
								// the same one the executable receives with -t.
								nResult = PB_CreatePersonality.Invoke("", sODBC, sFile, nPoolNr, nLanguage, 5);
							}
							catch(Exception)
							{
								nResult = -1;
							}
							if(FDebug)
							{
								__Global.WriteLog(string.Format("Result Personality export: {0}", nResult));
							}
							if ((nResult < 0) || !File.Exists(sFile))
							{
								nResult = -903;
							}
						}
						else
						{
							nResult = -901;
						}
						// The library is unloaded straight after the call, so the delegate in
						// PB_CreatePersonality must not be invoked again after this point.
						__Global.FreeLibrary(DllHandle);
						if(FDebug) __Global.WriteLog(string.Format("DLL {0} unloaded from memory", sDllPathName));
					}
				}
			}
			catch(Exception)
			{
				// Errors from the directory change or from loading the library land here. The
				// working directory is still restored below.
				nResult = -932;
			}
			
			// Runs on every path after the try, so the caller's working directory is restored.
			Directory.SetCurrentDirectory(sCurPath);
			return nResult;
		}

		/// <summary>
		/// Encloses a command line argument in quotes
		/// </summary>
		/// <param name="sValue">Value of the argument</param>
		/// <returns>Quoted argument</returns>
		private static string QuoteArgument(string sValue)
		{
			// Embedded double quotes are removed rather than escaped, and null becomes an empty
			// quoted string. Example: ab"c becomes "abc".
			return "\"" + (sValue == null ? "" : sValue.Replace("\"", "")) + "\"";
		}
		#endregion
		#region DEVICE API - CONFIG functions
		/// <summary>
		/// This function clears all ConfigRecords in the device and the vector;
		/// </summary>
		/// <param name="nHandle">Identification of the device</param>
		/// <returns>>=0 if OK</returns>
		public int ClearConfigRecords(int nHandle)
		{
			// Devices opened for commands (oDevice) are claimed and dispatched by concrete type.
			// Key detector devices (oBaseDevice) are cleared through their Bll4Device. A device of
			// another type gets no command but still returns 0 once the local list is emptied.
			int nResult;

			if(FDebug) __Global.WriteLog("ClearConfigRecords(" + nHandle.ToString() + ")");
			int nIndex = CheckHandle(nHandle);
			if (nIndex < 0)
			{
				nResult = nIndex;
				if(FDebug) __Global.WriteLog("ClearConfigRecords=" + nIndex.ToString());
				return nResult;
			}
			if (!IsSecurityOK(nHandle))
			{
				nResult = -908;
				if(FDebug) __Global.WriteLog("ClearConfigRecords=" + nResult.ToString());
				return nResult;
			}
			
			try
			{
				// check whether the device is opened for executing device commands
				if (((TDevice)FDevices[nIndex]).oDevice != null)
				{
					((TDevice)FDevices[nIndex]).oDevice.Claim();
					// The type tests pick the matching ClearConfigRecords call. A claimed device
					// that matches none of the three is simply released later.
					if (((TDevice)FDevices[nIndex]).oDevice is Co460Device)
					{
						((Co460Device)((TDevice)FDevices[nIndex]).oDevice).ClearConfigRecords();
					}
					else if (((TDevice)FDevices[nIndex]).oDevice is Cox70TxDevice)
					{
						((Cox70TxDevice)((TDevice)FDevices[nIndex]).oDevice).ClearConfigRecords();
					}
					else if (((TDevice)FDevices[nIndex]).oDevice is OposDevice)
					{
						((OposDevice)((TDevice)FDevices[nIndex]).oDevice).ClearConfigRecords();
					}
				}
				else if (((TDevice)FDevices[nIndex]).oBaseDevice != null)
				{
					if (((TDevice)FDevices[nIndex]).oBaseDevice is KeyDetectorDuo)
					{
						((KeyDetectorDuo)((TDevice)FDevices[nIndex]).oBaseDevice).Bll4Device.ClearConfigRecords();
					}
					else if (((TDevice)FDevices[nIndex]).oBaseDevice is KeyDetectorGate)
					{
						((KeyDetectorGate)((TDevice)FDevices[nIndex]).oBaseDevice).Bll4Device.ClearConfigRecords();
					}
				}
				((TDevice)FDevices[nIndex]).oConfigRecords.Clear();
				
				// The local list is emptied only when the device call did not throw. After an
				// error the list still holds the records, so SetConfigRecords can send them again.
				nResult = 0;
			}
			catch(Bll4DeviceException e)
			{
				// ErrorHandling turns the exception into the returned code. Only these two
				// exception types are mapped here; any other exception leaves the method.
				nResult = ErrorHandling(e, "ClearConfigRecords");
			}
			catch(DeviceException e)
			{
				nResult = ErrorHandling(e, "ClearConfigRecords");
			}
			// Runs after both success and mapped errors. IsClaimed limits the release to the case
			// where Claim actually took effect.
			if ((((TDevice)FDevices[nIndex]).oDevice != null) && ((TDevice)FDevices[nIndex]).oDevice.IsClaimed())
			{
				((TDevice)FDevices[nIndex]).oDevice.Release();
			}

			if(FDebug) __Global.WriteLog("ClearConfigRecords=" + nResult.ToString());
			return nResult;
		}

		// MIFARE CLASSIC
		/// <summary>
		/// This function adds a MifareClassicKeys record to the list of ConfigRecords
		/// </summary>
		/// <param name="nHandle">Identification of the device</param>
		/// <param name="keyIndex">Index</param>
		/// <param name="keyType">KeyTyoe</param>
		/// <param name="key">Key</param>
		/// <returns>>=0 if OK</returns>
		public int AddMifareClassicKeys (int nHandle, byte keyIndex, byte keyType, string key)
		{
			// The key must be exactly 12 hex characters, forming 6 bytes. The record is only added
			// to the device's list and reaches the device on the next SetConfigRecords call. Wrong
			// length or non-hex characters return -114.
			int nResult;

			// The key itself is logged as *** so that it never appears in the log.
			if(FDebug) __Global.WriteLog("AddMifareClassicKeys(" + nHandle.ToString() + "," + keyIndex.ToString() + "," + keyType.ToString() +  ",***)");
			int nIndex = CheckHandle(nHandle);
			if (nIndex < 0)
			{
				nResult = nIndex;
				if(FDebug) __Global.WriteLog("AddMifareClassicKeys=" + nIndex.ToString());
				return nResult;
			}
			if (!IsSecurityOK(nHandle))
			{
				nResult = -908;
				if(FDebug) __Global.WriteLog("AddMifareClassicKeys=" + nResult.ToString());
				return nResult;
			}
			if (key.Length == 12)
			{
				try
				{
					byte[] bkey = new byte[6];

					// Each pair of characters is parsed as base 16. Example: 0123456789AB gives
					// 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB. A non-hex pair throws and ends in -114.
					bkey[0] = Convert.ToByte(key.Substring(0,2), 16);
					bkey[1] = Convert.ToByte(key.Substring(2,2), 16);
					bkey[2] = Convert.ToByte(key.Substring(4,2), 16);
					bkey[3] = Convert.ToByte(key.Substring(6, 2), 16);
					bkey[4] = Convert.ToByte(key.Substring(8, 2), 16);
					bkey[5] = Convert.ToByte(key.Substring(10, 2), 16);

					// Records are appended in call order with no duplicate check. Adding the same
					// key index twice leaves two records in the list.
					MifareClassicKeys newRecord = new MifareClassicKeys(keyIndex, keyType, bkey);
					((TDevice)FDevices[nIndex]).oConfigRecords.Add(newRecord);
					nResult = 0;
				}
				catch(Exception)
				{
					nResult = -114;
				}
			}
			else
			{
				nResult = -114;
			}

			if(FDebug) __Global.WriteLog("AddMifareClassicKeys=" + nResult.ToString());
			return nResult;
		}	

		/// <summary>
		/// This function adds a MifareClassicSectorDescription record to the list of ConfigRecords
		/// </summary>
		/// <param name="nHandle">Identification of the device</param>
		/// <param name="sector">Sector</param>
		/// <param name="applicationNr">ApplicationNr</param>
		/// <param name="companyNr">Company</param>
		/// <param name="offset">Offset</param>
		/// <param name="size">Size</param>
		/// <param name="keyIndexRead">Read Index</param>
		/// <param name="keyIndexWrite">Write Index</param>
		/// <param name="options">Options</param>
		/// <returns>>=0 if OK</returns>
		public int AddMifareClassicSectorDescription(int nHandle, int sector, int applicationNr, int companyNr, byte offset, byte size, byte keyIndexRead, byte keyIndexWrite, byte options)
		{
			// Appends a sector description to the device's pending list without contacting the
			// device. Any exception from the record constructor is reported as -114.
			int nResult;

			if(FDebug) __Global.WriteLog("AddMifareClassicSectorDescription(" + nHandle.ToString() + "," + sector.ToString() + "," + applicationNr.ToString() + "," + companyNr.ToString() + "," + offset.ToString() + "," + size.ToString() + "," + keyIndexRead.ToString() + "," + keyIndexWrite.ToString() + "," + options.ToString() + ")");
			int nIndex = CheckHandle(nHandle);
			if (nIndex < 0)
			{
				nResult = nIndex;
				if(FDebug) __Global.WriteLog("AddMifareClassicSectorDescription=" + nIndex.ToString());
				return nResult;
			}
			if (!IsSecurityOK(nHandle))
			{
				nResult = -908;
				if(FDebug) __Global.WriteLog("AddMifareClassicSectorDescription=" + nResult.ToString());
				return nResult;
			}
			try
			{
				MifareClassicSectorDescription newRecord = new MifareClassicSectorDescription(sector, applicationNr, companyNr, offset, size, keyIndexRead, keyIndexWrite, options);
				((TDevice)FDevices[nIndex]).oConfigRecords.Add(newRecord);
				nResult = 0;
			}
			catch(Exception)
			{
				nResult = -114;
			}

			if(FDebug) __Global.WriteLog("AddMifareClassicSectorDescription=" + nResult.ToString());
			return nResult;
		}	

		/// <summary>
		/// This function adds a MDAndSectorDescription record to the list of ConfigRecords
		/// </summary>
		/// <param name="nHandle">Identification of the device</param>
		/// <param name="aid">AID</param>
		/// <param name="applicationNr">ApplicationNr</param>
		/// <param name="companyNr">Company</param>
		/// <param name="offset">Offset</param>
		/// <param name="size">Size</param>
		/// <param name="keyIndexReadData">Data Index</param>
		/// <param name="keyIndexWriteData">Data write Index</param>
		/// <param name="keyIndexAccessMAD">Access Index</param>
		/// <param name="options">Options</param>
		/// <returns>>=0 if OK</returns>
		public int AddMADAndSectorDescription(int nHandle, int aid, int applicationNr, int companyNr, byte offset, byte size, byte keyIndexReadData, byte keyIndexWriteData, byte keyIndexAccessMAD, byte options)
		{
			// Appends a MAD and sector description to the pending list in the same way. The device
			// sees it only when SetConfigRecords runs, and constructor failures return -114.
			int nResult;

			if(FDebug) __Global.WriteLog("AddMADAndSectorDescription(" + nHandle.ToString() + "," + aid.ToString() + "," + applicationNr.ToString() + "," + companyNr.ToString() + "," + offset.ToString() + "," + size.ToString() + "," + keyIndexReadData.ToString() + "," + keyIndexWriteData.ToString() + "," + keyIndexAccessMAD.ToString() + "," + options.ToString() + ")");
			int nIndex = CheckHandle(nHandle);
			if (nIndex < 0)
			{
				nResult = nIndex;
				if(FDebug) __Global.WriteLog("AddMADAndSectorDescription=" + nIndex.ToString());
				return nResult;
			}
			if (!IsSecurityOK(nHandle))
			{
				nResult = -908;
				if(FDebug) __Global.WriteLog("AddMADAndSectorDescription=" + nResult.ToString());
				return nResult;
			}
			try
			{
				MADAndSectorDescription newRecord = new MADAndSectorDescription(aid, applicationNr, companyNr, offset, size, keyIndexReadData, keyIndexWriteData, keyIndexAccessMAD, options);
				((TDevice)FDevices[nIndex]).oConfigRecords.Add(newRecord);
				nResult = 0;
			}
			catch(Exception)
			{
				nResult = -114;
			}

			if(FDebug) __Global.WriteLog("AddMADAndSectorDescription=" + nResult.ToString());
			return nResult;
		}	
		// MIFARE ULTRALIGHT
		/// <summary>
		/// This function adds a MifareUltralightPageDescription record to the list of ConfigRecords
		/// </summary>
		/// <param name="nHandle">Identification of the device</param>
		/// <param name="page">Page</param>
		/// <param name="applicationNr">ApplicationNr</param>
		/// <param name="companyNr">Company</param>
		/// <param name="offset">Offset</param>
		/// <param name="size">Size</param>
		/// <param name="options">Options</param>
		/// <returns>>=0 if OK</returns>
		public int AddMifareUltralightPageDescription(int nHandle, int page, int applicationNr, int companyNr, byte offset, byte size, byte options) 
		{
			// Appends an Ultralight page description to the pending list. Nothing is sent here,
			// and a constructor failure returns -114.
			int nResult;

			if(FDebug) __Global.WriteLog("AddMifareUltralightPageDescription(" + nHandle.ToString() + "," + page.ToString() + "," + applicationNr.ToString() + "," + companyNr.ToString() + "," + offset.ToString() + "," + size.ToString() + "," + options.ToString() + ")");
			int nIndex = CheckHandle(nHandle);
			if (nIndex < 0)
			{
				nResult = nIndex;
				if(FDebug) __Global.WriteLog("AddMifareUltralightPageDescription=" + nIndex.ToString());
				return nResult;
			}
			if (!IsSecurityOK(nHandle))
			{
				nResult = -908;
				if(FDebug) __Global.WriteLog("AddMifareUltralightPageDescription=" + nResult.ToString());
				return nResult;
			}
			try
			{
				MifareUltralightPageDescription newRecord = new MifareUltralightPageDescription(page, applicationNr, companyNr, offset, size, options);
				((TDevice)FDevices[nIndex]).oConfigRecords.Add(newRecord);
				nResult = 0;
			}
			catch(Exception)
			{
				nResult = -114;
			}

			if(FDebug) __Global.WriteLog("AddMifareUltralightPageDescription=" + nResult.ToString());
			return nResult;
		}	

		/// <summary>
		/// This function adds a InfineonMyDPageDescription record to the list of ConfigRecords
		/// </summary>
		/// <param name="nHandle">Identification of the device</param>
		/// <param name="page">Page</param>
		/// <param name="applicationNr">ApplicationNr</param>
		/// <param name="companyNr">Company</param>
		/// <param name="offset">Offset</param>
		/// <param name="size">Size</param>
		/// <param name="options">Options</param>
		/// <returns>>=0 if OK</returns>
		public int AddInfineonMyDPageDescription(int nHandle, int page, int applicationNr, int companyNr, byte offset, byte size, byte options) 
		{
			// Appends a page description to the pending list, following the same pattern and the
			// same -114 error code as the other Add methods.
			int nResult;

			if(FDebug) __Global.WriteLog("AddInfineonMyDPageDescription(" + nHandle.ToString() + "," + page.ToString() + "," + applicationNr.ToString() + "," + companyNr.ToString() + "," + offset.ToString() + "," + size.ToString() + "," + options.ToString() + ")");
			int nIndex = CheckHandle(nHandle);
			if (nIndex < 0)
			{
				nResult = nIndex;
				if(FDebug) __Global.WriteLog("AddInfineonMyDPageDescription=" + nIndex.ToString());
				return nResult;
			}
			if (!IsSecurityOK(nHandle))
			{
				nResult = -908;
				if(FDebug) __Global.WriteLog("AddInfineonMyDPageDescription=" + nResult.ToString());
				return nResult;
			}
			try
			{
				InfineonMyDPageDescription newRecord = new InfineonMyDPageDescription(page, applicationNr, companyNr, offset, size, options);
				((TDevice)FDevices[nIndex]).oConfigRecords.Add(newRecord);
				nResult = 0;
			}
			catch(Exception)
			{
				nResult = -114;
			}

			if(FDebug) __Global.WriteLog("AddInfineonMyDPageDescription=" + nResult.ToString());
			return nResult;
		}	
		
		/// <summary>
		/// This function fills the device with the list of ConfigRecords
		/// </summary>
		/// <param name="nHandle">Identification of the device</param>
		/// <returns>>=0 if OK</returns>
		public int SetConfigRecords(int nHandle)
		{
			// Sends the entire pending list in its current order. The list is not cleared
			// afterwards, so calling this again resends the same records. An empty list is sent as
			// an empty set.
			int nResult;

			if(FDebug) __Global.WriteLog("SetConfigRecords(" + nHandle.ToString() + ")");
			int nIndex = CheckHandle(nHandle);
			if (nIndex < 0)
			{
				nResult = nIndex;
				if(FDebug) __Global.WriteLog("SetConfigRecords=" + nIndex.ToString());
				return nResult;
			}
			if (!IsSecurityOK(nHandle))
			{
				nResult = -908;
				if(FDebug) __Global.WriteLog("SetConfigRecords=" + nResult.ToString());
				return nResult;
			}
			
			try
			{
				// check whether the device is opened for executing device commands
				if (((TDevice)FDevices[nIndex]).oDevice != null)
				{
					((TDevice)FDevices[nIndex]).oDevice.Claim();
					// The three oDevice types receive the list object itself.
					if (((TDevice)FDevices[nIndex]).oDevice is Co460Device)
					{
						((Co460Device)((TDevice)FDevices[nIndex]).oDevice).SetConfigRecords(((TDevice)FDevices[nIndex]).oConfigRecords);
					}
					else if (((TDevice)FDevices[nIndex]).oDevice is Cox70TxDevice)
					{
						((Cox70TxDevice)((TDevice)FDevices[nIndex]).oDevice).SetConfigRecords(((TDevice)FDevices[nIndex]).oConfigRecords);
					}
					else if (((TDevice)FDevices[nIndex]).oDevice is OposDevice)
					{
						((OposDevice)((TDevice)FDevices[nIndex]).oDevice).SetConfigRecords(((TDevice)FDevices[nIndex]).oConfigRecords);
					}
				}
				else if (((TDevice)FDevices[nIndex]).oBaseDevice != null)
				{
					// Key detector devices need an array, so the list is copied element by element
					// into a Bll4ConfigRecord array of the same length.
					Bll4ConfigRecord[] configRecords = new Bll4ConfigRecord[((TDevice)FDevices[nIndex]).oConfigRecords.Count];
					for(int i = 0; i < ((TDevice)FDevices[nIndex]).oConfigRecords.Count; i++)
					{
						configRecords[i] = ((TDevice)FDevices[nIndex]).oConfigRecords[i];
					}
					if (((TDevice)FDevices[nIndex]).oBaseDevice is KeyDetectorDuo)
					{
						((KeyDetectorDuo)((TDevice)FDevices[nIndex]).oBaseDevice).Bll4Device.SetConfigRecords(configRecords);
					}
					else if (((TDevice)FDevices[nIndex]).oBaseDevice is KeyDetectorGate)
					{
						((KeyDetectorGate)((TDevice)FDevices[nIndex]).oBaseDevice).Bll4Device.SetConfigRecords(configRecords);
					}
				}
				
				nResult = 0;
			}
			catch(Bll4DeviceException e)
			{
				nResult = ErrorHandling(e, "SetConfigRecords");
			}
			catch(DeviceException e)
			{
				nResult = ErrorHandling(e, "SetConfigRecords");
			}
			if ((((TDevice)FDevices[nIndex]).oDevice != null) && ((TDevice)FDevices[nIndex]).oDevice.IsClaimed())
			{
				((TDevice)FDevices[nIndex]).oDevice.Release();
			}

			if(FDebug) __Global.WriteLog("SetConfigRecords=" + nResult.ToString());
			return nResult;
		}
		#endregion
		#region DEVICE API - DEVICE SETTINGS
		/// <summary>
		/// This function switches the drawing of frames on or off
		/// </summary>
		/// <param name="lDrawFrame">Should the frames be drawn?</param>
		public void DrawSkiMaskFrames(bool lDrawFrame)
		{
			// The flag is stored in __Global and is not tied to any handle. There is no handle or
			// security check and no return code.
			__Global.lDrawFrames = lDrawFrame;	
		}


		/// <summary>
		/// Activate high speed eject for CO460
		/// </summary>
		/// <param name="nHandle">Handle</param>
		/// <param name="lActivate">"true" to activate, else disable high speed</param>
		/// <returns>=0, if OK</returns>
		public int SetHighSpeedEject(int nHandle, bool lActivate)
		{
			// Only a Co460Device held in oDevice supports this setting; any other device gets a
			// negative error built from the invalid-parameters code. The device is claimed while
			// the configuration is changed and released afterwards.
			int nResult;

			if(FDebug) __Global.WriteLog("SetHighSpeedEject(" + nHandle.ToString() + "," + lActivate.ToString() + ")");
			int nIndex = CheckHandle(nHandle);
			if (nIndex < 0)
			{
				nResult = nIndex;
				if(FDebug) __Global.WriteLog("SetHighSpeedEject=" + nIndex.ToString());
				return nResult;
			}
			if (!IsSecurityOK(nHandle))
			{
				nResult = -908;
				if(FDebug) __Global.WriteLog("SetHighSpeedEject=" + nResult.ToString());
				return nResult;
			}
			
			try
			{
				if ((((TDevice)FDevices[nIndex]).oDevice != null) && (((TDevice)FDevices[nIndex]).oDevice is Co460Device))
				{
					// The claim happens after this cast, so the other branch never claims the
					// device.
					Co460Device device = (Co460Device)((TDevice)FDevices[nIndex]).oDevice;
					((TDevice)FDevices[nIndex]).oDevice.Claim();
					((Co460Config)device.Configuration).HighSpeedEject = lActivate;
					nResult = 0;
				}
				else
				{
					// The error is the invalid-parameters code plus 10000, negated, which keeps it
					// apart from the positive codes of that enum.
					nResult = -(Convert.ToInt32(Bll4ErrorCode.BLL4E_INVALID_FUNCTION_PARAMETERS) + 10000);
				}
			}
			catch(Bll4DeviceException e)
			{
				nResult = ErrorHandling(e, "SetHighSpeedEject");
			}
			catch(DeviceException e)
			{
				nResult = ErrorHandling(e, "SetHighSpeedEject");
			}
			if ((((TDevice)FDevices[nIndex]).oDevice != null) && ((TDevice)FDevices[nIndex]).oDevice.IsClaimed())
			{
				((TDevice)FDevices[nIndex]).oDevice.Release();
			}

			if(FDebug) __Global.WriteLog("SetHighSpeedEject=" + nResult.ToString());
			return nResult;
		}
		#endregion
		#region DEVICE API - STATUS
		/// <summary>
		/// Check whether the device is alive
		/// </summary>
		/// <param name="nHandle">Handle</param>
		/// <returns>>0: Ready, 0: Not ready, -1: Other difficulty</returns>
		public int IsAlive(int nHandle)
		{
			// Returns 1 if the device reports alive, 0 if not, and -1 when neither device object
			// is set. It does not claim the device and writes no log.
			int nResult;

			int nIndex = CheckHandle(nHandle);
			if (nIndex < 0)
			{
				nResult = nIndex;
				return nResult;
			}
			if (!IsSecurityOK(nHandle))
			{
				nResult = -908;
				return nResult;
			}

			try
			{
				if (((TDevice)FDevices[nIndex]).oDevice != null)
				{
					if (((TDevice)FDevices[nIndex]).oDevice.IsAlive())
					{
						nResult = 1;
					}
					else
					{
						nResult = 0;
					}
				}
				else if (((TDevice)FDevices[nIndex]).oBaseDevice != null)
				{
					if (((TDevice)FDevices[nIndex]).oBaseDevice.IsAlive())
					{
						nResult = 1;
					}
					else
					{
						nResult = 0;
					}
				}
				else
				{
					nResult = -1;
				}
			}
			catch(Bll4DeviceException e)
			{
				nResult = ErrorHandling(e, "IsAlive");
			}
			catch(DeviceException e)
			{
				nResult = ErrorHandling(e, "IsAlive");
			}
			return nResult;
		}
		#endregion
		#region DEVICE EXTENSION API - GENERAL FUNCTIONS
		/// <summary>
		/// This function returns the Flags of a Microprocessor Type C card or a Mifare card
		/// </summary>
		/// <param name="nHandle">Handle to communication or track</param>
		/// <param name="lCommHandle">True, if the handle value shows on communication</param>
		/// <returns>Flags of the directory of the chip (>= 0), else negative error code</returns>
		public int GetCardFlags (int nHandle, bool lCommHandle)
		{
			// The handle is read as a device handle when lCommHandle is true and as a track handle
			// otherwise. The track's directory must hold at least 4 flag bytes of version 3 for
			// the method to return the first byte (0 to 255). Otherwise it returns -933, or -115
			// when there is no directory.
			int nIndex, nResult;
			int nLocalHandle = 0;

			if(FDebug) __Global.WriteLog("GetCardFlags(" + nLocalHandle.ToString() + ")");
			if (lCommHandle)
			{
				nIndex = CheckHandle(nHandle);
				if (nIndex < 0)
				{
					nResult = nIndex;
					if(FDebug) __Global.WriteLog("GetCardFlags=" + nResult.ToString());
					return nResult;
				}
				// A track handle of -1 means none has been obtained yet. One is fetched once and
				// cached on the device, so later calls reuse it.
				if (((TDevice)FDevices[nIndex]).nTrackHandle == -1)
				{
					((TDevice)FDevices[nIndex]).nTrackHandle = GetTrackHandle(-1, -1);
				}
				nLocalHandle = ((TDevice)FDevices[nIndex]).nTrackHandle;
			}
			else
			{
				nLocalHandle = nHandle;
			}
			int nTrack = CheckTrackHandle(nLocalHandle);

			if (nTrack < 0)
			{
				nResult = nTrack;
				if(FDebug) __Global.WriteLog("GetCardFlags=" + nResult.ToString());
				return nResult;
			}
			
			// Security is checked against the communication handle stored with the track, not
			// against the handle the caller passed.
			nIndex = CheckHandle(((TDataCarrier)FTracks[nTrack]).nCommHandle);
			if (!IsSecurityOK(((TDataCarrier)FTracks[nTrack]).nCommHandle))
			{
				nResult = -908;
				if(FDebug) __Global.WriteLog("GetCardFlags=" + nResult.ToString());
				return nResult;
			}
			
			// -933 is the preset result. It remains when a directory exists but its flags are too
			// short or not version 3.
			nResult = -933;
			try
			{
				if (((TDataCarrier)FTracks[nTrack]).oDirectory != null)
				{
					if ((((Array)((TDataCarrier)FTracks[nTrack]).oDirectory.ChipFlagsBytes).Length >= 4) && (((TDataCarrier)FTracks[nTrack]).oDirectory.ChipFlagsVersion == 3))
					{
						nResult = ((TDataCarrier)FTracks[nTrack]).oDirectory.ChipFlagsBytes[0];
					}
				}
				else
				{
					nResult = -115;
				}
			}
			catch(OposDeviceException e)
			{
				nResult = ErrorHandling(e, "GetCardFlags");
			}
			catch(Bll4DeviceException e)
			{
				nResult = ErrorHandling(e, "GetCardFlags");
			}
			catch(DeviceException e)
			{
				nResult = ErrorHandling(e, "GetCardFlags");
			}
			if(FDebug) __Global.WriteLog("GetCardFlags=" + nResult.ToString());
			return nResult;
		}

		/// <summary>
		/// This function returns the Thermal Type of a Microprocessor Type C card or a Mifare card
		/// </summary>
		/// <param name="nHandle">Handle to communication or track</param>
		/// <param name="lCommHandle">True, if the handle value shows on communication</param>
		/// <returns>Thermal Type of the directory structure of the chip (>= 0), else negative error code</returns>
		public int GetThermalType (int nHandle, bool lCommHandle)
		{
			// Resolves the track in the same way as GetCardFlags. With valid version 3 flags it
			// returns the top three bits of the second flag byte (0 to 7); it shares the -933 and
			// -115 results.
			int nIndex, nResult;
			int nLocalHandle = 0;

			if(FDebug) __Global.WriteLog("GetThermalType(" + nLocalHandle.ToString() + ")");
			if (lCommHandle)
			{
				nIndex = CheckHandle(nHandle);
				if (nIndex < 0)
				{
					nResult = nIndex;
					if(FDebug) __Global.WriteLog("GetThermalType=" + nResult.ToString());
					return nResult;
				}
				if (((TDevice)FDevices[nIndex]).nTrackHandle == -1)
				{
					((TDevice)FDevices[nIndex]).nTrackHandle = GetTrackHandle(-1, -1);
				}
				nLocalHandle = ((TDevice)FDevices[nIndex]).nTrackHandle;
			}
			else
			{
				nLocalHandle = nHandle;
			}
			int nTrack = CheckTrackHandle(nLocalHandle);

			if (nTrack < 0)
			{
				nResult = nTrack;
				if(FDebug) __Global.WriteLog("GetThermalType=" + nResult.ToString());
				return nResult;
			}
			
			nIndex = CheckHandle(((TDataCarrier)FTracks[nTrack]).nCommHandle);
			if (!IsSecurityOK(((TDataCarrier)FTracks[nTrack]).nCommHandle))
			{
				nResult = -908;
				if(FDebug) __Global.WriteLog("GetThermalType=" + nResult.ToString());
				return nResult;
			}
			
			nResult = -933;
			try
			{
				if (((TDataCarrier)FTracks[nTrack]).oDirectory != null)
				{
					if ((((Array)((TDataCarrier)FTracks[nTrack]).oDirectory.ChipFlagsBytes).Length >= 4) && (((TDataCarrier)FTracks[nTrack]).oDirectory.ChipFlagsVersion == 3))
					{
						// The shift keeps bits 7 to 5 of the second byte. Example: 0x5A (binary
						// 0101 1010) shifted right by 5 gives 2.
						nResult = (int)(((TDataCarrier)FTracks[nTrack]).oDirectory.ChipFlagsBytes[1] >> 5);
					}
				}
				else
				{
					nResult = -115;
				}
			}
			catch(OposDeviceException e)
			{
				nResult = ErrorHandling(e, "GetThermalType");
			}
			catch(Bll4DeviceException e)
			{
				nResult = ErrorHandling(e, "GetThermalType");
			}
			catch(DeviceException e)
			{
				nResult = ErrorHandling(e, "GetThermalType");
			}
			if(FDebug) __Global.WriteLog("GetThermalType=" + nResult.ToString());
			return nResult;
		}

		/// <summary>
		/// This function returns the Structure of a Microprocessor Type C card or a Mifare card
		/// </summary>
		/// <param name="nHandle">Handle to communication or track</param>
		/// <param name="lCommHandle">True, if the handle value shows on communication</param>
		/// <returns>Structure of the directory of the chip (>= 0), else negative error code</returns>
		public int GetStructure (int nHandle, bool lCommHandle)
		{
			// Resolves the track in the same way as GetCardFlags. With valid version 3 flags it
			// returns bits 4 to 1 of the second flag byte (0 to 15); it shares the -933 and -115
			// results.
			int nIndex, nResult;
			int nLocalHandle = 0;

			if(FDebug) __Global.WriteLog("GetStructure(" + nLocalHandle.ToString() + ")");
			if (lCommHandle)
			{
				nIndex = CheckHandle(nHandle);
				if (nIndex < 0)
				{
					nResult = nIndex;
					if(FDebug) __Global.WriteLog("GetStructure=" + nResult.ToString());
					return nResult;
				}
				if (((TDevice)FDevices[nIndex]).nTrackHandle == -1)
				{
					((TDevice)FDevices[nIndex]).nTrackHandle = GetTrackHandle(-1, -1);
				}
				nLocalHandle = ((TDevice)FDevices[nIndex]).nTrackHandle;
			}
			else
			{
				nLocalHandle = nHandle;
			}
			int nTrack = CheckTrackHandle(nLocalHandle);

			if (nTrack < 0)
			{
				nResult = nTrack;
				if(FDebug) __Global.WriteLog("GetStructure=" + nResult.ToString());
				return nResult;
			}
			
			nIndex = CheckHandle(((TDataCarrier)FTracks[nTrack]).nCommHandle);
			if (!IsSecurityOK(((TDataCarrier)FTracks[nTrack]).nCommHandle))
			{
				nResult = -908;
				if(FDebug) __Global.WriteLog("GetStructure=" + nResult.ToString());
				return nResult;
			}
			
			nResult = -933;
			try
			{
				if (((TDataCarrier)FTracks[nTrack]).oDirectory != null)
				{
					if ((((Array)((TDataCarrier)FTracks[nTrack]).oDirectory.ChipFlagsBytes).Length >= 4) && (((TDataCarrier)FTracks[nTrack]).oDirectory.ChipFlagsVersion == 3))
					{
						// Shifting right by one and masking with 0x0F keeps bits 4 to 1. Example:
						// 0x5A becomes 0x2D, and masking gives 13.
						nResult = (int)((((TDataCarrier)FTracks[nTrack]).oDirectory.ChipFlagsBytes[1] >> 1) & 0x0F);
					}
				}
				else
				{
					nResult = -115;
				}
			}
			catch(OposDeviceException e)
			{
				nResult = ErrorHandling(e, "GetStructure");
			}
			catch(Bll4DeviceException e)
			{
				nResult = ErrorHandling(e, "GetStructure");
			}
			catch(DeviceException e)
			{
				nResult = ErrorHandling(e, "GetStructure");
			}
			if(FDebug) __Global.WriteLog("GetStructure=" + nResult.ToString());
			return nResult;
		}
		#endregion
	}
}
