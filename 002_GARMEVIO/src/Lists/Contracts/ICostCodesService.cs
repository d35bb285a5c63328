/*
 * Declares the cost code operations: single reads by id, a description lookup, lists filtered by
 * stockpoint with an optional cost center and default cost code, a count per cost center, and
 * saves of one dto, a list or a DataSet. Each blocking method has a Task-returning twin with
 * identical parameters, and every member takes the caller's Principal first.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.Lists.Contracts
{
    public interface ICostCodesService
    {
        CostCodeDto Get(GARMEVIO.Users.Client.Principal p, Guid costCodeId);

        Task<CostCodeDto> GetAsync(GARMEVIO.Users.Client.Principal p, Guid costCodeId);

        /// <summary>
        /// Takes the same parameters and returns the same type as Get, so the signature alone
        /// doesn't tell the two apart.
        /// </summary>
        CostCodeDto GetById(GARMEVIO.Users.Client.Principal p, Guid costCodeId);

        Task<CostCodeDto> GetByIdAsync(GARMEVIO.Users.Client.Principal p, Guid costCodeId);

        string GetCostCodeDescription(GARMEVIO.Users.Client.Principal p, Guid id);

        Task<string> GetCostCodeDescriptionAsync(GARMEVIO.Users.Client.Principal p, Guid id);

        /// <summary>
        /// costCenterId is nullable while stockpointId is not, so a caller must give a stockpoint
        /// but may leave the cost center without a value.
        /// </summary>
        List<CostCodeDto> GetByCostCenterIdAndStockpointId(GARMEVIO.Users.Client.Principal p, Guid? costCenterId, Guid stockpointId);

        Task<List<CostCodeDto>> GetByCostCenterIdAndStockpointIdAsync(GARMEVIO.Users.Client.Principal p, Guid? costCenterId, Guid stockpointId);

        List<CostCodeDto> GetByCostCenterIdAndStockpointIdAndDefaultCostCodeId(GARMEVIO.Users.Client.Principal p, Guid? costCenterId, Guid stockpointId, Guid? defaultCostCodeId);

        Task<List<CostCodeDto>> GetByCostCenterIdAndStockpointIdAndDefaultCostCodeIdAsync(GARMEVIO.Users.Client.Principal p, Guid? costCenterId, Guid stockpointId, Guid? defaultCostCodeId);

        List<CostCodeDto> GetByStockpointIdAndDefaultCostCodeId(GARMEVIO.Users.Client.Principal p, Guid stockpointId, Guid? defaultCostCodeId);

        Task<List<CostCodeDto>> GetByStockpointIdAndDefaultCostCodeIdAsync(GARMEVIO.Users.Client.Principal p, Guid stockpointId, Guid? defaultCostCodeId);

        int GetCountOfCostCodesPerCostCenter(GARMEVIO.Users.Client.Principal p, Guid costCenterId);

        Task<int> GetCountOfCostCodesPerCostCenterAsync(GARMEVIO.Users.Client.Principal p, Guid costCenterId);

        /// <summary>
        /// Takes an untyped DataSet, so the tables and columns it expects are set by the
        /// implementation, not checked by the compiler.
        /// </summary>
        void Update(GARMEVIO.Users.Client.Principal p, System.Data.DataSet ds);

        Task UpdateAsync(GARMEVIO.Users.Client.Principal p, System.Data.DataSet ds);

        void SaveList(GARMEVIO.Users.Client.Principal p, List<CostCodeDto> costCodes);

        Task SaveListAsync(GARMEVIO.Users.Client.Principal p, List<CostCodeDto> costCodes);

        void Save(GARMEVIO.Users.Client.Principal p, CostCodeDto costCode);

        Task SaveAsync(GARMEVIO.Users.Client.Principal p, CostCodeDto costCode);
    }
}
