/*
 * Binds the abstract Bll4DataCarrierAccess operations to one Bll4 device given at construction.
 * Calls for the id, presence, transaction counter and online id go straight to the device. Data
 * carrier reads and writes go through the base class's Impl helpers, with that device passed in.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using TorvoZo.Oss.DataCarriers;
namespace TorvoZo.Oss.Devices
{
    public class StandardBll4DataCarrierAccess: Bll4DataCarrierAccess
    {
        /// <summary>
        /// Set only by the public constructor, which rejects null.
        /// </summary>
        Bll4 _bll4Device;
        /// <summary>
        /// Gives the base class access to the device this instance wraps.
        /// </summary>
        protected override Bll4 Bll4Device
        {
            get
            {
                return _bll4Device;
            }
        }
        /// <summary>
        /// Private, so outside code can only create an instance with a device.
        /// </summary>
        StandardBll4DataCarrierAccess()
        {
        }
        public StandardBll4DataCarrierAccess(Bll4 bll4Device)
        {
            if( bll4Device == null )
            {
                throw new ArgumentNullException("bll4Device");
            }
            _bll4Device = bll4Device;
        }
        #region IDataCarrierAccess Members
        public override uint GetId()
        {
            return _bll4Device.GetId();
        }
        public override bool IsDataCarrierPresent(Bll4.ReadUnit readUnit)
        {
            return _bll4Device.IsDataCarrierPresent(readUnit);
        }
        public override Bll4.TransactionCounter ReadTransactionCounter(Bll4.ReadUnit antenna)
        {
            return _bll4Device.ReadTransactionCounter(antenna);
        }
        public override Bll4.OnlineId ReadOnlineId(Bll4.ReadUnit antenna, Bll4.OnlineIdReadFlags options)
        {
            return _bll4Device.ReadOnlineId(antenna, options);
        }
        public override DataCarrier ReadDataCarrierStandard(Bll4.Technology technology, Bll4.ReadUnit readUnit,
            Bll4.ReadFlags readOptions, Bll4.SecureFlags secureOptions, int retryCountMax)
        {
            // All arguments, including retryCountMax, pass through unchanged; this class adds no
            // retries of its own.
            return(ReadDataCarrierStandardImpl(_bll4Device, technology, readUnit,
                                        readOptions, secureOptions, retryCountMax));
        }
        public override DataCarrier ReadDataCarrierSerialNumberOnly(Bll4.ReadUnit readUnit,
            Bll4.SecureFlags secureOptions, bool iso14443AUidStandard, int retryCountMax)
        {
            return (ReadDataCarrierSerialNumberOnlyImpl(_bll4Device, readUnit, secureOptions,
                                                            iso14443AUidStandard, retryCountMax));
        }
        /// <summary>
        /// The two Write overloads differ only in whether a technology is passed on to WriteImpl.
        /// </summary>
        public override void Write(DataCarrier dc, bool verify)
        {
            WriteImpl(_bll4Device, dc, verify);
        }
        public override void Write(DataCarrier dc, Bll4.Technology technology, bool verify)
        {
            WriteImpl(_bll4Device, dc, technology, verify);
        }
        #endregion
    }
        
}
