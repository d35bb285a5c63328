/*
 * Describes one entitlement key with its description and product tier, whether the user holds it,
 * and an optional limit.
 */
namespace GARMEVIO.Users.Contracts
{
    public class UserEntitlementDto
    {
        public string Key { get; set; }
        public string Description { get; set; }
        public string ProductTier { get; set; }
        public bool Entitled { get; set; }
        public int? Limit { get; set; } // Null if unlimited
    }
}
