/*
 * Builds a print mask for an open device from the mask lines held by the VirtSki source and stores
 * it on that device's entry in FDevices. SetMask first checks the handle, the security state and
 * the device's lVirtSki flag. It then picks a printer type from the runtime class of oDevice and
 * sets resolution and size values to match. The mask lines are counted for that type, and other
 * types are tried when the count is zero. Each line becomes a bitmap, a picture placeholder or a
 * text item in a new PrintMask sized in millimetres.
 */
using Zennenix.VirtSki;
using TorvoZo.Communications;
using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Ticketing;
using TorvoZo.Oss.DataCarriers;
using TorvoZo.Oss.Devices;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using ZXing;
using ZXing.Common;
using ZXing.Datamatrix;
using ZXing.QrCode;
using SkiMasks;

namespace Torvozo.OEM4
{
	public partial class SDOpenDevice : ISDOpenDevice
	{
		/// <summary>
		/// Returns 0 on success, or the negative CheckHandle code, -908, -902 or -56; nMaNr selects
		/// the mask in every VirtSki call, while lBarcode is only stored on the device.
		/// </summary>
		public int SetMask(int nHandle, int nMaNr, bool lBarcode)
		{
			if (FDebug)
			{
				__Global.WriteLog(string.Format("SetMask({0},{1},{2})", nHandle, nMaNr, lBarcode));
			}
			// A non-negative result is the device's index in FDevices and is used as such below.
			int Result = this.CheckHandle(nHandle);
			if (Result < 0)
			{
				if (FDebug)
				{
					__Global.WriteLog(string.Format("SetMask={0}", Result));
				}
				return Result;
			}
			int i = Result;
			// Fails with -908 when the security check fails or the device is not flagged for
			// VirtSki.
			if ((!IsSecurityOK(nHandle)) || !((TDevice)FDevices[i]).lVirtSki)
			{
				Result = -908;
				if (FDebug)
				{
					__Global.WriteLog(string.Format("SetMask={0}", Result));
				}
				return Result;
			}
			if (FVirtSki == null)
			{
				Result = -902;
				return Result;
			}
			try
			{
				TPrinterType type;
				if (((TDevice)FDevices[i]).oDevice != null && ((TDevice)FDevices[i]).oDevice is TorvoZo.Oss.Devices.CoderLightDevice)
				{
					type = TPrinterType.OPOS;
				}
				else if (((TDevice)FDevices[i]).oDevice != null && ((TDevice)FDevices[i]).oDevice is TorvoZo.Oss.Devices.Cox70TxDevice)
				{
					type = TPrinterType.COx70TX;
				}
                else
				{
                     type = TPrinterType.CoderUnlimited;
				}
				// Defaults for CoderUnlimited; nYMask matches the DPI named in the "300 DPI Mask"
				// label and is passed with every dot value to UnitConversion.
				int nYMask = 300;
				int nWMask = 640;
				int nHMask = 1024;
				string printMaskType = "CO460";
				TEDFileConverter converter = new TEDFileConverter();
				if (type == TPrinterType.OPOS)
				{
					printMaskType = "OPOS";
					nYMask = 200;
					nWMask = 384;
					nHMask = 380;
				}
				else if (type == TPrinterType.CO360TD)
				{

					printMaskType = "CO360 TD";
					nYMask = 200;
					nWMask = 384;
					nHMask = 680;
				}
				else if (type == TPrinterType.COx70TX)
				{
					printMaskType = "COx70 TX";
				}
				// A count of zero triggers the fallbacks below; if they all find nothing, an empty
				// mask is still stored.
				int nMaskKm = FVirtSki.GetCountMaskLines(nMaNr, type);
				if (nMaskKm == 0)
				{
					if (((TDevice)FDevices[i]).oDevice is TorvoZo.Oss.Devices.WindowsPrinterDevice)
					{
						// For Windows printers, type values 6 down to 0 are tried and the first
						// one with lines wins, with its size values reset to fit its resolution
						// group.
						for (int k = 6; k >= 0; k--)
						{
							nMaskKm = FVirtSki.GetCountMaskLines(nMaNr, (TPrinterType)k);
							if (nMaskKm > 0)
							{
								type = (TPrinterType)k;
								if (type == TPrinterType.CO360PDF)
								{
									nYMask = 100;
									nWMask = 160;
									nHMask = 320;
									printMaskType = "100 DPI Mask";
								}
								else if (type != TPrinterType.CO360TD && type != TPrinterType.OPOS)
								{
									nYMask = 300;
									nWMask = 640;
									nHMask = 1024;
									printMaskType = "300 DPI Mask";
								}
								else
								{
									nYMask = 200;
									nWMask = 384;
									nHMask = 680;
									printMaskType = "200 DPI Mask";
								}
								break;
							}
						}
					}
					else if (type == TPrinterType.CoderUnlimited)
					{
						// CoderUnlimited and COx70TX fall back to each other and keep the size
						// values chosen above.
						nMaskKm = FVirtSki.GetCountMaskLines(nMaNr, TPrinterType.COx70TX);
						if (nMaskKm > 0)
						{
							type = TPrinterType.COx70TX;
						}
					}
					else if (type == TPrinterType.COx70TX)
					{
						nMaskKm = FVirtSki.GetCountMaskLines(nMaNr, TPrinterType.CoderUnlimited); 
						if (nMaskKm > 0)
						{
							type = TPrinterType.CoderUnlimited;
						}
					}
				}
				int nPictureCount = 1;
				double nWidthMM = 0.0;
				double nHeightMM = 0.0;
				nWidthMM = converter.UnitConversion(nWMask, nYMask);
				nHeightMM = converter.UnitConversion(nHMask, nYMask);
				((TDevice)FDevices[i]).oPrintMask = new PrintMask("Torvozo Mask", "Torvozo Mask",(float)nWidthMM, (float)nHeightMM, printMaskType);
				((TDevice)FDevices[i]).nMaNr = nMaNr;
				((TDevice)FDevices[i]).nTpTp = type;
				((TDevice)FDevices[i]).lBarcodeMask = lBarcode;
				// Releases any bitmap from before so that it is not kept beside the new mask.
				if (((TDevice)FDevices[i]).oBitmap != null)
				{
					((TDevice)FDevices[i]).oBitmap.Dispose();
					((TDevice)FDevices[i]).oBitmap = null;
				}
				for (int j = 0; j < nMaskKm; j++)
				{
					TKZZ pKzz = null;
					TKMZ pKmz = null;
					TKDF pKdf = null;
					TKZI pKzi = null;
					// Lines for which GetMaskLine returns false are skipped.
					if (FVirtSki.GetMaskLine(nMaNr, j, type, ref pKzz, ref pKmz, ref pKdf, ref pKzi))
					{
						// ypos is measured from the bottom edge, so Y is flipped: with nHMask
						// 1024, ypos 100 and hght 50, the top sits 874 dots down, and then 1.7 mm
						// is subtracted after conversion.
						var point = new PointF((float)converter.UnitConversion(pKzz.xpos, nYMask), (float)(converter.UnitConversion(nHMask - pKzz.ypos - pKzz.hght, nYMask) - 1.7));
                        var size = new SizeF((float)converter.UnitConversion(pKzz.widt, nYMask), (float)converter.UnitConversion(pKzz.hght, nYMask));
						ManagedLogFont logFont = new ManagedLogFont();
						Font fontData = null;
						// A non-zero fhgt on the line overrides the height from the font
						// definition.
						if (pKzz.fhgt != 0)
						{
							logFont.lfHeight = pKzz.fhgt;
						}
						else if (pKdf != null)
						{
							logFont.lfHeight = pKdf.hght;
						}
						// Without a font definition fontData stays null and orientation stays 0.
						if (pKdf != null)
						{
							logFont.lfWidth = pKdf.widt;
							logFont.lfEscapement = pKdf.escm;
							logFont.lfOrientation = pKdf.orie;
							logFont.lfWeight = pKdf.weig;
							logFont.lfItalic = pKdf.ital;
							logFont.lfUnderline = pKdf.ulin;
							logFont.lfStrikeOut = pKdf.sout;
							logFont.lfCharSet = pKdf.cset;
							logFont.lfOutPrecision = pKdf.outp;
							logFont.lfClipPrecision = pKdf.clip;
							logFont.lfQuality = pKdf.qual;
							logFont.lfPitchAndFamily = pKdf.pitc;
							logFont.lfFaceName = pKdf.fnam;
							fontData = Font.FromLogFont(logFont);
						}
						StringFormat stringFormat = new StringFormat();
						// lfOrientation is in tenths of a degree and integer division truncates,
						// so 455 gives 45.
						double rotationAngle = (double)(logFont.lfOrientation / 10);
						Color transparentColor = Color.FromArgb(0, 255, 255, 255);
						Color color = converter.ColorConversion((uint)pKzz.colr, false);
						// Marker "~0012~" places the line's own bitmap, "~0065~" adds numbered
						// picture placeholders starting at 1, and lines containing "~0077~" add
						// nothing.
						if (pKmz.ktxt.Contains("~0012~"))
						{
							Bitmap oBitmap = pKzi.bmps as Bitmap;
							var oItemBitmap = new PrintMaskItemBitmap(oBitmap, point, size, (float)rotationAngle, transparentColor, PrintMaskUsage.Default);
							((TDevice)FDevices[i]).oPrintMask.Add(oItemBitmap);
						}
						else if (pKmz.ktxt.Contains("~0065~"))
						{
							var oItemBitmap = new PrintMaskItemBitmap((PrintItemBitmapPlaceHolders)nPictureCount, point, size, (float)rotationAngle, transparentColor, PrintMaskUsage.Default);
							((TDevice)FDevices[i]).oPrintMask.Add(oItemBitmap);
							nPictureCount++;
						}
						else if (!pKmz.ktxt.Contains("~0077~"))
						{
							// The low two bits of optn give horizontal alignment; right-aligned
							// boxes grow 2 mm to the left so the right edge stays put, and
							// left-aligned boxes grow 2 mm to the right.
							if ((pKzz.optn & 3) == 1)
							{
								size.Width += 2;
								point.X -= 2;
							}// rechtsbündig 
							else if ((pKzz.optn & 3) == 0) // linksbündig
							{
								size.Width += 2;
							}
							var oItemText = new PrintMaskItemText( point, size, (float)rotationAngle, transparentColor, color, PrintMaskUsage.Default, fontData, stringFormat);

							// A copy is used so that the line's own ktxt is left intact while
							// sub-items are consumed.
							string ktxt = pKmz.ktxt;
							// ExtractTextSubItem consumes text from ktxt through the ref; the loop
							// ends once ktxt is empty or at a '~' without its closing '~'.
							while (ktxt.Length > 0)
							{
								TextSubItem oSubItem = this.ExtractTextSubItem(ref ktxt);
								if (oSubItem != null)
								{
									// The flags and alignments are set again for each sub-item,
									// with the same values every time.
									oItemText.FormatFlags = (StringFormatFlags)0;
									if ((pKzz.optn & 3) == 0) // linksbündig

									{
										oItemText.Alignment = StringAlignment.Near;
									}
									else if ((pKzz.optn & 3) == 1) // rechtsbündig
									{
										oItemText.Alignment = StringAlignment.Far;
									}
									else if ((pKzz.optn & 3) == 2) // zentriert
									{
										oItemText.Alignment = StringAlignment.Center;
									}
									// Bits 2 and 3 of optn give vertical alignment; value 3 leaves
									// the default.
									if ((pKzz.optn >> 2 & 3) == 0) // oben
									{
										oItemText.LineAlignment = StringAlignment.Near;
									}
									else if ((pKzz.optn >> 2 & 3) == 1) // unten
									{
										oItemText.LineAlignment = StringAlignment.Far;
									}
									else if ((pKzz.optn >> 2 & 3) == 2) // in der Mitte
									{
										oItemText.LineAlignment = StringAlignment.Center;
									}
									oItemText.FormatFlags = oItemText.FormatFlags | StringFormatFlags.NoWrap | StringFormatFlags.NoClip; //+4096+16384
									// Fixed text is added as literal text, and anything else
									// becomes an attribute looked up by variableId and formatted
									// with format.
									if (oSubItem.isFixedText)
									{
										PrintItemTextFixText oItemTextFixFont = new PrintItemTextFixText(oSubItem.text);
										oItemText.AddFixedText(oItemTextFixFont);
									}
									else
									{
										PrintItemTextAttributeName oItemTextAttribute = new PrintItemTextAttributeName(oSubItem.variableId, oSubItem.format);
										oItemText.AddAttribute(oItemTextAttribute);
									}
								}
								else
								{
									break;
								}
							}                            
							((TDevice)FDevices[i]).oPrintMask.Add(oItemText);
						}
					}
				}
				Result = 0;
			}
			catch (Exception)
			{
				// Any exception becomes -56 and is not written to the log.
				Result = -56;
				return Result;
			}
			return Result;
		}
	}
}
