/*
 * Links an org id to an integer safety account id.
 */
namespace GARMEVIO.Orgs.Contracts
{
    public class OrgAccountDto
    {
        public string OrgId { get; set; }
        public int SafetyAccountId { get; set; }
    }
}
