/*
 * Declares operations on unique tools: vehicle details, identification, ownership, assignment and
 * VIN uniqueness checks. Each has a synchronous and an async form. Most take a Principal, but
 * CheckUniqueVin takes an org id string.
 */
using System;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.Stock.Contracts
{
    public interface IUniqueToolsService
    {
        VehicleResponseDto GetVehicle(Principal p, Guid itemId);
        Task<VehicleResponseDto> GetVehicleAsync(Principal p, Guid itemId);
        /// <summary>
        /// Update and SaveToolsIdentification return nothing, while SaveToolInfoOwnership returns a
        /// response DTO.
        /// </summary>
        void Update(Principal p, VehicleResponseDto vehicleInfo);
        Task UpdateAsync(Principal p, VehicleResponseDto vehicleInfo);
        void SaveToolsIdentification(Principal p, ToolInfoIdentificationRequestDto toolData);
        Task SaveToolsIdentificationAsync(Principal p, ToolInfoIdentificationRequestDto toolData);
        ToolInfoOwnershipResponseDto SaveToolInfoOwnership(Principal p, ToolInfoOwnershipRequestDto toolData);
        Task<ToolInfoOwnershipResponseDto> SaveToolInfoOwnershipAsync(Principal p, ToolInfoOwnershipRequestDto toolData);
        /// <summary>
        /// Takes the Principal last, unlike the other Principal methods here, and also needs the
        /// current stockpoint id.
        /// </summary>
        ToolInfoResponseDto GetToolInfo(Guid itemId, Guid currentStockpointId, Principal p);
        Task<ToolInfoResponseDto> GetToolInfoAsync(Guid itemId, Guid currentStockpointId, Principal p);
        void SaveAssignment(Principal p, ToolAssignmentDto toolAssignment);
        Task SaveAssignmentAsync(Principal p, ToolAssignmentDto toolAssignment);
        /// <summary>
        /// The org id parameter is spelled OrgId, and itemId is passed alongside the vin.
        /// </summary>
        ItemDetailsOfUniqueVinDto CheckUniqueVin(string OrgId, string vin, Guid itemId);
        Task<ItemDetailsOfUniqueVinDto> CheckUniqueVinAsync(string OrgId, string vin, Guid itemId);
    }
}
