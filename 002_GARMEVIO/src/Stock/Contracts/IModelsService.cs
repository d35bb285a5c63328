/*
 * Declares the operations on models, which are identified by master id. They cover searching and
 * loading models, saving them from DTOs or from DataSet and ChangeSet batches, meter settings,
 * equivalences, relationships, images and photos, and copying and deleting models. Models can also
 * be switched between tools and equipment. Every operation is a synchronous method paired with a
 * Task-returning twin that takes the same arguments, so a change to one signature needs the same
 * change to its pair. Most methods name the organization by an orgId string, and writes that
 * record the caller take a Principal. The DataSet Update methods take neither.
 */
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System;
using System.IO;

using GARMEVIO.Users.Client;
using GARMEVIO.Library.Entities;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.Stock.Contracts
{
    /// <summary>
    /// Database service used to for transactions related to models.
    /// </summary>
    /// <remarks>This should eventually be split up into different services.</remarks>
    public interface IModelsService
    {
        List<ModelDto> GetAll(string orgId);

        Task<List<ModelDto>> GetAllAsync(string orgId);

        /// <summary>
        /// Call sites supply all twenty arguments in this order, and the Async twin must stay in
        /// step. Manufacturer can be given as text, as an id or as a text list, and category
        /// likewise, while kind and itemTypes filter by type.
        /// </summary>
        List<ModelDto> FindAll(string orgId, Guid? masterId, string number, string manufacturer,
            Guid? manufacturerId, Guid? categoryId, AssetKind? kind, bool excludeDeleted,
            List<Guid> modelIds, string description, string categoryDescription, List<ItemType> itemTypes,
            string model, int? modelYear, string upc, Guid? dataSourceId, int? page, int? pageSize,
            List<string> categoryDescriptionList, List<string> manufacturerList);

        Task<List<ModelDto>> FindAllAsync(string orgId, Guid? masterId, string number, string manufacturer,
            Guid? manufacturerId, Guid? categoryId, AssetKind? kind, bool excludeDeleted,
            List<Guid> modelIds, string description, string categoryDescription, List<ItemType> itemTypes,
            string model, int? modelYear, string upc, Guid? dataSourceId, int? page, int? pageSize,
            List<string> categoryDescriptionList, List<string> manufacturerList);

        /// <summary>
        /// The deleted-rows switch is named filterDeleted here but excludeDeleted in FindAll and
        /// GetModels.
        /// </summary>
        List<ModelDto> FindAllWithSubType(string orgId, bool filterDeleted);

        Task<List<ModelDto>> FindAllWithSubTypeAsync(string orgId, bool filterDeleted);

        ModelDto GetModel(string orgId, Guid masterId);

        Task<ModelDto> GetModelAsync(string orgId, Guid masterId);

        /// <summary>
        /// Returns the item type as a string, whereas FindAll filters by the ItemType type.
        /// </summary>
        string GetModelItemType(string orgId, Guid masterId);

        Task<string> GetModelItemTypeAsync(string orgId, Guid masterId);

        string GetModelItemSubType(string orgId, Guid masterId);

        Task<string> GetModelItemSubTypeAsync(string orgId, Guid masterId);

        /// <summary>
        /// Takes orgId last, after masterId and categoryId, while most methods here lead with it.
        /// Swapping the two Guid arguments still compiles.
        /// </summary>
        void SetModelCategoryId(Guid masterId, Guid categoryId,string orgId);

        Task SetModelCategoryIdAsync(Guid masterId, Guid categoryId,string orgId);

        List<ModelDto> GetModels(string orgId, List<Guid> modelIds, bool excludeDeleted);

        Task<List<ModelDto>> GetModelsAsync(string orgId, List<Guid> modelIds,bool excludeDeleted);

        /// <summary>
        /// The nullable result lets a master come back with no interval. GetMeterSettings reads
        /// settings for a list of masters in one call even though its parameter is named masterId.
        /// </summary>
        int? GetMeterInterval(string orgId, Guid masterId);

        Task<int?> GetMeterIntervalAsync(string orgId, Guid masterId);

        List<MeterSettingsDto> GetMeterSettings(string orgId, List<Guid> masterId);

        Task<List<MeterSettingsDto>> GetMeterSettingsAsync(string orgId, List<Guid> masterId);

        void SaveMeterInfo(Principal p, MeterSettingRequestDto postData);

        Task SaveMeterInfoAsync(Principal p, MeterSettingRequestDto postData);

        /// <summary>
        /// Unlike the other save methods here except SaveProductInfo, it returns a result: the
        /// settings DTO.
        /// </summary>
        MeterSettingsDto SaveMeterSettings(string orgId, Guid masterId, bool MeterRequiredOnTransfer, int? meterInterval);

        Task<MeterSettingsDto> SaveMeterSettingsAsync(string orgId, Guid masterId, bool MeterRequiredOnTransfer, int? meterInterval);

        List<MasterEquivalenceDto> GetMasterEquivalences(string orgId, Guid masterId);

        Task<List<MasterEquivalenceDto>> GetMasterEquivalencesAsync(string orgId, Guid masterId);

        List<MasterRelationshipViewDto> GetMasterRelationshipViews(string orgId, Guid masterId, int typeId);

        Task<List<MasterRelationshipViewDto>> GetMasterRelationshipViewsAsync(string orgId, Guid masterId, int typeId);

        void UpdateMasterEquivalence(DataSet ds);

        Task UpdateMasterEquivalenceAsync(DataSet ds);

        void UpdateMasterRelationships(DataSet ds);

        Task UpdateMasterRelationshipsAsync(DataSet ds);

        void UpdateModels(DataSet ds);

        Task UpdateModelsAsync(DataSet ds);

        void SaveMasterEquivalence(Principal p, List<MasterEquivalenceDto> masterEquivalences);

        Task SaveMasterEquivalenceAsync(Principal p, List<MasterEquivalenceDto> masterEquivalences);

        /// <summary>
        /// Takes an optional master id and relationship type alongside the list, whereas
        /// GetMasterRelationshipViews requires both, with the type as a plain int.
        /// </summary>
        void SaveMasterRelationships(Principal p, List<MasterRelationshipDto> masterRelationships, Guid? masterId, int? type);

        Task SaveMasterRelationshipsAsync(Principal p, List<MasterRelationshipDto> masterRelationships, Guid? masterId, int? type);

        void SaveModel(Principal p, ModelDto model);

        Task SaveModelAsync(Principal p, ModelDto model);

        void SaveModels(Principal p, List<ModelDto> models);

        Task SaveModelsAsync(Principal p, List<ModelDto> models);

        /// <summary>
        /// Find templates
        /// </summary>
        /// <remarks>This is used in model select as its most likely that people will
        /// want to select a template first and then modify (which can be 
        /// saved directly to database) </remarks>
        List<ModelDto> FindTemplates(string orgId, int page, int pageSize, string search);

        /// <summary>
        /// Here page and pageSize are required ints, unlike the nullable ones in FindAll.
        /// </summary>
        Task<List<ModelDto>> FindTemplatesAsync(string orgId, int page, int pageSize, string search);

        void DeleteMasterRelationship(string orgId, Guid recordId);

        Task DeleteMasterRelationshipAsync(string orgId, Guid recordId);

        Uri GetImageUrl(string orgId,Guid id);

        Task<Uri> GetImageUrlAsync(string orgId,Guid id);

        /// <summary>
        /// Images reach a model in two ways: SavePhoto writes from a Stream under a Principal, and
        /// SaveImage writes from a byte array under an orgId.
        /// </summary>
        void SavePhoto(Principal p,Guid masterId, Stream fileStream);

        Task SavePhotoAsync(Principal p,Guid masterId, Stream fileStream);

        void SaveImage(string orgId, Guid id, byte[] image);

        Task SaveImageAsync(string orgId, Guid id, byte[] image);

        void DeleteImage(string orgId, Guid id);

        Task DeleteImageAsync(string orgId, Guid id);

        void UpdateChangeSet(string orgId, ChangeSet<MastersEntity> changeSet);

        Task UpdateChangeSetAsync(string orgId, ChangeSet<MastersEntity> changeSet);

        ModelDto CopyModel(Principal principal, Guid masterId);

        Task<ModelDto> CopyModelAsync(Principal principal, Guid masterId);

        void DeleteModel(Principal principal, Guid masterId);

        Task DeleteModelAsync(Principal principal, Guid masterId);

        /// <summary>
        /// Returns a Guid, unlike the void save methods here.
        /// </summary>
        Guid SaveProductInfo(Principal p, ModelProductInformationDto postData);

        Task<Guid> SaveProductInfoAsync(Principal p, ModelProductInformationDto postData);

        /// <summary>
        /// This method and UpdateEquipmentToTools take identical arguments, so calling the wrong
        /// one still compiles.
        /// </summary>
        void UpdateToolsToEquipment(Principal p, Guid masterId);

        Task UpdateToolsToEquipmentAsync(Principal p, Guid masterId);

        void UpdateEquipmentToTools(Principal p, Guid masterId);

        Task UpdateEquipmentToToolsAsync(Principal p, Guid masterId);
    }
}
