using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;

namespace TorvoZo.Oss.Devices
{
  /// <summary>
  /// Feed brings a ticket in from a position and Eject sends it out; all failures surface as device
  /// exceptions.
  /// </summary>
  public interface ITicketPositioner
  {
    TicketPosition DefaultEjectPosition
    {
      get;
    }

    TicketPosition[] AvailablePositions
    {
      get;
    }

    TicketPosition[] SupportedTicketPositions
    {
      get;
    }

    void Feed(TicketPosition source);

    void Feed(TicketFeedParams feedParams);

    /// <summary>
    /// manualFeedTimeout has no stated unit and appears only on this overload.
    /// </summary>
    void Feed(TicketPosition source, int manualFeedTimeout);

    void Eject();

    void Eject(TicketPosition destination);

    /// <summary>
    /// Ejects a ticket into the specified position. May raise
    /// a device exception if the action cannot be completed.
    /// </summary>
    /// <param name="ejectParams">Eject parameters.</param>
    /// <exception cref="FeederException">If eject fails.</exception>
    /// <exception cref="FeederTimeoutException">If feeder timeout exceeds.</exception>
    /// <exception cref="FeederJamException">If ticket jam detected.</exception>
    void Eject(TicketEjectParams ejectParams);

    bool IsTicketInPosition(TicketPosition position);

    /// <summary>
    /// These overloads differ in whether exceptions are suppressed and whether several positions
    /// are checked in one call.
    /// </summary>
    bool IsTicketInPosition(TicketPosition position, bool suppressException);

    bool IsTicketInPosition(
      IList<TicketPosition> positionList, bool suppressException);
  }
}
