/*
 * Produces one ticket on a registered device and stores the per-device strobe settings used to do
 * so. ProduceTicket resolves the device, an optional mask and a track entry from the shared
 * FDevices, FTEDFiles and FTracks tables. It writes the data carrier when the mask asks for
 * coding, then claims the device and builds the production parameters. It renders the mask, an
 * attached device bitmap or a demo image into a bitmap and sends it to the producer's print buffer
 * or a Windows printer. The strobe setters and getters read and write TDevice fields that
 * ProduceTicket reads on its next call, so they must be called before it to take effect.
 */
using System;
using System.Collections.Generic;
using TorvoZo.Communications;
using System.IO;
using System.Reflection;
using System.Drawing;
using TorvoZo.Oss.Devices;
using TorvoZo.Oss.DataCarriers;
using Microsoft.Win32;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.Common.Identifications;
using System.Linq;

namespace Torvozo.OEM4
{
	public partial class SDOpenDevice:ISDOpenDevice
	{

#region "Produce Ticket - Print & Produce"
		/// <summary>
		/// Returns 0 on success or a negative error code. A mask handle of -1 means no mask:
		/// nothing is coded, and printing then depends only on FPrinting. The lEject flag is stored
		/// on the device's production parameters, so it stays there for later calls.
		/// </summary>
		public int /*ErrorCode */ ProduceTicket(int nMaskHandle , int nHandle , int nDay , int nMonth , int nYear , bool lEject = true)
		{
			int
				lRetCode ;
			// Holds the index into FDevices that CheckHandle returns for a valid handle, and is
			// used as that index for the rest of the method.
			int
				lErrCode ;
			// Holds the index into FTEDFiles for the mask, or -1 when no mask was passed; later
			// code tests for -1 to skip every mask-based step.
			int
				lPrErrCode ;
			// At most one of RxO and Px is set, depending on whether the device is a
			// WindowsPrinterDevice; later steps branch on whether RxO is null.
			ITicketProducer
				RxO = null ;
			ITicketPrinter
				Px = null ;
			PrintMask
				PrintMask = null ;
			PrintMask
				PrintMaskFinal ;
			TicketPrinterCapabilities
				oCaps ;
			
			Bitmap
				bitmap = null ;
			double
				nResolution;
			double
                nPrintResolution;
			string 
	            sPrinterType;
			// Stays at the default DateTime unless the mask requests coding; it is still handed to
			// the data provider for date placeholders.
			DateTime 
				dtExpiry = new DateTime();

			if(this.FDebug)
			{
				__Global.WriteLog(string.Format("ProduceTicket({0},{1},{2},{3},{4},{5})", nMaskHandle, nHandle, nDay, nMonth, nYear, lEject));
			}

			lRetCode = 0;
			// A negative result is an error code and is returned at once; anything else is the
			// device's slot index.
			lErrCode = this.CheckHandle(nHandle);
			if(lErrCode < 0)
			{
				lRetCode = lErrCode;
				if(this.FDebug)
				{
					__Global.WriteLog(string.Format("ProduceTicket={0}", lRetCode));
				}
				return lRetCode;
			}
			
			// Any mask handle other than -1 must pass CheckMaskHandle, which returns either a
			// negative error or the mask's slot index.
			if(nMaskHandle != -1)
			{
				lPrErrCode = this.CheckMaskHandle(nMaskHandle);
				if(lPrErrCode < 0)
				{
					lRetCode = lPrErrCode;
					if(this.FDebug)
					{
						__Global.WriteLog(string.Format("ProduceTicket={0}", lRetCode));
					}
					return lRetCode;
				}
			} 
			else
			{
				lPrErrCode = -1;
			}

            // Track Handle via Device

			if(((TDevice) (this.FDevices[lErrCode])).nTrackHandle == -1)
			{
				((TDevice) (this.FDevices[lErrCode])).nTrackHandle = GetTrackHandle(-1, -1);
			}

			// The track handle is created on first use with GetTrackHandle(-1, -1) and kept on the
			// device, so later calls reuse the same track entry; its check gives the index into
			// FTracks.
			int lTrackCode = this.CheckTrackHandle(((TDevice) (this.FDevices[lErrCode])).nTrackHandle);
			if(lTrackCode < 0)
			{
				lRetCode = lTrackCode;
				if(this.FDebug)
				{
					__Global.WriteLog(String.Format("ProduceTicket={0}", lRetCode));
				}
				return lRetCode;
			}

			// Security is checked only after all handles are valid, so a bad handle reports its
			// own error before -908.
			if(!IsSecurityOK(nHandle))
			{
				lRetCode = -908;
				if(FDebug)
				{
					__Global.WriteLog(string.Format("ProduceTicket={0}", lRetCode));
				}
				return lRetCode;
			}
			
			// The outer try covers the data-carrier write as well as production, so a failure
			// there is also turned into a return code by ErrorHandling.
			try
			{
				if(lPrErrCode != -1)
				{
					object tmpBinaryReaderVar;
					tmpBinaryReaderVar = this.FTEDFiles[lPrErrCode];
                    if (((TTEDFile)tmpBinaryReaderVar).lCoding)
					{
						dtExpiry = new DateTime(nYear, nMonth, nDay);
						// The data carrier is written before anything is printed, and only when
						// the mask requests coding. An invalid day, month or year makes the
						// DateTime constructor throw before anything is written, and its error
						// code is returned. A negative result skips printing entirely.
						lRetCode = WriteTrackEx(lErrCode, lTrackCode, lPrErrCode, -1, dtExpiry, 0, 1000u);
					}
					
				}
				// Production runs only if no coding was done or the write returned a non-negative
				// code, and only for a device that is a producer or a printer; otherwise lRetCode
				// is returned unchanged.
				if(lRetCode >= 0 && (((TDevice)FDevices[lErrCode]).oDevice is ITicketProducer || ((TDevice)FDevices[lErrCode]).oDevice is ITicketPrinter))
				{

					((TDevice)FDevices[lErrCode]).oDevice.Claim();
					// The device stays claimed through the inner try and is released after all
					// error handling, at the end of the method.
					try
					{
                        // Windows printers are driven through ITicketPrinter.PrintTicket; any
                        // other device is used through ITicketProducer and its print buffer.
                        if (((TDevice)FDevices[lErrCode]).oDevice is WindowsPrinterDevice)
						{
							Px = ((TDevice)FDevices[lErrCode]).oDevice as ITicketPrinter;
						}
						else
						{
							RxO = ((TDevice)FDevices[lErrCode]).oDevice as ITicketProducer;
						}

						// prepare for production
						List<ProductionParamsBase> aParams = new List<ProductionParamsBase>();
						TicketPrintParams printParams = new TicketPrintParams();
						DataCarrierWriteParams writeParams = new DataCarrierWriteParams();
						TicketEraseParams eraseParams = new TicketEraseParams();
						TicketFeedParams feedParams = new TicketFeedParams();

						// Set the feedparams along with the ticket stripe information 
						// Stacker Position for the ticket stripe 
						// This will be used only when the printer and the carrier is stripe
						if( ((TDevice)FDevices[lErrCode]).oProdParams.TicketStripe != null )
						{
							// With a ticket stripe, the feed position comes from the tray
							// settings. If the device is not set to take tickets from a tray, it
							// is ChipReader. Trays 2 to 5 map to the matching ChipReaderShiftEx
							// position. Any other tray value, such as 1, maps to Lifter.
							if(!((TDevice)FDevices[lErrCode]).lGetTicketFromTray)
							{
								feedParams.FeedPosition = TicketPosition.ChipReader;
							}
							else if (((TDevice)FDevices[lErrCode]).nTray == 2)
							{
								feedParams.FeedPosition = TicketPosition.ChipReaderShiftEx2;
							}
							else if (((TDevice)FDevices[lErrCode]).nTray == 3)
							{
								feedParams.FeedPosition = TicketPosition.ChipReaderShiftEx3;
							}
							else if (((TDevice)FDevices[lErrCode]).nTray == 4)
							{
								feedParams.FeedPosition = TicketPosition.ChipReaderShiftEx4;
							}
							else if (((TDevice)FDevices[lErrCode]).nTray == 5)
							{
								feedParams.FeedPosition = TicketPosition.ChipReaderShiftEx5;
							}
							else
							{
                                feedParams.FeedPosition = TicketPosition.Lifter;
							}
						}

						// Optimize type 1 requests fast output; this is also one of the two
						// conditions that add the feed parameters below.
						if(((TDevice)FDevices[lErrCode]).nOptimizeType == 1)
						{
                            feedParams.FeedOptions = FeedOptions.FastOut;
						}
						
						writeParams.Verify = ((TDevice)FDevices[lErrCode]).lVerify;
						((TDevice)FDevices[lErrCode]).oProdParams.Eject = lEject;
						
                        // Target position 2 or 3 selects the matching eject path; every other
                        // value ejects at the print position.
                        if (((TDevice)FDevices[lErrCode]).nTargetPosition == 2)
						{
							((TDevice)FDevices[lErrCode]).oProdParams.TicketEjectPosition = TicketPosition.PositionPath2;
						}
                        else if (((TDevice)FDevices[lErrCode]).nTargetPosition == 3)
						{
							((TDevice)FDevices[lErrCode]).oProdParams.TicketEjectPosition = TicketPosition.PositionPath3;
						}
						else
						{
							((TDevice)FDevices[lErrCode]).oProdParams.TicketEjectPosition = TicketPosition.Print;
						}

						// The stripe is advanced once per ticket; its IsLastTicket flag is checked
						// after production to decide whether to drop the stripe.
						if(((TDevice)FDevices[lErrCode]).oProdParams.TicketStripe != null)
						{
							((TDevice)FDevices[lErrCode]).oProdParams.TicketStripe.MoveNext();
						}
						
                        if (((TDevice)FDevices[lErrCode]).lMMPrint)
                        {
                            // In MM print mode, a print strobe from 50 to 150 is used as the print
                            // intensity. Any other value falls back to 100, so a stored 40 or 160
                            // prints at 100.
                            if (((TDevice)FDevices[lErrCode]).nMMStrobeTime >= 50 && ((TDevice)FDevices[lErrCode]).nMMStrobeTime <= 150)
                            {
                                printParams.PrintIntensity = Convert.ToSingle(((TDevice)FDevices[lErrCode]).nMMStrobeTime);
                            }
                            else
                            {
                                printParams.PrintIntensity = 100;
                            }

                            // The erase strobe follows the same 50 to 150 rule but falls back to
                            // 90, and erasing is limited to outside the printed area.
                            if (((TDevice)FDevices[lErrCode]).nMMEraseStrobeTime >= 50 && ((TDevice)FDevices[lErrCode]).nMMEraseStrobeTime <= 150)
                            {
                                eraseParams.EraseIntensity = Convert.ToSingle(((TDevice)FDevices[lErrCode]).nMMEraseStrobeTime);
                            }
                            else
                            {
                                eraseParams.EraseIntensity = 90;
                            }

                            eraseParams.EraseMode = TicketEraseMode.OutOfPrintedArea;
                        }
                        else if (((TDevice)FDevices[lErrCode]).nStrobeTime >= 50)
                        {
                            // Without MM print, only a lower bound applies: a strobe of 200 prints
                            // at 200, while 30 falls back to 100.
                            printParams.PrintIntensity = Convert.ToSingle(((TDevice)FDevices[lErrCode]).nStrobeTime);
                        }
                        else
						{
							printParams.PrintIntensity = 100;
						}

						// setup the params
						aParams.Add(printParams);
						aParams.Add(((TDevice)FDevices[lErrCode]).oProdParams);
						aParams.Add(writeParams);
                        if (((TDevice)FDevices[lErrCode]).lMMPrint)
                        {
                            aParams.Add(eraseParams);
                        }
						if(((TDevice)FDevices[lErrCode]).oProdParams.TicketStripe != null || ((TDevice)FDevices[lErrCode]).nOptimizeType == 1)
						{
							aParams.Add(feedParams);
						}

						if(RxO != null)
						{
							// Production is initialized with the parameters before the print
							// buffer is cleared and filled; the producer must also implement
							// ITicketPrinter2 for the cast to work.
							RxO.InitializeTicketProduction( aParams.ToArray() );
							((ITicketPrinter2)RxO).ClearPrintBuffer();
						}
						
						oCaps = ((TDevice)FDevices[lErrCode]).oDevice.Capabilities.PrintingCaps;
						
						// Set the default mask resolution			
                        PrintDataProvider dataProvider = new PrintDataProvider();

						// The device's vertical resolution is the target DPI for rendering; 300 is
						// assumed when the device reports no printing capabilities.
						if(oCaps != null)
						{
                            nResolution = oCaps.VerticalResolution;
                        }
						else
						{
                            nResolution = 300;
						}
						
                        if (((TDevice)FDevices[lErrCode]).oDevice is Co460Device)
                        {
                            // The printer-type text is used only when building the placeholder
                            // masks below.
                            sPrinterType = "CO460";
                        }
                        else if (((TDevice)FDevices[lErrCode]).oDevice is Cox70TxDevice)
                        {
                            sPrinterType = "COx70 TX";
                        }
                        else if (((TDevice)FDevices[lErrCode]).oDevice is CoderLightDevice)
                        {
                            sPrinterType = "OPOS";
                        }
                        else if (((TDevice)FDevices[lErrCode]).oDevice is WindowsPrinterDevice)
                        {
                            sPrinterType = "Windows Printer";
                        }
                        else
                        {
                            sPrinterType = "CUSTOM";
                        }

                        if (((TDevice)FDevices[lErrCode]).oDevice is WindowsPrinterDevice)
                        {
                            // For a Windows printer, a non-zero configured offset replaces the
                            // capability offset.
                            if (((TDevice)FDevices[lErrCode]).nXOffset != 0)
                            {
                                oCaps.HorizontalOffset = (float)(((TDevice)FDevices[lErrCode]).nXOffset);
                            }
                            if (((TDevice)FDevices[lErrCode]).nYOffset != 0)
                            {
                                oCaps.VerticalOffset = (float)(((TDevice)FDevices[lErrCode]).nYOffset);
                            }
                        }
                        else
                        {
                            if (((TDevice)FDevices[lErrCode]).nXOffset != 0)
                            {
                                // For other devices, a non-zero offset is added to the reported
                                // one: a reported 1.5 and a configured 2 give 3.5.
                                oCaps.HorizontalOffset = (float)(oCaps.HorizontalOffset + ((TDevice)FDevices[lErrCode]).nXOffset);
                            }
                            if (((TDevice)FDevices[lErrCode]).nYOffset != 0)
                            {
                                oCaps.VerticalOffset = (float)(oCaps.VerticalOffset + ((TDevice)FDevices[lErrCode]).nYOffset);
                            }
                        }

                        // Mask rendering runs when the mask enables printing or when FPrinting is
                        // set, with or without a mask.
                        if ((lPrErrCode != -1 ? ((TTEDFile)FTEDFiles[lPrErrCode]).lPrinting : false) || FPrinting)
                        {
                            if (lPrErrCode != -1)
							{
								// The mask's DPI is kept apart from the device resolution so that
								// text fonts can be rescaled further down.
								nPrintResolution = ((TTEDFile)FTEDFiles[lPrErrCode]).nDPI;

                                if (((TDevice)FDevices[lErrCode]).oDevice is WindowsPrinterDevice)
                                {
                                    PrintMask = new PrintMask(((TTEDFile)FTEDFiles[lPrErrCode]).oPrintMask.Name, ((TTEDFile)FTEDFiles[lPrErrCode]).oPrintMask.Description, 54, 85, ((TTEDFile)FTEDFiles[lPrErrCode]).oPrintMask.PrinterType);
                                }
                                else
                                {
                                    // The mask size in millimetres comes from the device's pixel
                                    // size at the mask DPI: a width of 648 px at 300 dpi gives 648
                                    // / 300 * 25.4 = 54.864 mm. Windows printers use a fixed 54 by
                                    // 85 instead.
                                    PrintMask = new PrintMask(((TTEDFile)FTEDFiles[lPrErrCode]).oPrintMask.Name, ((TTEDFile)FTEDFiles[lPrErrCode]).oPrintMask.Description, Convert.ToSingle(oCaps.Width / nPrintResolution * 25.4), Convert.ToSingle(oCaps.Height / nPrintResolution * 25.4), ((TTEDFile)FTEDFiles[lPrErrCode]).oPrintMask.PrinterType);
                                }
							}
							else
							{                                
                                if (((TDevice)FDevices[lErrCode]).oDevice is WindowsPrinterDevice)
                                {
                                    PrintMask = new PrintMask("Dummy", "Dummy", 54, 85, sPrinterType);
                                }
                                else
                                {
                                    // Without a mask, an empty "Dummy" mask is sized from the
                                    // device resolution. Setting the print resolution equal to it
                                    // means no font is rescaled.
                                    PrintMask = new PrintMask("Dummy", "Dummy", Convert.ToSingle(oCaps.Width / nResolution * 25.4), Convert.ToSingle(oCaps.Height / nResolution * 25.4), sPrinterType);
                                }
								nPrintResolution = nResolution;
							}
							
							if(lPrErrCode != -1)
							{
								if(((TTEDFile) (this.FTEDFiles[lPrErrCode])).oBitmap != null)
								{
									// The mask's background bitmap is added before the mask's own
									// items, anchored at the origin with a 54 by 86 size.
									PrintMask.Add(new PrintMaskItemBitmap(((TTEDFile) (this.FTEDFiles[lPrErrCode])).oBitmap, new PointF(0, 0), new SizeF(54, 86), 0, Color.White));
								}
								
								for (int x = 0; x <= ((TTEDFile) (this.FTEDFiles[lPrErrCode])).oPrintMask.PrintMaskItems.Count - 1; x++)
								{
									// The loaded mask's items are added to the new PrintMask, so
									// adding the background and resolving placeholders do not
									// change the loaded mask.
									PrintMask.Add(((TTEDFile) (this.FTEDFiles[lPrErrCode])).oPrintMask.PrintMaskItems[x]);
								}
							}
							
							// Track Data for DC id's in mask 
							if(((TDataCarrier) (FTracks[lTrackCode])).oDirectory != null)
							{
								// Chip ID and serial number come from the track's directory, or
								// else from its file-system directory. The Luhn digit is computed
								// from both. A serial number that cannot be parsed as UInt64
								// throws, which the inner catch turns into an error code.
								dataProvider.nChipID = Convert.ToInt32(((TDataCarrier)FTracks[lTrackCode]).oDirectory.ChipId); // SDLC Chip ID
								dataProvider.sSerialNr = Convert.ToString(((TDataCarrier)FTracks[lTrackCode]).oDirectory.SerialNumber);             // SDLC Serial Number
								dataProvider.nLuhnDigit = IdentificationHelper.CalculateLuhnNumber(dataProvider.nChipID, Convert.ToUInt64(dataProvider.sSerialNr));
							}
							else if(((TDataCarrier) (FTracks[lTrackCode])).oFSDirectory != null)
							{
								dataProvider.nChipID = Convert.ToInt32(((TDataCarrier)FTracks[lTrackCode]).oFSDirectory.ChipId); // SDLC Chip ID
								dataProvider.sSerialNr = Convert.ToString(((TDataCarrier)FTracks[lTrackCode]).oFSDirectory.SerialNumber);       // SDLC Serial Number
								dataProvider.nLuhnDigit = IdentificationHelper.CalculateLuhnNumber(dataProvider.nChipID, Convert.ToUInt64(dataProvider.sSerialNr));
							}
							else
							{
								// With neither directory present, fixed chip ID, serial and Luhn
								// values are used so that the placeholders still resolve.
								dataProvider.nChipID = 0x0C;      // ISO Support
								dataProvider.sSerialNr = "0";          // no serial nr - ISO Support
								dataProvider.nLuhnDigit = 6;
							}
							
							// Data from the calling app
							dataProvider.dtExpiry = dtExpiry; // Required for date place holders
							if(lPrErrCode != -1)
							{
								// Text and bitmap placeholder values are available only when a
								// mask was given.
								dataProvider.aMaskVar = ((TTEDFile) (this.FTEDFiles[lPrErrCode])).aMaskVar;   // Set Placeholders if any
								dataProvider.aMaskVarBitmap = ((TTEDFile) (this.FTEDFiles[lPrErrCode])).aMaskVarBitmap;   // Set Bitmap Placeholders if any
							}
							
							if(FVirtSki != null && ((TDevice) (this.FDevices[lErrCode])).lVirtSki)
							{
								// The virtual-ski data is supplied only when the global instance
								// exists and the device has it enabled.
								dataProvider.oVirtSki = FVirtSki;
								dataProvider.vsCardInfo = FVirtSki.vsCardInfo;
							}
							
							// Resolve the Mask with the passed data into a Ticket

							PrintMaskFinal = PrintMaskHelper.ResolvePlaceHolders(PrintMask, dataProvider);
							
							for (int x = 0; x <= PrintMaskFinal.PrintMaskItems.Count - 1; x++)
							{
								// Only text items are scaled, and only when the two resolutions
								// differ.
								if (PrintMaskFinal.PrintMaskItems[x] is PrintMaskItemText && nResolution != nPrintResolution)
								{
									PrintMaskItemText oText = (PrintMaskItemText)PrintMaskFinal.PrintMaskItems[x];
									Font oFont = oText.Font;
									// Text fonts are rescaled when the mask was designed at a
									// different DPI than the device resolution. The new size
									// is rounded to a whole number: a 10 pt font on a 200 dpi
									// mask printed at 300 dpi becomes 15 pt. Only the resolved
									// copy is scaled, so the loaded mask keeps its size for the
									// next call.
									Font oNewFont = new Font(oFont.Name, Convert.ToSingle(Convert.ToInt32(oFont.Size * nResolution / nPrintResolution)), oFont.Style, oFont.Unit);
									
									oText.Font = oNewFont;
								}
							}
							
							// The image size in pixels is millimetres / 25.4 * device DPI,
							// truncated: a 54 mm wide mask at 300 dpi gives 637 pixels. The device
							// offsets are passed in as well.
							bitmap = PrintMaskHelper.CreatePrintImage(
								PrintMaskFinal, 
								(int)((PrintMaskFinal.Width / 25.4) * nResolution),
								(int)((PrintMaskFinal.Height / 25.4) * nResolution),
								oCaps.HorizontalResolution, 
								oCaps.VerticalResolution, 
								(float) (((TDevice)FDevices[lErrCode]).nXOffset),
								(float) (((TDevice)FDevices[lErrCode]).nYOffset));
							
							// AddBarcodes takes both the resolved mask and the bitmap by ref and
							// may replace either one.
							this.AddBarcodes(ref PrintMaskFinal, lErrCode, lPrErrCode, nResolution, nPrintResolution, oCaps, ref bitmap);

                            // If the mask's width in device pixels equals the device's height, the
                            // mask is laid out across the device, so the image is turned 270
                            // degrees. This check applies only when a mask is present.
                            if (lPrErrCode != -1 ? (int)(((TTEDFile)FTEDFiles[lPrErrCode]).oPrintMask.Width / 25.4 * nResolution) == oCaps.Height : false)
							{
								bitmap.RotateFlip(RotateFlipType.Rotate270FlipNone);
							}
							
							// A producer only gets its print buffer updated here, and output waits
							// for ProduceNow. A Windows printer prints at once, after the adjusted
							// offsets are copied onto its own capabilities.
							if(RxO != null)
							{
								((ITicketPrinter2)RxO).UpdatePrintBuffer(bitmap);
							}
							else
							{
								((ClientDevice) (((TDevice) (this.FDevices[lErrCode])).oDevice as WindowsPrinterDevice)).Capabilities.PrintingCaps.HorizontalOffset = oCaps.HorizontalOffset;
								((ClientDevice) (((TDevice) (this.FDevices[lErrCode])).oDevice as WindowsPrinterDevice)).Capabilities.PrintingCaps.VerticalOffset = oCaps.VerticalOffset;
								(((TDevice) (this.FDevices[lErrCode])).oDevice as WindowsPrinterDevice).PrintTicket(bitmap, printParams);
							}
							
							// The rendered image is disposed once it has been handed over; it is
							// set to null so the demo step below does not dispose it again.
							bitmap.Dispose();
							bitmap = null;
						}
						
						if(((TDevice) (this.FDevices[lErrCode])).oBitmap != null)
						{
							// A device bitmap is re-rendered through a mask when its size differs
							// from the printer's or when offsets apply. Otherwise it is sent
							// unchanged.
							if(((TDevice) (this.FDevices[lErrCode])).oBitmap.Width != oCaps.Width || ((TDevice) (this.FDevices[lErrCode])).oBitmap.Height != oCaps.Height || ((TDevice) (this.FDevices[lErrCode])).nXOffset != 0 || ((TDevice) (this.FDevices[lErrCode])).nYOffset != 0)
							{
								// If the mask step ran, PrintMask still holds its items, and the
								// device bitmap is rendered together with them; otherwise a
								// "Dummy" mask is created here.
								if(PrintMask == null)
								{
                                    if (((TDevice)FDevices[lErrCode]).oDevice is WindowsPrinterDevice)
                                    {
                                        PrintMask = new PrintMask("Dummy", "Dummy", 54, 85, sPrinterType);
                                    }
                                    else
                                    {
                                        PrintMask = new PrintMask("Dummy", "Dummy", Convert.ToSingle(oCaps.Width / nResolution * 25.4), Convert.ToSingle(oCaps.Height / nResolution * 25.4), sPrinterType);
                                    }
								}

                                if (((TDevice)FDevices[lErrCode]).oDevice is WindowsPrinterDevice)
                                {
                                    PrintMask.Add(new PrintMaskItemBitmap(((TDevice)FDevices[lErrCode]).oBitmap, new PointF(0, 0), new SizeF(54, 85), 0, Color.White));
                                }
                                else
                                {
                                    PrintMask.Add(new PrintMaskItemBitmap(((TDevice)FDevices[lErrCode]).oBitmap, new PointF(0, 0), new SizeF(Convert.ToSingle(oCaps.Width / nResolution * 25.4), Convert.ToSingle(oCaps.Height / nResolution * 25.4)), 0, Color.White));
                                }

								// This render uses the device's full pixel size rather than a size
								// derived from the mask.
								bitmap = PrintMaskHelper.CreatePrintImage(PrintMask, oCaps.Width, oCaps.Height, oCaps.HorizontalResolution, oCaps.VerticalResolution, (float) (((TDevice)FDevices[lErrCode]).nXOffset), (float) (((TDevice)FDevices[lErrCode]).nYOffset));
								if(RxO != null)
								{
									((ITicketPrinter2)RxO).UpdatePrintBuffer(bitmap);
								}
								else
								{
									Px.PrintTicket(bitmap, printParams);
								}
								bitmap.Dispose();
								bitmap = null;
							}
							else if(RxO != null)
							{
								((ITicketPrinter2)RxO).UpdatePrintBuffer(((TDevice) (this.FDevices[lErrCode])).oBitmap);
							}
							else
							{
								// With matching size and no offsets, the device bitmap is passed
								// through without rendering.
								Px.PrintTicket(((TDevice) (this.FDevices[lErrCode])).oBitmap, printParams);
							}
						}
						
						// The demo overlay renders a resource image into a fresh 54 by 86 mask.
						// Its resource name and printer type depend on nTpTp being 4 or 2, and
						// otherwise on whether a printer driver is used.
						if(((TDevice) (this.FDevices[lErrCode])).lDemoPrint)
						{
							Assembly oAssembly;
							Stream oStream;
							
							oAssembly = Assembly.GetExecutingAssembly();
							
							if((int)((TDevice) (this.FDevices[lErrCode])).nTpTp == 4 || (int)((TDevice) (this.FDevices[lErrCode])).nTpTp == 2)
							{
								oStream = oAssembly.GetManifestResourceStream("Torvozo.OEM.ZennenixDemoOPOS.jpg");
								PrintMask = new PrintMask("Demo Help Mask", "Demo Help Mask", 54, 86, "OPOS");
							}
							else
							{
								if(((TDevice) (this.FDevices[lErrCode])).lPrinterDriver)
								{
									oStream = oAssembly.GetManifestResourceStream("Torvozo.OEM.ZennenixDemoPDCU.jpg");
								}
								else
								{
									oStream = oAssembly.GetManifestResourceStream("Torvozo.OEM.ZennenixDemoCU.jpg");
								}
								PrintMask = new PrintMask("Demo Help Mask", "Demo Help Mask", 54, 86, "CO460");
							}
							
							
							if(oStream != null)
							{
                                // The demo image is centred horizontally and aligned to the bottom
                                // edge. It is raised by 2 mm when no printer driver is used.
                                int nOffset;
								if(((TDevice) (this.FDevices[lErrCode])).lPrinterDriver)
								{
									nOffset = 0;
								}
								else
								{
									nOffset = 2;
								}
								Bitmap oBitmap = new Bitmap(oStream);
								// Positions are converted from device pixels to millimetres: (648
								// - 300) / 300 * 25.4 / 2 = 14.73 mm from the left for a 300 px
								// image on a 648 px device.
								PrintMask.Add(new PrintMaskItemBitmap(oBitmap, new PointF((float)((oCaps.Width - oBitmap.Width) / nResolution * 25.4 / 2), (float)((oCaps.Height - oBitmap.Height) / nResolution * 25.4 - nOffset)), new SizeF(Convert.ToSingle(oBitmap.Width / nResolution * 25.4), Convert.ToSingle(oBitmap.Height / nResolution * 25.4)), 0, Color.White));
								if(bitmap != null)
								{
									bitmap.Dispose();
								}
								bitmap = PrintMaskHelper.CreatePrintImage(PrintMask, oCaps.Width, oCaps.Height, oCaps.HorizontalResolution, oCaps.VerticalResolution, 0, 0);
								// The demo item is removed after rendering so the mask ends
								// without it. Only a producer's print buffer receives the demo
								// image.
								PrintMask.Remove(PrintMask.PrintMaskItems.Last());
								if(RxO != null)
								{
									((ITicketPrinter2)RxO).UpdatePrintBuffer(bitmap);
								}
								
								oBitmap.Dispose();
								oBitmap = null;
								oStream.Dispose();
								oStream = null;
							}
						}
						
						// Any barcode data carrier on the device is written before ProduceNow
						// starts the actual production from the filled buffer.
						if(RxO != null)
						{
							if(((TDevice) (this.FDevices[lErrCode])).dcBarcode != null)
							{
								((IDataCarrierWriter)RxO).WriteDataCarrier(((TDevice) (this.FDevices[lErrCode])).dcBarcode);
							}
							
							RxO.ProduceNow();
						}

						// Success resets the return code to 0, overriding the code from the
						// earlier data-carrier write.
						lRetCode = 0;
						
						// The device bitmap is disposed and cleared only after a successful
						// production, so it has to be set again for the next ticket.
						if(((TDevice) (this.FDevices[lErrCode])).oBitmap != null)
						{
							((TDevice) (this.FDevices[lErrCode])).oBitmap.Dispose();
							((TDevice) (this.FDevices[lErrCode])).oBitmap = null;
						}
					}
					catch(OposDeviceException e)
					{
						// Each device exception type is converted into a return code by
						// ErrorHandling with the method name, so the inner catches keep failures
						// from reaching the outer handler.
						lRetCode = ErrorHandling(e, "ProduceTicket");
					}
					catch(Bll4DeviceException e)
					{
						lRetCode = ErrorHandling(e, "ProduceTicket");
					}
					catch(DeviceException e)
					{
						lRetCode = ErrorHandling(e, "ProduceTicket");
					}
					catch(System.Exception e)
					{
						lRetCode = ErrorHandling(e, "ProduceTicket");
					}

					if(RxO != null)
					{
						// Production is finalized after both success and a handled failure, as
						// long as a producer was obtained.
						RxO.FinalizeTicketProduction();
					}
				}
			}
			catch(OposDeviceException e)
			{
				lRetCode = ErrorHandling(e, "ProduceTicket");
			}
			catch(Bll4DeviceException e)
			{
				lRetCode = ErrorHandling(e, "ProduceTicket");
			}
			catch(DeviceException e)
			{
				lRetCode = ErrorHandling(e, "ProduceTicket");
			}
			catch(System.Exception e)
			{
				lRetCode = ErrorHandling(e, "ProduceTicket");
			}

			// The ticket stripe is dropped after its last ticket or after any failure, so the next
			// call starts without it.
			if(((TDevice)FDevices[lErrCode]).oProdParams.TicketStripe != null && (((TDevice)FDevices[lErrCode]).oProdParams.TicketStripe.IsLastTicket || lRetCode < 0))
			{
				((TDevice) (this.FDevices[lErrCode])).oProdParams.TicketStripe = null;
			}
			
			if(((TDevice) (this.FDevices[lErrCode])).oDevice != null)
			{
				// The device is released only if it is still claimed, which also covers paths
				// where the claim was never made.
				if(((TDevice) (this.FDevices[lErrCode])).oDevice.IsClaimed())
				{
					((TDevice) (this.FDevices[lErrCode])).oDevice.Release();
				}
			}
			if(this.FDebug)
			{
				__Global.WriteLog(string.Format("ProduceTicket={0}", lRetCode));
			}
			return lRetCode;
		}

        /// <summary>
        /// Stores the print strobe with no range check. ProduceTicket uses it as print intensity
        /// outside MM print mode when it is 50 or more.
        /// </summary>
        public int /*ErrorCode */ SetStrobeTime(int nHandle, int nStrobeTime)
        {
            int
                lRetCode;
            int
                lErrCode;

            if (FDebug)
            {
                __Global.WriteLog(string.Format("SetStrobeTime({0},{1})", nHandle, nStrobeTime));
            }

            // Every setter and getter here uses the same order: the handle check, then the
            // security check (-908), then the field access.
            lErrCode = CheckHandle(nHandle);
            if (lErrCode < 0)
            {
                lRetCode = lErrCode;
            }
            else if(!IsSecurityOK(nHandle))
			{
				lRetCode = -908;
			}
			else
            {
                ((TDevice)FDevices[lErrCode]).nStrobeTime = nStrobeTime;
                lRetCode = 0;
            }
            
            if(FDebug)
            {
                __Global.WriteLog(String.Format("SetStrobeTime={0}", lRetCode));
            }

            return lRetCode;
        }

        /// <summary>
        /// Stores nEraseStrobeTime unchecked; the erase intensity in ProduceTicket is taken from
        /// the separate nMMEraseStrobeTime field.
        /// </summary>
        public int /*ErrorCode */ SetEraseStrobeTime(int nHandle, int nEraseStrobeTime)
        {
            int
                lRetCode;
            int
                lErrCode;

            if (FDebug)
            {
                __Global.WriteLog(string.Format("SetEraseStrobeTime({0},{1})", nHandle, nEraseStrobeTime));
            }

            lErrCode = CheckHandle(nHandle);
            if (lErrCode < 0)
            {
                lRetCode = lErrCode;
            }
            else if (!IsSecurityOK(nHandle))
            {
                lRetCode = -908;
            }
            else
            {
                ((TDevice)FDevices[lErrCode]).nEraseStrobeTime = nEraseStrobeTime;
                lRetCode = 0;
            }

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SetEraseStrobeTime={0}", lRetCode));
            }

            return lRetCode;
        }

        /// <summary>
        /// The return value carries either the stored strobe time or a negative error code, so
        /// callers can tell them apart only by sign.
        /// </summary>
        public int /*ErrorCode */ GetStrobeTime(int nHandle)
        {
            int
                lRetCode;
            int
                lErrCode;

            if (FDebug)
            {
                __Global.WriteLog(string.Format("GetPrintStrobeTime({0})", nHandle));
            }

            lErrCode = CheckHandle(nHandle);
            if (lErrCode < 0)
            {
                lRetCode = lErrCode;
            }
            else if (!IsSecurityOK(nHandle))
            {
                lRetCode = -908;
            }
            else
            {
                lRetCode = ((TDevice)FDevices[lErrCode]).nStrobeTime;
            }

            if (FDebug)
            {
                __Global.WriteLog(String.Format("GetPrintStrobeTime={0}", lRetCode));
            }

            return lRetCode;
        }

        /// <summary>
        /// Returns the stored erase strobe unchanged, using the same handle and security checks as
        /// the other accessors.
        /// </summary>
        public int /*ErrorCode */ GetEraseStrobeTime(int nHandle)
        {
            int
                lRetCode;
            int
                lErrCode;

            if (FDebug)
            {
                __Global.WriteLog(string.Format("GetEraseStrobeTime({0})", nHandle));
            }

            lErrCode = CheckHandle(nHandle);
            if (lErrCode < 0)
            {
                lRetCode = lErrCode;
            }
            else if (!IsSecurityOK(nHandle))
            {
                lRetCode = -908;
            }
            else
            {
                lRetCode = ((TDevice)FDevices[lErrCode]).nEraseStrobeTime;
            }

            if (FDebug)
            {
                __Global.WriteLog(String.Format("GetEraseStrobeTime={0}", lRetCode));
            }

            return lRetCode;
        }

        /// <summary>
        /// Any value is stored, but ProduceTicket uses it only from 50 to 150 and prints at 100
        /// otherwise.
        /// </summary>
        public int /*ErrorCode */ SetMMPrintStrobeTime(int nHandle, int nStrobeTime)
        {
            int
                lRetCode;
            int
                lErrCode;

            if (FDebug)
            {
                __Global.WriteLog(string.Format("SetMMPrintStrobeTime({0},{1})", nHandle, nStrobeTime));
            }

            lErrCode = CheckHandle(nHandle);
            if (lErrCode < 0)
            {
                lRetCode = lErrCode;
            }
            else if (!IsSecurityOK(nHandle))
            {
                lRetCode = -908;
            }
            else
            {
                ((TDevice)FDevices[lErrCode]).nMMStrobeTime = nStrobeTime;
                lRetCode = 0;
            }

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SetStrobeTime={0}", lRetCode));
            }

            return lRetCode;
        }

        /// <summary>
        /// Returns the raw stored MM print strobe, even when ProduceTicket would replace it with
        /// the default of 100.
        /// </summary>
        public int /*ErrorCode */ GetMMPrintStrobeTime(int nHandle)
        {
            int
                lRetCode;
            int
                lErrCode;

            if (FDebug)
            {
                __Global.WriteLog(string.Format("GetMMPrintStrobeTime({0})", nHandle));
            }

            lErrCode = CheckHandle(nHandle);
            if (lErrCode < 0)
            {
                lRetCode = lErrCode;
            }
            else if (!IsSecurityOK(nHandle))
            {
                lRetCode = -908;
            }
            else
            {
                lRetCode = ((TDevice)FDevices[lErrCode]).nMMStrobeTime;
            }

            if (FDebug)
            {
                __Global.WriteLog(String.Format("GetMMPrintStrobeTime={0}", lRetCode));
            }

            return lRetCode;
        }
        
		/// <summary>
		/// Any value is stored, but ProduceTicket uses it as erase intensity only from 50 to 150
		/// and falls back to 90 otherwise.
		/// </summary>
		public int /*ErrorCode */ SetMMEraseStrobeTime(int nHandle, int nStrobeTime)
        {
            int
                lRetCode;
            int
                lErrCode;

            if (FDebug)
            {
                __Global.WriteLog(string.Format("SetMMEraseStrobeTime({0},{1})", nHandle, nStrobeTime));
            }

            lErrCode = CheckHandle(nHandle);
            if (lErrCode < 0)
            {
                lRetCode = lErrCode;
            }
            else if (!IsSecurityOK(nHandle))
            {
                lRetCode = -908;
            }
            else
            {
                ((TDevice)FDevices[lErrCode]).nMMEraseStrobeTime = nStrobeTime;
                lRetCode = 0;
            }

            if (FDebug)
            {
                __Global.WriteLog(String.Format("SetMMEraseStrobeTime={0}", lRetCode));
            }

            return lRetCode;
        }
#endregion
	}
}
