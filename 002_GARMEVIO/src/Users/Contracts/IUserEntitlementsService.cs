/*
 * Declares entitlement reads, either as a list for an explicit orgId and user Guid or as a view
 * built from a Principal. Both are scoped by a LicenseSources value and offered sync and async.
 */
#region Using Statements

using GARMEVIO.Users.Client;
using GARMEVIO.Users.Contracts.Enums;

#region System

using System;
using System.Collections.Generic;
using System.Threading.Tasks;

#endregion

#endregion //Using Statements


namespace GARMEVIO.Users.Contracts
{
    public interface IUserEntitlementsService
    {
        List<UserEntitlementDto> GetEntitlements(string orgId, Guid userId, LicenseSources licenseSource);
        Task<List<UserEntitlementDto>> GetEntitlementsAsync(string orgId, Guid userId, LicenseSources licenseSource);
        UserEntitlementsViewDto GetEntitlementsView(Principal p, LicenseSources licenseSource);
        Task<UserEntitlementsViewDto> GetEntitlementsViewAsync(Principal p, LicenseSources licenseSource);
    }
}
