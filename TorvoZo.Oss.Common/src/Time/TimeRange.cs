// Written from its callers (the first commit names it but does not hold it): the days from which
// to which a time period series (price and validity periods of the catalog) is in force.
using System;

namespace TorvoZo.Oss.Common.Time
{
  /// <summary>
  /// Validity of a series: the days from the date of Start to the date of End, both included.
  /// </summary>
  [Serializable]
  public class TimeRange
  {
    public TimeRange(DateTime start, DateTime end)
    {
      Start = start;
      End = end;
    }

    public DateTime Start { get; private set; }

    public DateTime End { get; private set; }

    public bool IsIncluding(DateTime day)
    {
      return day.Date >= Start.Date && day.Date <= End.Date;
    }

    public override String ToString()
    {
      return Start.ToShortDateString() + " - " + End.ToShortDateString();
    }
  }

  /// <summary>
  /// The time between two instants, the start included and the end not.
  /// </summary>
  [Serializable]
  public class TimePeriodLimits : TimePeriod
  {
    public TimePeriodLimits(DateTime start, DateTime end)
    {
      Start = start;
      End = end;
    }

    public DateTime Start { get; private set; }

    public DateTime End { get; private set; }

    public override bool IsIncluding(DateTime dateTime)
    {
      return dateTime >= Start && dateTime < End;
    }

    /// <summary>
    /// The limits are instants, so the start of the business day does not matter.
    /// </summary>
    public override bool IsIncluding(DateTime dateTime, TimeSpan dayOffset)
    {
      return IsIncluding(dateTime);
    }

    public override object Clone()
    {
      TimePeriodLimits clone = new TimePeriodLimits(Start, End);
      clone.Name = Name;
      clone.Description = Description;
      clone.Id = Id;
      return clone;
    }
  }
}
