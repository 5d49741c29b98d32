using System;

namespace TorvoZo.Oss.TicketProduction
{
    
    /// <summary>This flag enumeration defines the button combination provided by the ticket processing module standard message dialog.</summary>
    [Flags]
    public enum StandardMessageDlgButtons
    {
        None    = 0x00,
        Ok      = 0x01,
        Cancel  = 0x02,
        Abort   = 0x04,
        Retry   = 0x08,
        /// <summary>
        /// Values skip from 0x08 to 0x100, so combine buttons by name rather than by counting bits.
        /// </summary>
        Ignore  = 0x100,
        Yes     = 0x200,
        No      = 0x400,
        Close   = 0x800
    }
}
