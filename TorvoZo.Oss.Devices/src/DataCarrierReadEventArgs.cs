using System;
using System.Text;

namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// Carries one read outcome: a data carrier, an exception, or neither; the constructors do not
    /// require either one.
    /// </summary>
    public class DataCarrierReadEventArgs : EventArgs
    {
        private DateTime _timestamp;
        private IDevice _reader = null;
        private DataCarriers.DataCarrier _dcRead = null;
        private Exception _exception = null;

        /// <summary>
        /// the default contructor is deniete
        /// </summary>
        protected DataCarrierReadEventArgs()
        {
        }

        /// <summary>
        /// Constructor of CardReadEventArgs
        /// </summary>
        /// <param name="reader">Reader, which raised this event</param>
        public DataCarrierReadEventArgs(IDevice reader)
        {
            // Uses local time, the same as ToString prints it.
            _timestamp = DateTime.Now;
            _reader = reader;
        }

        /// <summary>
        /// Constructor of CardReadEventArgs
        /// </summary>
        /// <param name="reader">Reader, which raised this event</param>
        /// <param name="exception">Reader-Error</param>
        public DataCarrierReadEventArgs(IDevice reader, Exception exception)
        {
            _timestamp = DateTime.Now;
            _reader = reader;
            _exception = exception;
        }

        /// <summary>
        /// Constructor of CardReadEventArgs
        /// </summary>
        /// <param name="reader">Reader, which has read the datacarrier</param>
        /// <param name="dataCarrier">read data carrier</param>
        public DataCarrierReadEventArgs(IDevice reader, DataCarriers.DataCarrier dataCarrier)
        {
            _timestamp = DateTime.Now;
            _reader = reader;
            _dcRead = dataCarrier;
        }

        /// <summary>
        /// Constructor of CardReadEventArgs
        /// </summary>
        /// <param name="reader">Reader, which has read the datacarrier</param>
        /// <param name="dataCarrier">read data carrier</param>
        /// <param name="timestamp">timestamp of the read action</param>
        public DataCarrierReadEventArgs(IDevice reader, DataCarriers.DataCarrier dataCarrier, DateTime timestamp)
        {
            _timestamp = timestamp;
            _reader = reader;
            _dcRead = dataCarrier;
        }

        /// <summary>
        /// Gets or sets the timestamp of this event
        /// </summary>
        public DateTime Timestamp
        {
            get { return _timestamp; }
            set { _timestamp = value; }
        }

        /// <summary>
        /// Gets or sets the reader, which raised this Event.
        /// </summary>
        public IDevice Reader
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
        public Exception Exception
        {
            // Exception and Error read and write the same field, so setting one changes the other.
            get { return _exception; }
            set { _exception = value; }
        }

        /// <summary>
        /// Gets or sets the Exception, if an error occured
        /// </summary>
        public Exception Error
        {
            get { return _exception; }
            set { _exception = value; }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("DataCarrierReadEventArgs: Timestamp=");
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
                // AppendLine puts a line break after the XML, so the output splits over more than
                // one line when a carrier is present.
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
