/*
 * Receipt line search under one purchase order line, whose Guid is required, while text, status
 * and paging are nullable.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto.Receipts
{
    public class ReceiptLineSearchRequest
    {
        public Guid PurchaseOrderLineId { get; set; }
        public string SearchText { get; set; }
        public byte? StatusId { get; set; }
        public int? Page { get; set; }
        public int? PageSize { get; set; }
    }
}
