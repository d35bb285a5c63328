/*
 * Fetches workforce organisation records, either one by Guid or all of them. No call here takes a
 * Principal, so nothing is scoped to a caller.
 */
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using System;

namespace GARMEVIO.Orgs.Contracts
{
    public interface IOrgWorkforceOrgsService
    {
        OrgWorkforceOrgDto GetOrgWorkforceOrgByWorkforceOrgId(Guid workforceOrgId);
        Task<OrgWorkforceOrgDto> GetOrgWorkforceOrgByWorkforceOrgIdAsync(Guid workforceOrgId);
        /// <summary>
        /// GetAll returns a mutable List, so callers can add or remove entries on the object they
        /// receive.
        /// </summary>
        List<OrgWorkforceOrgDto> GetAll();
        Task<List<OrgWorkforceOrgDto>> GetAllAsync();
    }
}
