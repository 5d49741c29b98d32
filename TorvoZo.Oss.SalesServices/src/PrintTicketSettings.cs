/*
 * Holds ticket print settings: the feed position and options, eject behaviour, optional intensity
 * and pressure overrides, and two manual timeouts. Nullable overrides that are left null show as
 * "(as configured)" in ToString, so null means no override is given. Range checks live only in the
 * property setters. The copy constructor copies fields directly, and Clone goes through it to give
 * a separate copy that includes a fresh feed-position array.
 */
using System;
using System.Text;

using TorvoZo.Oss.Devices;

namespace TorvoZo.Oss.SalesServices
{
  public class PrintTicketSettings : ICloneable
  {
    #region Private Fields

    private TicketFeedOptions _ticketFeedOptions;
    /// <summary>
    /// Kept as an array, but the code here only ever sets it to one element. TicketFeedPosition
    /// reads index 0, so the array must never be empty.
    /// </summary>
    private TicketPosition[] _ticketFeedPositions = new TicketPosition[] { TicketPosition.Top };
    private TicketPosition? _ticketEjectPosition;
    private Boolean _eject = true;
    private Boolean _confirmCancelation;
    private int? _printIntensityPercent;
    private int? _eraseIntensityPercent;
    private int? _pressure;
    /// <summary>
    /// Defaults for the manual feed and remove timeouts. No setter checks them, so zero or negative
    /// values are stored as given.
    /// </summary>
    private int _manualFeedTimeout = 7500;
    private int _manualRemoveTimeout = 15000;

    #endregion

    #region Properties

    /// <summary>
    /// Setting replaces the whole array with a new one-element array instead of writing index 0, so
    /// arrays held by earlier copies are left untouched.
    /// </summary>
    public TicketPosition TicketFeedPosition
    {
      get { return _ticketFeedPositions[0]; }
      set { _ticketFeedPositions = new TicketPosition[] { value }; }
    }

    public TicketFeedOptions TicketFeedOptions
    {
      get
      {
        return _ticketFeedOptions;
      }
      set
      {
        _ticketFeedOptions = value;
      }
    }

    public Boolean Eject
    {
      get
      {
        return _eject;
      }
      set
      {
        _eject = value;
      }
    }

    public TicketPosition? TicketEjectPosition
    {
      get
      {
        return _ticketEjectPosition;
      }
      set
      {
        _ticketEjectPosition = value;
      }
    }

    public Boolean ConfirmCancelation
    {
      get
      {
        return _confirmCancelation;
      }
      set
      {
        _confirmCancelation = value;
      }
    }

    public int? PrintIntensityPercent
    {
      get
      {
        return _printIntensityPercent;
      }
      set
      {
        // Null clears the override. Otherwise 50 to 150 inclusive is accepted: for example, 150
        // passes and 151 throws, and on failure the old value is kept.
        if (value.HasValue && value < 50)
          throw new ArgumentOutOfRangeException("value", "PrintIntensityPercent is out of valid range (50 to 150)!");
        if (value.HasValue && value > 150)
          throw new ArgumentOutOfRangeException("value", "PrintIntensityPercent is out of valid range (50 to 150)!");

        _printIntensityPercent = value;
      }
    }

    public int? EraseIntensityPercent
    {
      get
      {
        return _eraseIntensityPercent;
      }
      set
      {
        if (value.HasValue && value < 50)
          throw new ArgumentOutOfRangeException("value", "EraseIntensityPercent is out of valid range (50 to 150)!");
        if (value.HasValue && value > 150)
          throw new ArgumentOutOfRangeException("value", "EraseIntensityPercent is out of valid range (50 to 150)!");

        _eraseIntensityPercent = value;
      }
    }

    public int? PrintHeadPressure
    {
      get
      {
        return _pressure;
      }
      set
      {
        // A null value compares false under lifted comparison, so null passes and clears the
        // pressure. Only negative numbers throw.
        if (value < 0)
          throw new ArgumentException("The print head pressure value must not be less than 0", "value");
        _pressure = value;
      }
    }

    public int ManualFeedTimeout
    {
      get
      {
        return _manualFeedTimeout;
      }
      set
      {
        _manualFeedTimeout = value;
      }
    }

    public int ManualRemoveTimeout
    {
      get
      {
        return _manualRemoveTimeout;
      }
      set
      {
        _manualRemoveTimeout = value;
      }
    }

    #endregion

    #region Construction

    public PrintTicketSettings() { }

    public PrintTicketSettings(TicketPosition feedPosition)
    {
      _ticketFeedPositions = new TicketPosition[] { feedPosition };
    }

    /// <summary>
    /// obj must not be null, since its fields are read at once. The feed-position array is cloned
    /// so that the copy and the source do not share it, and the remaining fields are assigned
    /// directly.
    /// </summary>
    public PrintTicketSettings(PrintTicketSettings obj)
    {
      _confirmCancelation = obj._confirmCancelation;
      _eject = obj._eject;
      _eraseIntensityPercent = obj._eraseIntensityPercent;
      _printIntensityPercent = obj._printIntensityPercent;
      _pressure = obj._pressure;
      _ticketEjectPosition = obj._ticketEjectPosition;
      _manualFeedTimeout = obj._manualFeedTimeout;
      _manualRemoveTimeout = obj._manualRemoveTimeout;

      _ticketFeedPositions = (TicketPosition[]) obj._ticketFeedPositions.Clone();
      _ticketFeedOptions = obj._ticketFeedOptions;
    }

    #endregion

    // ICloneable implementation
    public Object Clone()
    {
      return new PrintTicketSettings(this);
    }

    public override string ToString()
    {
      StringBuilder sb = new StringBuilder();
      sb.Append("PrintTicketSettings: { ");
      sb.Append(", ConfirmCancelation=");
      sb.Append(this.ConfirmCancelation.ToString());
      sb.Append(", FeedOptions=(");
      sb.Append(this.TicketFeedOptions.ToString());
      sb.Append(")");
      sb.Append(", FeedPositions=(");
      // Each position is followed by ", ", including the last one, so a single position P gives
      // "FeedPositions=(P, )".
      foreach (TicketPosition ticketPos in _ticketFeedPositions)
      {
        sb.Append(ticketPos.ToString());
        sb.Append(", ");
      }
      sb.Append(")");
      sb.Append(", Eject=");
      sb.Append(this.Eject.ToString());

      sb.Append(", EjectPosition=(");
      if (_ticketEjectPosition.HasValue)
        sb.Append(_ticketEjectPosition.ToString());
      else
        sb.Append("(as configured)");

      sb.Append(", PrintIntensity=");
      if (_printIntensityPercent.HasValue)
        sb.Append(_printIntensityPercent.ToString());
      else
        sb.Append("(as configured)");

      sb.Append(", EraseIntensity=");
      if (_eraseIntensityPercent.HasValue)
        sb.Append(_eraseIntensityPercent.ToString());
      else
        sb.Append("(as configured)");

      sb.Append(", PrintHeadPressure=");
      if (_pressure.HasValue)
        sb.Append(_pressure.ToString());
      else
        sb.Append("(as configured)");

      sb.Append(", ManualFeedTimeout=");
      sb.Append(_manualFeedTimeout.ToString());

      sb.Append(", ManualRemoveTimeout=");
      sb.Append(_manualRemoveTimeout.ToString());
      sb.Append("} ");
      return sb.ToString();
    }
  }
}
