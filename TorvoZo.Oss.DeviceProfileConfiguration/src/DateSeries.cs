using System;

using TorvoZo.Oss.Common.Time;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  /// <summary>
  /// Base class to build all kind of series in time
  /// </summary>
  [Serializable]
  public abstract class DateSeries
  {
    /// <summary>
    /// Protected so that only the concrete series types below can be created.
    /// </summary>
    protected DateSeries()
    { }
  }

  /// <summary>
  /// Daily time defined by timestamp
  /// </summary>
  [Serializable]
  public class DailyDateSeries : DateSeries
  {
    /// <summary>
    /// The time of day at which the series fires each day.
    /// </summary>
    public DailyDateSeries( Time timestamp )
    {
      _timestamp = timestamp;
    }

    public Time Timestamp { get { return _timestamp; } }

    private Time _timestamp;
  }

  /// <summary>
  /// Weekly timestamp defined by weekday and timestamp
  /// </summary>
  [Serializable]
  public class WeeklyDateSeries : DailyDateSeries
  {
    /// <summary>
    /// Fires at the inherited time of day, on this weekday.
    /// </summary>
    public WeeklyDateSeries( Time timestamp, DayOfWeek weekday )
      : base( timestamp )
    {
      _weekday = weekday;
    }

    public DayOfWeek Weekday { get { return _weekday; } }

    private DayOfWeek _weekday;
  }

  /// <summary>
  /// Monthly timestamp defined by a day of the month and timestamp
  /// </summary>
  [Serializable]
  public class MonthlyDateSeries : DailyDateSeries
  {
    /// <summary>
    /// Day of the month, with no range check. A day beyond the month length is capped in one branch
    /// of DateSeriesHelper.
    /// </summary>
    public MonthlyDateSeries( Time timestamp, int day )
      : base( timestamp )
    {
      _day = day;
    }

    public int Day { get { return _day; } }

    private int _day;
  }

  /// <summary>
  /// Never occuring date series
  /// </summary>
  [Serializable]
  public class NeverDateSeries : DateSeries
  { }
}
