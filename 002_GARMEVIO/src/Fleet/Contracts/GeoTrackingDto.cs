/*
 * Holds one tracking reading for an item: external id, driver, position, odometer, their
 * timestamps, retrieval time and optional engine hours.
 */
using System;

namespace GARMEVIO.Fleet.Contracts
{
    public class GeoTrackingDto
    {
        public Guid ItemId { get; set; }

        public string ExternalId { get; set; }

        public string DriverName { get; set; }

        public string DriverId { get; set; }

        public string EmployeeNo { get; set; }

        public decimal Latitude { get; set; }

        public decimal Longitude { get; set; }

        public decimal Odometer { get; set; }

        /// <summary>
        /// Odometer and position each carry their own timestamp, so they may come from different
        /// moments.
        /// </summary>
        public DateTime TimeStampOdometer { get; set; }

        public DateTime TimeStampPosition { get; set; }

        public DateTime DataRetrievedOn { get; set; }

        public double? EngineHours { get; set; }
    }
}
