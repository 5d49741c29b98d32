/*
 * Schedule days: MONDAY through SUNDAY as 0 to 6, then HOLIDAY as 7.
 */
using System;

namespace TorvoZo.Oss.DeviceProfileConfiguration
{
    [Serializable]
    public enum ScheduleDayEnum
    {
        MONDAY,
        TUESDAY,
        WEDNESDAY,
        THURSDAY,
        FRIDAY,
        SATURDAY,
        SUNDAY,
        HOLIDAY
    }
}
