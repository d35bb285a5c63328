/*
 * Holds one flag per superuser capability, from creating and deleting superusers to impersonation,
 * org merges, ETL downloads and data replication. Each is a plain bool, so it is false until set.
 */
namespace GARMEVIO.Users.Contracts
{
    public class SuperuserPermissions
    {
        public bool CanCreateSuperusers { get; set; }
        public bool CanDeleteSuperusers { get; set; }
        public bool CanSetSuperuserPermissions { get; set; }
        public bool CanSetOrgFlags { get; set; }
        public bool CanDownloadRawEtlData { get; set; }
        public bool CanKillDatabaseProcesses { get; set; }
        public bool CanDeleteOrgs { get; set; }
        public bool CanSetRootAsOwner { get; set; }
        public bool CanImpersonate { get; set; }
        public bool CanMergeOrgs { get; set; }
        public bool CanDownloadDeidentifiedEtlData { get; set; }
        public bool CanLinkSafetyAccounts { get; set; }
        public bool CanLinkWorkforceOrgs { get; set; }
        public bool CanAccessL9Safety { get; set; }
        public bool CanManageDataReplication { get; set; }
    }
}
