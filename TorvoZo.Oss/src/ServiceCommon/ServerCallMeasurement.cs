/*
 * Immutable record of one server call's start and end times and the name of the measurement
 * method, stored exactly as they were passed in.
 */
using System;

namespace TorvoZo.Oss.ServiceCommon
{
    public class ServerCallMeasurement
    {
        public DateTime StartTime { get; }
        public DateTime EndTime { get; }
        public string MeasurementMethod { get; }

        public ServerCallMeasurement(DateTime startTime, DateTime endTime, string MeasurementMethod)
        {
            StartTime = startTime;
            EndTime = endTime;
            this.MeasurementMethod = MeasurementMethod;
        }
    }
}
