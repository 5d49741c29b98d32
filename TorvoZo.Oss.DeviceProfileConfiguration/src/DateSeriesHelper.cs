/*
 * Computes the time left until the next occurrence of a date series after a given moment; the
 * two-argument overload passes no offset. The match is on the exact runtime type, so
 * NeverDateSeries, and any other type not matched exactly, yields null. Each branch places a
 * candidate on the timestamp's date at the series time of day, picks the target day, optionally
 * shifts it by the offset, and rolls it forward a day, week or month if it already lies in the
 * past.
 */
using System;
using System.Globalization;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  public sealed class DateSeriesHelper
  {
    /// <summary>
    ///  Method calculates the remaining timespan of the date series starting with the given timestamp optionally raised by the timeOffset.
    /// </summary>
    public static TimeSpan? CalculateTimeSpan( DateSeries dateSeries, DateTime timestamp, TimeSpan? timeOffset )
    {
      if( dateSeries == null )
        throw new ArgumentNullException( "dateSeries" );

      TimeSpan? timeSpan = null;
      Type type = dateSeries.GetType();

      if( type == typeof( NeverDateSeries ) )
      {
        timeSpan = null;
      }
      else if( type == typeof( DailyDateSeries ) )
      {
        DailyDateSeries daily = dateSeries as DailyDateSeries;

        DateTime time = new DateTime( timestamp.Year, timestamp.Month, timestamp.Day, daily.Timestamp.Hour, daily.Timestamp.Minute, daily.Timestamp.Second );

        // The offset is applied only if the shifted time still lies after timestamp. With series
        // 08:00 and now 09:00, an offset of +2h gives 10:00, a span of 1h. An offset of -2h keeps
        // 08:00, which then rolls to tomorrow, a span of 23h.
        if( timeOffset.HasValue && time.Add( timeOffset.Value ) > timestamp )
          time = time.Add( timeOffset.Value );

        if( time < timestamp )
          time = time.AddDays( 1.0 );

        timeSpan = time.Subtract( timestamp );
      }
      else if( type == typeof( WeeklyDateSeries ) )
      {
        WeeklyDateSeries weekly = dateSeries as WeeklyDateSeries;

        DateTime time = new DateTime( timestamp.Year, timestamp.Month, timestamp.Day, weekly.Timestamp.Hour, weekly.Timestamp.Minute, weekly.Timestamp.Second );

        if( timeOffset.HasValue && time.Add( timeOffset.Value ) > timestamp )
          time = time.Add( timeOffset.Value );

        int days = 0;

        if( !timestamp.DayOfWeek.Equals( weekly.Weekday ) )
        {
          // This counts the days ahead to the target weekday. From Friday (5) to Monday (1) it is
          // 7 - (5 - 1) = 4; from Monday to Friday it is 5 - 1 = 4.
          days = (int)timestamp.DayOfWeek < (int)weekly.Weekday ?
                  (int)weekly.Weekday - (int)timestamp.DayOfWeek :
                  7 - ( (int)timestamp.DayOfWeek - (int)weekly.Weekday );
        }

        if( days > 0 )
          time = time.AddDays( days );

        // This handles a matching weekday whose time has already passed, which moves to next week.
        if( time < timestamp )
          time = time.AddDays( 7 );

        timeSpan = time.Subtract( timestamp );
      }
      else if( type == typeof( MonthlyDateSeries ) )
      {
        MonthlyDateSeries monthly = dateSeries as MonthlyDateSeries;

        DateTime time = new DateTime( timestamp.Year, timestamp.Month, timestamp.Day, monthly.Timestamp.Hour, monthly.Timestamp.Minute, monthly.Timestamp.Second );

        Calendar calendar = CultureInfo.InvariantCulture.Calendar;

        if( timestamp.Day != monthly.Day )
        {
          if( timestamp.Day < monthly.Day )
          {
            // The day is clamped to the month length: day 31 in a 30-day month lands on the 30th.
            int daysInMonth = Math.Min( monthly.Day, calendar.GetDaysInMonth( timestamp.Year, timestamp.Month ) );
            time = new DateTime( time.Year, time.Month, daysInMonth, time.Hour, time.Minute, time.Second );
          }
          else
          {
            // Once this month's day has passed, the target moves to it next month: for day 5 with
            // now on the 20th, that gives the 5th of next month.
            time = new DateTime( time.Year, time.Month, monthly.Day, time.Hour, time.Minute, time.Second );
            time = calendar.AddMonths( time, 1 );
          }
        }

        if( timeOffset.HasValue && time.Add( timeOffset.Value ) > timestamp )
          time = time.Add( timeOffset.Value );

        if( time < timestamp )
        {
          time = calendar.AddMonths( time, 1 );
          // After the calendar month step, the day is clamped again, so day 31 past on January 31
          // becomes the last day of February.
          time = new DateTime( time.Year, time.Month, Math.Min( monthly.Day, calendar.GetDaysInMonth( time.Year, time.Month ) ), time.Hour, time.Minute, time.Second );
        }

        timeSpan = time.Subtract( timestamp );
      }

      return timeSpan;
    }

    /// <summary>
    ///  Method calculates the remaining timespan of the date series starting with the given timestamp.
    /// </summary>
    public static TimeSpan? CalculateTimeSpan( DateSeries dateSeries, DateTime timestamp )
    {
      return CalculateTimeSpan( dateSeries, timestamp, null );
    }
  }
}
