/*
 * Holds the editable fields of a gateway for an update. Id and MinRssi are text here, and
 * LocationId and GatewayModelId are nullable, unlike the matching BleGatewayDto members, so values
 * need converting between the two types.
 */
using System;

namespace GARMEVIO.Tracking.Contracts
{
    public class BleGatewayUpdateDto
    {
        public string Id { get; set; }
        public string LocationDescription { get; set; }
        public Guid? LocationId { get; set; }
        public string Area { get; set; }
        public string ApiKey { get; set; }
        public string MinRssi { get; set; }
        public string GatewayType { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string MacAddress { get; set; }
        public Guid? GatewayModelId { get; set; }
    }
}
