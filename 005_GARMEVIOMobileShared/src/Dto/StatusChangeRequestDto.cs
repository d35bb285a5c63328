/*
 * Requests a status change for a quantity of inventory identified by key hash; a null StatusCodeId
 * leaves the code unset.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class StatusChangeRequestDto
    {
        public string InventoryKeyHash { get; set; }
        public Guid? StatusCodeId { get; set; }
        public int Quantity { get; set; }
        public string Notes { get; set; }
    }
}
