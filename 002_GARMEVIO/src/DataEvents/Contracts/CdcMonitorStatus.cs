/*
 * Holds one monitoring sample: a timestamp, two log-position times and a delay measured in
 * fractional seconds.
 */
using System;

namespace GARMEVIO.DataEvents.Contracts
{
    public class CdcMonitorStatus
    {
        public DateTimeOffset Timestamp { get; set; }

        public DateTimeOffset LastLsnTime { get; set; }

        public DateTimeOffset MaxLsnTime { get; set; }

        public double DelayInSeconds { get; set; }
    }
}
