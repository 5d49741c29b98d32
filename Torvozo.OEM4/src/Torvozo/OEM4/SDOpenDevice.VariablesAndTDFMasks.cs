// This file uses UTF-8 encoding without BOM

using System;
using System.IO;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Time;
using System.IO.Ports;
using System.Collections.Generic;
using TorvoZo.Oss.Devices;

namespace Torvozo.OEM4
{
	public partial class SDOpenDevice : Torvozo.OEM4.ISDOpenDevice
	{
		#region external functions
		
		/// <summary>
		/// Writes a string into the coding-mask variable nVarNr of one data carrier. The carrier is
		/// found either by its own track handle or, when lCommHandle is true, by the comm handle it
		/// is bound to. It returns 0 on success, the negative code from a failed handle check, -52
		/// if no variable matches or the variable is not a string, -53 if an exception is thrown,
		/// and -54 if the string is too long.
		/// </summary>
		public int SetCData(int nHandle, int nVarNr, string sValue, bool lCommHandle)
		{
			int nFunctionRetVal = 0;
			int nTrackHandle = 0;

			if (FDebug)
				__Global.WriteLog(String.Format("SetCData({0},{1},{2},{3})",nHandle,nVarNr,sValue,lCommHandle));
			
			if (lCommHandle)
			{
				// The comm handle is validated first, so an unknown comm handle returns before any
				// track is looked at.
				int n = CheckHandle(nHandle);
				if(n < 0)
				{
					nFunctionRetVal = n;
					if (FDebug)
						__Global.WriteLog(String.Format("SetCData={0}",nFunctionRetVal));
					return nFunctionRetVal;
				}

				// first clear handle
				nTrackHandle = -1;
				// Only the first carrier bound to this comm handle is used. If none is bound,
				// nTrackHandle stays -1 and is passed on to CheckTrackHandle.
				for(int i=0;i<FTracks.Count;i++)
				{
					if (FTracks[i] != null)
					{
						if (((TDataCarrier)FTracks[i]).nCommHandle == nHandle)
						{
							nTrackHandle = ((TDataCarrier)FTracks[i]).nHandle;
							break;
						}
					}
				}
			}
			else
				nTrackHandle = nHandle;

			// A non-negative result is the carrier's index in FTracks and is used directly as an
			// index below.
			int nTrackIndex = CheckTrackHandle(nTrackHandle);
			if(nTrackIndex < 0)
			{
				nFunctionRetVal = nTrackIndex;
				if (FDebug)
					__Global.WriteLog(String.Format("SetCData={0}",nFunctionRetVal));
				return nFunctionRetVal;
			}

			// coding mask exist
			try
			{
				// function was not sucessfull
				nFunctionRetVal = -52;
				
				// search var number
				for(int i=0;i<((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems.Count;i++)
				{
                    // VariableName is parsed as a number. A name that is not numeric throws, and
                    // the catch turns that into -53.
                    if (Convert.ToInt32(((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i].VariableName) == nVarNr)
                    {
                        // Only the first item with a matching number is handled. If that item is
                        // not a string type, the loop still breaks and -52 is returned.
                        if (((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i] is CodingMaskItemStringAscii)
                        {
                            ((CodingMaskItemStringAscii)((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i]).Value = sValue;
                            // The value is stored before its length is checked, so an over-long
                            // string is still kept and -54 is returned. ASCII items hold 8 bits
                            // per character: a BitLength of 80 allows 10 characters.
                            if (sValue.Length <= (((CodingMaskItemStringAscii)((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i]).BitLength / 8))
                                nFunctionRetVal = 0;
                            else
                                nFunctionRetVal = -54; // string to long
                        }
                        else if (((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i] is CodingMaskItemStringCompressed)
                        {
                            ((CodingMaskItemStringCompressed)((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i]).Value = sValue;
                            // Compressed items hold 6 bits per character: a BitLength of 60 allows
                            // 10 characters, and an 11-character string gives -54.
                            if (sValue.Length <= ((CodingMaskItemStringCompressed)((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i]).BitLength / 6)
                                nFunctionRetVal = 0;
                            else
                                nFunctionRetVal = -54; // string to long
                        }
                        break;
                    }
				}
			}
			catch(Exception)
			{
				// This also covers a null sValue, whose Length access throws.
				nFunctionRetVal = -53; // write error
			}
			
			if (FDebug)
				__Global.WriteLog(String.Format("SetCData={0}",nFunctionRetVal));
			return nFunctionRetVal;
		}

		/// <summary>
		/// Writes a date, a time or a date-time into variable nVarNr, using the same handle
		/// resolution as SetCData. Only the parts that fit the item's type are used. A Date item
		/// ignores the hour, minute and second, and a Time item ignores the day, month and year.
		/// </summary>
		public int SetTData(int nHandle, int nVarNr, int nDay, int nMonth, int nYear, int nHour, int nMinute, int nSecond, bool lCommHandle)
		{
			int nFunctionRetVal = 0;
			int nTrackHandle = 0;
		
			if (FDebug)
				__Global.WriteLog(String.Format("SetTData({0},{1},{2},{3},{4},{5},{6},{7},{8})", nHandle,nVarNr,nDay,nMonth,nYear,nHour,nMinute,nSecond,lCommHandle));

			// With lCommHandle true, the track is the first carrier whose nCommHandle equals
			// nHandle; otherwise nHandle is taken as the track handle itself.
			if (lCommHandle)
			{
				int n = CheckHandle(nHandle);
				if(n < 0)
				{
					nFunctionRetVal = n;
					if (FDebug)
						__Global.WriteLog(String.Format("SetTData={0}", nFunctionRetVal));
					return nFunctionRetVal;
				}

				// first clear handle
				nTrackHandle = -1;
				for(int i=0;i<FTracks.Count;i++)
				{
					if (FTracks[i] != null)
					{
						if (((TDataCarrier)FTracks[i]).nCommHandle == nHandle)
						{
							nTrackHandle = ((TDataCarrier)FTracks[i]).nHandle;
							break;
						}
					}
				}
			}
			else
				nTrackHandle = nHandle;

			// A negative index from CheckTrackHandle is returned unchanged as the error code.
			int nTrackIndex = CheckTrackHandle(nTrackHandle);
			if(nTrackIndex < 0)
			{
				nFunctionRetVal = nTrackIndex;
				if (FDebug)
					__Global.WriteLog(String.Format("SetTData={0}",nFunctionRetVal));
				return nFunctionRetVal;
			}

			// coding mask exist
			try
			{
				// function was not sucessfull
				nFunctionRetVal = -52;
				
				// search var number
                for (int i = 0; i < ((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems.Count; i++)
                    if (Convert.ToInt32(((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i].VariableName) == nVarNr)
                    {
                        if (((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i] is CodingMaskItemDate)
                        {
                            Date dt = new Date(nYear,nMonth,nDay);
                            ((CodingMaskItemDate)((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i]).Value = dt;
                        }
                        else if (((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i] is CodingMaskItemTime)
                        {
                            Time tm = new Time(nHour,nMinute,nSecond);
                            ((CodingMaskItemTime)((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i]).Value = tm;
                        }
                        else if (((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i] is CodingMaskItemDateTime)
                        {
                            // DateTime throws for out-of-range parts such as month 13 or 31
                            // February, and the catch reports that as -53.
                            DateTime dtm = new DateTime(nYear,nMonth,nDay,nHour,nMinute,nSecond);
                            ((CodingMaskItemDateTime)((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i]).Value = dtm;
                        }
                        // This is reached for any matching item, so a variable of some other type,
                        // such as an integer, also returns 0 without storing anything.
                        nFunctionRetVal = 0;
                        break;
                    }
			}
			catch(Exception)
			{
				nFunctionRetVal = -53; // write error
			}


			if (FDebug)
				__Global.WriteLog(String.Format("SetTData={0}",nFunctionRetVal));
			return nFunctionRetVal;
		}

		/// <summary>
		/// Reads an integer or float variable into nValue. It resolves the handle like the setters
		/// do and returns -52 if the variable is missing or of another type. In those cases nValue
		/// keeps the caller's value.
		/// </summary>
		public int GetIData(int nHandle, int nVarNr, ref uint nValue, bool lCommHandle)
		{
			int nFunctionRetVal = 0;
			int nTrackHandle = 0;
		
			// nTrackHandle is still 0 here, so this log line shows 0 and not the handle that was
			// passed in.
			if (FDebug)
				__Global.WriteLog(String.Format("GetIData({0},{1})", nTrackHandle, nVarNr));
			
			if (lCommHandle)
			{
				int n = CheckHandle(nHandle);
				if(n < 0)
				{
					nFunctionRetVal = n;
					if (FDebug)
						__Global.WriteLog(String.Format("GetIData={0}", nFunctionRetVal));
					return nFunctionRetVal;
				}

				// first clear handle
				nTrackHandle = -1;
				for(int i=0;i<FTracks.Count;i++)
				{
					if (FTracks[i] != null)
					{
						if (((TDataCarrier)FTracks[i]).nCommHandle == nHandle)
						{
							nTrackHandle = ((TDataCarrier)FTracks[i]).nHandle;
							break;
						}
					}
				}
			}
			else
				nTrackHandle = nHandle;

			// From here on, nTrackIndex indexes FTracks directly.
			int nTrackIndex = CheckTrackHandle(nTrackHandle);
			if(nTrackIndex < 0)
			{
				nFunctionRetVal = nTrackIndex;
				if (FDebug)
					__Global.WriteLog(String.Format("GetIData={0}", nFunctionRetVal));
				return nFunctionRetVal;
			}

			// function was not sucessfull
			nFunctionRetVal = -52;
			
			try
			{
				// search var number
                for (int i = 0; i < ((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems.Count; i++)
                    if (Convert.ToInt32(((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i].VariableName) == nVarNr)
                    {
                        if (((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i] is CodingMaskItemInteger)
                        {
                            // A missing value reads as 0. In the default unchecked context, a
                            // negative value wraps: -1 becomes 4294967295.
                            nValue = (uint)((CodingMaskItemInteger)((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i]).Value.GetValueOrDefault();
                            nFunctionRetVal = 0;
                        }
                        else if (((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i] is CodingMaskItemFloat)
                        {
                            // A float value that is out of range for uint makes Convert throw, and
                            // the catch reports that as -53.
                            nValue = Convert.ToUInt32(((CodingMaskItemFloat)((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i]).Value);
                            nFunctionRetVal = 0;
                        }
                        // Only the first item whose number matches is considered.
                        break;
                    }
			}
			catch(Exception)
			{
				nFunctionRetVal = -53; // read error
			}

			if (FDebug)
				__Global.WriteLog(String.Format("GetIData={0}, Value={1}", nFunctionRetVal,nValue));
			return nFunctionRetVal;
		}

		/// <summary>
		/// Reads a string variable into sValue, with the same handle resolution and error codes as
		/// GetIData. If the variable is missing or not a string type, sValue is left as the caller
		/// passed it.
		/// </summary>
		public int GetCData(int nHandle, int nVarNr, ref string sValue, bool lCommHandle)
		{
			int nFunctionRetVal = 0;
			int nTrackHandle = 0;
		
			if (FDebug)
				__Global.WriteLog(string.Format("GetCData({0},{1})",nTrackHandle,nVarNr));
			
			if (lCommHandle)
			{
				int n = CheckHandle(nHandle);
				if(n < 0)
				{
					nFunctionRetVal = n;
					if (FDebug)
						__Global.WriteLog(String.Format("GetCData={0}", nFunctionRetVal));
					return nFunctionRetVal;
				}

				// first clear handle
				nTrackHandle = -1;
				for(int i=0;i<FTracks.Count;i++)
				{
					if (FTracks[i] != null)
					{
						if (((TDataCarrier)FTracks[i]).nCommHandle == nHandle)
						{
							nTrackHandle = ((TDataCarrier)FTracks[i]).nHandle;
							break;
						}
					}
				}
			}
			else
				nTrackHandle = nHandle;

			// Failing track validation returns its negative code before any mask access.
			int nTrackIndex = CheckTrackHandle(nTrackHandle);
			if(nTrackIndex < 0)
			{
				nFunctionRetVal = nTrackIndex;
				if (FDebug)
					__Global.WriteLog(String.Format("GetCData={0}", nFunctionRetVal));
				return nFunctionRetVal;
			}

			// function was not sucessfull
			nFunctionRetVal = -52;
			
			// search var number
			try
			{			
				// The loop body is the single if statement below; break leaves after the first
				// variable whose number matches.
				for(int i=0;i<((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems.Count;i++)
				if (Convert.ToInt32(((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i].VariableName) == nVarNr)
				{
					if (((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i] is CodingMaskItemStringAscii)
					{
						// ASCII and compressed items are returned the same way; the packing only
						// matters when writing.
						sValue = ((CodingMaskItemStringAscii)((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i]).Value;
						nFunctionRetVal = 0;
					}
					else	
						if (((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i] is CodingMaskItemStringCompressed)
						{
							sValue = ((CodingMaskItemStringCompressed)((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i]).Value;
							nFunctionRetVal = 0;
						}
					break;
				}
			}
			catch(Exception)
			{
				nFunctionRetVal = -53; // read error
			}

			if (FDebug)
				__Global.WriteLog(String.Format("GetCData={0}, Value={1}", nFunctionRetVal,sValue));

			return nFunctionRetVal;
		}

		/// <summary>
		/// Reads a date and/or time variable into the six ref parameters. Date and DateTime items
		/// are decoded directly. Integer items are decoded as packed bit fields whose layout
		/// depends on BitLength. Parts the item lacks are set to 0, except as noted for 11-bit
		/// integers.
		/// </summary>
		public int GetTData(int nHandle, int nVarNr, ref int nDay, ref int nMonth, ref int nYear, ref int nHour, ref int nMinute, ref int nSecond, bool lCommHandle)
		{
			int nFunctionRetVal = 0;
			int nTrackHandle = 0;
		
			if (FDebug)
				__Global.WriteLog(String.Format("GetTData({0},{1})",nTrackHandle,nVarNr));

			if (lCommHandle)
			{
				int n = CheckHandle(nHandle);
				if(n < 0)
				{
					nFunctionRetVal = n;
					if (FDebug)
						__Global.WriteLog(String.Format("GetTData={0}", nFunctionRetVal));
					return nFunctionRetVal;
				}

				// first clear handle
				nTrackHandle = -1;
				for(int i=0;i<FTracks.Count;i++)
				{
					if (FTracks[i] != null)
					{
						if (((TDataCarrier)FTracks[i]).nCommHandle == nHandle)
						{
							nTrackHandle = ((TDataCarrier)FTracks[i]).nHandle;
							break;
						}
					}
				}
			}
			else
				nTrackHandle = nHandle;

			// The resolved track handle must still pass CheckTrackHandle; its negative code is
			// returned as is.
			int nTrackIndex = CheckTrackHandle(nTrackHandle);
			if(nTrackIndex < 0)
			{
				nFunctionRetVal = nTrackIndex;
				if (FDebug)
					__Global.WriteLog(String.Format("GetTData={0}", nFunctionRetVal));
				return nFunctionRetVal;
			}

			// function was not sucessfull
			nFunctionRetVal = -52;
			
			// search var number
			try
			{			
                for (int i = 0; i < ((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems.Count; i++)
                    if (Convert.ToInt32(((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i].VariableName) == nVarNr)
                    {
                        if (((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i] is CodingMaskItemDate)
                        {
                            // A missing date reads as the Date default, and its parts are copied
                            // out.
                            Date res = ((CodingMaskItemDate)((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i]).Value.GetValueOrDefault();
                            nDay = res.Day;
                            nMonth = res.Month;
                            nYear = res.Year;
                            nHour = 0;
                            nMinute = 0;
                            nSecond = 0;
                            nFunctionRetVal = 0;
                        }
                        else if (((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i] is CodingMaskItemTime)
                        {
                            // The nullable Value is cast directly here rather than read with
                            // GetValueOrDefault, so a missing time throws and yields -53.
                            Time res = (TorvoZo.Oss.Common.Time.Time)((CodingMaskItemTime)((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i]).Value;
                            nDay = 0;
                            nMonth = 0;
                            nYear = 0;
                            nHour = res.Hour;
                            nMinute = res.Minute;
                            nSecond = res.Second;
                            nFunctionRetVal = 0;
                        }
                        else if (((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i] is CodingMaskItemDateTime)
                        {
                            // A missing DateTime reads as default(DateTime), which gives 1.1.1
                            // 0:0:0.
                            System.DateTime res = ((CodingMaskItemDateTime)((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i]).Value.GetValueOrDefault();
                            nDay = res.Day;
                            nMonth = res.Month;
                            nYear = res.Year;
                            nHour = res.Hour;
                            nMinute = res.Minute;
                            nSecond = res.Second;
                            nFunctionRetVal = 0;
                        }
                        else if (((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i] is CodingMaskItemInteger)
                        {
                            CodingMaskItemInteger oTime = (CodingMaskItemInteger)((TDataCarrier)FTracks[nTrackIndex]).oCodingMask.CodingMaskItems[i];
                            int nVal = oTime.Value.GetValueOrDefault();
                            // 11-bit items hold only a time and 24-bit items hold a time in the
                            // low 11 bits. Minutes use bits 0–5 and hours bits 6–10. For example,
                            // 725 gives hour (725>>6)&31 = 11 and minute 725&63 = 21.
                            if ((oTime.BitLength == 11) || (oTime.BitLength == 24))
                            {	// decode time
                                nHour = ((nVal >> 6) & 0x1F);
                                nMinute = (nVal & 0x3F);
                                // Shifting out the 11 time bits leaves the 13 date bits at the
                                // bottom, so the date decode below works the same for 13- and
                                // 24-bit items.
                                if (oTime.BitLength == 24)
                                    nVal = (nVal >> 11);
                            }
                            else
                            {
                                // Any BitLength other than 11, 13 or 24 sets only hour, minute and
                                // second to 0. The date parts keep the caller's values. An 11-bit
                                // item likewise leaves the date parts unchanged.
                                nHour = 0;
                                nMinute = 0;
                            }
                            if ((oTime.BitLength == 13) || (oTime.BitLength == 24))
                            {	// decode date
                                // The day is in bits 0–4. The rest is a month count from January
                                // 1996, and only 8 bits of it are stored, so it wraps every 256
                                // months.
                                nDay = nVal & 0x1F;
                                int nmm = (nVal >> 5);  // 256	Month
                                nYear = 0;
                                // Each pass converts the count to a year and a month, then adds
                                // 256 months (21 years and 4 months) for the next try. For
                                // example, a count of 5 first gives June 1996 and then October
                                // 2017.
                                do
                                    {
                                        nMonth = nmm;
                                        nYear = nMonth / 12;
                                        nMonth = nMonth % 12 + 1;
                                        nYear += 1996;
                                        nmm += 256;
                                    }
                                // The loop stops at the first year no more than 9 years before the
                                // current year, or exactly 10 years before it if the month is
                                // September or later. Any later rollover is not tried.
                                while ((!(((TorvoZo.Oss.Common.Date)TorvoZo.Oss.Common.Date.Now).Year - nYear <= 9))
                                    && (!((TorvoZo.Oss.Common.Date.Now.Year - nYear == 10) && (!(nMonth < 9)))));
                            }
                            // Packed integers carry no seconds.
                            nSecond = 0;
                            nFunctionRetVal = 0;
                        }
                        break;
                    }
			}
			catch(Exception)
			{
				nFunctionRetVal = -53; // read error
			}

			if (FDebug)
				__Global.WriteLog(String.Format("GetTData={0}, Value={1}.{2}.{3} {4}:{5}:{6}", nFunctionRetVal,nDay, nMonth, nYear, nHour, nMinute, nSecond));
			return nFunctionRetVal;
		}

		/// <summary>
		/// Stores the folder that SetTDFilename searches in when a file name is not found as given.
		/// Nothing is checked, and the call always returns 0.
		/// </summary>
		public int SetTDFPath(string sTDFPathName)
		{
			if (FDebug)
				__Global.WriteLog(String.Format("SetTDFPath({0})=0",sTDFPathName));
			__Global.sTDFPath = sTDFPathName;
			int nFunctionRetVal = 0;
			return nFunctionRetVal;
		}

		/// <summary>
		/// Registers a mask file for an application id and a company id range. It appends an entry
		/// to the global list only if the file exists, and returns -50 otherwise. Calling it again
		/// with the same arguments adds a second entry.
		/// </summary>
		public int SetTDFilename(string TDFFileName, int ApplicationId, int CompanyIdFrom, int CompanyIdTo)
		{
			if (FDebug)
				__Global.WriteLog(String.Format("SetTDFilename({0},{1},{2},{3})", TDFFileName, ApplicationId, CompanyIdFrom, CompanyIdTo));
			if (__Global.aTDFiles == null)
				__Global.aTDFiles = new List<TTDFiles>();

			TTDFiles c = new TTDFiles();

			c.sFilename = TDFFileName;
			c.nApplNr = ApplicationId;
			c.nGesNrFrom = CompanyIdFrom;
			c.nGesNrTo = CompanyIdTo;
			// The converter is only created here; nothing is read from the file at this point.
			c.oTDFFile = new SkiMasks.TDFFileConverter();

			// Path.Combine throws on a null argument, so an unset path is treated as empty.
			if (__Global.sTDFPath == null)
				__Global.sTDFPath = "";

			int nFunctionRetVal = 0;
			// The name is tried as given first, relative to the current directory or as an
			// absolute path, and then under sTDFPath. The stored sFilename is the name as given,
			// not the combined path.
			if ((File.Exists(TDFFileName)) || (File.Exists(Path.Combine(__Global.sTDFPath, TDFFileName))))
			{
				__Global.aTDFiles.Add(c);
			}
			else
				nFunctionRetVal = -50;// file not found
			if (FDebug)
				__Global.WriteLog(String.Format("SetTDFilename={0}", nFunctionRetVal));
			return nFunctionRetVal;
		}

		/// <summary>
		/// Returns the number of masks for an application. The application id comes from the device
		/// behind nHandle when one is given and nApplicationId is -1. Otherwise nApplicationId is
		/// used as passed.
		/// </summary>
		public int GetNumOfMasks(int nHandle, int nApplicationId)
		{
			int nFunctionRetVal = 0;
			int nNumOfMasks = 0;
		
			if (FDebug)
				__Global.WriteLog(String.Format("GetNumOfMasks({0},{1})", nHandle, nApplicationId));

			if ((nHandle != -1) && (nApplicationId == -1))
			{
				int n = CheckHandle(nHandle);
				if(n < 0)
				{
					nFunctionRetVal = n;
					if (FDebug)
						__Global.WriteLog(String.Format("GetNumOfMasks={0}", nFunctionRetVal));
					return nFunctionRetVal;
				}

				// A device with application id 0 falls back to the global application id.
				nApplicationId = ((TDevice)FDevices[n]).nApplID;
				if (nApplicationId == 0)
				{
					nApplicationId = __Global.nApplID;
				}
			}

			// When no converter with a header is found, the count written by GetTDFFileConverter
			// into nNumOfMasks is returned instead.
			SkiMasks.TDFFileConverter TDFConvert = GetTDFFileConverter(nApplicationId, ref nNumOfMasks);
			if ((TDFConvert != null) && (TDFConvert.header != null))
				nFunctionRetVal = TDFConvert.header.GetNumOfMasks();
			else
				nFunctionRetVal = nNumOfMasks;
			
			if (FDebug)
				__Global.WriteLog(String.Format("GetNumOfMasks={0}", nFunctionRetVal));
			return nFunctionRetVal;
		}

		/// <summary>
		/// Returns the number of the mask at position nMaskIndex in the application's mask file.
		/// Application resolution works as in GetNumOfMasks. It returns -51 if no converter is
		/// found, and 0 if the index is out of range.
		/// </summary>
		public int GetMaskNumber(int nHandle, int nApplicationId, int nMaskIndex)
		{
			int nFunctionRetVal = 0;
			int nNumOfMasks = 0;
		
			if (FDebug)
				__Global.WriteLog(String.Format("GetMaskNumber({0},{1},{2})", nHandle, nApplicationId, nMaskIndex));

			if ((nHandle != -1) && (nApplicationId == -1))
			{
				int n = CheckHandle(nHandle);
				if(n < 0)
				{
					nFunctionRetVal = n;
					if (FDebug)
						__Global.WriteLog(String.Format("GetMaskNumber={0}", nFunctionRetVal));
					return nFunctionRetVal;
				}

				nApplicationId = ((TDevice)FDevices[n]).nApplID;
				if (nApplicationId == 0)
				{
					nApplicationId = __Global.nApplID;
				}
			}

			SkiMasks.TDFFileConverter TDFConvert = GetTDFFileConverter(nApplicationId, ref nNumOfMasks);
			if (TDFConvert != null)
			{
				// Valid indexes run from 0 to the header's mask count minus 1.
				if ((nMaskIndex >= 0) && (nMaskIndex < TDFConvert.header.GetNumOfMasks()))
				{
					SkiMasks.CMask m = TDFConvert.aMasks[nMaskIndex] as SkiMasks.CMask;
					nFunctionRetVal = m.GetMaskNumber();
				}
			}
			else
				nFunctionRetVal = -51;

			if (FDebug)
				__Global.WriteLog(String.Format("GetMaskNumber={0}", nFunctionRetVal));
			return nFunctionRetVal;
		}

		/// <summary>
		/// Returns the name of the mask at nMaskIndex. The result is an empty string when the
		/// handle check fails or no converter is found, and null when the index is out of range.
		/// </summary>
		public string GetMaskName(int nHandle, int nApplicationId, int nMaskIndex)
		{
			string nFunctionRetVal = null;
			int nNumOfMasks = 0;
		
			if (FDebug)
				__Global.WriteLog(String.Format("GetMaskName({0},{1},{2})", nHandle, nApplicationId, nMaskIndex));
			
			// Application resolution matches GetNumOfMasks: the device's id, or the global id if
			// the device's id is 0.
			if ((nHandle != -1) && (nApplicationId == -1))
			{
				int n = CheckHandle(nHandle);
				if(n < 0)
				{
					nFunctionRetVal = "";
					if (FDebug)
						__Global.WriteLog(String.Format("GetMaskName={0}", nFunctionRetVal));
					return nFunctionRetVal;
				}

				nApplicationId = ((TDevice)FDevices[n]).nApplID;
				if (nApplicationId == 0)
				{
					nApplicationId = __Global.nApplID;
				}
			}

			SkiMasks.TDFFileConverter TDFConvert = GetTDFFileConverter(nApplicationId, ref nNumOfMasks);
			if (TDFConvert != null)
			{
				// The same index range check as in GetMaskNumber.
				if ((nMaskIndex >= 0) && (nMaskIndex < TDFConvert.header.GetNumOfMasks()))
				{
					SkiMasks.CMask m = TDFConvert.aMasks[nMaskIndex] as SkiMasks.CMask;
					nFunctionRetVal = m.GetMaskName();
				}
			}
			else
				nFunctionRetVal = "";

			if (FDebug)
				__Global.WriteLog(String.Format("GetMaskName={0}", nFunctionRetVal));
			return nFunctionRetVal;
		}

		/// <summary>
		/// The var index is unused for the count, so 0 is passed. GetVarProperty does the handle
		/// resolution and lookup; the name string is passed along with the requested property.
		/// </summary>
		public int GetNumOfVars(int nHandle, bool lCommHandle)
		{
			int nFunctionRetVal = GetVarProperty(nHandle, 0, lCommHandle, "GetNumOfVars", TVarProperty.NumOfVars);
			return nFunctionRetVal;
		}

		/// <summary>
		/// Returns the number of the variable at position nVarIndex, through the shared property
		/// lookup.
		/// </summary>
		public int GetVarNumber(int nHandle, int nVarIndex, bool lCommHandle)
		{
			int nFunctionRetVal = GetVarProperty(nHandle, nVarIndex, lCommHandle, "GetVarNumber", TVarProperty.VarNumber);
			return nFunctionRetVal;
		}

		/// <summary>
		/// Returns the dimension of the variable at position nVarIndex, through the shared property
		/// lookup.
		/// </summary>
		public int GetVarDimension(int nHandle, int nVarIndex, bool lCommHandle)
		{
			int nFunctionRetVal = GetVarProperty(nHandle, nVarIndex, lCommHandle, "GetVarDimension", TVarProperty.VarDimension);
			return nFunctionRetVal;
		}

		/// <summary>
		/// Finds a variable by its number rather than its position and returns its dimension, or
		/// -52 if no variable has that number. nTrackHandle is always treated as a track handle.
		/// </summary>
		public int FindVarDimension(int nTrackHandle, int nVarNo)
		{
			int nFunctionRetVal = -52;
			int nNumOfVars;
			int nVarLoop;
			// If this returns a negative error code, the loop runs zero times and the result stays
			// -52.
			nNumOfVars = GetNumOfVars(nTrackHandle, false);
			for (nVarLoop = 0; nVarLoop <= nNumOfVars - 1; nVarLoop++)
			{
				// This is a linear scan: each position costs one GetVarNumber lookup, and the
				// first match wins.
				if (GetVarNumber(nTrackHandle, nVarLoop, false) == nVarNo)
				{
					nFunctionRetVal = GetVarDimension(nTrackHandle, nVarLoop, false);
					break;
				};
			};
			return nFunctionRetVal;
		}

		/// <summary>
		/// Returns the type code of the variable at position nVarIndex, through the shared property
		/// lookup.
		/// </summary>
		public int GetVarType(int nHandle, int nVarIndex, bool lCommHandle)
		{
			int nFunctionRetVal = GetVarProperty(nHandle, nVarIndex, lCommHandle, "GetVarType", TVarProperty.VarType);
			return nFunctionRetVal;
		}
		#endregion
	}
}

/* End of file SDOpenDevice.cs */
