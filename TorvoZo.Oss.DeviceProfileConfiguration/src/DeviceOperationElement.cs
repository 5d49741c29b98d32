using System;

using TorvoZo.Oss.Common;
using TorvoZo.Oss.Common.Time;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
  [Serializable]
  public class DeviceOperationElement
  {
    /// <summary>
    /// The times are stored as given; nothing checks that fromTime is earlier than toTime.
    /// </summary>
    public DeviceOperationElement( ScheduleDayEnum scheduleDay, Time fromTime, Time toTime )
    {
      this.ScheduleDay = scheduleDay;
      this.FromTime = fromTime;
      this.ToTime = toTime;
    }

    /// <summary>
    /// Gets or sets the identifier in case the data object is part of a persistance layer.
    /// </summary>
    public Guid? Id { get; set; }

    /// <summary>
    /// Gets the value representing the schedule day.
    /// </summary>
    public ScheduleDayEnum ScheduleDay { get; private set; }

    /// <summary>
    /// Gets the time when the device operation time span starts.
    /// </summary>
    public Time FromTime { get; private set; }

    /// <summary>
    /// Gets the time when the device operation time span ends.
    /// </summary>
    public Time ToTime { get; private set; }
  }
}
