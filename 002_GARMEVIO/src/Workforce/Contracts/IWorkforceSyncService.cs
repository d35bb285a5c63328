/*
 * Defines how an existing workforce user or organization is synced, given a Principal, the user
 * and organization Guids and contact details; each operation comes as a blocking method and a
 * Task-returning version.
 */
using System;

namespace GARMEVIO.Workforce.Contracts
{
    public interface IWorkforceSyncService
    {
        void SyncExistingWorkforceUser(GARMEVIO.Users.Client.Principal p, System.Guid workforceUserId, System.Guid workforceOrgId, string email, string firstName, string lastName, bool isAdmin);
        /// <summary>
        /// Takes the same arguments as the blocking user sync above, in the same order.
        /// </summary>
        System.Threading.Tasks.Task SyncExistingWorkforceUserAsync(GARMEVIO.Users.Client.Principal p, System.Guid workforceUserId, System.Guid workforceOrgId, string email, string firstName, string lastName, bool isAdmin);
        /// <summary>
        /// The expirationDate is nullable, so a caller can leave the date out.
        /// </summary>
        void SyncExistingWorkforceOrg(GARMEVIO.Users.Client.Principal p, System.Guid workforceUserId, System.Guid workforceOrgId, string orgName, DateTime? expirationDate, string email, string firstName, string lastName);
        System.Threading.Tasks.Task SyncExistingWorkforceOrgAsync(GARMEVIO.Users.Client.Principal p, System.Guid workforceUserId, System.Guid workforceOrgId, string orgName, DateTime? expirationDate, string email, string firstName, string lastName);
    }
}
