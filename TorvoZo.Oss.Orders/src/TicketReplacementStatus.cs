/*
 * Outcomes of replacing a ticket; the enum is serializable, and Changed is the default.
 */
using System;

namespace TorvoZo.Oss.Orders
{
    [Serializable]
    public enum TicketReplacementStatus
    {
        Changed,
        Replaced,
        ReplacedAndTransferred,
        ReplacedAndRejected
    }
}
