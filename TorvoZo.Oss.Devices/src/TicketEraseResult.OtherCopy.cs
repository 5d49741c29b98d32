/*
 * Result of an erase operation, reporting only whether the ticket was ejected; false until set.
 */
using System;

namespace TorvoZo.Oss.Devices
{
    [Serializable]
    public class TicketEraseResult
    {
        private bool _ejected;

        public TicketEraseResult()
        {
        }

        public bool Ejected
        {
            get
            {
                return (_ejected);
            }
            set
            {
                _ejected = value;
            }
        }
    }
}
