/*
 * Display row for a purchase order list, with preformatted status, vendor and destination text and
 * an IsEvenRow flag.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels.View
{
    public class PurchaseOrderSummaryModel
    {
        public Guid PurchaseOrderId { get; set; }

        public string Status { get; set; }

        public string VendorSummary { get; set; }

        public string DestinationSummary { get; set; }

        public bool IsEvenRow { get; set; }
    }
}
