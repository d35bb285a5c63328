/*
 * A flat row for listing service requests, holding display-ready values. It has no logic of its
 * own.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels.View
{
    public class ServiceRequestSummaryModel
    {
        public Guid ServiceRequestId { get; set; }
        public int RequestNumber { get; set; }
        /// <summary>
        /// StatusId is a byte here, whereas ServiceRequestModel uses an int.
        /// </summary>
        public byte StatusId { get; set; }
        public string ServiceRequestedDescription { get; set; }
        public Guid ItemId { get; set; }
        public string ItemDescription { get; set; }
        /// <summary>
        /// RequestedDate is stored as text, so whoever fills this row decides its format.
        /// </summary>
        public string RequestedDate { get; set; }
        /// <summary>
        /// This is never derived here and must be set when the list is built.
        /// </summary>
        public bool IsEvenRow { get; set; }
    }
}
