// Written from their callers (the first commit names them but does not hold them): time periods
// that repeat daily, on weekdays, on days of the month or of the year, each at a time of day window
// and within a TimeRange of days.
using System;
using System.Collections.Generic;

namespace TorvoZo.Oss.Common.Time
{
  /// <summary>
  /// Base of the series. A moment is included when its day lies in the range and is a day of the
  /// series, and its time of day lies in [StartTime, EndTime). An EndTime not after StartTime runs
  /// over midnight (00:00 to 00:00 is the whole day). With a day offset, a moment before that time
  /// of day counts to the day before (e.g. a business day from 03:00 to 03:00).
  /// </summary>
  [Serializable]
  public abstract class TimePeriodSeries : TimePeriod
  {
    protected TimePeriodSeries(TimeRange range, TimeSpan startTime, TimeSpan endTime)
    {
      if (range == null)
        throw new ArgumentNullException("range");

      Range = range;
      StartTime = startTime;
      EndTime = endTime;
    }

    public TimeRange Range { get; private set; }

    public TimeSpan StartTime { get; private set; }

    public TimeSpan EndTime { get; private set; }

    /// <summary>
    /// Whether the day (date only) is a day of the series.
    /// </summary>
    protected abstract bool IsDayOfSeries(DateTime day);

    public override bool IsIncluding(DateTime dateTime)
    {
      return IsIncluding(dateTime, TimeSpan.Zero);
    }

    public override bool IsIncluding(DateTime dateTime, TimeSpan dayOffset)
    {
      DateTime day = (dateTime - dayOffset).Date;
      if (!Range.IsIncluding(day) || !IsDayOfSeries(day))
        return false;

      TimeSpan timeOfDay = dateTime.TimeOfDay;
      if (EndTime > StartTime)
        return timeOfDay >= StartTime && timeOfDay < EndTime;
      return timeOfDay >= StartTime || timeOfDay < EndTime;
    }

    public override object Clone()
    {
      // The series are not changed after construction.
      return this;
    }
  }

  [Serializable]
  public class DailySeries : TimePeriodSeries
  {
    public DailySeries(TimeRange range, TimeSpan startTime, TimeSpan endTime)
      : base(range, startTime, endTime)
    {
    }

    protected override bool IsDayOfSeries(DateTime day)
    {
      return true;
    }
  }

  [Serializable]
  public class WeeklySeries : TimePeriodSeries
  {
    private readonly List<DayOfWeek> _weekdays;

    public WeeklySeries(TimeRange range, IEnumerable<DayOfWeek> weekdays, TimeSpan startTime, TimeSpan endTime)
      : base(range, startTime, endTime)
    {
      _weekdays = new List<DayOfWeek>(weekdays);
    }

    public IList<DayOfWeek> Weekdays
    {
      get { return _weekdays.AsReadOnly(); }
    }

    protected override bool IsDayOfSeries(DateTime day)
    {
      return _weekdays.Contains(day.DayOfWeek);
    }
  }

  /// <summary>
  /// The days dayBegin to dayEnd (both included) of every month; dayBegin after dayEnd runs over
  /// the turn of the month.
  /// </summary>
  [Serializable]
  public class MonthlySeries : TimePeriodSeries
  {
    public MonthlySeries(TimeRange range, int dayBegin, int dayEnd, TimeSpan startTime, TimeSpan endTime)
      : base(range, startTime, endTime)
    {
      DayBegin = dayBegin;
      DayEnd = dayEnd;
    }

    public int DayBegin { get; private set; }

    public int DayEnd { get; private set; }

    protected override bool IsDayOfSeries(DateTime day)
    {
      if (DayBegin <= DayEnd)
        return day.Day >= DayBegin && day.Day <= DayEnd;
      return day.Day >= DayBegin || day.Day <= DayEnd;
    }
  }

  /// <summary>
  /// The days from beginMonth/beginDay to endMonth/endDay (both included) of every year; a begin
  /// after the end runs over the turn of the year.
  /// </summary>
  [Serializable]
  public class YearlySeries : TimePeriodSeries
  {
    public YearlySeries(TimeRange range, int beginMonth, int beginDay, int endMonth, int endDay, TimeSpan startTime, TimeSpan endTime)
      : base(range, startTime, endTime)
    {
      BeginMonth = beginMonth;
      BeginDay = beginDay;
      EndMonth = endMonth;
      EndDay = endDay;
    }

    public int BeginMonth { get; private set; }

    public int BeginDay { get; private set; }

    public int EndMonth { get; private set; }

    public int EndDay { get; private set; }

    protected override bool IsDayOfSeries(DateTime day)
    {
      int value = day.Month * 100 + day.Day;
      int begin = BeginMonth * 100 + BeginDay;
      int end = EndMonth * 100 + EndDay;
      if (begin <= end)
        return value >= begin && value <= end;
      return value >= begin || value <= end;
    }
  }
}
