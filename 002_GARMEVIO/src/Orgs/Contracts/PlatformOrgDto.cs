/*
 * Gathers an asset org id with optional safety account, workforce org and source system ids.
 */
namespace GARMEVIO.Orgs.Contracts
{
    public class PlatformOrgDto
    {
        public string AssetOrgId { get; set; }
        public int? SafetyAccountId { get; set; }
        public System.Guid? WorkforceOrgId { get; set; }
        public int? SourceSystemId { get; set; }
    }
}
