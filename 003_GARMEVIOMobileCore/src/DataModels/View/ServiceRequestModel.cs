/*
 * A plain data holder for a service request with its ids, priority, status, note and created and
 * modified audit fields. It does no validation and raises no change notices.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels.View
{
    public class ServiceRequestModel
    {
        public Guid? ServiceRequestId { get; set; }
        /// <summary>
        /// Unlike the other identifiers here, OrganizationId is a string rather than a Guid.
        /// </summary>
        public string OrganizationId { get; set; }
        public Guid? ItemId { get; set; }
        public Guid? RequestedById { get; set; }
        public Guid? DescriptionId { get; set; }
        /// <summary>
        /// PriorityLevelId and StatusId are plain ints. Nothing in this class limits their range.
        /// </summary>
        public int PriorityLevelId { get; set; }
        public string Note { get; set; }
        public int StatusId { get; set; }
        public string Number { get; set; }
        public bool IsStandalone { get; set; }
        public bool Deleted { get; set; }
        public Guid? CreatedById { get; set; }
        public DateTime? CreatedOn { get; set; }
        public Guid? ModifiedById { get; set; }
        public DateTime? ModifiedOn { get; set; }
    }
}
