/*
 * Declares entity operations for employees, stockpoints and the org tree. Most calls run for a
 * Principal, but GetDescription takes an orgId instead. Writes arrive as EntityDto values, lists
 * of them, image bytes, driver imports or an untyped DataSet. Reads return EntityDto lists, tree
 * DTOs, KeyValue pairs or an image Uri. Driver import uses three calls: ValidateDriverCsvData
 * takes raw Csv text as a string and returns a DriverCsvValidationResult, GetFuelEmployeeTemplate
 * returns template strings, and ImportDrivers takes a list of DriverImportDto. Every call has a
 * Task-returning twin.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Dto;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Entities.Contracts
{
    public interface IEntitiesService
    {
        Uri GetImageUrl(Principal p, Guid id);

        Task<Uri> GetImageUrlAsync(Principal p, Guid id);

        void SaveImage(Principal p, Guid id, byte[] image);

        Task SaveImageAsync(Principal p, Guid id, byte[] image);

        void DeleteImage(Principal p, Guid id);

        Task DeleteImageAsync(Principal p, Guid id);

        void Save(Principal principal, EntityDto entity);

        Task SaveAsync(Principal principal, EntityDto entity);

        void SaveList(Principal principal, List<EntityDto> entity);

        Task SaveListAsync(Principal principal, List<EntityDto> entity);

        DriverCsvValidationResult ValidateDriverCsvData(Principal principal, string data);

        Task<DriverCsvValidationResult> ValidateDriverCsvDataAsync(Principal principal, string data);

        IEnumerable<string> GetFuelEmployeeTemplate(Principal principal);

        Task<IEnumerable<string>> GetFuelEmployeeTemplateAsync(Principal principal);

        void ImportDrivers(Principal principal, List<DriverImportDto> driverImports);

        Task ImportDriversAsync(Principal principal, List<DriverImportDto> driverImports);

        List<EntityDto> GetDriverList(Principal principal);

        Task<List<EntityDto>> GetDriverListAsync(Principal principal);

        List<EntityDto> GetAllEmployeeEntities(Principal principal);

        Task<List<EntityDto>> GetAllEmployeeEntitiesAsync(Principal principal);

        List<UserListDto> GetEmployees(Principal p);

        Task<List<UserListDto>> GetEmployeesAsync(Principal p);

        /// <summary>
        /// Overloaded with the batch form below. A single id yields one string, and a list of ids
        /// yields a Dictionary keyed by id. Neither overload takes a Principal, only an orgId.
        /// </summary>
        string GetDescription(string orgId, Guid entityId);

        Task<string> GetDescriptionAsync(string orgId, Guid entityId);

        Dictionary<Guid, string> GetDescription(string orgId, List<Guid> entityIds);

        Task<Dictionary<Guid, string>> GetDescriptionAsync(string orgId, List<Guid> entityIds);

        KeyValue GetRootStockpoint(Principal p);

        Task<KeyValue> GetRootStockpointAsync(Principal p);

        KeyValue GetStockpoint(Principal principal, Guid entityId);

        Task<KeyValue> GetStockpointAsync(Principal principal, Guid entityId);

        EntityDto GetEntityDto(Principal p, Guid entityId);

        Task<EntityDto> GetEntityDtoAsync(Principal p, Guid entityId);

        EntityDto GetEntityDtoById(Principal p, Guid entityId);

        Task<EntityDto> GetEntityDtoByIdAsync(Principal p, Guid entityId);

        EntityDto GetEntityByUserName(Principal p, string userName);

        Task<EntityDto> GetEntityByUserNameAsync(Principal p, string userName);

        List<EntityDto> GetEntitiesById(Principal p, Guid[] ids);

        Task<List<EntityDto>> GetEntitiesByIdAsync(Principal p, Guid[] ids);

        /// <summary>
        /// entityType is a plain string, not the EntityType enum. The three bool flags deleted,
        /// inactive and includeNotVisible come in that order, so callers must mind their positions.
        /// </summary>
        List<EntityDto> GetEntitiesByStockpoint(Principal p, Guid stockpointId, string entityType, bool deleted, bool inactive, bool includeNotVisible);

        Task<List<EntityDto>> GetEntitiesByStockpointAsync(Principal p, Guid stockpointId, string entityType, bool deleted, bool inactive, bool includeNotVisible);

        /// <summary>
        /// entityId is nullable, so the check can be made with or without an entity id.
        /// </summary>
        bool IsEmailAvailable(Principal p, string email, Guid? entityId);

        Task<bool> IsEmailAvailableAsync(Principal p, string email, Guid? entityId);

        /// <summary>
        /// Takes a whole untyped DataSet rather than typed DTOs.
        /// </summary>
        void Update(Principal p, DataSet ds);

        Task UpdateAsync(Principal p, DataSet ds);

        List<EntityDto> GetStockpointDtos(Principal p, bool includeInactive);

        Task<List<EntityDto>> GetStockpointDtosAsync(Principal p, bool includeInactive);

        /// <summary>
        /// The includeInactive lists differ in result type: stockpoints and the org tree come back
        /// as flat EntityDto lists, while GetOrgEntityTreeDtos returns EntityTreeDto values.
        /// </summary>
        List<EntityDto> GetOrgTreeDtos(Principal p, bool includeInactive);

        Task<List<EntityDto>> GetOrgTreeDtosAsync(Principal p, bool includeInactive);

        List<EntityTreeDto> GetOrgEntityTreeDtos(Principal p, bool includeInactive);

        Task<List<EntityTreeDto>> GetOrgEntityTreeDtosAsync(Principal p, bool includeInactive);
    }
}
