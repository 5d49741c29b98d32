using System;
using System.Threading;
using TorvoZo.Oss.DataCarriers;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// represents operation for barcode and classic data carrier reading
    /// </summary>
    /// <remarks>
    /// this specialized asynchronous operation turns the synchronous
    /// ReadDataCarrier() method in an asynchronous one. The method will
    /// be process in a background thread and will 'never return until a
    /// data carrier is presented' or 'it is cancelled'.
    /// </remarks>    
    public class DataCarrierReadOperation : AsyncOperation
    {
        private IDataCarrierReader _device;
        private DataCarrierReadParams _readParams;
        private DataCarrier _dcRead;
        /// <summary>
        /// Each read blocks for at most this long. Cancellation is therefore noticed after roughly
        /// 500 + 25 ms at worst.
        /// </summary>
        private int _readTimeout = 500; //miliseconds
        private int _waitTime = 25;

        /// <summary>
        /// constructs a new instance
        /// </summary>
        /// <param name="device">
        /// the device implementing ReadDataCarrier() method
        /// </param>
        /// <param name="readParams">
        /// the parameters passed to the device in the ReadDataCarrier() method
        /// </param>
        /// <param name="completedCallback">
        /// method to be called when the operation has completed.
        /// </param>
        public DataCarrierReadOperation(
            IDataCarrierReader device,
            DataCarrierReadParams readParams,
            AsyncCallback completedCallback)
            : base("async data carrier reading thread", completedCallback, device)
        {
            // This overload passes the device itself as the callback state.
            _device = device;
            _readParams = readParams;
        }

        /// <summary>
        /// constructs a new instance
        /// </summary>
        /// <param name="device">
        /// the device implementing ReadDataCarrier() method
        /// </param>
        /// <param name="readParams">
        /// the parameters passed to the device in the ReadDataCarrier() method
        /// </param>
        /// <param name="completedCallback">
        /// method to be called when the operation has completed.
        /// </param>
        /// <param name="state">
        /// custom arguments passed to the callback method.
        /// </param>
        public DataCarrierReadOperation(
            IDataCarrierReader device,
            DataCarrierReadParams readParams,
            AsyncCallback completedCallback,
            object state)
            : base("async data carrier reading thread", completedCallback, state)
        {
            _device = device;
            _readParams = readParams;
        }

        /// <summary>
        /// after start of the operation it will process this code
        /// </summary>
        /// <param name="state">not used. state is a private data bag.</param>
        /// <remarks>
        /// never call this method directly, it is done by the framework
        /// it will call IDataCarrierReader.ReadDataCarrier() until it returns a DataCarrier
        /// </remarks>
        protected override void DoTheWork(object state)
        {
            DataCarrier result = null;

            // endless read loop
            while (!CancellationPending)
            {
                // Any result other than a timeout ends the loop, and its DataCarrier is kept as
                // returned.
                DataCarrierReadResult readResult = _device.ReadDataCarrier(_readParams, _readTimeout);

                // A read that finishes after cancellation is discarded, so DataCarrier stays null.
                if (CancellationPending)
                {
                    break;
                }

                if (readResult.HasTimeout())
                {
                    // Short pause between timed-out reads.
                    Thread.Sleep(_waitTime);
                }
                else
                {
                    result = readResult.DataCarrier;
                    break;
                }
            }

            // Set once when the work ends. It stays null when the operation was cancelled.
            _dcRead = result;
        }

        /// <summary>
        /// read access to the result of the operation
        /// </summary>
        /// <remarks>
        /// it is the valid result of IDataCarrierReader.ReadDataCarrier() 
        /// </remarks>
        public DataCarrier DataCarrier
        {
            get
            {
                return this._dcRead;
            }
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }
    }
}
