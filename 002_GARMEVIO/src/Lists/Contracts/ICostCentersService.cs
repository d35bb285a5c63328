/*
 * Declares the cost center operations: reading a description or a whole CostCenterDto by id, and
 * saving one cost center or a list. Each blocking method has a Task-returning twin with identical
 * parameters, so callers can use either form against the same implementation.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.Lists.Contracts
{
    public interface ICostCentersService
    {
        string GetCostCenterDescription(GARMEVIO.Users.Client.Principal p, Guid id);

        Task<string> GetCostCenterDescriptionAsync(GARMEVIO.Users.Client.Principal p, Guid id);

        /// <summary>
        /// Unlike SaveCostCenter, this save is keyed by a plain user id rather than a Principal,
        /// returns a Guid, and carries its options as separate arguments. The now argument is
        /// nullable, so a caller may pass no timestamp.
        /// </summary>
        Guid Save(CostCenterDto cc, Guid userId, DateTime? now, bool makeListVisOnInsert, List<Guid> listVisibilityLocationIds, bool truncateInputs, string externalIdType, string externalId, bool insertActiveOnly);

        Task<Guid> SaveAsync(CostCenterDto cc, Guid userId, DateTime? now, bool makeListVisOnInsert, List<Guid> listVisibilityLocationIds, bool truncateInputs, string externalIdType, string externalId, bool insertActiveOnly);

        CostCenterDto Get(GARMEVIO.Users.Client.Principal p, Guid costCenterId);

        Task<CostCenterDto> GetAsync(GARMEVIO.Users.Client.Principal p, Guid costCenterId);

        void SaveCostCenter(GARMEVIO.Users.Client.Principal principal, CostCenterDto costCenter);

        Task SaveCostCenterAsync(GARMEVIO.Users.Client.Principal principal, CostCenterDto costCenter);

        void SaveList(GARMEVIO.Users.Client.Principal principal, List<CostCenterDto> costCenters);

        Task SaveListAsync(GARMEVIO.Users.Client.Principal principal, List<CostCenterDto> costCenters);
    }
}
