namespace TorvoZo.Oss.Devices
{
    /// <summary>
    /// This class holds the result of the ticket printer operation
    /// </summary>
    public class TicketPrintResult
    {
        /// <summary>
        /// False until whoever runs the print sets it.
        /// </summary>
        private bool _ejected;

        public TicketPrintResult()
            : base()
        {
        }

        public bool Ejected
        {
            get
            {
                return _ejected;
            }

            set
            {
                _ejected = value;
            }
        }

    }
}
