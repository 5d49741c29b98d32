/*
 * Ticket detection that is switched on and off, signals detections by event and lists the
 * positions of inserted tickets.
 */
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Devices
{
  public interface ITicketDetector
  {
    event EventHandler<TicketDetectedEventArgs> TicketDetected;

    void Activate();

    void Deactivate();

    bool IsActivated();

    List<TicketPosition> GetInsertedTickets();
  }
}
