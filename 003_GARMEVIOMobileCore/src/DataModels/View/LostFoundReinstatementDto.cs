/*
 * Carries a quantity to reinstate from a lost-and-found record. It also holds an optional target
 * id and a ReinstateKey that groups entity, item, owner, optional inventory-key, status and kit
 * ids, a PersonalIssue flag and a Hash string.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels.View
{
    public class LostFoundReinstatementDto
    {
        public Guid LostFoundId { get; set; }

        public int Quantity { get; set; }

        public ReinstateKey Key { get; set; }

        public Guid? ReinstateToId { get; set; }
    }

    public class ReinstateKey
    {
        public Guid? InventoryKeyId { get; set; }
        public Guid EntityId { get; set; }
        public Guid ItemId { get; set; }
        public bool PersonalIssue { get; set; }
        public Guid? StatusCodeId { get; set; }
        public Guid? KitId { get; set; }
        public Guid OwnerId { get; set; }
        public string Hash { get; set; }
    }
}
