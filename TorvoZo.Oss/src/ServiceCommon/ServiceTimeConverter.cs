/*
 * Converts times between service and local form. UTC or local values become local time,
 * unspecified values pass through unchanged, and outgoing values are relabelled as local without
 * shifting the clock value.
 */
using System;


namespace TorvoZo.Oss.ServiceCommon
{
    public sealed class ServiceTimeConverter
    {
        public static DateTime ConvertTimeFromService(DateTime dateTime)
        {
            if (dateTime.Kind != DateTimeKind.Unspecified)
            {
                return dateTime.ToLocalTime();
            }
            return dateTime;
        }

        public static DateTime ConvertTimeToService(DateTime dateTime)
        {
            return DateTime.SpecifyKind(dateTime, DateTimeKind.Local);
        }
    }
}
