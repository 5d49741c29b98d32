/*
 * Routes data-carrier reads and writes over one or two Bll4 readers, one serving the internal
 * antenna and the other the external one. A dictionary keyed by read unit holds the current
 * mapping, and the read and write methods look it up on every call. Reads try the internal antenna
 * first, then the external one, and return the first success; if both fail, the internal antenna's
 * exception is rethrown. The mapping can be swapped at run time, and the choice is saved to
 * application settings as a device id and COM port joined by "//", then restored from there.
 */
using System;
using System.Text;
using System.Collections.Generic;

using TorvoZo.Oss.DataCarriers;
using DataCarrier = TorvoZo.Oss.DataCarriers.DataCarrier;
using DC = TorvoZo.Oss.DataCarriers;

using HandlerData = System.EventArgs;

namespace TorvoZo.Oss.Devices
{
    public class EvolisBll4DataCarrierAccess : Bll4DataCarrierAccess
    {
        /// <summary>
        /// The two readers as given to the constructor. They are never reassigned, so the switching
        /// methods rebuild the dictionary from them in either order.
        /// </summary>
        private Bll4 _bll4Device1;
        private Bll4 _bll4Device2;
        /// <summary>
        /// Current antenna-to-reader mapping. After construction it always holds exactly the
        /// InternalAntenna and ExternalAntenna keys, because every rebuild clears it and then adds
        /// both keys again.
        /// </summary>
        private Dictionary<Bll4.ReadUnit, Bll4> _bll4Devices = new Dictionary<Bll4.ReadUnit, Bll4>();


        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="bll4Device"></param>
        public EvolisBll4DataCarrierAccess(Bll4 bll4Device)
        {
            // With a single reader, both antennas map to the same device, so later swaps leave
            // every antenna served by that one reader.
            if (bll4Device == null) { throw new ArgumentNullException("bll4Device"); }

            _bll4Device1 = bll4Device;
            _bll4Device2 = bll4Device;

            _bll4Devices.Add(Bll4.ReadUnit.InternalAntenna, bll4Device);
            _bll4Devices.Add(Bll4.ReadUnit.ExternalAntenna, bll4Device);
        }


        /// <summary>
        /// Ctor.
        /// </summary>
        /// <param name="bll4Device1"></param>
        /// <param name="bll4Device2"></param>
        public EvolisBll4DataCarrierAccess(Bll4 bll4Device1, Bll4 bll4Device2)
        {
            if (bll4Device1 == null) { throw new ArgumentNullException("bll4Device1"); }
            if (bll4Device2 == null) { throw new ArgumentNullException("bll4Device2"); }

            _bll4Device1 = bll4Device1;
            _bll4Device2 = bll4Device2;

            // Reader 1 starts as the internal antenna until a saved or explicit assignment swaps
            // the two.
            _bll4Devices.Add(Bll4.ReadUnit.InternalAntenna, bll4Device1);
            _bll4Devices.Add(Bll4.ReadUnit.ExternalAntenna, bll4Device2);
        }


        /// <summary>
        /// Follows the current mapping rather than a fixed reader, so any use of this property sees
        /// the device that serves the internal antenna now.
        /// </summary>
        protected override Bll4 Bll4Device
        {
            get { return this.InternalAntennaDevice; }
        }


        #region DataCarrier Access

        /// <summary>
        /// Tells if any data carrier is present.
        /// </summary>
        /// <param name="readUnit">read unit</param>
        /// <returns>returns true if a data carrier is present</returns>
        public override bool IsDataCarrierPresent(Bll4.ReadUnit readUnit)
        {
            // readUnit is tested as a bit set and passed on unchanged to each reader. With both
            // bits set, the internal antenna is asked first and the external antenna only if the
            // first finds nothing. With neither bit set, the method returns false without calling
            // any reader.
            if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0)
            {
                bool presentIntAnt = InternalAntennaDevice.IsDataCarrierPresent(readUnit);
                if (presentIntAnt) { return true; }
            }

            if ((readUnit & Bll4.ReadUnit.ExternalAntenna) != 0)
            {
                bool presentExtAnt = ExternalAntennaDevice.IsDataCarrierPresent(readUnit);
                if (presentExtAnt) { return true; }
            }

            return false;
        }


        /// <summary>
        /// Reads the transaction counter.
        /// </summary>
        /// <param name="readUnit">read unit</param>
        /// <returns>returns the transaction counter</returns>
        /// <exception cref="Bll4CommandNotSupportedException"/>
        /// <exception cref="Bll4CardRemovedException"/>
        /// <exception cref="DeviceException"/>
        /// <exception cref="System.IO.IOException"/>
        public override Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit readUnit)
        {
            // Exceptions are held rather than thrown, so a failure on the internal antenna still
            // lets the external antenna be tried.
            Exception exIntAnt = null;
            Exception exExtAnt = null;

            if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0)
            {
                try
                {
                    Bll4.TransactionCounter tr = InternalAntennaDevice.ReadTransactionCounter(readUnit);
                    return tr;
                }
                catch (Exception e1)
                {
                    exIntAnt = e1;
                }
            }

            // Reached when the internal bit is clear or the internal read threw.
            if ((readUnit & Bll4.ReadUnit.ExternalAntenna) != 0)
            {
                try
                {
                    Bll4.TransactionCounter tr = ExternalAntennaDevice.ReadTransactionCounter(readUnit);
                    return tr;
                }
                catch (Exception e2)
                {
                    exExtAnt = e2;
                }
            }

            // When both antennas fail, the internal antenna's exception takes precedence. The
            // generic DeviceException below is reached only when readUnit has neither antenna bit,
            // because a set bit always ends in a return or a stored exception.
            if (exIntAnt != null) { throw exIntAnt; }
            if (exExtAnt != null) { throw exExtAnt; }

            throw new DeviceException(DeviceErrorCode.DeviceError, "unsupported read unit (antenna)");
        }


        /// <summary>
        /// Reads the online id.
        /// </summary>
        /// <param name="readUnit">read unit</param>
        /// <param name="options">read flags</param>
        /// <returns>returns the online id</returns>
        /// <exception cref="DateCarrierTypeNotSupportedException"/>
        /// <exception cref="Bll4CardRemovedException"/>
        /// <exception cref="DeviceException"/>
        /// <exception cref="System.IO.IOException"/>
        public override Bll4.OnlineId ReadOnlineId(Bll4.ReadUnit readUnit, Bll4.OnlineIdReadFlags options)
        {
            // Same try-internal-then-external pattern as ReadTransactionCounter, with the flags
            // passed through to whichever reader is called.
            Exception exIntAnt = null;
            Exception exExtAnt = null;

            if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0)
            {
                try
                {
                    Bll4.OnlineId olId = InternalAntennaDevice.ReadOnlineId(readUnit, options);
                    return olId;
                }
                catch (Exception e1)
                {
                    exIntAnt = e1;
                }
            }

            if ((readUnit & Bll4.ReadUnit.ExternalAntenna) != 0)
            {
                try
                {
                    Bll4.OnlineId olId = ExternalAntennaDevice.ReadOnlineId(readUnit, options);
                    return olId;
                }
                catch (Exception e2)
                {
                    exExtAnt = e2;
                }
            }

            // Both antennas failed: the internal antenna's error is reported first.
            if (exIntAnt != null) { throw exIntAnt; }
            if (exExtAnt != null) { throw exExtAnt; }

            throw new DeviceException(DeviceErrorCode.DeviceError, "unsupported read unit (antenna)");
        }


        /// <summary>
        /// Reads the data carrier serial number only.
        /// </summary>
        /// <param name="readUnit"></param>
        /// <param name="secureOptions"></param>
        /// <param name="iso14443AUidStandard"></param>
        /// <param name="retryCountMax"></param>
        /// <returns></returns>
        public override DataCarrier ReadDataCarrierSerialNumberOnly(Bll4.ReadUnit readUnit, Bll4.SecureFlags secureOptions, bool iso14443AUidStandard,
                                                                    int retryCountMax)
        {
            // Each antenna gets one attempt through the shared base implementation, and the first
            // reader that returns a carrier wins.
            Exception exIntAnt = null;
            Exception exExtAnt = null;

            if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0)
            {
                try
                {
                    // A single attempt per antenna means a failure moves straight on to the
                    // external antenna instead of retrying here.
                    DataCarrier dc = ReadDataCarrierSerialNumberOnlyImpl(InternalAntennaDevice,
                                                                        readUnit, secureOptions, iso14443AUidStandard,
                                                                        1 /*no retries*/);
                    return dc;
                }
                catch (Exception e1)
                {
                    exIntAnt = e1;
                }
            }

            if ((readUnit & Bll4.ReadUnit.ExternalAntenna) != 0)
            {
                try
                {
                    DataCarrier dc = ReadDataCarrierSerialNumberOnlyImpl(ExternalAntennaDevice,
                                                                        readUnit, secureOptions, iso14443AUidStandard,
                                                                        1 /*no retries*/);
                    return dc;
                }
                catch (Exception e2)
                {
                    exExtAnt = e2;
                }
            }

            // As in the other reads, the internal antenna's exception wins, and the generic error
            // means no antenna bit was set.
            if (exIntAnt != null) { throw exIntAnt; }
            if (exExtAnt != null) { throw exExtAnt; }

            throw new DeviceException(DeviceErrorCode.DeviceError, "unsupported read unit (antenna)");
        }


        /// <summary>
        /// Reads the data carrier.
        /// </summary>
        /// <param name="technology">technology</param>
        /// <param name="readUnit">read unit</param>
        /// <param name="readOptions">read options</param>
        /// <param name="secureOptions">secure options</param>
        /// <param name="retryCountMax">retry count max</param>
        /// <returns>returns a data carrier</returns>
        public override DataCarrier ReadDataCarrierStandard(Bll4.Technology technology, Bll4.ReadUnit readUnit, Bll4.ReadFlags readOptions,
                                                            Bll4.SecureFlags secureOptions, int retryCountMax)
        {
            // Same two-antenna fallback for a full read of the given technology, with a single
            // attempt per antenna.
            Exception exIntAnt = null;
            Exception exExtAnt = null;

            if ((readUnit & Bll4.ReadUnit.InternalAntenna) != 0)
            {
                try
                {
                    DataCarrier dc = ReadDataCarrierStandardImpl(InternalAntennaDevice, technology, readUnit, readOptions, secureOptions, 1 /*no retries*/);
                    return dc;
                }
                catch (Exception e1)
                {
                    exIntAnt = e1;
                }
            }

            if ((readUnit & Bll4.ReadUnit.ExternalAntenna) != 0)
            {
                try
                {
                    DataCarrier dc = ReadDataCarrierStandardImpl(ExternalAntennaDevice, technology, readUnit, readOptions, secureOptions, 1 /*no retries*/);
                    return dc;
                }
                catch (Exception e2)
                {
                    exExtAnt = e2;
                }
            }

            // The internal antenna's exception is rethrown before the external one's when both
            // reads failed.
            if (exIntAnt != null) { throw exIntAnt; }
            if (exExtAnt != null) { throw exExtAnt; }

            throw new DeviceException(DeviceErrorCode.DeviceError, "unsupported read unit (antenna)");
        }


        /// <summary>
        /// Writes a data carrier.
        /// </summary>
        /// <param name="dc">data carrier</param>
        /// <param name="verify">verify</param>
        public override void Write(DataCarrier dc, bool verify)
        {
            // The reader is chosen from dc.ReadPosition, the antenna where the carrier was read.
            // Any position other than the two antennas is rejected with DeviceException before any
            // write is attempted.
            if (dc.ReadPosition == DataCarrierReadWritePosition.ExternalAntenna)
            {
                WriteImpl(this.InternalAntennaDevice, dc, verify);
            }
            else if (dc.ReadPosition == DataCarrierReadWritePosition.InternalAntenna)
            {
                WriteImpl(this.ExternalAntennaDevice, dc, verify); // dc.ReadPosition == back
            }            
            else
            {
                throw new DeviceException(DeviceErrorCode.DeviceError, "unsupported write position (antenna)");
            }
        }


        /// <summary>
        /// Writes a data carrier.
        /// </summary>
        /// <param name="dc">data carrier</param>
        /// <param name="technology">technology</param>
        /// <param name="verify">verify</param>
        public override void Write(DataCarrier dc, Bll4.Technology technology, bool verify)
        {
            // Same position-based choice of reader as the other overload, with the technology
            // passed through to WriteImpl.
            if (dc.ReadPosition == DataCarrierReadWritePosition.ExternalAntenna)
            {
                WriteImpl(this.InternalAntennaDevice, dc, technology, verify);
            }
            else if (dc.ReadPosition == DataCarrierReadWritePosition.InternalAntenna)
            {
                WriteImpl(this.ExternalAntennaDevice, dc, technology, verify); // dc.ReadPosition == back
            }
            else
            {
                throw new DeviceException(DeviceErrorCode.DeviceError, "unsupported write position (antenna)");
            }
        }

        #endregion


        #region device switching
        /// <summary>
        /// Looked up on every access, so a swap made by the switching methods takes effect on the
        /// next read or write. The lookup cannot miss, because both keys are always present.
        /// </summary>
        private Bll4 InternalAntennaDevice
        {
            get { return _bll4Devices[Bll4.ReadUnit.InternalAntenna]; }
        }


        private Bll4 ExternalAntennaDevice
        {
            get { return _bll4Devices[Bll4.ReadUnit.ExternalAntenna]; }
        }


        /// <summary>
        /// Restores the mapping saved by SetRfidReaderInternalAntenna by comparing the saved device
        /// id with each reader's GetId. For example, with "1234//COM3" saved, the target id is
        /// "1234": if reader 2 reports 1234 and reader 1 does not, reader 2 becomes the internal
        /// antenna. If neither reader matches, the mapping is left unchanged.
        /// </summary>
        internal void ApplySavedRfidReaderAntennaAssignment()
        {
            string targetDeviceId = string.Empty;
            string targetComPort = string.Empty;
            string saved = Properties.Settings.Default.EvolisInternalAntennaAssignment;
            // RemoveEmptyEntries drops empty pieces, so a value like "//COM3" yields one element.
            // That counts as fewer than two parts, and the target id stays empty.
            string[] arr = saved.Split(new string[] { "//" }, StringSplitOptions.RemoveEmptyEntries);

            if (arr.Length >= 2)
            {
                targetDeviceId = arr[0];
                targetComPort = arr[1];
            }

            // A uint never formats as an empty string, so an empty target id matches no reader.
            uint deviceId1 = _bll4Device1.GetId();
            if (deviceId1.ToString() == targetDeviceId)
            {
                _bll4Devices.Clear();
                _bll4Devices.Add(Bll4.ReadUnit.InternalAntenna, _bll4Device1);
                _bll4Devices.Add(Bll4.ReadUnit.ExternalAntenna, _bll4Device2);
            }
            else
            {
                // Reader 2 is queried only when reader 1's id does not match.
                uint deviceId2 = _bll4Device2.GetId();
                if (deviceId2.ToString() == targetDeviceId)
                {
                    _bll4Devices.Clear();
                    _bll4Devices.Add(Bll4.ReadUnit.InternalAntenna, _bll4Device2);
                    _bll4Devices.Add(Bll4.ReadUnit.ExternalAntenna, _bll4Device1);
                }
            }
        }


        /// <summary>
        /// Makes the reader named in bll4DeviceInfo the internal antenna, matching it by reference
        /// against the two constructor readers; the external antenna gets the other one. If the
        /// info names neither reader, the mapping stays as it was, but the setting below is still
        /// overwritten.
        /// </summary>
        internal void SetRfidReaderInternalAntenna(Bll4DeviceInfo bll4DeviceInfo)
        {
            if (bll4DeviceInfo == null) { throw new ArgumentNullException("bll4DeviceInfo"); }
            // Only info describing the internal antenna is accepted; anything else throws
            // ArgumentException before the mapping or settings are touched.
            if (bll4DeviceInfo.Antenna != Bll4.ReadUnit.InternalAntenna)
            {
                throw new ArgumentException("no internal antenna", "bll4DeviceInfo");
            }

            if (_bll4Device1 == bll4DeviceInfo.Bll4Device)
            {
                _bll4Devices.Clear();
                _bll4Devices.Add(Bll4.ReadUnit.InternalAntenna, _bll4Device1);
                _bll4Devices.Add(Bll4.ReadUnit.ExternalAntenna, _bll4Device2);
            }
            else
                if (_bll4Device2 == bll4DeviceInfo.Bll4Device)
                {
                    _bll4Devices.Clear();
                    _bll4Devices.Add(Bll4.ReadUnit.InternalAntenna, _bll4Device2);
                    _bll4Devices.Add(Bll4.ReadUnit.ExternalAntenna, _bll4Device1);
                }

            // Stored as "Id//ComPort", the same layout that ApplySavedRfidReaderAntennaAssignment
            // and RfidReadersConnectionHasChanged split on "//".
            StringBuilder sb = new StringBuilder();
            sb.Append(bll4DeviceInfo.Id);
            sb.Append("//");
            sb.Append(bll4DeviceInfo.ComPort);
            Properties.Settings.Default.EvolisInternalAntennaAssignment = sb.ToString();
            // Saving persists the assignment so a later ApplySavedRfidReaderAntennaAssignment can
            // restore it.
            Properties.Settings.Default.Save();
        }


        /// <summary>
        /// Parses the saved assignment and returns false only when its id and COM port both equal
        /// the pair given for one of the two readers. For example, with "77//COM4" saved,
        /// sd805DeviceId "77" and sd805ComPort "COM4" give false. The same id on "COM5", with no
        /// match on the other pair, gives true.
        /// </summary>
        internal bool RfidReadersConnectionHasChanged(string sd804DeviceId, string sd804ComPort, string sd805DeviceId, string sd805ComPort)
        {
            bool changed = true;
            string savedDeviceId = string.Empty;
            string savedComPort = string.Empty;

            string saved = Properties.Settings.Default.EvolisInternalAntennaAssignment;
            string[] arr = saved.Split(new string[] { "//" }, StringSplitOptions.RemoveEmptyEntries);
            if (arr.Length >= 2)
            {
                savedDeviceId = arr[0];
                savedComPort = arr[1];
            }

            // Both fields must match the same reader; the id of one reader with the port of the
            // other counts as changed.
            if (savedDeviceId == sd804DeviceId && savedComPort == sd804ComPort)
            {
                changed = false;
            }
            else
                if (savedDeviceId == sd805DeviceId && savedComPort == sd805ComPort)
                {
                    changed = false;
                }

            return changed;
        }


        /// <summary>
        /// Reports the id of whichever reader currently serves the internal antenna, so the value
        /// can change after a swap.
        /// </summary>
        public override uint GetId()
        {
            return this.InternalAntennaDevice.GetId();
        }
        #endregion
    }
}
