/*
 * Translates between the device-neutral ticket, barcode and data-carrier types and the Co460 and
 * Bll4 driver types, and turns millimetre barcode placements into printer dot coordinates. It also
 * keeps the device fault list in line with what the sensors report. The static converters map enum
 * values through switches or combine flag bits, and they touch no instance state. The instance
 * methods query the device through IsTicketInPosition and IsEquippedWith, then add or remove
 * DeviceFault incidents or raise TicketRemoved. TryRecover discards tickets first and then judges
 * success only by whether the Faults collection is empty.
 */
using System;
using System.Drawing;
using TorvoZo.Communications;
using TorvoZo.Common.Trace;
using TorvoZo.Oss.Common.Identifications;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices
{
    public partial class Co460DeviceSO : DeviceSO, ICo460Extension, IDataCarrierReaderAsync, ITicketPrinter, ITicketEraser, ITicketPositioner
        , ITicketProducer, ITicketPrinterDevice, IDataCarrierReader, IDataCarrierWriter, ITicketPrinter2, ITicketProducer2, ITicketTransporter, ITicketDetector, ICleanable, IUpdatable, IDrawer, IRFIDReader, IBll4Configurator
    {
        public event EventHandler<TicketDetectedEventArgs> TicketDetected;

        private bool _ticketDetectionActive;

        private TicketPosition[] _availablePositionsCache;

        private Co460ProductionContext _productionContext;

        private Co460 _theDevice;
        private Bll4DataCarrierAccess _bll4DataCarrierAccess;
        private BlockingQueue<object> _readResponseQueue;
        private BlockingQueue<TicketInsertedEventArgs> _cardInsertedQueue;
        private BlockingQueue<TicketRemovedEventArgs> _cardRemovedQueue;

        /// <summary>
        /// Raises TicketRemoved only for Leporello1 or Leporello2, and only when the sensor no
        /// longer reports a ticket at that position. Any other position is ignored.
        /// </summary>
        private void RaiseTicketRemovedEventOnEmptyLeporello(TicketPosition ticketPos)
        {
            // Every exception is swallowed here, whether it comes from the position query or from
            // an event handler, so the caller never sees one. If IsTicketInPosition throws, no
            // event is raised.
            try
            {
                if (ticketPos == TicketPosition.Leporello1 || ticketPos == TicketPosition.Leporello2)
                {
                    if (IsTicketInPosition(ticketPos))
                    {
                        return;
                    }
                    OnTicketRemoved(new TicketRemovedEventArgs(ticketPos));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Only Front and Back are carried over. Any other driver side value leaves the initial
        /// None in place.
        /// </summary>
        internal static TicketSide GetTicketReadSide(Co460.TicketSide co460ReadSide)
        {
            TicketSide result = TicketSide.None;
            switch (co460ReadSide)
            {
                case Co460.TicketSide.Front:
                    result = TicketSide.Front;
                    break;
                case Co460.TicketSide.Back:
                    result = TicketSide.Back;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Maps a neutral source position to a driver transport position. Manual and Front both
        /// become Slot, and Tray1 to Tray3 become CardTower1 to CardTower3. Positions that are
        /// valid only as targets, such as FrontTray or Retract, reach the default case and throw a
        /// DeviceException. The Internal start value therefore never reaches the return statement
        /// unchanged, except on the Internal case itself.
        /// </summary>
        internal static Co460.TransportPosition GetCo460SourcePosition(TicketPosition sourcePosition)
        {
            Co460.TransportPosition result = Co460.TransportPosition.Internal;
            switch (sourcePosition)
            {
                case TicketPosition.Manual:
                    result = Co460.TransportPosition.Slot;
                    break;
                case TicketPosition.Front:
                    result = Co460.TransportPosition.Slot;
                    break;
                case TicketPosition.Internal:
                    result = Co460.TransportPosition.Internal;
                    break;
                case TicketPosition.Leporello1:
                    result = Co460.TransportPosition.Leporello1;
                    break;
                case TicketPosition.Leporello2:
                    result = Co460.TransportPosition.Leporello2;
                    break;
                case TicketPosition.Tray1:
                    result = Co460.TransportPosition.CardTower1;
                    break;
                case TicketPosition.Tray2:
                    result = Co460.TransportPosition.CardTower2;
                    break;
                case TicketPosition.Tray3:
                    result = Co460.TransportPosition.CardTower3;
                    break;
                case TicketPosition.ParkPosition1:
                    result = Co460.TransportPosition.ParkPosition1;
                    break;
                case TicketPosition.ParkPosition2:
                    result = Co460.TransportPosition.ParkPosition2;
                    break;
                case TicketPosition.External:
                    result = Co460.TransportPosition.External;
                    break;

                default:
                    throw new DeviceException(DeviceErrorCode.DeviceError, $"Ticket source position \"{sourcePosition}\" is not supported!");
            }
            return result;
        }

        /// <summary>
        /// The target table differs from the source table. It accepts FrontTray, which becomes
        /// SlotEject, and Retract. It has no case for the leporello or tray positions, so asking to
        /// move a ticket into Leporello1 or Tray2 throws a DeviceException with a "not supported"
        /// message.
        /// </summary>
        internal static Co460.TransportPosition GetCo460TargetPosition(TicketPosition targetPosition)
        {
            Co460.TransportPosition result = Co460.TransportPosition.Internal;
            switch (targetPosition)
            {
                case TicketPosition.Manual:
                    result = Co460.TransportPosition.Slot;
                    break;
                case TicketPosition.Front:
                    result = Co460.TransportPosition.Slot;
                    break;
                case TicketPosition.FrontTray:
                    result = Co460.TransportPosition.SlotEject;
                    break;
                case TicketPosition.Internal:
                    result = Co460.TransportPosition.Internal;
                    break;
                case TicketPosition.ParkPosition1:
                    result = Co460.TransportPosition.ParkPosition1;
                    break;
                case TicketPosition.ParkPosition2:
                    result = Co460.TransportPosition.ParkPosition2;
                    break;
                case TicketPosition.External:
                    result = Co460.TransportPosition.External;
                    break;
                case TicketPosition.Retract:
                    result = Co460.TransportPosition.Retract;
                    break;

                default:
                    throw new DeviceException(DeviceErrorCode.DeviceError, $"Ticket target position \"{targetPosition}\" is not supported!");
            }
            return result;
        }

        /// <summary>
        /// Builds a barcode block in mirrored coordinates. Requested X and Y are subtracted from
        /// the fixed values 55.245 and 85.745 before they are turned into dots, and each requested
        /// direction is sent to the driver as its opposite. Sizes are converted by multiplying by
        /// the resolution and dividing by 25.4, which treats millimetres as inches over 25.4. The
        /// method returns null when a position is given with PrintDirection None.
        /// </summary>
        private static Co460BarcodeBlock GetCo460BarcodeBlock1(Co460.RecordingType co460RecordingType, byte[] barcodeData, BarcodePosition barcodePos, TicketPrinterCapabilities caps)
        {
            if (barcodeData == null)
            {
                throw new ArgumentNullException("barcodeData");
            }
            if (barcodeData.Length == 0)
            {
                throw new ArgumentException("barcodeData");
            }

            // Unlike GetCo460BarcodeBlock2, this variant rejects an empty data array and a null
            // capabilities object before any computation.
            if (caps == null)
            {
                throw new ArgumentNullException("caps");
            }

            Co460BarcodeBlock result = null;
            // The width always comes from the I2of5 formula, whatever recording type is requested.
            // It is only used for alignment slack, where it is subtracted from
            // BarcodePosition.Width, and for the automatic X offset.
            float barcodeWidth = DataCarrierHelper.CalculateI2Of5BarcodeWidth(barcodeData.Length, 0.254f, 7f / 3f);

            // With no position, the placement is automatic. The type is forced to I2of5 and the
            // direction to RightToLeft, Y is 140 dots, and the bar height is 10 mm in dots. At 300
            // dpi the height is 10*300/25.4 = 118.11, which rounds to 118.
            if (barcodePos == null)
            {
                // Despite the name, this is the barcode width converted to dots. For example, a
                // width of 20 at 300 dpi gives 236.22, so posX = 320 + 118.11 = 438.11, which
                // rounds to 438.
                float autoBarcodeHeight = barcodeWidth * caps.VerticalResolution / 25.4f;
                Co460.BarcodeDirection direction = Co460.BarcodeDirection.RightToLeft;
                float posX = 320f + autoBarcodeHeight / 2f;
                float posY = 140f;
                float dotThickness = 10f * caps.VerticalResolution / 25.4f;
                result = new Co460BarcodeBlock
                {
                    RecordingType = Co460.RecordingType.BarcodeI2of5,
                    BlockData = barcodeData,
                    Border = true,
                    Thickness = 3,
                    Height = (int)Math.Round(dotThickness, 0),
                    PositionX = (int)Math.Round(posX, 0),
                    PositionY = (int)Math.Round(posY, 0),
                    Direction = direction
                };
            }
            else
            {
                // A direction of None skips every branch, so result stays null and the caller gets
                // no block.
                if (barcodePos.PrintDirection != BarcodeDirection.None)
                {
                    float x = barcodePos.X;
                    float y = barcodePos.Y;
                    // Near keeps the start point. Center moves it by half the slack (Width minus
                    // barcodeWidth) along the print axis, and Far moves it by the whole slack. The
                    // sign follows the direction. For example, with Width 40 and barcodeWidth 30,
                    // Center with LeftRight gives x += 5, and Far with RightLeft gives x -= 10.
                    if (barcodePos.Alignment != StringAlignment.Near)
                    {
                        if (barcodePos.Alignment == StringAlignment.Center)
                        {
                            if (barcodePos.PrintDirection == BarcodeDirection.LeftRight)
                            {
                                x += (barcodePos.Width - barcodeWidth) / 2f;
                            }
                            else if (barcodePos.PrintDirection == BarcodeDirection.RightLeft)
                            {
                                x -= (barcodePos.Width - barcodeWidth) / 2f;
                            }
                            else if (barcodePos.PrintDirection == BarcodeDirection.TopBottom)
                            {
                                y += (barcodePos.Width - barcodeWidth) / 2f;
                            }
                            else if (barcodePos.PrintDirection == BarcodeDirection.BottomTop)
                            {
                                y -= (barcodePos.Width - barcodeWidth) / 2f;
                            }
                        }
                        else if (barcodePos.Alignment == StringAlignment.Far)
                        {
                            if (barcodePos.PrintDirection == BarcodeDirection.LeftRight)
                            {
                                x += barcodePos.Width - barcodeWidth;
                            }
                            else if (barcodePos.PrintDirection == BarcodeDirection.RightLeft)
                            {
                                x -= barcodePos.Width - barcodeWidth;
                            }
                            else if (barcodePos.PrintDirection == BarcodeDirection.TopBottom)
                            {
                                y += barcodePos.Width - barcodeWidth;
                            }
                            else if (barcodePos.PrintDirection == BarcodeDirection.BottomTop)
                            {
                                y -= barcodePos.Width - barcodeWidth;
                            }
                        }
                    }
                    // The bar height converts to dots with the vertical resolution whatever the
                    // print direction. For example, 8 mm at 300 dpi gives 94.49, stored as 94.
                    float height = barcodePos.Height;
                    float specBarcodeHeight = height * caps.VerticalResolution / 25.4f;
                    // These two values use the unaligned X and Y. Each of the four direction
                    // branches below overwrites them, so they only survive for a direction value
                    // outside those four.
                    float posX = (55.245f - (float)barcodePos.X) * caps.HorizontalResolution / 25.4f;
                    float posY = (85.745f - (float)barcodePos.Y) * caps.VerticalResolution / 25.4f;
                    Co460.BarcodeDirection direction = Co460.BarcodeDirection.RightToLeft;
                    // LeftRight example at 300 dpi with x=10, y=20 and height 8: posX =
                    // 45.245*300/25.4 = 534.39. posY = 65.745*300/25.4 = 776.52, minus 94.49 gives
                    // 682.03, which rounds to 682.
                    if (barcodePos.PrintDirection == BarcodeDirection.LeftRight)
                    {
                        direction = Co460.BarcodeDirection.RightToLeft;
                        posX = (55.245f - x) * caps.HorizontalResolution / 25.4f;
                        posY = (85.745f - y) * caps.VerticalResolution / 25.4f;
                        posY -= specBarcodeHeight;
                    }
                    else if (barcodePos.PrintDirection == BarcodeDirection.RightLeft)
                    {
                        direction = Co460.BarcodeDirection.LeftToRight;
                        posX = (55.245f - x) * caps.HorizontalResolution / 25.4f;
                        posY = (85.745f - y) * caps.VerticalResolution / 25.4f;
                        posY += specBarcodeHeight;
                    }
                    else if (barcodePos.PrintDirection == BarcodeDirection.TopBottom)
                    {
                        direction = Co460.BarcodeDirection.BottomToTop;
                        posX = (55.245f - x) * caps.HorizontalResolution / 25.4f;
                        posX += specBarcodeHeight;
                        posY = (85.745f - y) * caps.VerticalResolution / 25.4f;
                    }
                    else if (barcodePos.PrintDirection == BarcodeDirection.BottomTop)
                    {
                        direction = Co460.BarcodeDirection.TopToBottom;
                        posX = (55.245f - x) * caps.HorizontalResolution / 25.4f;
                        posX -= specBarcodeHeight;
                        posY = (85.745f - y) * caps.VerticalResolution / 25.4f;
                    }

                    // The 1.5 mm correction is cast to int before it is subtracted, so only whole
                    // dots are removed. At 300 dpi, 17.72 becomes 17, and the posX of 534.39 above
                    // becomes 517.39, which rounds to 517.
                    posX -= (int)(1.5f * caps.HorizontalResolution / 25.4f);
                    // This path keeps the caller's recording type, while the automatic path always
                    // uses BarcodeI2of5. Border and thickness are the same in both paths.
                    result = new Co460BarcodeBlock
                    {
                        RecordingType = co460RecordingType,
                        BlockData = barcodeData,
                        Height = (int)Math.Round(specBarcodeHeight, 0),
                        PositionX = (int)Math.Round(posX, 0),
                        PositionY = (int)Math.Round(posY, 0),
                        Direction = direction,
                        Border = true,
                        Thickness = 3
                    };
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a barcode block in direct coordinates. X and Y are scaled to dots without
        /// mirroring, and directions pass through with the same orientation (LeftRight becomes
        /// LeftToRight). Only a null data array is rejected. An empty array goes on to the width
        /// formula, and caps is dereferenced without a check.
        /// </summary>
        private static Co460BarcodeBlock GetCo460BarcodeBlock2(Co460.RecordingType co460RecordingType, byte[] barcodeData, BarcodePosition barcodePos, TicketPrinterCapabilities caps)
        {
            if (barcodeData == null)
            {
                throw new ArgumentNullException("barcodeData");
            }

            Co460BarcodeBlock result = null;
            float barcodeWidth = DataCarrierHelper.CalculateI2Of5BarcodeWidth(barcodeData.Length, 0.254f, 7f / 3f);

            if (barcodePos == null)
            {
                // The automatic placement matches GetCo460BarcodeBlock1 except for the direction,
                // LeftToRight, and Y at 770 instead of 140. The type is again forced to I2of5 with
                // a 10 mm bar height.
                float autoBarcodeHeight = barcodeWidth * caps.VerticalResolution / 25.4f;
                Co460.BarcodeDirection direction = Co460.BarcodeDirection.LeftToRight;
                float posX = 320f + autoBarcodeHeight / 2f;

                float posY = 770f;
                float dotThickness = 10f * caps.VerticalResolution / 25.4f;
                result = new Co460BarcodeBlock
                {
                    RecordingType = Co460.RecordingType.BarcodeI2of5,
                    BlockData = barcodeData,
                    Border = true,
                    Thickness = 3,
                    Height = (int)Math.Round(dotThickness, 0),
                    PositionX = (int)Math.Round(posX, 0),
                    PositionY = (int)Math.Round(posY, 0),
                    Direction = direction
                };
            }
            else
            {
                // This variant has no check for a direction of None, so a block is always built
                // when a position is given.
                float x = barcodePos.X;
                float y = barcodePos.Y;
                // The alignment shifts are the same as in GetCo460BarcodeBlock1. For example,
                // Width 40 and barcodeWidth 30 with Far and TopBottom gives y += 10.
                if (barcodePos.Alignment != StringAlignment.Near)
                {
                    if (barcodePos.Alignment == StringAlignment.Center)
                    {
                        if (barcodePos.PrintDirection == BarcodeDirection.LeftRight)
                        {
                            x += (barcodePos.Width - barcodeWidth) / 2f;
                        }
                        else if (barcodePos.PrintDirection == BarcodeDirection.RightLeft)
                        {
                            x -= (barcodePos.Width - barcodeWidth) / 2f;
                        }
                        else if (barcodePos.PrintDirection == BarcodeDirection.TopBottom)
                        {
                            y += (barcodePos.Width - barcodeWidth) / 2f;
                        }
                        else if (barcodePos.PrintDirection == BarcodeDirection.BottomTop)
                        {
                            y -= (barcodePos.Width - barcodeWidth) / 2f;
                        }
                    }
                    else if (barcodePos.Alignment == StringAlignment.Far)
                    {
                        if (barcodePos.PrintDirection == BarcodeDirection.LeftRight)
                        {
                            x += barcodePos.Width - barcodeWidth;
                        }
                        else if (barcodePos.PrintDirection == BarcodeDirection.RightLeft)
                        {
                            x -= barcodePos.Width - barcodeWidth;
                        }
                        else if (barcodePos.PrintDirection == BarcodeDirection.TopBottom)
                        {
                            y += barcodePos.Width - barcodeWidth;
                        }
                        else if (barcodePos.PrintDirection == BarcodeDirection.BottomTop)
                        {
                            y -= barcodePos.Width - barcodeWidth;
                        }
                    }
                }
                float height = barcodePos.Height;
                float specBarcodeHeight = height * caps.VerticalResolution / 25.4f;
                // With a direction of None, no alignment or direction branch runs. These unaligned
                // values and the LeftToRight default then go into the block.
                float posX = (float)barcodePos.X * caps.HorizontalResolution / 25.4f;
                float posY = (float)barcodePos.Y * caps.VerticalResolution / 25.4f;
                Co460.BarcodeDirection direction = Co460.BarcodeDirection.LeftToRight;
                // The horizontal directions offset Y by the bar height in the opposite sense to
                // GetCo460BarcodeBlock1: LeftRight adds it and RightLeft subtracts it. For
                // example, y=20 at 300 dpi with height 8 gives 236.22 + 94.49 = 330.71, which
                // rounds to 331.
                if (barcodePos.PrintDirection == BarcodeDirection.LeftRight)
                {
                    posX = x * caps.HorizontalResolution / 25.4f;
                    posY = y * caps.VerticalResolution / 25.4f;
                    posY += specBarcodeHeight;
                    direction = Co460.BarcodeDirection.LeftToRight;
                }
                else if (barcodePos.PrintDirection == BarcodeDirection.RightLeft)
                {
                    posX = x * caps.HorizontalResolution / 25.4f;
                    posY = y * caps.VerticalResolution / 25.4f;
                    posY -= specBarcodeHeight;
                    direction = Co460.BarcodeDirection.RightToLeft;
                }
                else if (barcodePos.PrintDirection == BarcodeDirection.TopBottom)
                {
                    // For the vertical directions X and Y are computed from the aligned start,
                    // with no height offset.
                    posX = x * caps.HorizontalResolution / 25.4f;
                    posY = y * caps.VerticalResolution / 25.4f;
                    direction = Co460.BarcodeDirection.TopToBottom;
                }
                else if (barcodePos.PrintDirection == BarcodeDirection.BottomTop)
                {
                    posX = x * caps.HorizontalResolution / 25.4f;
                    posY = y * caps.VerticalResolution / 25.4f;
                    direction = Co460.BarcodeDirection.BottomToTop;
                }

                // A 0.2 mm correction is added after truncation to whole dots. At 300 dpi, 2.36
                // becomes 2.
                posX += (int)(0.2f * caps.HorizontalResolution / 25.4f);
                result = new Co460BarcodeBlock
                {
                    RecordingType = co460RecordingType,
                    BlockData = barcodeData,
                    Height = (int)Math.Round(specBarcodeHeight, 0),
                    PositionX = (int)Math.Round(posX, 0),
                    PositionY = (int)Math.Round(posY, 0),
                    Direction = direction,
                    Border = true,
                    Thickness = 3
                };
            }
            return result;
        }

        /// <summary>
        /// Only FastRetract and PrepareNextCard are carried over. Any other feed option bit is
        /// dropped, and an input with neither bit set gives None.
        /// </summary>
        private static Co460.TransportOptions GetCo460TransportOptions(FeedOptions feedOptions)
        {
            Co460.TransportOptions result = Co460.TransportOptions.None;

            if ((feedOptions & FeedOptions.FastRetract) != 0)
            {
                result |= Co460.TransportOptions.FastRetract;
            }

            if ((feedOptions & FeedOptions.PrepareNextCard) != 0)
            {
                result |= Co460.TransportOptions.PrepareNextCard;
            }

            return result;
        }

        /// <summary>
        /// Each driver sensor bit adds its read unit, so several sensors give a combined value. Any
        /// bit inside the AllBarcodeReaders mask is enough to set Barcode.
        /// </summary>
        private static Bll4.ReadUnit GetBll4ReadUnit(Co460.SensorFlags co460Sensor)
        {
            Bll4.ReadUnit result = Bll4.ReadUnit.None;
            if ((co460Sensor & Co460.SensorFlags.AllBarcodeReaders) != 0)
            {
                result |= Bll4.ReadUnit.Barcode;
            }
            if ((co460Sensor & Co460.SensorFlags.InternalBllAntenna) != 0)
            {
                result |= Bll4.ReadUnit.InternalAntenna;
            }
            if ((co460Sensor & Co460.SensorFlags.ExternalBllAntenna) != 0)
            {
                result |= Bll4.ReadUnit.ExternalAntenna;
            }
            if ((co460Sensor & Co460.SensorFlags.MagneticReader) != 0)
            {
                result |= Bll4.ReadUnit.Magnet;
            }
            return result;
        }

        /// <summary>
        /// Each array element is tested bit by bit, so an element that is itself a combination adds
        /// several units. The units of all elements are ORed together, so duplicates are harmless
        /// and an empty array gives None.
        /// </summary>
        private static Bll4.ReadUnit GetBll4ReadUnit(DataCarrierReadWritePosition[] positions)
        {
            if (positions == null)
            {
                throw new ArgumentNullException("positions", "read/write position instance must not be a null instance!");
            }

            Bll4.ReadUnit result = Bll4.ReadUnit.None;
            for (int i = 0; i < positions.Length; i++)
            {
                DataCarrierReadWritePosition dataCarrierReadWritePosition = positions[i];
                if ((dataCarrierReadWritePosition & DataCarrierReadWritePosition.Barcode) != 0)
                {
                    result |= Bll4.ReadUnit.Barcode;
                }
                if ((dataCarrierReadWritePosition & DataCarrierReadWritePosition.InternalAntenna) != 0)
                {
                    result |= Bll4.ReadUnit.InternalAntenna;
                }
                if ((dataCarrierReadWritePosition & DataCarrierReadWritePosition.ExternalAntenna) != 0)
                {
                    result |= Bll4.ReadUnit.ExternalAntenna;
                }
                if ((dataCarrierReadWritePosition & DataCarrierReadWritePosition.Magnet) != 0)
                {
                    result |= Bll4.ReadUnit.Magnet;
                }
            }
            return result;
        }

        /// <summary>
        /// Delegates the flag construction to Bll4DataCarrierAccess, so this class and the BLL4
        /// access layer use a single mapping.
        /// </summary>
        private static Bll4.ReadFlags GetBll4ReadFlags(DataCarrierReadParams readParams)
        {
            return Bll4DataCarrierAccess.CreateBll4ReadFlags(readParams);
        }

        /// <summary>
        /// Delegates to the same helper class for the technology flags.
        /// </summary>
        private static Bll4.Technology GetBll4Technology(DataCarrierTechnology technology)
        {
            return Bll4DataCarrierAccess.CreateBll4TechnologyFlags(technology);
        }

        /// <summary>
        /// Unlisted directions, None included, fall back to LeftToRight rather than throwing. The
        /// barcode block builders above do not call this method.
        /// </summary>
        private static Co460.BarcodeDirection GetCo460BarcodeDirection(BarcodeDirection direction)
        {
            switch (direction)
            {
                case BarcodeDirection.LeftRight:
                    return Co460.BarcodeDirection.LeftToRight;
                case BarcodeDirection.RightLeft:
                    return Co460.BarcodeDirection.RightToLeft;
                case BarcodeDirection.TopBottom:
                    return Co460.BarcodeDirection.TopToBottom;
                case BarcodeDirection.BottomTop:
                    return Co460.BarcodeDirection.BottomToTop;

                default:
                    return Co460.BarcodeDirection.LeftToRight;
            }
        }

        /// <summary>
        /// Symbologies without a case give Unknown, the same as None.
        /// </summary>
        private static Co460.RecordingType GetCo460RecordingType(BarcodeSymbology barcodeType)
        {
            Co460.RecordingType result = Co460.RecordingType.Unknown;
            switch (barcodeType)
            {
                case BarcodeSymbology.None:
                    result = Co460.RecordingType.Unknown;
                    break;
                case BarcodeSymbology.Code128FL1:
                    result = Co460.RecordingType.BarcodeCODE128;
                    break;
                case BarcodeSymbology.Code39:
                    result = Co460.RecordingType.BarcodeCODE39;
                    break;
                case BarcodeSymbology.EAN13:
                    result = Co460.RecordingType.BarcodeEAN;
                    break;
                case BarcodeSymbology.I2OF5:
                    result = Co460.RecordingType.BarcodeI2of5;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Magnetic types without a case give Unknown.
        /// </summary>
        private static Co460.RecordingType GetCo460RecordingType(MagnetRecordingType magnetType)
        {
            Co460.RecordingType result = Co460.RecordingType.Unknown;
            switch (magnetType)
            {
                case MagnetRecordingType.None:
                    result = Co460.RecordingType.Unknown;
                    break;
                case MagnetRecordingType.ISO:
                    result = Co460.RecordingType.MagneticIso;
                    break;
                case MagnetRecordingType.Schlumberger:
                    result = Co460.RecordingType.MagneticSchlumberger;
                    break;
                case MagnetRecordingType.SD440:
                    result = Co460.RecordingType.MagneticSD440;
                    break;
                case MagnetRecordingType.SD450:
                    result = Co460.RecordingType.MagneticSD450;
                    break;
            }
            return result;
        }

        /// <summary>
        /// This overload compares for exact equality, so a combined position value matches no case
        /// and gives None. A plain Barcode value turns on the AllBarcodeReaders flags with no
        /// regard to configuration.
        /// </summary>
        private static Co460.SensorFlags GetCo460SensorFlags(DataCarrierReadWritePosition readPosition)
        {
            Co460.SensorFlags result = Co460.SensorFlags.None;
            switch (readPosition)
            {
                case DataCarrierReadWritePosition.Barcode:
                    result = Co460.SensorFlags.AllBarcodeReaders;
                    break;
                case DataCarrierReadWritePosition.InternalAntenna:
                    result = Co460.SensorFlags.InternalBllAntenna;
                    break;
                case DataCarrierReadWritePosition.ExternalAntenna:
                    result = Co460.SensorFlags.ExternalBllAntenna;
                    break;
                case DataCarrierReadWritePosition.Magnet:
                    result = Co460.SensorFlags.MagneticReader;
                    break;
            }
            return result;
        }

        /// <summary>
        /// This overload reads every requested position from readParams. The position array must be
        /// non-null and non-empty, and each check throws its own exception.
        /// </summary>
        private static Co460.SensorFlags GetCo460SensorFlags(DataCarrierReadParams readParams, Co460Config co460Config)
        {
            if (readParams.ReadPositions == null)
            {
                throw new ArgumentNullException("readParams", "the array of read positions must not be null!");
            }
            if (readParams.ReadPositions.Length == 0)
            {
                throw new ArgumentException("The length of the read position array in the readParams must not be 0!", "readParams");
            }

            Co460.SensorFlags result = Co460.SensorFlags.None;

            // A null configuration means the All usage value. Otherwise the configured
            // BarcodeReaderUsage decides which barcode readers are enabled.
            Co460Config.BarcodeReaders barcodeReaders = Co460Config.BarcodeReaders.All;
            if (co460Config != null)
            {
                barcodeReaders = co460Config.BarcodeReaderUsage;
            }

            // A barcode request adds CrossWise and LengthWise only as far as the usage mask
            // contains them. A mask with neither bit adds no barcode sensor at all, even though
            // Barcode was requested.
            if (readParams.ContainsReadPosition(DataCarrierReadWritePosition.Barcode))
            {
                if ((barcodeReaders & Co460Config.BarcodeReaders.CrossWise) != 0)
                {
                    result |= Co460.SensorFlags.CrossWiseBarcodeReader;
                }
                if ((barcodeReaders & Co460Config.BarcodeReaders.LengthWise) != 0)
                {
                    result |= Co460.SensorFlags.LengthWiseBarcodeReader;
                }
            }

            // The magnetic and antenna requests map one to one with no configuration filter. For
            // example, Barcode plus Magnet with CrossWise-only usage gives CrossWiseBarcodeReader
            // | MagneticReader.
            if (readParams.ContainsReadPosition(DataCarrierReadWritePosition.Magnet))
            {
                result |= Co460.SensorFlags.MagneticReader;
            }

            if (readParams.ContainsReadPosition(DataCarrierReadWritePosition.InternalAntenna))
            {
                result |= Co460.SensorFlags.InternalBllAntenna;
            }

            if (readParams.ContainsReadPosition(DataCarrierReadWritePosition.ExternalAntenna))
            {
                result |= Co460.SensorFlags.ExternalBllAntenna;
            }

            return result;
        }

        /// <summary>
        /// Reverse mapping for positions reported by the driver. Slot comes back as Manual, so a
        /// ticket sent from Front to Slot is reported as Manual, and SlotEject comes back as
        /// FrontTray. Values without a case give Unknown.
        /// </summary>
        private static TicketPosition GetTicketPosition(Co460.TransportPosition co460TransportPos)
        {
            TicketPosition result = TicketPosition.Unknown;
            switch (co460TransportPos)
            {
                case Co460.TransportPosition.CardTower1:
                    result = TicketPosition.Tray1;
                    break;
                case Co460.TransportPosition.CardTower2:
                    result = TicketPosition.Tray2;
                    break;
                case Co460.TransportPosition.CardTower3:
                    result = TicketPosition.Tray3;
                    break;
                case Co460.TransportPosition.Leporello1:
                    result = TicketPosition.Leporello1;
                    break;
                case Co460.TransportPosition.Leporello2:
                    result = TicketPosition.Leporello2;
                    break;
                case Co460.TransportPosition.ParkPosition1:
                    result = TicketPosition.ParkPosition1;
                    break;
                case Co460.TransportPosition.ParkPosition2:
                    result = TicketPosition.ParkPosition2;
                    break;
                case Co460.TransportPosition.Internal:
                    result = TicketPosition.Internal;
                    break;
                case Co460.TransportPosition.Retract:
                    result = TicketPosition.Retract;
                    break;
                case Co460.TransportPosition.Slot:
                    result = TicketPosition.Manual;
                    break;
                case Co460.TransportPosition.SlotEject:
                    result = TicketPosition.FrontTray;
                    break;
                case Co460.TransportPosition.External:
                    result = TicketPosition.External;
                    break;

                default:
                    result = TicketPosition.Unknown;
                    break;
            }
            return result;
        }

        /// <summary>
        /// A named pattern takes priority over a raw pattern number. Black and Triangles both map
        /// to 1. A pattern without a case, or neither field set, gives 0.
        /// </summary>
        private static int GetCo460TestCardNumber(TicketTestCardParams printParams)
        {
            int result = 0;

            if (printParams.TestPattern.HasValue)
            {
                switch (printParams.TestPattern.Value)
                {
                    case TestCardPattern.Black:
                        result = 1;
                        break;

                    case TestCardPattern.Eye:
                        result = 2;
                        break;

                    case TestCardPattern.Grid:
                        result = 5;
                        break;

                    case TestCardPattern.NarrowGrid:
                        result = 3;
                        break;

                    case TestCardPattern.Text:
                        result = 4;
                        break;

                    case TestCardPattern.Triangles:
                        result = 1;
                        break;

                    case TestCardPattern.VerticalLines:
                        result = 7;
                        break;
                }
            }
            else if (printParams.TestPatternNumber.HasValue)
            {
                // The raw number goes to the device without any range check.
                result = printParams.TestPatternNumber.Value;
            }

            return result;
        }

        /// <summary>
        /// Only the four magnetic recording types map. Barcode and Unknown types give None.
        /// </summary>
        internal static MagnetRecordingType GetMagnetRecordingType(Co460.RecordingType co460RecordingType)
        {
            MagnetRecordingType result = MagnetRecordingType.None;
            switch (co460RecordingType)
            {
                case Co460.RecordingType.MagneticIso:
                    result = MagnetRecordingType.ISO;
                    break;
                case Co460.RecordingType.MagneticSchlumberger:
                    result = MagnetRecordingType.Schlumberger;
                    break;
                case Co460.RecordingType.MagneticSD440:
                    result = MagnetRecordingType.SD440;
                    break;
                case Co460.RecordingType.MagneticSD450:
                    result = MagnetRecordingType.SD450;
                    break;
            }
            return result;
        }

        /// <summary>
        /// The orientation-only values are also mapped: Horizontal becomes LeftRight and Vertical
        /// becomes BottomTop. Anything without a case gives None.
        /// </summary>
        internal static BarcodeDirection GetBarcodeDirection(Co460.BarcodeDirection co460BarcodeDirection)
        {
            BarcodeDirection result = BarcodeDirection.None;
            switch (co460BarcodeDirection)
            {
                case Co460.BarcodeDirection.LeftToRight:
                    result = BarcodeDirection.LeftRight;
                    break;
                case Co460.BarcodeDirection.RightToLeft:
                    result = BarcodeDirection.RightLeft;
                    break;
                case Co460.BarcodeDirection.TopToBottom:
                    result = BarcodeDirection.TopBottom;
                    break;
                case Co460.BarcodeDirection.BottomToTop:
                    result = BarcodeDirection.BottomTop;
                    break;
                case Co460.BarcodeDirection.Horizontal:
                    result = BarcodeDirection.LeftRight;
                    break;
                case Co460.BarcodeDirection.Vertical:
                    result = BarcodeDirection.BottomTop;
                    break;
            }
            return result;
        }

        /// <summary>
        /// Tries to clear the transport by discarding every ticket toward the configured eject
        /// position. Only a DeviceException is swallowed; any other exception reaches the caller.
        /// The result depends only on the fault list afterwards. A failed discard still returns
        /// true if no fault is recorded, and a fault unrelated to tickets makes it return false.
        /// </summary>
        public bool TryRecover()
        {
            Trace.Write("Co460DeviceSO.TryRecover() entered", System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
            bool result = false;
            try
            {
                Co460Config myActiveConfig = MyActiveConfig;
                DiscardAllTickets(myActiveConfig.EjectPosition);
            }
            catch (DeviceException)
            {
            }
            // Faults is read after the discard attempt, so incidents added or removed during
            // DiscardAllTickets count toward the result.
            result = ((Faults.Count == 0) ? true : false);
            Trace.Write("Co460DeviceSO.TryRecover() finished", System.Diagnostics.TraceLevel.Verbose, "Co460", "CDL");
            return result;
        }

        /// <summary>
        /// The leporello checks run only while the device is online. In any other power state the
        /// Leporello1Empty and Leporello2Empty incidents are left as they are.
        /// </summary>
        private void HandleNoTicketInsertedFaults()
        {
            if (PowerState == PowerState.Online)
            {
                CheckTicketInsertedInLeporello1();
                CheckTicketInsertedInLeporello2();
            }
        }

        /// <summary>
        /// On a device without this leporello, neither branch runs, so any existing Leporello1Empty
        /// incident is neither added nor cleared. Each call passes a fresh DeviceFault that carries
        /// only the code.
        /// </summary>
        private void CheckTicketInsertedInLeporello1()
        {
            if (IsEquippedWith(Co460.UtilisationBits.Leporello1))
            {
                if (IsTicketInPosition(TicketPosition.Leporello1))
                {
                    RemoveFaultIncident(new DeviceFault(DeviceFaultCode.Leporello1Empty));
                }
                else
                {
                    AddFaultIncident(new DeviceFault(DeviceFaultCode.Leporello1Empty));
                }
            }
        }

        /// <summary>
        /// Same logic as the Leporello1 check, with the equipment bit, position and fault code of
        /// the second leporello.
        /// </summary>
        private void CheckTicketInsertedInLeporello2()
        {
            if (IsEquippedWith(Co460.UtilisationBits.Leporello2))
            {
                if (IsTicketInPosition(TicketPosition.Leporello2))
                {
                    RemoveFaultIncident(new DeviceFault(DeviceFaultCode.Leporello2Empty));
                }
                else
                {
                    AddFaultIncident(new DeviceFault(DeviceFaultCode.Leporello2Empty));
                }
            }
        }

        /// <summary>
        /// Any DeviceException passed here also updates the jam state. A jam anywhere in its chain
        /// adds TicketJam, and any other exception clears it, so calling this with an unrelated
        /// error removes an earlier jam incident.
        /// </summary>
        private void HandleTicketJamError(DeviceException exc)
        {
            if (DeviceExceptionIsCo460TicketJamError(exc))
            {
                AddFaultIncident(new DeviceFault(DeviceFaultCode.TicketJam));
            }
            else
            {
                RemoveFaultIncident(new DeviceFault(DeviceFaultCode.TicketJam));
            }
        }

        /// <summary>
        /// Walks the InnerException chain from the given exception downward, so a
        /// Co460TransportException with code TicketJam counts at any depth. For example, a
        /// DeviceException wrapping such a transport error returns true, and a null argument
        /// returns false.
        /// </summary>
        private bool DeviceExceptionIsCo460TicketJamError(DeviceException exc)
        {
            bool result = false;
            for (Exception ex = exc; ex != null; ex = ex.InnerException)
            {
                if (ex is Co460TransportException && ((Co460TransportException)ex).TransportErrorCode == Co460TransportErrorCode.TicketJam)
                {
                    result = true;
                    break;
                }
            }
            return result;
        }
    }
}
