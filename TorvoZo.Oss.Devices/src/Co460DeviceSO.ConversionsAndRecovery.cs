using System;
using System.Diagnostics;
using System.Drawing;
using System.Text;

using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common;

using TorvoZo.Oss.Devices;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;

using TorvoZo.Oss.Devices.Barcodes;

using TorvoZo.Communications;
using System.IO.Ports;

using Trace = TorvoZo.Common.Trace.Trace;

namespace TorvoZo.Oss.Devices
{
	/// <summary>
	/// The hardware device Co460 specific SmartObject class.
	/// </summary>
	public partial class Co460DeviceSO : DeviceSO, ICo460Extension, IDataCarrierReader, IDataCarrierWriter, ITicketPrinter,
		ITicketPrinterDevice, ITicketEraser, ITicketPositioner, ITicketProducer, ITicketPrinter2, ITicketProducer2,
		ITicketTransporter, ICleanable, IUpdatable, IDrawer, IBll4Configurator, IRFIDReader
	{
		#region Methods

		private void SendBarcodeLayer(BarcodeLayer barcodeLayer, bool dummy)
		{
			TicketPrinterCapabilities caps = this.Capabilities.PrintingCaps;
			Co460.RecordingType recType = GetCo460RecordingType(barcodeLayer.BarcodeSymbology);
			// Only I2of5 and CODE128 are sent. For every other symbology this method sends nothing
			// and reports no error.
			if (recType == Co460.RecordingType.BarcodeI2of5 || recType == Co460.RecordingType.BarcodeI2of5L)
			{
				Co460BarcodeBlock barcodeData = GetCo460BarcodeBlock1(recType, barcodeLayer.GetData(), barcodeLayer.WritePosition, caps);
				this._theDevice.SetBarcodeData(barcodeData);
			}
			else if (recType == Co460.RecordingType.BarcodeCODE128)
			{
				StringAlignment align = StringAlignment.Center;
				PointF pos = new PointF(2.0f, 65.0f);	// mm
				SizeF size = new SizeF(50.0f, 10.0f);	// mm
				if (barcodeLayer.WritePosition != null)
				{
					align = barcodeLayer.WritePosition.Alignment;
					pos = new PointF(barcodeLayer.WritePosition.X, barcodeLayer.WritePosition.Y);
					size = new SizeF(barcodeLayer.WritePosition.Width, barcodeLayer.WritePosition.Height);
				}

				// The edge must begin 2 mm from the ticket edge. Therefore the component cannot be completely
				// inside the printable area, as it's left edge is at 2mm.
				// Therefore we calculate the printable area from the end.
				int xEnd = (int)((caps.PrintableArea.Width - pos.X - size.Width) * caps.HorizontalResolution / 25.4f);	// dots
				// This gives the offset of the far edge of the barcode from the far edge of the
				// printable area, in dots. For example, with a 54 mm wide area, X 2, width 50, at
				// 200 dpi: (54-2-50)*200/25.4 = 15 dots. The value turns negative if the barcode
				// reaches past the area.
				int yEnd = (int)((caps.PrintableArea.Height - pos.Y - size.Height) * caps.VerticalResolution / 25.4f);	// dots
				Barcodes.BarcodeGenerator.Resolution res = 
					new Barcodes.BarcodeGenerator.Resolution(this.Capabilities.PrintingCaps.HorizontalResolution,
					this.Capabilities.PrintingCaps.VerticalResolution);
				// The payload is read as ASCII. Any byte above 127 becomes '?' before it is
				// encoded.
				string barcodeStr = Encoding.ASCII.GetString(barcodeLayer.GetData());
				Barcodes.BarcodeGenerator bc = new TorvoZo.Oss.Devices.Barcodes.BarcodeGenerator();
				// The bitmap is disposed when the block ends, so its layout bits must be taken
				// inside the block.
				using (Bitmap btm = bc.EncodeCode128(barcodeStr, res, size, align))
				{
					// the 256 mode image is upside down, so we need to rotate it
					btm.RotateFlip(RotateFlipType.Rotate180FlipNone);
					int bitsPerPixel;
					byte[] layout = Co460.GetLayoutBits(btm, out bitsPerPixel);
					// we cannot use bitmap attributes for gray bitmaps here
					this._theDevice.SetBitmapData(xEnd, yEnd, btm.Width, btm.Height, (byte)0, Co460.BitmapAttributes.None, layout, false);
				}
			}
		}	

		/// <summary>
		/// This only fires for the two leporellos, or for Tray1 when a keycard stacker is present,
		/// and only when that position is now empty. Errors are logged as warnings and never passed
		/// on, so callers can use this after a transport without a try block.
		/// </summary>
		private void RaiseTicketRemovedEventOnEmptyLeporello(TicketPosition ticketPos) {
			try {
				if (ticketPos == TicketPosition.Leporello1 || ticketPos == TicketPosition.Leporello2) {
					if (!IsTicketInPosition(ticketPos)) {
						OnTicketRemoved(new TicketRemovedEventArgs(ticketPos));
					}
				} else if (ticketPos == TicketPosition.Tray1 && _theDevice.KeycardStackerDevice != null) {
					if (!IsTicketInPosition(ticketPos)) {
						OnTicketRemoved(new TicketRemovedEventArgs(ticketPos));
					}
				}
			} catch(Exception ex) {
				Trace.Write("Co460DeviceHelper.RaiseTicketRemovedEventOnEmptyLeporello() error - " +
					ex.Message, TraceLevel.Warning, "Co460", "CDL");
			}
		}


		#region Co460 helpers

		/// <summary>
		/// Any device side other than Front or Back maps to Unknown instead of throwing.
		/// </summary>
		internal static TicketSide GetTicketReadSide(Co460.TicketSide co460ReadSide)
		{
			TicketSide readSide = TicketSide.Unknown;
			switch (co460ReadSide)
			{
				case Co460.TicketSide.Front:
					readSide = TicketSide.Front;
					break;
				case Co460.TicketSide.Back:
					readSide = TicketSide.Back;
					break;
			}

			return readSide;
		}

		/// <summary>
		/// Barcode, magnet and internal antenna all read at the internal transport position. Only
		/// the external antenna maps to External. Values that are not listed, such as combined
		/// flags, fall back to Internal.
		/// </summary>
		internal static Co460.TransportPosition GetCo460SourcePosition(DataCarrierReadWritePosition readWritePosition)
		{
			Co460.TransportPosition position = Co460.TransportPosition.Internal;
			switch (readWritePosition)
			{
				case DataCarrierReadWritePosition.BarcodeScanner:
					position = Co460.TransportPosition.Internal;
					break;
				case DataCarrierReadWritePosition.ExternalAntenna:
					position = Co460.TransportPosition.External;
					break;
				case DataCarrierReadWritePosition.InternalAntenna:
					position = Co460.TransportPosition.Internal;
					break;
				case DataCarrierReadWritePosition.MagnetReader:
					position = Co460.TransportPosition.Internal;
					break;
				case DataCarrierReadWritePosition.None:
					position = Co460.TransportPosition.Unknown;
					break;
			}

			return position;
		}

		/// <summary>
		/// Only source positions are accepted, so FrontTray and Retract throw here. Manual and
		/// Front both map to the same device slot.
		/// </summary>
		internal static Co460.TransportPosition GetCo460SourcePosition(TicketPosition sourcePosition)
		{
			Co460.TransportPosition position = Co460.TransportPosition.Internal;
			switch (sourcePosition)
			{
				case TicketPosition.Manual:
					position = Co460.TransportPosition.Slot;
					break;
				case TicketPosition.Front:
					position = Co460.TransportPosition.Slot;
					break;
				case TicketPosition.Internal:
					position = Co460.TransportPosition.Internal;
					break;
				case TicketPosition.Leporello1:
					position = Co460.TransportPosition.Leporello1;
					break;
				case TicketPosition.Leporello2:
					position = Co460.TransportPosition.Leporello2;
					break;
				case TicketPosition.Tray1:	// tray 1 is the first tray, which is mounted below the ticket printer
					position = Co460.TransportPosition.CardTower1;
					break;
				case TicketPosition.Tray2:
					position = Co460.TransportPosition.CardTower2;
					break;
				case TicketPosition.Tray3:
					position = Co460.TransportPosition.CardTower3;
					break;	
				case TicketPosition.ParkPosition1:
					position = Co460.TransportPosition.ParkPosition1;
					break;
				case TicketPosition.ParkPosition2:
					position = Co460.TransportPosition.ParkPosition2;
					break;
				case TicketPosition.External:
					position = Co460.TransportPosition.External;
					break;
				case TicketPosition.Unknown:
				default:
					throw new DeviceException(DeviceErrorCode.DeviceError,
						string.Format("Ticket source position \"{0}\" is not supported!", sourcePosition));
			}

			return position;
		}

		/// <summary>
		/// Only target positions are accepted, so leporellos and trays throw here. FrontTray maps
		/// to the ejecting slot and not the plain slot.
		/// </summary>
		internal static Co460.TransportPosition GetCo460TargetPosition(TicketPosition targetPosition)
		{
			Co460.TransportPosition position = Co460.TransportPosition.Internal;
			switch (targetPosition)
			{
				case TicketPosition.Manual:
					position = Co460.TransportPosition.Slot;
					break;
				case TicketPosition.Front:
					position = Co460.TransportPosition.Slot;
					break;
				case TicketPosition.FrontTray:
					position = Co460.TransportPosition.SlotEject;
					break;
				case TicketPosition.Internal:
					position = Co460.TransportPosition.Internal;
					break;
				case TicketPosition.ParkPosition1:
					position = Co460.TransportPosition.ParkPosition1;
					break;
				case TicketPosition.ParkPosition2:
					position = Co460.TransportPosition.ParkPosition2;
					break;
				case TicketPosition.External:
					position = Co460.TransportPosition.External;
					break;
				case TicketPosition.Retract:
					position = Co460.TransportPosition.Retract;
					break;
				case TicketPosition.Unknown:
				default:
					throw new DeviceException(DeviceErrorCode.DeviceError,
						string.Format("Ticket target position \"{0}\" is not supported!", targetPosition));
			}

			return position;
		}

		/// <summary>
		/// First implementation of converting a byte array into a Co460 barcode block
		/// with one 2/5 barcode
		/// </summary>
		private Co460BarcodeBlock GetCo460BarcodeBlock1(Co460.RecordingType co460RecordingType, byte[] barcodeData, 
			BarcodePosition barcodePos, TicketPrinterCapabilities caps)
		{
			// Both null and empty data are rejected, because the width calculation needs at least
			// one character.
			if (barcodeData == null)
			{
				throw new ArgumentNullException("barcodeData");
			}
			if (barcodeData.Length == 0)
			{
				throw new ArgumentException("barcodeData");
			}
			if (caps == null)
			{
				throw new ArgumentNullException("caps");
			}

			Co460BarcodeBlock bcB = null;

			// setup block error mode
			byte barcodeBlockError = 0x00;
			// The block error flag is only set when firmware 7.7.0 or newer is present and the
			// configuration treats print head errors as warnings. Older firmware always gets 0x00.
			if (_theDevice.Version >= new Version(7, 7, 0) && MyActiveConfig.TreatTphErrorAsWarning)
			{
				barcodeBlockError = 0x80;
			}

			// calculate the dimensions of the barcode
			// This calculation uses a standard thickness and a standard ratio, but it could also be a 
			// variable dimension. In this case we have to calculate a bit more and set the appropriate 
			// attributes
			const float WIDE = 2.3333333f;
			// One module is 0.254 mm, which is one dot at 100 dpi, and wide bars are 2.33 times
			// that. The width computed from these depends only on the data length.
			const float THICKNESS = 0.254f;

			float barcodeWidth = DataCarrierHelper.CalculateI2Of5BarcodeWidth(barcodeData.Length, THICKNESS,
				WIDE);
			// With no position given, a fixed layout is used. The direction is always RightToLeft,
			// Y is a fixed 140 dots, and the height is 10 mm.
			if (barcodePos == null)
			{
				// If there is no suggestion where to print the barcode on the ticket, 
				// we are free, where to print it. For the Co460 barcodes are always rotated by 90°
				// This leads to a situation, where the height of the barcode is converted to the width
				// for automatic calculation.
				// From the documentation of the Co460:
				//		In contrast to other TorvoZo parsec printers, the Co460 can print 
				//		visible barcodes in addition to targeted barcodes. However, each visible 
				//		barcode must be printed rotated by 90°. In addition, the position readout 
				//		(see above) always refers to the left upper edge of the resulting bitmap 
				//		and not (as is usually the case) to the left lower edge.
				float autoBarcodeHeight = barcodeWidth * caps.VerticalResolution / 25.4f;
				
				Co460.BarcodeDirection barcodeDir = Co460.BarcodeDirection.RightToLeft;
				float posX = 320 + autoBarcodeHeight / 2.0f;
				float posY = 140.0f;
				// This is 10 mm in dots. At 200 dpi that is 78.74, and it is stored rounded as 79.
				float dotThickness = 10.0f * caps.VerticalResolution / 25.4f; // 10mm thick default

				bcB = new Co460BarcodeBlock
				{
					RecordingType = co460RecordingType,
					BlockData = barcodeData,
					Height = (int)Math.Round(dotThickness, 0),
					PositionX = (int)Math.Round(posX, 0),
					PositionY = (int)Math.Round(posY, 0),
					Direction = barcodeDir,
					BlockError = barcodeBlockError,
					Border = true,
					Thickness = 3
				};
			}
			else
			{
				// If the direction is Unknown, no block is built and the method returns null. The
				// caller then passes that null to SetBarcodeData.
				if (barcodePos.PrintDirection != BarcodeDirection.Unknown)
				{
					// Since in the Co460 the barcode is always printed at a rotated ticket we need to recalculate 
					// the dimensions if we are given the barcode position from the extern VRx system. 
					// We believe there are two kinds of place definition. For the first kind the barcode is positioned 
					// left adjusted, which means the point of origin is 2mm away from the left ticket edge and vertically centered
					// For the second kind the barcode is positioned center adjusted, the point of origin is horizontally centered 
					// and the vertical position is the same as for the other.
					// There is also allowed to declare a custom alignment value, which we handle as center alignment.
					float x = barcodePos.X;
					float y = barcodePos.Y;
					// Near alignment keeps X and Y as they are. Center moves the origin by half
					// the free space and Far by all of it, along the print direction. For example,
					// a 40 mm field with a 30 mm barcode moves 5 mm when centred and 10 mm when
					// far-aligned. Any other alignment leaves the origin as it is.
					if (barcodePos.Alignment != StringAlignment.Near)
					{
						if (barcodePos.Alignment == StringAlignment.Center)
						{
							if (barcodePos.PrintDirection == BarcodeDirection.LeftToRight)
							{
								x += (barcodePos.Width - barcodeWidth) / 2.0f;
							}
							else if (barcodePos.PrintDirection == BarcodeDirection.RightToLeft)
							{
								x -= (barcodePos.Width - barcodeWidth) / 2.0f;
							}
							else if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
							{
								y += (barcodePos.Width - barcodeWidth) / 2.0f;
							}
							else if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
							{
								y -= (barcodePos.Width - barcodeWidth) / 2.0f;
							}
						}
						else if (barcodePos.Alignment == StringAlignment.Far)
						{
							if (barcodePos.PrintDirection == BarcodeDirection.LeftToRight)
							{
								x += barcodePos.Width - barcodeWidth;
							}
							else if (barcodePos.PrintDirection == BarcodeDirection.RightToLeft)
							{
								x -= barcodePos.Width - barcodeWidth;
							}
							else if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
							{
								y += barcodePos.Width - barcodeWidth;
							}
							else if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
							{
								y -= barcodePos.Width - barcodeWidth;
							}
						}
					}
					// The given X and Y are measured from the opposite corner, so each position is
					// taken as printable area minus offset, then turned into dots. The barcode is
					// then shifted by its height along the axis it is stacked on; for example, a
					// 10 mm height at 200 dpi adds or subtracts about 78.7 dots.
					float height = barcodePos.Height;
					float autoBarcodeHeight = barcodeWidth * caps.VerticalResolution / 25.4f;
					float specBarcodeHeight = height * caps.VerticalResolution / 25.4f;
					float width = (float)caps.PrintableArea.Width;
					float lenght = (float)caps.PrintableArea.Height;

					// These defaults are used only when no branch below matches. Each of the four
					// known directions overwrites them.
					float posX = ((float)width - (float)barcodePos.X) * caps.HorizontalResolution / 25.4f;
					float posY = ((float)lenght - (float)barcodePos.Y) * caps.VerticalResolution / 25.4f;
					Co460.BarcodeDirection barcodeDir = Co460.BarcodeDirection.RightToLeft;
					
					// Each requested direction is sent to the device as its opposite (LeftToRight
					// becomes RightToLeft, TopToBottom becomes BottomToTop). This is because the
					// position is measured from the far corner, which turns the ticket by 180°.
					// Keep the direction swap and the origin shift together.
					if (barcodePos.PrintDirection == BarcodeDirection.LeftToRight)
					{
						barcodeDir = Co460.BarcodeDirection.RightToLeft;
						posX = ((float)width - (float)x) * caps.HorizontalResolution / 25.4f;
						posY = ((float)lenght - (float)y) * caps.VerticalResolution/ 25.4f;
						posY -= specBarcodeHeight;
					} 
					else if (barcodePos.PrintDirection == BarcodeDirection.RightToLeft)
					{
						barcodeDir = Co460.BarcodeDirection.LeftToRight;
						posX = ((float)width - (float)x) * caps.HorizontalResolution / 25.4f;
						posY = ((float)lenght - (float)y) * caps.VerticalResolution / 25.4f;
						posY += specBarcodeHeight;
					}
					else if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
					{
						barcodeDir = Co460.BarcodeDirection.BottomToTop;
						posX = ((float)width - (float)x) * caps.HorizontalResolution / 25.4f;
						posX += specBarcodeHeight;
						posY = ((float)lenght - (float)y) * caps.VerticalResolution / 25.4f;
					}
					else if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
					{
						barcodeDir = Co460.BarcodeDirection.TopToBottom;
						posX = ((float)width - (float)x) * caps.HorizontalResolution / 25.4f;
						posX -= specBarcodeHeight;
						posY = ((float)lenght - (float)y) * caps.VerticalResolution / 25.4f;
					}

					bcB = new Co460BarcodeBlock
					{
						RecordingType = co460RecordingType,
						BlockData = barcodeData,
						Height = (int)Math.Round(specBarcodeHeight, 0),
						PositionX = (int)Math.Round(posX, 0),
						PositionY = (int)Math.Round(posY, 0),
						Direction = barcodeDir,
						BlockError = barcodeBlockError,
						Border = true,
						Thickness = 3
					};
				}
			}

			return bcB;
		}

		/// <summary>
		/// Second implementation of converting a byte array into a Co460 barcode block
		/// with one 2/5 barcode
		/// </summary>
		private static Co460BarcodeBlock GetCo460BarcodeBlock2(Co460.RecordingType co460RecordingType, byte[] barcodeData, 
			BarcodePosition barcodePos, TicketPrinterCapabilities caps)
		{
			// An empty array is not rejected here, unlike in GetCo460BarcodeBlock1. It goes on to
			// the width calculation with length zero.
			if (barcodeData == null)
			{
				throw new ArgumentNullException("barcodeData");
			}

			Co460BarcodeBlock bcB = null;

			// calculate the dimensions of the barcode
			// This calculation uses a standard thickness and a standard ratio, but it could also be a 
			// variable dimension. In this case we have to calculate a bit more and set the appropriate 
			// attributes
			float barcodeWidth = DataCarrierHelper.CalculateI2Of5BarcodeWidth(barcodeData.Length, 0.254f, 2.3333333f);
			if (barcodePos == null)
			{
				// If there is no suggestion where to print the barcode on the ticket, 
				// we are free, where to print it. For the Co460 barcodes are always rotated by 90°
				// This leads to a situation, where the height of the barcode is converted to the width
				// for automatic calculation.
				// From the documentation of the Co460:
				//		In contrast to other TorvoZo parsec printers, the Co460 can print 
				//		visible barcodes in addition to targeted barcodes. However, each visible 
				//		barcode must be printed rotated by 90°. In addition, the position readout 
				//		(see above) always refers to the left upper edge of the resulting bitmap 
				//		and not (as is usually the case) to the left lower edge.
				float autoBarcodeHeight = barcodeWidth * caps.VerticalResolution / 25.4f;
				
				// The automatic placement here uses LeftToRight and a fixed Y of 770 dots. No
				// block error mode is set, so the block keeps its default.
				Co460.BarcodeDirection barcodeDir = Co460.BarcodeDirection.LeftToRight;
				float posX = 320 + autoBarcodeHeight / 2.0f;
				float posY = 770;
				float dotThickness = 10.0f * caps.VerticalResolution / 25.4f; // 10mm thick default

				bcB = new Co460BarcodeBlock
				{
					RecordingType = co460RecordingType,
					BlockData = barcodeData,
					Height = (int)Math.Round(dotThickness, 0),
					PositionX = (int)Math.Round(posX, 0),
					PositionY = (int)Math.Round(posY, 0),
					Direction = barcodeDir,
					Border = true,
					Thickness = 3
				};
			}
			else
			{
				// Since in the Co460 the barcode is always printed at a rotated ticket we need to recalculate 
				// the dimensions if we are given the barcode position from the extern VRx system. 
				// We believe there are two kinds of place definition. For the first kind the barcode is positioned 
				// left adjusted, which means the point of origin is 2mm away from the left ticket edge and vertically centered
				// For the second kind the barcode is positioned center adjusted, the point of origin is horizontally centered 
				// and the vertical position is the same as for the other.
				// There is also allowed to declare a custom alignment value, which we handle as center alignment.
				float x = barcodePos.X;
				float y = barcodePos.Y;
				if (barcodePos.Alignment != StringAlignment.Near)
				{
					if (barcodePos.Alignment == StringAlignment.Center)
					{
						if (barcodePos.PrintDirection == BarcodeDirection.LeftToRight)
						{
							x += (barcodePos.Width - barcodeWidth) / 2.0f;
						}
						else if (barcodePos.PrintDirection == BarcodeDirection.RightToLeft)
						{
							x -= (barcodePos.Width - barcodeWidth) / 2.0f;
						}
						else if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
						{
							y += (barcodePos.Width - barcodeWidth) / 2.0f;
						}
						else if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
						{
							y -= (barcodePos.Width - barcodeWidth) / 2.0f;
						}
					}
					else if (barcodePos.Alignment == StringAlignment.Far)
					{
						if (barcodePos.PrintDirection == BarcodeDirection.LeftToRight)
						{
							x += barcodePos.Width - barcodeWidth;
						}
						else if (barcodePos.PrintDirection == BarcodeDirection.RightToLeft)
						{
							x -= barcodePos.Width - barcodeWidth;
						}
						else if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
						{
							y += barcodePos.Width - barcodeWidth;
						}
						else if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
						{
							y -= barcodePos.Width - barcodeWidth;
						}
					}
				}
				float height = barcodePos.Height;
				float autoBarcodeHeight = barcodeWidth * caps.VerticalResolution / 25.4f;
				float specBarcodeHeight = height * caps.VerticalResolution / 25.4f;

				// mm -> dots
				float posX = (float)barcodePos.X * caps.HorizontalResolution / 25.4f;
				float posY = (float)barcodePos.Y * caps.VerticalResolution / 25.4f;
				Co460.BarcodeDirection barcodeDir = Co460.BarcodeDirection.LeftToRight;

				// Unlike GetCo460BarcodeBlock1, positions here are measured from the near corner
				// and the direction is passed on unchanged. For vertical directions the origin is
				// not moved by the height.
				if (barcodePos.PrintDirection == BarcodeDirection.LeftToRight)
				{
					posX = (float)x * caps.HorizontalResolution / 25.4f;
					posY = (float)y * caps.VerticalResolution / 25.4f;
					posY += specBarcodeHeight;
					barcodeDir = Co460.BarcodeDirection.LeftToRight;					
				} 
				else if (barcodePos.PrintDirection == BarcodeDirection.RightToLeft)
				{
					posX = (float)x * caps.HorizontalResolution / 25.4f;
					posY = (float)y * caps.VerticalResolution / 25.4f;
					posY -= specBarcodeHeight;
					barcodeDir = Co460.BarcodeDirection.RightToLeft;
				}
				else if (barcodePos.PrintDirection == BarcodeDirection.TopToBottom)
				{
					barcodeDir = Co460.BarcodeDirection.TopToBottom;					
				}
				else if (barcodePos.PrintDirection == BarcodeDirection.BottomToTop)
				{
					barcodeDir = Co460.BarcodeDirection.BottomToTop;					
				}

				// An extra 0.2 mm shift along X is added in whole dots and truncated, so at 200
				// dpi it adds 1 dot. Because of the truncation it adds 0 below 127 dpi.
				posX += (int)(0.2f /*mm*/ * caps.HorizontalResolution / 25.4f);

				bcB = new Co460BarcodeBlock
				{
					RecordingType = co460RecordingType,
					BlockData = barcodeData,
					Height = (int)Math.Round(specBarcodeHeight, 0),
					PositionX = (int)Math.Round(posX, 0),
					PositionY = (int)Math.Round(posY, 0),
					Direction = barcodeDir,
					Border = true,
					Thickness = 3
				};
			}

			return bcB;
		}

		/// <summary>
		/// Only FastRetract and PrepareNextCard are passed on. Any other feed flag is dropped.
		/// </summary>
		private static Co460.TransportOptions GetCo460TransportOptions(FeedOptions feedOptions)
		{
			Co460.TransportOptions transOpt = Co460.TransportOptions.None;
			if ((feedOptions & FeedOptions.FastRetract) != 0)
			{
				transOpt |= Co460.TransportOptions.FastRetract;
			}
			if ((feedOptions & FeedOptions.PrepareNextCard) != 0)
			{
				transOpt |= Co460.TransportOptions.PrepareNextCard;
			}

			return transOpt;
		}

		/// <summary>
		/// Each sensor flag maps to one read unit, and several flags combine. None gives None.
		/// </summary>
		private static Bll4.ReadUnit GetBll4ReadUnit(Co460.SensorFlags co460Sensor)
		{
			Bll4.ReadUnit readUnit = Bll4.ReadUnit.None;
			if ((co460Sensor & Co460.SensorFlags.CrossWiseBarcodeReader) != 0)
			{
				readUnit |= Bll4.ReadUnit.Barcode;
			}
			if ((co460Sensor & Co460.SensorFlags.InternalBllAntenna) != 0)
			{
				readUnit |= Bll4.ReadUnit.InternalAntenna;
			}
			if ((co460Sensor & Co460.SensorFlags.ExternalBllAntenna) != 0)
			{
				readUnit |= Bll4.ReadUnit.ExternalAntenna;
			}
			if ((co460Sensor & Co460.SensorFlags.MagneticReader) != 0)
			{
				readUnit |= Bll4.ReadUnit.Magnet;
			}

			return readUnit;
		}

		/// <summary>
		/// Each entry may hold several position flags. The result is the union over all entries,
		/// and an empty array gives None.
		/// </summary>
		private static Bll4.ReadUnit GetBll4ReadUnit(DataCarrierReadWritePosition[] positions)
		{
			if (positions == null)
			{
				throw new ArgumentNullException("positions", "read/write position instance must not be a null instance!");			
			}

			Bll4.ReadUnit readUnit = Bll4.ReadUnit.None;
			foreach (DataCarrierReadWritePosition pos in positions)
			{
				if ((pos & DataCarrierReadWritePosition.BarcodeScanner) != 0)
				{
					readUnit |= Bll4.ReadUnit.Barcode;
				}
				if ((pos & DataCarrierReadWritePosition.InternalAntenna) != 0)
				{
					readUnit |= Bll4.ReadUnit.InternalAntenna;
				}
				if ((pos & DataCarrierReadWritePosition.ExternalAntenna) != 0)
				{
					readUnit |= Bll4.ReadUnit.ExternalAntenna;
				}
				if ((pos & DataCarrierReadWritePosition.MagnetReader) != 0)
				{
					readUnit |= Bll4.ReadUnit.Magnet;
				}
			}

			return readUnit;
		}

		private static Bll4.ReadFlags GetBll4ReadFlags(DataCarrierReadParams readParams)
		{
			return Bll4DataCarrierAccess.CreateBll4ReadFlags(readParams);
		}

		private static Bll4.Technology GetBll4Technology(DataCarrierTechnology technology)
		{
			return Bll4DataCarrierAccess.CreateBll4TechnologyFlags(technology);
		}

		/// <summary>
		/// Unknown or any value that is not listed falls back to LeftToRight.
		/// </summary>
		private static Co460.BarcodeDirection GetCo460BarcodeDirection(BarcodeDirection direction)
		{
			switch (direction)
			{
				case BarcodeDirection.LeftToRight:
					return Co460.BarcodeDirection.LeftToRight;
				case BarcodeDirection.RightToLeft:
					return Co460.BarcodeDirection.RightToLeft;
				case BarcodeDirection.TopToBottom:
					return Co460.BarcodeDirection.TopToBottom;
				case BarcodeDirection.BottomToTop:
					return Co460.BarcodeDirection.BottomToTop;
				default:
					return Co460.BarcodeDirection.LeftToRight;
			}
		}

		/// <summary>
		/// Symbologies that are not listed return Unknown. SendBarcodeLayer then prints nothing for
		/// them.
		/// </summary>
		private static Co460.RecordingType GetCo460RecordingType(BarcodeSymbology barcodeType)
		{
			Co460.RecordingType recordingType = Co460.RecordingType.Unknown;
			switch (barcodeType)
			{
				case BarcodeSymbology.Unknown:
					recordingType = Co460.RecordingType.Unknown;
					break;
				case BarcodeSymbology.Code_128:
					recordingType = Co460.RecordingType.BarcodeCODE128;
					break;
				case BarcodeSymbology.Code_39:
					recordingType = Co460.RecordingType.BarcodeCODE39;
					break;
				case BarcodeSymbology.EAN:
					recordingType = Co460.RecordingType.BarcodeEAN;
					break;
				case BarcodeSymbology.Interleaved_2Of5:
					recordingType = Co460.RecordingType.BarcodeI2of5;
					break;
				case BarcodeSymbology.QR_Code:
					recordingType = Co460.RecordingType.BarcodeQRCode;
					break;
			}

			return recordingType;
		}

		/// <summary>
		/// Only Unknown and the listed recording types are mapped, and any other value returns
		/// Unknown.
		/// </summary>
		private static Co460.RecordingType GetCo460RecordingType(MagnetRecordingType magnetType)
		{
			Co460.RecordingType recordingType = Co460.RecordingType.Unknown;
			switch (magnetType)
			{
				case MagnetRecordingType.Unknown:
					recordingType = Co460.RecordingType.Unknown;
					break;
				case MagnetRecordingType.Iso:
					recordingType = Co460.RecordingType.MagneticIso;
					break;
				case MagnetRecordingType.Schlumberger:
					recordingType = Co460.RecordingType.MagneticSchlumberger;
					break;
				case MagnetRecordingType.SD440:
					recordingType = Co460.RecordingType.MagneticSD440;
					break;
				case MagnetRecordingType.SD450:
					recordingType = Co460.RecordingType.MagneticSD450;
					break;
				case MagnetRecordingType.DrivingLicense:
					recordingType = Co460.RecordingType.MagneticUSDrivingLicense;
					break;
				case MagnetRecordingType.FederalADP:
					recordingType = Co460.RecordingType.MagneticFederalADP;
					break;
			}

			return recordingType;
		}

		/// <summary>
		/// Only single positions map to a sensor. The combined antenna value and anything else
		/// return None.
		/// </summary>
		private static Co460.SensorFlags GetCo460SensorFlags(DataCarrierReadWritePosition readPosition)
		{
			Co460.SensorFlags sensor = Co460.SensorFlags.None;
			switch (readPosition)
			{
				case DataCarrierReadWritePosition.BarcodeScanner:
					sensor = Co460.SensorFlags.CrossWiseBarcodeReader;
					break;
				case DataCarrierReadWritePosition.InternalAntenna:
					sensor = Co460.SensorFlags.InternalBllAntenna;
					break;
				case DataCarrierReadWritePosition.ExternalAntenna:
					sensor = Co460.SensorFlags.ExternalBllAntenna;
					break;
				case DataCarrierReadWritePosition.MagnetReader:
					sensor = Co460.SensorFlags.MagneticReader;
					break;
				case DataCarrierReadWritePosition.InternalAntenna | DataCarrierReadWritePosition.ExternalAntenna:
					break;
			}

			return sensor;
		}

		/// <summary>
		/// Unlike the single-position overload, this one collects every requested position into one
		/// flag set. Null or empty position lists are rejected.
		/// </summary>
		private static Co460.SensorFlags GetCo460SensorFlags(DataCarrierReadParams readParams)
		{
			if (readParams.ReadPositions == null)
			{
				throw new ArgumentNullException("readParams", "the array of read positions must not be null!");				
			}
			if (readParams.ReadPositions.Length == 0)
			{
				throw new ArgumentException("The length of the read position array in the readParams must not be 0!",
					"readParams");				
			}

			Co460.SensorFlags sensors = Co460.SensorFlags.None;
			// check for cross wise barcode reader
			if (readParams.ContainsReadPosition(DataCarrierReadWritePosition.BarcodeScanner))
			{
				sensors |= Co460.SensorFlags.CrossWiseBarcodeReader;
			}
			// check for magnetic reader
			if (readParams.ContainsReadPosition(DataCarrierReadWritePosition.MagnetReader))
			{
				sensors |= Co460.SensorFlags.MagneticReader;
			}
			// check for internal antenna
			if (readParams.ContainsReadPosition(DataCarrierReadWritePosition.InternalAntenna))
			{
				sensors |= Co460.SensorFlags.InternalBllAntenna;
			}
			// check for external antenna
			if (readParams.ContainsReadPosition(DataCarrierReadWritePosition.ExternalAntenna))
			{
				sensors |= Co460.SensorFlags.ExternalBllAntenna;
			}

			return sensors;
		}

		/// <summary>
		/// Both Slot and SlotEject map back to the application's own slot codes. Any device
		/// position that is not listed becomes Unknown.
		/// </summary>
		private static TicketPosition GetTicketPosition(Co460.TransportPosition co460TransportPos)
		{
			TicketPosition pos = TicketPosition.Unknown;
			switch (co460TransportPos)
			{
				case Co460.TransportPosition.CardTower1:
					pos = TicketPosition.Tray1;
					break;
				case Co460.TransportPosition.CardTower2:
					pos = TicketPosition.Tray2;
					break;
				case Co460.TransportPosition.CardTower3:
					pos = TicketPosition.Tray3;
					break;
				case Co460.TransportPosition.Leporello1:
					pos = TicketPosition.Leporello1;
					break;
				case Co460.TransportPosition.Leporello2:
					pos = TicketPosition.Leporello2;
					break;
				case Co460.TransportPosition.ParkPosition1:
					pos = TicketPosition.ParkPosition1;
					break;
				case Co460.TransportPosition.ParkPosition2:
					pos = TicketPosition.ParkPosition2;
					break;
				case Co460.TransportPosition.Internal:
					pos = TicketPosition.Internal;
					break;
				case Co460.TransportPosition.Retract:
					pos = TicketPosition.Retract;
					break;
				case Co460.TransportPosition.Slot:
					pos = TicketPosition.Manual;
					break;
				case Co460.TransportPosition.SlotEject:
					pos = TicketPosition.FrontTray;
					break;
				case Co460.TransportPosition.External:
					pos = TicketPosition.External;
					break;
				default:
					pos = TicketPosition.Unknown;
					break;
			}

			return pos;
		}

		/// <summary>
		/// Only the four listed magnetic types map back. Driving licence, Federal ADP and all
		/// barcode types return Unknown.
		/// </summary>
		internal static MagnetRecordingType GetMagnetRecordingType(Co460.RecordingType co460RecordingType)
		{
			MagnetRecordingType type = MagnetRecordingType.Unknown;
			switch (co460RecordingType)
			{
				case Co460.RecordingType.MagneticIso:
					type = MagnetRecordingType.Iso;
					break;
				case Co460.RecordingType.MagneticSchlumberger:
					type = MagnetRecordingType.Schlumberger;
					break;
				case Co460.RecordingType.MagneticSD440:
					type = MagnetRecordingType.SD440;
					break;
				case Co460.RecordingType.MagneticSD450:
					type = MagnetRecordingType.SD450;
					break;
			}

			return type;
		}

		/// <summary>
		/// Horizontal is reported as LeftToRight and Vertical as BottomToTop.
		/// </summary>
		internal static BarcodeDirection GetBarcodeDirection(Co460.BarcodeDirection co460BarcodeDirection)
		{
			BarcodeDirection type = BarcodeDirection.Unknown;
			switch (co460BarcodeDirection)
			{
				case Co460.BarcodeDirection.LeftToRight:
					type = BarcodeDirection.LeftToRight;
					break;
				case Co460.BarcodeDirection.RightToLeft:
					type = BarcodeDirection.RightToLeft;
					break;
				case Co460.BarcodeDirection.TopToBottom:
					type = BarcodeDirection.TopToBottom;
					break;
				case Co460.BarcodeDirection.BottomToTop:
					type = BarcodeDirection.BottomToTop;
					break;
				case Co460.BarcodeDirection.Horizontal:
					type = BarcodeDirection.LeftToRight;
					break;
				case Co460.BarcodeDirection.Vertical:
					type = BarcodeDirection.BottomToTop;
					break;
			}

			return type;
		}

		/// <summary>
		/// A named pattern takes precedence over a number. If neither is given, or the pattern is
		/// not listed, the result is 0. Black and Triangles both map to 1.
		/// </summary>
		private static int GetCo460TestCardNumber(TicketTestCardParams printParams)
		{
			int testCardNumber = 0;
			// there are patterns, and there are numbers
			if (printParams.TestPattern != null)															// TestPattern specified?
			{
				switch(printParams.TestPattern)
				{
					case TestCardPattern.Black:
						testCardNumber = 1;
						break;
					case TestCardPattern.Eye:
						testCardNumber = 2;
						break;
					case TestCardPattern.Grid:
						testCardNumber = 5;
						break;
					case TestCardPattern.NarrowGrid:
						testCardNumber = 3;
						break;
					case TestCardPattern.Text:
						testCardNumber = 4;
						break;
					case TestCardPattern.Triangles:
						testCardNumber = 1;
						break;
					case TestCardPattern.VerticalLines:
						testCardNumber = 7;
						break;
				}
			}
			else if (printParams.TestPatternNumber != null)													// TestPatternNumber specified?
			{
				testCardNumber = printParams.TestPatternNumber.Value;
			}

			return testCardNumber;
		}

		#endregion
		#region ICleanable Members

		/// <summary>
		/// Tries to recover all error states for the Co460 printer.
		/// </summary>
		/// <remarks>
		/// TicketJamError - off the standard ticket paths
		/// </remarks>
		/// <returns>true if all errors were successfully recovered; otherwise false.</returns>
		public bool TryRecover()
		{

			Trace.Write("Co460DeviceSO.TryRecover() entered", TraceLevel.Verbose, "Co460", "CDL");

			// first recover ticket problems
			TryRecoverTicketJamError();
			// The print head warning is cleared after the jam attempt, so that the fault count
			// read next covers both.
			TryRecoverTphWarning();

			// evaluate state
			bool isRecovered = this.Faults.Count == 0;

			Trace.Write("Co460DeviceSO.TryRecover() finished", TraceLevel.Verbose, "Co460", "CDL");

			return isRecovered;
		}

		/// <summary>
		/// Discards all tickets from the transport mechanism into the slot eject tray.
		/// </summary>
		/// <remarks>
		/// A TicketJam prohibits the normal function as printer for tickets or tags. We try to clean the
		/// ticket bin and continue ticket printing.
		/// </remarks>
		private void TryRecoverTicketJamError()
		{
			Trace.Write("Co460DeviceSO.TryRecoverTicketJamError() ...", TraceLevel.Verbose,
				"Co460", "CDL");

			try
			{
				// A DeviceException while discarding is swallowed. The remaining faults are then
				// judged by TryRecover from Faults.Count.
				this.DiscardAllTickets(TicketPosition.FrontTray);
			}
			catch(DeviceException)
			{
			}
		}

		/// <summary>
		/// We simply clear the TPH warning.
		/// </summary>
		private void TryRecoverTphWarning()
		{
			Trace.Write("Co460DeviceSO.TryRecoverTphWarning() ...", TraceLevel.Verbose,
				"Co460", "CDL");

			// This removes the warning without checking the device first. If the cause remains, it
			// must be raised again by the device.
			this.RemoveWarningIncident(new DeviceWarning(DeviceWarningCode.TPHWarning));
		}


		#endregion
		#endregion Methods

	}
}
