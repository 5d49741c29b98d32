/*
 * Records one server call's start time, end time and method label, all fixed at construction.
 */
using System;

namespace TorvoZo.Oss.Permissions {
    public class ServerCallMeasurement {
        public DateTime StartTime { get; private set; }
        public DateTime EndTime { get; private set; }
        public string MeasurementMethod { get; private set; }

        public ServerCallMeasurement(DateTime startTime, DateTime endTime, string MeasurementMethod) {
            StartTime = startTime;
            EndTime = endTime;
            // The parameter shadows the property; without this. the parameter would just be
            // assigned to itself.
            this.MeasurementMethod = MeasurementMethod;
        }
    }
}
