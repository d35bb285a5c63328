/*
 * Summarises a contract's limits: two contract flags and asset maximums in total and split by
 * equipment type. It also holds an optional user maximum, the product tier and the per-key
 * entitlement list.
 */
using System.Collections.Generic;

namespace GARMEVIO.Users.Contracts
{
    public class UserEntitlementsViewDto
    {
        public bool ContractIsCancelled { get; set; }
        public bool IsSageContract { get; set; }
        public int MaxAssets { get; set; }
        public int MaxNonEquipmentAssets { get; set; }
        public int MaxEquipmentAssets { get; set; }
        public int? MaxUsers { get; set; } // Null if unlimited
        public string ProductTier { get; set; }
        public List<UserEntitlementDto> Entitlements { get; set; }
    }
}
