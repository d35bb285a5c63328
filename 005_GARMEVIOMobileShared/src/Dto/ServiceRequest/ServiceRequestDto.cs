/*
 * Defines the paged search request for service requests and the summary row each result returns:
 * the request number, status code, item, description and creation time.
 */
using System;
namespace GARMEVIO.Mobile.Shared.Dto.ServiceRequest
{
    public class ServiceRequestOrderSearchRequest
    {
        public string SearchText { get; set; }
        public byte? StatusId { get; set; }
        public int? Page { get; set; }
        public int? PageSize { get; set; }
    }

    public class ServiceRequestSummaryDto
    {
        public Guid ServiceRequestId { get; set; }
        public int Number { get; set; }
        public byte StatusId { get; set; }
        public string ItemDescription { get; set; }
        public Guid ItemId { get; set; }
        public DateTime CreatedOn { get; set; }
        public string Description { get; set; }
    }
}
