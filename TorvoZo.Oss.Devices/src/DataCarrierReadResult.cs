using System;
using System.Text;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Holds the outcome of a single read. FinishState says whether a carrier was read, the read
    /// timed out, was aborted, or failed.
    /// </summary>
    [Serializable]
    public class DataCarrierReadResult
    {
		/// <summary>
		/// This enum describes, if the reading process was finished normally, or if it was
		/// it was aborted in another way.
		/// </summary>
		public enum FinishState
		{
			/// <summary>
			/// The reader timed out (MaxResponseTime elapsed)
			/// </summary>
			Timeout,
			/// <summary>
			/// The reader signaled that it has read the datacarrier, but has nothing to read
			/// </summary>
			Aborted,
			/// <summary>
			/// The reader has read a datacarrier
			/// </summary>
			DataCarrierRead,
			/// <summary>
			/// The reader signaled an error
			/// </summary>
			Error
		}

        private IDevice _reader = null;
        private DataCarriers.DataCarrier _dcRead = null;
		private Exception _exception = null;
        /// <summary>
        /// The parameterless and reader-only constructors leave this at its default, Timeout.
        /// </summary>
        private FinishState _finishState;
        private DateTime _timestamp = DateTime.Now;

        public DataCarrierReadResult()
        {
        }

        /// <summary>
        /// Constructur of ReadResult
        /// </summary>
        /// <param name="reader">Reader, which has read the datacarrier</param>
        public DataCarrierReadResult(IDevice reader)
        {
            _timestamp = DateTime.Now;
            _reader = reader;
        }

        /// <summary>
        /// Constructur of ReadResult
        /// </summary>
        /// <param name="reader">Reader, which has read the datacarrier</param>
        /// <param name="dataCarrier">read data carrier</param>
        public DataCarrierReadResult(IDevice reader, DataCarriers.DataCarrier dataCarrier)
        {
            _timestamp = DateTime.Now;
            _reader = reader;
            _dcRead = dataCarrier;
            _exception = null;
            _finishState = FinishState.DataCarrierRead;
        }

        public DataCarrierReadResult(IDevice reader, Exception exception)
        {
            _timestamp = DateTime.Now;
            _reader = reader;
            _dcRead = null;
            _exception = exception;
            // The state is set to DataCarrierRead even though an exception is stored; AssignError
            // sets Error instead.
            _finishState = FinishState.DataCarrierRead;
        }

        public IDevice ReadingDevice
        {
            get { return _reader; }
            set { _reader = value; }
        }

        /// <summary>
        /// Gets or sets the read datacarrier
        /// </summary>
        public DataCarriers.DataCarrier DataCarrier
        {
            get { return _dcRead; }
            set { _dcRead = value; }
        }

        /// <summary>
        /// Gets or sets the Exception, if an error occured
        /// </summary>
        public Exception Error
        {
            get { return _exception; }
            set { _exception = value; }
        }

        /// <summary>
        /// Gets or sets the timestamp of this result
        /// </summary>
        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        /// <summary>
        /// The property has no modifier, so it is private and can only be read from inside this
        /// class.
        /// </summary>
        FinishState State
        {
            get { return _finishState; }
        }

		/// <summary>
		/// This sets the state of the result.
		/// </summary>
		private void SetTimedOut()
		{
            _timestamp = DateTime.Now;
            _dcRead = null;
            _exception = null;
			_finishState = FinishState.Timeout;
		}

		/// <summary>
		/// This sets the state of the result.
		/// </summary>
		/// <param name="dcRead">Contains the read datacarrier</param>
		private void SetFinished(DataCarriers.DataCarrier dcRead)
		{
            if (dcRead == null) throw new ArgumentNullException("dcRead", "data carrier must not be null");
            _timestamp = DateTime.Now;
            _dcRead = dcRead;
			_exception = null;
			_finishState = FinishState.DataCarrierRead;
		}

		/// <summary>
		/// This sets the state of the result.
		/// </summary>
		private void SetAborted()
		{
            _timestamp = DateTime.Now;
            _dcRead = null;
            _exception = null;
			_finishState = FinishState.Aborted;
		}

		/// <summary>
		/// This method is called by the service, when the call finished without error. The
		/// State of the Reader is decoupled in this class.
		/// </summary>
		/// <param name="dcRead">Contains the read datacarrier</param>
		public void AssignDataCarrier(DataCarriers.DataCarrier dcRead)
		{
			// A null carrier is recorded as a timeout, not as an abort or an error.
			if(dcRead != null)
			{
				SetFinished(dcRead);
			}
			else
			{
				SetTimedOut();
			}
		}

		/// <summary>
		/// This method is called by the service, when the call finished with an error. The
		/// State of the Reader is decoupled in this class.
		/// </summary>
		/// <param name="exception">Contains the error, which occured during reading the datacarrier</param>
		public void AssignError(Exception exception)
		{
			// The exception is stored even if it is null, and the state is still set to Error.
			_timestamp = DateTime.Now;
			_dcRead = null;
			_exception = exception;
			_finishState = FinishState.Error;
		}

		/// <summary>
		/// This determines if the service timed out.
		/// </summary>
		/// <returns>True if the service timed out; otherwise false.</returns>
		public bool HasTimeout()
		{
			return (_finishState == FinishState.Timeout);
		}

		public override string ToString()
		{
            StringBuilder sb = new StringBuilder();
            sb.Append("DataCarrierReadResult: Timestamp=");
            sb.Append(_timestamp.ToString("yyyy-MM-dd HH:mm:ss.fff"));
            sb.Append(" Reader=");
            if (_reader != null)
            {
                sb.Append($"'{_reader.Name}'");
            }
            else
            {
                sb.Append("(no reader)");
            }
            sb.Append(" DataCarrier=");
            if (_dcRead != null)
            {
                sb.AppendLine(_dcRead.Xml);
            }
            else
            {
                sb.Append("(no data carrier)");
            }
            sb.Append(" Exception=");
            if (_exception != null)
            {
                sb.AppendLine($"'{_exception.Message}'");
            }
            else
            {
                sb.Append("(no exception)");
            }
            return sb.ToString();
		}
    }
}
