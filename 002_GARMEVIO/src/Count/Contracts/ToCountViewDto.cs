/*
 * Plain data shape for an item waiting to be counted on a ticket, with its inventory key and
 * verification state.
 */
using System;
using GARMEVIO.Stock.Contracts;

namespace GARMEVIO.Count.Contracts
{
   public class ToCountViewDto
    {
        public InventoryKey Key { get; set; }
        public string ItemType { get; set; }
        public string ImageName { get; set; }
        public Guid Id { get; set; }
        public Guid TicketId { get; set; }
        public Guid InventoryKeyId { get; set; }
        /// <summary>
        /// IsVerified is a nullable bool, so it has three states: true, false and unset.
        /// </summary>
        public bool? IsVerified { get; set; }
        public Guid? VerifiedById { get; set; }
        public DateTime? VerifyDate { get; set; }
    }
}
