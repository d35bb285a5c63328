/*
 * Exposes model, meter, equivalence, relationship and image operations as calls through the
 * ApiClientBase request helpers, with one synchronous and one asynchronous method per operation.
 * Every method follows the same path. It obtains a contents object from GetContents and appends
 * each argument under a fixed string key with AppendContent, AppendDataSet or AppendStream. It
 * then passes an operation-name path and the contents to SendRequest or SendRequestAsync. No
 * method here validates, transforms or caches anything, and each sync and async pair repeats the
 * same keys in the same order under the same path, so a change to one member of a pair has to be
 * made to the other as well.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading.Tasks;

using GARMEVIO.Library.Entities;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Implements IModelsService on ApiClientBase; each result comes back typed by the generic
    /// argument given to SendRequest or SendRequestAsync, and methods with no result use the
    /// non-generic overloads.
    /// </summary>
    public class ModelsServiceRemote : ApiClientBase, IModelsService
    {
#pragma warning disable 1591 // xml comment warning
        /// <summary>
        /// The URL and token are handed straight to the base constructor and this class declares no
        /// fields of its own, so endpoint and credential handling live entirely in ApiClientBase
        /// and those two objects.
        /// </summary>
        public ModelsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // ServiceName is set once here and never changed by this class; the path strings in
            // the methods below carry only the operation name, not this service name.
            ServiceName = "ModelsService";
        }

        /// <summary>
        /// Sends only the organization identifier under the key "orgId" and asks SendRequest for a
        /// list of ModelDto.
        /// </summary>
        public List<ModelDto> GetAll(string orgId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            // The $ prefix has no placeholders, so every path in this class is just the literal
            // operation name; the async twin must use exactly the same string.
            string path = $"GetAll";
            return SendRequest<List<ModelDto>>(path, contents);
        }

        /// <summary>
        /// Same key, order and path as GetAll, but awaits SendRequestAsync instead of calling
        /// SendRequest.
        /// </summary>
        async public Task<List<ModelDto>> GetAllAsync(string orgId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            string path = $"GetAll";
            return await SendRequestAsync<List<ModelDto>>(path, contents);
        }

        /// <summary>
        /// Forwards all twenty filter and paging arguments under keys spelled like their parameter
        /// names, in declaration order. Nullable filters such as masterId, kind, modelYear, page
        /// and pageSize, and list filters such as modelIds, itemTypes or manufacturerList, are
        /// appended even when null or empty; whether such a value is sent or dropped is decided
        /// inside AppendContent, not here.
        /// </summary>
        public List<ModelDto> FindAll(string orgId, Guid? masterId, string number, string manufacturer, Guid? manufacturerId, Guid? categoryId, AssetKind? kind, bool excludeDeleted, List<Guid> modelIds, string description, string categoryDescription, List<ItemType> itemTypes, string model, int? modelYear, string upc, Guid? dataSourceId, int? page, int? pageSize, List<string> categoryDescriptionList, List<string> manufacturerList)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            AppendContent(contents, "number", number);
            AppendContent(contents, "manufacturer", manufacturer);
            AppendContent(contents, "manufacturerId", manufacturerId);
            AppendContent(contents, "categoryId", categoryId);
            AppendContent(contents, "kind", kind);
            // excludeDeleted is the only bool in this parameter list, so it always carries a
            // concrete true or false rather than an absent value.
            AppendContent(contents, "excludeDeleted", excludeDeleted);
            AppendContent(contents, "modelIds", modelIds);
            AppendContent(contents, "description", description);
            AppendContent(contents, "categoryDescription", categoryDescription);
            AppendContent(contents, "itemTypes", itemTypes);
            AppendContent(contents, "model", model);
            AppendContent(contents, "modelYear", modelYear);
            AppendContent(contents, "upc", upc);
            AppendContent(contents, "dataSourceId", dataSourceId);
            // page and pageSize are passed through unchecked, so zero, negative or null values
            // reach the request exactly as the caller gave them.
            AppendContent(contents, "page", page);
            AppendContent(contents, "pageSize", pageSize);
            AppendContent(contents, "categoryDescriptionList", categoryDescriptionList);
            AppendContent(contents, "manufacturerList", manufacturerList);
            string path = $"FindAll";
            return SendRequest<List<ModelDto>>(path, contents);
        }

        /// <summary>
        /// Must stay key-for-key identical with FindAll. Adding a filter means adding the parameter
        /// and its AppendContent call to both methods, and to the interface members they implement.
        /// </summary>
        async public Task<List<ModelDto>> FindAllAsync(string orgId, Guid? masterId, string number, string manufacturer, Guid? manufacturerId, Guid? categoryId, AssetKind? kind, bool excludeDeleted, List<Guid> modelIds, string description, string categoryDescription, List<ItemType> itemTypes, string model, int? modelYear, string upc, Guid? dataSourceId, int? page, int? pageSize, List<string> categoryDescriptionList, List<string> manufacturerList)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            AppendContent(contents, "number", number);
            AppendContent(contents, "manufacturer", manufacturer);
            AppendContent(contents, "manufacturerId", manufacturerId);
            AppendContent(contents, "categoryId", categoryId);
            AppendContent(contents, "kind", kind);
            AppendContent(contents, "excludeDeleted", excludeDeleted);
            AppendContent(contents, "modelIds", modelIds);
            AppendContent(contents, "description", description);
            AppendContent(contents, "categoryDescription", categoryDescription);
            AppendContent(contents, "itemTypes", itemTypes);
            AppendContent(contents, "model", model);
            AppendContent(contents, "modelYear", modelYear);
            AppendContent(contents, "upc", upc);
            AppendContent(contents, "dataSourceId", dataSourceId);
            AppendContent(contents, "page", page);
            AppendContent(contents, "pageSize", pageSize);
            AppendContent(contents, "categoryDescriptionList", categoryDescriptionList);
            AppendContent(contents, "manufacturerList", manufacturerList);
            string path = $"FindAll";
            return await SendRequestAsync<List<ModelDto>>(path, contents);
        }

        /// <summary>
        /// The flag travels under the key "filterDeleted", which differs from the "excludeDeleted"
        /// key used by FindAll and GetModels, so the two names are not interchangeable.
        /// </summary>
        public List<ModelDto> FindAllWithSubType(string orgId, bool filterDeleted)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "filterDeleted", filterDeleted);
            string path = $"FindAllWithSubType";
            return SendRequest<List<ModelDto>>(path, contents);
        }

        async public Task<List<ModelDto>> FindAllWithSubTypeAsync(string orgId, bool filterDeleted)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "filterDeleted", filterDeleted);
            string path = $"FindAllWithSubType";
            return await SendRequestAsync<List<ModelDto>>(path, contents);
        }

        /// <summary>
        /// masterId is a non-nullable Guid here, unlike the nullable filter of the same key in
        /// FindAll, so a value is always appended; the single ModelDto is requested from
        /// SendRequest.
        /// </summary>
        public ModelDto GetModel(string orgId, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            string path = $"GetModel";
            return SendRequest<ModelDto>(path, contents);
        }

        async public Task<ModelDto> GetModelAsync(string orgId, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            string path = $"GetModel";
            return await SendRequestAsync<ModelDto>(path, contents);
        }

        /// <summary>
        /// Requests the item type as a plain string rather than as the ItemType enum that FindAll
        /// accepts, so a caller needing the enum has to convert the returned text itself.
        /// </summary>
        public string GetModelItemType(string orgId, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            string path = $"GetModelItemType";
            return SendRequest<string>(path, contents);
        }

        async public Task<string> GetModelItemTypeAsync(string orgId, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            string path = $"GetModelItemType";
            return await SendRequestAsync<string>(path, contents);
        }

        /// <summary>
        /// Same keys and order as GetModelItemType; only the path tells the two requests apart, so
        /// the path string is the one thing distinguishing the result.
        /// </summary>
        public string GetModelItemSubType(string orgId, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            string path = $"GetModelItemSubType";
            return SendRequest<string>(path, contents);
        }

        async public Task<string> GetModelItemSubTypeAsync(string orgId, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            string path = $"GetModelItemSubType";
            return await SendRequestAsync<string>(path, contents);
        }

        /// <summary>
        /// Unlike its neighbours, this method takes orgId last and appends it last; the async
        /// version keeps that same order.
        /// </summary>
        public void SetModelCategoryId(Guid masterId, Guid categoryId, string orgId)
        {
            var contents = GetContents();
            AppendContent(contents, "masterId", masterId);
            AppendContent(contents, "categoryId", categoryId);
            AppendContent(contents, "orgId", orgId);
            string path = $"SetModelCategoryId";
            // The non-generic SendRequest is used and no value is read back, so the caller learns
            // nothing from this method beyond it returning.
            SendRequest(path, contents);
        }

        async public Task SetModelCategoryIdAsync(Guid masterId, Guid categoryId, string orgId)
        {
            var contents = GetContents();
            AppendContent(contents, "masterId", masterId);
            AppendContent(contents, "categoryId", categoryId);
            AppendContent(contents, "orgId", orgId);
            string path = $"SetModelCategoryId";
            await SendRequestAsync(path, contents);
        }

        /// <summary>
        /// Batch form of GetModel: the whole modelIds list goes under a single key together with
        /// the excludeDeleted flag, and a null or empty list is forwarded as given.
        /// </summary>
        public List<ModelDto> GetModels(string orgId, List<Guid> modelIds, bool excludeDeleted)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "modelIds", modelIds);
            AppendContent(contents, "excludeDeleted", excludeDeleted);
            string path = $"GetModels";
            return SendRequest<List<ModelDto>>(path, contents);
        }

        async public Task<List<ModelDto>> GetModelsAsync(string orgId, List<Guid> modelIds, bool excludeDeleted)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "modelIds", modelIds);
            AppendContent(contents, "excludeDeleted", excludeDeleted);
            string path = $"GetModels";
            return await SendRequestAsync<List<ModelDto>>(path, contents);
        }

        /// <summary>
        /// The int? result type lets an absent interval be represented as null, distinct from an
        /// interval of zero, so callers must handle both.
        /// </summary>
        public int? GetMeterInterval(string orgId, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            string path = $"GetMeterInterval";
            return SendRequest<int?>(path, contents);
        }

        async public Task<int?> GetMeterIntervalAsync(string orgId, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            string path = $"GetMeterInterval";
            return await SendRequestAsync<int?>(path, contents);
        }

        /// <summary>
        /// The "masterId" key here carries a List&lt;Guid&gt;, not the single Guid it carries in
        /// GetMeterInterval; the key keeps its singular spelling even though it holds many
        /// identifiers.
        /// </summary>
        public List<MeterSettingsDto> GetMeterSettings(string orgId, List<Guid> masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            string path = $"GetMeterSettings";
            return SendRequest<List<MeterSettingsDto>>(path, contents);
        }

        async public Task<List<MeterSettingsDto>> GetMeterSettingsAsync(string orgId, List<Guid> masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            string path = $"GetMeterSettings";
            return await SendRequestAsync<List<MeterSettingsDto>>(path, contents);
        }

        /// <summary>
        /// Sends the caller's Principal under the key "p" alongside the request DTO; the Principal
        /// is appended like any other value and is not inspected here.
        /// </summary>
        public void SaveMeterInfo(Principal p, MeterSettingRequestDto postData)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "postData", postData);
            string path = $"SaveMeterInfo";
            SendRequest(path, contents);
        }

        async public Task SaveMeterInfoAsync(Principal p, MeterSettingRequestDto postData)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "postData", postData);
            string path = $"SaveMeterInfo";
            await SendRequestAsync(path, contents);
        }

        /// <summary>
        /// The "MeterRequiredOnTransfer" key starts with a capital letter to match its parameter,
        /// unlike every other key in this class; changing its case changes the key that is sent.
        /// The saved settings come back as a MeterSettingsDto.
        /// </summary>
        public MeterSettingsDto SaveMeterSettings(string orgId, Guid masterId, bool MeterRequiredOnTransfer, int? meterInterval)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            AppendContent(contents, "MeterRequiredOnTransfer", MeterRequiredOnTransfer);
            // meterInterval is nullable here, matching the int? returned by GetMeterInterval, so a
            // null interval is appended rather than replaced with a number.
            AppendContent(contents, "meterInterval", meterInterval);
            string path = $"SaveMeterSettings";
            return SendRequest<MeterSettingsDto>(path, contents);
        }

        async public Task<MeterSettingsDto> SaveMeterSettingsAsync(string orgId, Guid masterId, bool MeterRequiredOnTransfer, int? meterInterval)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            AppendContent(contents, "MeterRequiredOnTransfer", MeterRequiredOnTransfer);
            AppendContent(contents, "meterInterval", meterInterval);
            string path = $"SaveMeterSettings";
            return await SendRequestAsync<MeterSettingsDto>(path, contents);
        }

        /// <summary>
        /// Reads equivalences as DTOs by orgId and masterId. Writes go back by two separate routes:
        /// UpdateMasterEquivalence takes a DataSet, and SaveMasterEquivalence takes a DTO list with
        /// a Principal.
        /// </summary>
        public List<MasterEquivalenceDto> GetMasterEquivalences(string orgId, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            string path = $"GetMasterEquivalences";
            return SendRequest<List<MasterEquivalenceDto>>(path, contents);
        }

        async public Task<List<MasterEquivalenceDto>> GetMasterEquivalencesAsync(string orgId, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            string path = $"GetMasterEquivalences";
            return await SendRequestAsync<List<MasterEquivalenceDto>>(path, contents);
        }

        /// <summary>
        /// typeId is a plain int sent under "typeId"; SaveMasterRelationships sends the
        /// corresponding value as a nullable int under the different key "type".
        /// </summary>
        public List<MasterRelationshipViewDto> GetMasterRelationshipViews(string orgId, Guid masterId, int typeId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            AppendContent(contents, "typeId", typeId);
            string path = $"GetMasterRelationshipViews";
            return SendRequest<List<MasterRelationshipViewDto>>(path, contents);
        }

        async public Task<List<MasterRelationshipViewDto>> GetMasterRelationshipViewsAsync(string orgId, Guid masterId, int typeId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "masterId", masterId);
            AppendContent(contents, "typeId", typeId);
            string path = $"GetMasterRelationshipViews";
            return await SendRequestAsync<List<MasterRelationshipViewDto>>(path, contents);
        }

        /// <summary>
        /// Uses AppendDataSet rather than AppendContent, so the DataSet goes through its own
        /// helper; no orgId or Principal is appended alongside it.
        /// </summary>
        public void UpdateMasterEquivalence(System.Data.DataSet ds)
        {
            var contents = GetContents();
            AppendDataSet(contents, "ds", ds);
            string path = $"UpdateMasterEquivalence";
            SendRequest(path, contents);
        }

        /// <summary>
        /// Mirrors UpdateMasterEquivalence with the same DataSet key and path, awaiting
        /// SendRequestAsync.
        /// </summary>
        async public Task UpdateMasterEquivalenceAsync(System.Data.DataSet ds)
        {
            var contents = GetContents();
            AppendDataSet(contents, "ds", ds);
            string path = $"UpdateMasterEquivalence";
            await SendRequestAsync(path, contents);
        }

        /// <summary>
        /// Same DataSet-only request shape as UpdateMasterEquivalence; only the path differs, so it
        /// alone selects which records the DataSet is applied to.
        /// </summary>
        public void UpdateMasterRelationships(System.Data.DataSet ds)
        {
            var contents = GetContents();
            AppendDataSet(contents, "ds", ds);
            string path = $"UpdateMasterRelationships";
            SendRequest(path, contents);
        }

        async public Task UpdateMasterRelationshipsAsync(System.Data.DataSet ds)
        {
            var contents = GetContents();
            AppendDataSet(contents, "ds", ds);
            string path = $"UpdateMasterRelationships";
            await SendRequestAsync(path, contents);
        }

        /// <summary>
        /// Third DataSet-based update in this class, again sending just the "ds" key; the path is
        /// the only difference from the two methods above.
        /// </summary>
        public void UpdateModels(System.Data.DataSet ds)
        {
            var contents = GetContents();
            AppendDataSet(contents, "ds", ds);
            string path = $"UpdateModels";
            SendRequest(path, contents);
        }

        async public Task UpdateModelsAsync(System.Data.DataSet ds)
        {
            var contents = GetContents();
            AppendDataSet(contents, "ds", ds);
            string path = $"UpdateModels";
            await SendRequestAsync(path, contents);
        }

        /// <summary>
        /// DTO-based write of equivalences carrying the caller's Principal under "p", alongside the
        /// DataSet form offered by UpdateMasterEquivalence.
        /// </summary>
        public void SaveMasterEquivalence(Principal p, List<MasterEquivalenceDto> masterEquivalences)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "masterEquivalences", masterEquivalences);
            string path = $"SaveMasterEquivalence";
            SendRequest(path, contents);
        }

        async public Task SaveMasterEquivalenceAsync(Principal p, List<MasterEquivalenceDto> masterEquivalences)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "masterEquivalences", masterEquivalences);
            string path = $"SaveMasterEquivalence";
            await SendRequestAsync(path, contents);
        }

        /// <summary>
        /// Appends the relationship list first, then the nullable masterId and type. Both nullable
        /// values are appended even when null, leaving their treatment to AppendContent.
        /// </summary>
        public void SaveMasterRelationships(Principal p, List<MasterRelationshipDto> masterRelationships, Guid? masterId, int? type)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "masterRelationships", masterRelationships);
            AppendContent(contents, "masterId", masterId);
            AppendContent(contents, "type", type);
            string path = $"SaveMasterRelationships";
            SendRequest(path, contents);
        }

        async public Task SaveMasterRelationshipsAsync(Principal p, List<MasterRelationshipDto> masterRelationships, Guid? masterId, int? type)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "masterRelationships", masterRelationships);
            AppendContent(contents, "masterId", masterId);
            AppendContent(contents, "type", type);
            string path = $"SaveMasterRelationships";
            await SendRequestAsync(path, contents);
        }

        /// <summary>
        /// Sends one ModelDto under the key "model", which is also the key FindAll uses for its
        /// model-name string filter.
        /// </summary>
        public void SaveModel(Principal p, ModelDto model)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "model", model);
            string path = $"SaveModel";
            SendRequest(path, contents);
        }

        async public Task SaveModelAsync(Principal p, ModelDto model)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "model", model);
            string path = $"SaveModel";
            await SendRequestAsync(path, contents);
        }

        /// <summary>
        /// List form of SaveModel; note the key is "models" in the plural, not "model", so the two
        /// requests carry different keys as well as different paths.
        /// </summary>
        public void SaveModels(Principal p, List<ModelDto> models)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "models", models);
            string path = $"SaveModels";
            SendRequest(path, contents);
        }

        async public Task SaveModelsAsync(Principal p, List<ModelDto> models)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "models", models);
            string path = $"SaveModels";
            await SendRequestAsync(path, contents);
        }

        /// <summary>
        /// Unlike FindAll, page and pageSize are non-nullable ints here, so both are always sent as
        /// numbers; the search text is appended unchanged, null included.
        /// </summary>
        public List<ModelDto> FindTemplates(string orgId, int page, int pageSize, string search)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "page", page);
            AppendContent(contents, "pageSize", pageSize);
            AppendContent(contents, "search", search);
            string path = $"FindTemplates";
            return SendRequest<List<ModelDto>>(path, contents);
        }

        async public Task<List<ModelDto>> FindTemplatesAsync(string orgId, int page, int pageSize, string search)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "page", page);
            AppendContent(contents, "pageSize", pageSize);
            AppendContent(contents, "search", search);
            string path = $"FindTemplates";
            return await SendRequestAsync<List<ModelDto>>(path, contents);
        }

        /// <summary>
        /// Deletes by a record identifier under the key "recordId" rather than the "masterId" key
        /// used by most other methods in this class.
        /// </summary>
        public void DeleteMasterRelationship(string orgId, Guid recordId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "recordId", recordId);
            string path = $"DeleteMasterRelationship";
            SendRequest(path, contents);
        }

        async public Task DeleteMasterRelationshipAsync(string orgId, Guid recordId)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "recordId", recordId);
            string path = $"DeleteMasterRelationship";
            await SendRequestAsync(path, contents);
        }

        /// <summary>
        /// Addresses the image by the key "id", as SaveImage and DeleteImage do, whereas SavePhoto
        /// addresses by "masterId"; the result is requested as a Uri.
        /// </summary>
        public Uri GetImageUrl(string orgId, Guid id)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "id", id);
            string path = $"GetImageUrl";
            return SendRequest<Uri>(path, contents);
        }

        async public Task<Uri> GetImageUrlAsync(string orgId, Guid id)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "id", id);
            string path = $"GetImageUrl";
            return await SendRequestAsync<Uri>(path, contents);
        }

        /// <summary>
        /// The stream goes through AppendStream, and this class neither reads, repositions nor
        /// disposes fileStream, so its position and lifetime stay the caller's responsibility until
        /// the request completes.
        /// </summary>
        public void SavePhoto(Principal p, Guid masterId, System.IO.Stream fileStream)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "masterId", masterId);
            AppendStream(contents, "fileStream", fileStream);
            string path = $"SavePhoto";
            SendRequest(path, contents);
        }

        /// <summary>
        /// Same appends as SavePhoto; the caller must keep fileStream open until the returned task
        /// has finished, because nothing here copies or closes it.
        /// </summary>
        async public Task SavePhotoAsync(Principal p, Guid masterId, System.IO.Stream fileStream)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "masterId", masterId);
            AppendStream(contents, "fileStream", fileStream);
            string path = $"SavePhoto";
            await SendRequestAsync(path, contents);
        }

        /// <summary>
        /// The image bytes go through AppendContent rather than AppendStream, so the array is
        /// appended as an ordinary value under "image" next to orgId and id.
        /// </summary>
        public void SaveImage(string orgId, Guid id, byte[] image)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "id", id);
            AppendContent(contents, "image", image);
            string path = $"SaveImage";
            SendRequest(path, contents);
        }

        async public Task SaveImageAsync(string orgId, Guid id, byte[] image)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "id", id);
            AppendContent(contents, "image", image);
            string path = $"SaveImage";
            await SendRequestAsync(path, contents);
        }

        /// <summary>
        /// Uses the same "orgId" and "id" keys as GetImageUrl and SaveImage, differing from them
        /// only in path.
        /// </summary>
        public void DeleteImage(string orgId, Guid id)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "id", id);
            string path = $"DeleteImage";
            SendRequest(path, contents);
        }

        async public Task DeleteImageAsync(string orgId, Guid id)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "id", id);
            string path = $"DeleteImage";
            await SendRequestAsync(path, contents);
        }

        /// <summary>
        /// The whole ChangeSet&lt;MastersEntity&gt; is appended as one value under "changeSet"; no
        /// splitting into added, changed or removed parts happens in this class.
        /// </summary>
        public void UpdateChangeSet(string orgId, ChangeSet<MastersEntity> changeSet)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "changeSet", changeSet);
            string path = $"UpdateChangeSet";
            SendRequest(path, contents);
        }

        async public Task UpdateChangeSetAsync(string orgId, ChangeSet<MastersEntity> changeSet)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "changeSet", changeSet);
            string path = $"UpdateChangeSet";
            await SendRequestAsync(path, contents);
        }

        /// <summary>
        /// The Principal here goes under the key "principal" rather than "p", as it also does in
        /// DeleteModel; the result is requested as a ModelDto.
        /// </summary>
        public ModelDto CopyModel(Principal principal, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "masterId", masterId);
            string path = $"CopyModel";
            return SendRequest<ModelDto>(path, contents);
        }

        async public Task<ModelDto> CopyModelAsync(Principal principal, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "masterId", masterId);
            string path = $"CopyModel";
            return await SendRequestAsync<ModelDto>(path, contents);
        }

        /// <summary>
        /// Like CopyModel, sends the Principal under "principal"; no value is read back from the
        /// non-generic SendRequest.
        /// </summary>
        public void DeleteModel(Principal principal, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "masterId", masterId);
            string path = $"DeleteModel";
            SendRequest(path, contents);
        }

        async public Task DeleteModelAsync(Principal principal, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "masterId", masterId);
            string path = $"DeleteModel";
            await SendRequestAsync(path, contents);
        }

        /// <summary>
        /// Requests a Guid as the result of saving the product information, with the Principal
        /// under "p" and the DTO under "postData".
        /// </summary>
        public Guid SaveProductInfo(Principal p, ModelProductInformationDto postData)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "postData", postData);
            string path = $"SaveProductInfo";
            return SendRequest<Guid>(path, contents);
        }

        async public Task<Guid> SaveProductInfoAsync(Principal p, ModelProductInformationDto postData)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "postData", postData);
            string path = $"SaveProductInfo";
            return await SendRequestAsync<Guid>(path, contents);
        }

        /// <summary>
        /// Sends only the Principal and masterId; UpdateEquipmentToTools sends exactly the same
        /// keys, so the path alone decides the direction of the change.
        /// </summary>
        public void UpdateToolsToEquipment(Principal p, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "masterId", masterId);
            string path = $"UpdateToolsToEquipment";
            SendRequest(path, contents);
        }

        async public Task UpdateToolsToEquipmentAsync(Principal p, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "masterId", masterId);
            string path = $"UpdateToolsToEquipment";
            await SendRequestAsync(path, contents);
        }

        /// <summary>
        /// Mirror of UpdateToolsToEquipment with identical keys and order; swapping the two path
        /// strings would reverse what each method requests.
        /// </summary>
        public void UpdateEquipmentToTools(Principal p, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "masterId", masterId);
            string path = $"UpdateEquipmentToTools";
            SendRequest(path, contents);
        }

        /// <summary>
        /// Async twin of UpdateEquipmentToTools, kept in step with it key for key and using the
        /// same path.
        /// </summary>
        async public Task UpdateEquipmentToToolsAsync(Principal p, Guid masterId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "masterId", masterId);
            string path = $"UpdateEquipmentToTools";
            await SendRequestAsync(path, contents);
        }

#pragma warning restore 1591 // xml comment warning
    }
}
