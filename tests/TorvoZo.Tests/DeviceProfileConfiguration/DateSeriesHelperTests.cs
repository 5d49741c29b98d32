/*
 * Checks DateSeriesHelper.CalculateTimeSpan, the time from a given moment to the next occurrence
 * of a daily, weekly, monthly or never series, optionally shifted by an offset. All cases start
 * from the Friday 10:00 held in Now.
 */
using System;
using TorvoZo.Oss.Common.Time;
using TorvoZo.Oss.DeviceProfileConfiguration;
using Xunit;

namespace TorvoZo.Tests.DeviceProfileConfiguration
{
    public class DateSeriesHelperTests
    {
        // A Friday.
        private static readonly DateTime Now = new DateTime(2026, 4, 10, 10, 0, 0);

        [Fact]
        public void TimeUntilTheNextOccurrenceOfEachSeries()
        {
            // 08:00 today has passed at 10:00, so the next occurrence is tomorrow at 08:00: 22
            // hours.
            Assert.Equal(TimeSpan.FromHours(22), DateSeriesHelper.CalculateTimeSpan(new DailyDateSeries(new Time(8, 0, 0)), Now));
            // Friday 10:00 to Monday 08:00 is 3 days less 2 hours, which is 70 hours.
            Assert.Equal(TimeSpan.FromDays(3) + TimeSpan.FromHours(-2), DateSeriesHelper.CalculateTimeSpan(new WeeklyDateSeries(new Time(8, 0, 0), DayOfWeek.Monday), Now));
            // Day 31 in April is capped to the 30th.
            Assert.Equal(new DateTime(2026, 4, 30, 8, 0, 0) - Now, DateSeriesHelper.CalculateTimeSpan(new MonthlyDateSeries(new Time(8, 0, 0), 31), Now));
            Assert.Null(DateSeriesHelper.CalculateTimeSpan(new NeverDateSeries(), Now));
        }

        [Fact]
        public void OffsetAppliesOnlyWhileStillAhead()
        {
            var daily = new DailyDateSeries(new Time(9, 30, 0));
            // With 1 hour, today's 09:30 moves to 10:30, which is still ahead: 30 minutes. With 15
            // minutes it moves to 09:45, already past, so the plain next occurrence, tomorrow at
            // 09:30, is used: 23.5 hours.
            Assert.Equal(TimeSpan.FromMinutes(30), DateSeriesHelper.CalculateTimeSpan(daily, Now, TimeSpan.FromHours(1)));
            Assert.Equal(TimeSpan.FromHours(23.5), DateSeriesHelper.CalculateTimeSpan(daily, Now, TimeSpan.FromMinutes(15)));
            Assert.Throws<ArgumentNullException>(() => DateSeriesHelper.CalculateTimeSpan(null, Now));
        }

        [Fact]
        public void MonthlyDay31PastInAprilComesNextOnMay31()
        {
            var april30 = new DateTime(2026, 4, 30, 10, 0, 0);

            // The capped 30th at 08:00 has passed at 10:00, and the next month has a 31st, so that
            // day is not capped.
            Assert.Equal(new DateTime(2026, 5, 31, 8, 0, 0) - april30, DateSeriesHelper.CalculateTimeSpan(new MonthlyDateSeries(new Time(8, 0, 0), 31), april30));
        }
    }
}
