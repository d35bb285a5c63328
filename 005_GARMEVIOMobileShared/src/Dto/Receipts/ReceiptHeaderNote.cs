/*
 * Pairs a free-text note with a receipt Guid.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto.Receipts
{
    public class ReceiptHeaderNote
    {
        public Guid ReceiptId { get; set; }
        public string Note { get; set; }
    }
}
