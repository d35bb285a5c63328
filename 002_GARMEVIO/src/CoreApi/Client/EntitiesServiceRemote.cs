/*
 * Exposes the IEntitiesService operations by turning each method call into a request through the
 * helpers inherited from ApiClientBase. Every method follows the same path: GetContents yields a
 * contents object, AppendContent (or AppendDataSet for the DataSet in Update) adds each argument
 * under a literal string key, a literal action name is chosen, and SendRequest or SendRequestAsync
 * is called with that action and the contents. Generic SendRequest<T> calls return whatever T the
 * base produces, while operations with no result use the non-generic overloads. Each operation
 * comes as a synchronous method plus an async twin whose bodies match line for line, and the
 * constructor sets the inherited ServiceName before any of them can run.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Entities.Contracts;
using GARMEVIO.Dto;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
   /// <summary>
   /// Declares no fields of its own; everything the requests rely on (ServiceName, and the URL and
   /// token given to the constructor) is held by ApiClientBase.
   /// </summary>
   public class EntitiesServiceRemote : ApiClientBase , IEntitiesService
   {
      /// <summary>
      /// The IApiUrl and IApiAuthToken go straight to the base constructor; ServiceName is assigned
      /// after that, so it is set before any request method can be called on the instance.
      /// </summary>
      public EntitiesServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "EntitiesService";
        }
        /// <summary>
        /// The keys "p" and "id" are string literals written to match the parameter names. Renaming
        /// a parameter does not change them, so keys and parameters have to be kept in step by
        /// hand. The result is whatever SendRequest&lt;Uri&gt; yields for the action "GetImageUrl".
        /// </summary>
        public Uri GetImageUrl(Principal p, System.Guid id) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "id", id);
            var action = "GetImageUrl";
            return SendRequest<Uri>(action, contents);
        }

        /// <summary>
        /// Async twin of GetImageUrl with the same keys and action. A change to the keys or action
        /// in one of the pair has to be repeated in the other, or the two paths would send
        /// different requests.
        /// </summary>
        public async Task<Uri> GetImageUrlAsync(Principal p, System.Guid id) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "id", id);
            var action = "GetImageUrl";
            // Awaited without ConfigureAwait, so the continuation resumes on the captured
            // synchronization context when one exists.
            return await SendRequestAsync<Uri>(action, contents);
        }
        /// <summary>
        /// The image bytes are added as a third named value after p and id. Nothing here checks the
        /// array for null or zero length, so such input reaches SendRequest exactly as passed.
        /// </summary>
        public void SaveImage(Principal p, System.Guid id, Byte[] image) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "id", id);
            AppendContent(contents, "image", image);
            var action = "SaveImage";
            // Uses the non-generic SendRequest because there is no return value to read back.
            SendRequest(action, contents);
        }

        public async Task SaveImageAsync(Principal p, System.Guid id, Byte[] image) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "id", id);
            AppendContent(contents, "image", image);
            var action = "SaveImage";
            // Awaiting the non-generic SendRequestAsync means the returned Task completes when the
            // base's task does, and any exception that task carries is rethrown at this await.
            await SendRequestAsync(action, contents);
        }
        /// <summary>
        /// Sends the same p and id pair as GetImageUrl; only the action name "DeleteImage" tells
        /// the two apart.
        /// </summary>
        public void DeleteImage(Principal p, System.Guid id) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "id", id);
            var action = "DeleteImage";
            SendRequest(action, contents);
        }

        public async Task DeleteImageAsync(Principal p, System.Guid id) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "id", id);
            var action = "DeleteImage";
            await SendRequestAsync(action, contents);
        }
        /// <summary>
        /// The key follows this method's own parameter name, so it is "principal" here but "p" in
        /// the image methods; the spelling is not uniform across the class.
        /// </summary>
        public void Save(Principal principal, EntityDto entity) 
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "entity", entity);
            var action = "Save";
            SendRequest(action, contents);
        }

        public async Task SaveAsync(Principal principal, EntityDto entity) 
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "entity", entity);
            var action = "Save";
            await SendRequestAsync(action, contents);
        }
        /// <summary>
        /// The whole list goes under the singular key "entity", matching the parameter name. An
        /// empty list is appended as is; there is no early return before the request.
        /// </summary>
        public void SaveList(Principal principal, List<EntityDto> entity) 
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "entity", entity);
            var action = "SaveList";
            SendRequest(action, contents);
        }

        public async Task SaveListAsync(Principal principal, List<EntityDto> entity) 
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "entity", entity);
            var action = "SaveList";
            await SendRequestAsync(action, contents);
        }
        /// <summary>
        /// The CSV text travels as a single string under "data". The client does no parsing itself,
        /// and the DriverCsvValidationResult is whatever
        /// SendRequest&lt;DriverCsvValidationResult&gt; returns.
        /// </summary>
        public DriverCsvValidationResult ValidateDriverCsvData(Principal principal, String data) 
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "data", data);
            var action = "ValidateDriverCsvData";
            return SendRequest<DriverCsvValidationResult>(action, contents);
        }

        public async Task<DriverCsvValidationResult> ValidateDriverCsvDataAsync(Principal principal, String data) 
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "data", data);
            var action = "ValidateDriverCsvData";
            return await SendRequestAsync<DriverCsvValidationResult>(action, contents);
        }
        /// <summary>
        /// Only the principal is sent. The declared IEnumerable&lt;String&gt; return type is also
        /// the type argument handed to SendRequest, and the two must stay identical.
        /// </summary>
        public IEnumerable<String> GetFuelEmployeeTemplate(Principal principal) 
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            var action = "GetFuelEmployeeTemplate";
            return SendRequest<IEnumerable<String>>(action, contents);
        }

        public async Task<IEnumerable<String>> GetFuelEmployeeTemplateAsync(Principal principal) 
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            var action = "GetFuelEmployeeTemplate";
            return await SendRequestAsync<IEnumerable<String>>(action, contents);
        }
        /// <summary>
        /// The full driverImports list is sent in one request rather than one request per item.
        /// </summary>
        public void ImportDrivers(Principal principal, List<DriverImportDto> driverImports) 
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "driverImports", driverImports);
            var action = "ImportDrivers";
            SendRequest(action, contents);
        }

        public async Task ImportDriversAsync(Principal principal, List<DriverImportDto> driverImports) 
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "driverImports", driverImports);
            var action = "ImportDrivers";
            await SendRequestAsync(action, contents);
        }
        /// <summary>
        /// Same request shape as GetAllEmployeeEntities, a principal alone, so the action string is
        /// the only difference between the two.
        /// </summary>
        public List<EntityDto> GetDriverList(Principal principal) 
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            var action = "GetDriverList";
            return SendRequest<List<EntityDto>>(action, contents);
        }

        public async Task<List<EntityDto>> GetDriverListAsync(Principal principal) 
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            var action = "GetDriverList";
            return await SendRequestAsync<List<EntityDto>>(action, contents);
        }
        public List<EntityDto> GetAllEmployeeEntities(Principal principal) 
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            var action = "GetAllEmployeeEntities";
            return SendRequest<List<EntityDto>>(action, contents);
        }

        public async Task<List<EntityDto>> GetAllEmployeeEntitiesAsync(Principal principal) 
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            var action = "GetAllEmployeeEntities";
            return await SendRequestAsync<List<EntityDto>>(action, contents);
        }
        /// <summary>
        /// Unlike the two list methods above, the result is read as List&lt;UserListDto&gt;, not
        /// List&lt;EntityDto&gt;.
        /// </summary>
        public List<UserListDto> GetEmployees(Principal p) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var action = "GetEmployees";
            return SendRequest<List<UserListDto>>(action, contents);
        }

        public async Task<List<UserListDto>> GetEmployeesAsync(Principal p) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var action = "GetEmployees";
            return await SendRequestAsync<List<UserListDto>>(action, contents);
        }
        /// <summary>
        /// Takes an orgId string in place of a Principal, so no principal value is appended to the
        /// request.
        /// </summary>
        public String GetDescription(string orgId, System.Guid entityId) 
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "entityId", entityId);
            // The action differs from the method name. The two GetDescription overloads share a C#
            // name but send distinct actions: "GetDescriptionById" here and "GetDescriptions" for
            // the list form.
            var action = "GetDescriptionById";
            return SendRequest<String>(action, contents);
        }

        /// <summary>
        /// Overload resolution goes by the second argument: a single Guid selects this method, and
        /// a List&lt;Guid&gt; selects the batch version below.
        /// </summary>
        public async Task<String> GetDescriptionAsync(string orgId, System.Guid entityId) 
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "entityId", entityId);
            var action = "GetDescriptionById";
            return await SendRequestAsync<String>(action, contents);
        }
        /// <summary>
        /// Batch form. The id list goes under "entityIds" and the answer is read as a Dictionary
        /// keyed by Guid, so the caller looks up each id's text. Whether every requested id appears
        /// as a key depends on the response.
        /// </summary>
        public Dictionary<System.Guid, String> GetDescription(string orgId, List<System.Guid> entityIds) 
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "entityIds", entityIds);
            var action = "GetDescriptions";
            return SendRequest<Dictionary<System.Guid, String>>(action, contents);
        }

        public async Task<Dictionary<System.Guid, String>> GetDescriptionAsync(string orgId, List<System.Guid> entityIds) 
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "entityIds", entityIds);
            var action = "GetDescriptions";
            return await SendRequestAsync<Dictionary<System.Guid, String>>(action, contents);
        }
        /// <summary>
        /// Only the principal is sent, with no id; the KeyValue comes from
        /// SendRequest&lt;KeyValue&gt;.
        /// </summary>
        public KeyValue GetRootStockpoint(Principal p) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var action = "GetRootStockpoint";
            return SendRequest<KeyValue>(action, contents);
        }

        public async Task<KeyValue> GetRootStockpointAsync(Principal p) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var action = "GetRootStockpoint";
            return await SendRequestAsync<KeyValue>(action, contents);
        }
        /// <summary>
        /// Same KeyValue result as GetRootStockpoint, but with the target id added under
        /// "entityId".
        /// </summary>
        public KeyValue GetStockpoint(Principal principal, System.Guid entityId) 
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "entityId", entityId);
            var action = "GetStockpoint";
            return SendRequest<KeyValue>(action, contents);
        }

        public async Task<KeyValue> GetStockpointAsync(Principal principal, System.Guid entityId) 
        {
            var contents = GetContents();
            AppendContent(contents, "principal", principal);
            AppendContent(contents, "entityId", entityId);
            var action = "GetStockpoint";
            return await SendRequestAsync<KeyValue>(action, contents);
        }
        /// <summary>
        /// GetEntityDto and GetEntityDtoById send identical keys (p and entityId) and differ only
        /// in the action string.
        /// </summary>
        public EntityDto GetEntityDto(Principal p, System.Guid entityId) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "entityId", entityId);
            var action = "GetEntityDto";
            return SendRequest<EntityDto>(action, contents);
        }

        public async Task<EntityDto> GetEntityDtoAsync(Principal p, System.Guid entityId) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "entityId", entityId);
            var action = "GetEntityDto";
            return await SendRequestAsync<EntityDto>(action, contents);
        }
        public EntityDto GetEntityDtoById(Principal p, System.Guid entityId) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "entityId", entityId);
            var action = "GetEntityDtoById";
            return SendRequest<EntityDto>(action, contents);
        }

        public async Task<EntityDto> GetEntityDtoByIdAsync(Principal p, System.Guid entityId) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "entityId", entityId);
            var action = "GetEntityDtoById";
            return await SendRequestAsync<EntityDto>(action, contents);
        }
        /// <summary>
        /// userName is appended exactly as given, with no trimming or case change on this side.
        /// </summary>
        public EntityDto GetEntityByUserName(Principal p, String userName) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "userName", userName);
            var action = "GetEntityByUserName";
            return SendRequest<EntityDto>(action, contents);
        }

        public async Task<EntityDto> GetEntityByUserNameAsync(Principal p, String userName) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "userName", userName);
            var action = "GetEntityByUserName";
            return await SendRequestAsync<EntityDto>(action, contents);
        }
        /// <summary>
        /// The ids array is sent whole under "ids", and the reply is read as a
        /// List&lt;EntityDto&gt; rather than an array.
        /// </summary>
        public List<EntityDto> GetEntitiesById(Principal p, System.Guid[] ids) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "ids", ids);
            var action = "GetEntitiesById";
            return SendRequest<List<EntityDto>>(action, contents);
        }

        public async Task<List<EntityDto>> GetEntitiesByIdAsync(Principal p, System.Guid[] ids) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "ids", ids);
            var action = "GetEntitiesById";
            return await SendRequestAsync<List<EntityDto>>(action, contents);
        }
        /// <summary>
        /// Six values go out in a fixed order: p, stockpointId, entityType, then the flags deleted,
        /// inactive and includeNotVisible. Each flag is appended even when it is false, so every
        /// call of this method passes all six keys to AppendContent.
        /// </summary>
        public List<EntityDto> GetEntitiesByStockpoint(Principal p, System.Guid stockpointId, String entityType, Boolean deleted, Boolean inactive, Boolean includeNotVisible) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "stockpointId", stockpointId);
            AppendContent(contents, "entityType", entityType);
            AppendContent(contents, "deleted", deleted);
            AppendContent(contents, "inactive", inactive);
            AppendContent(contents, "includeNotVisible", includeNotVisible);
            var action = "GetEntitiesByStockpoint";
            return SendRequest<List<EntityDto>>(action, contents);
        }

        public async Task<List<EntityDto>> GetEntitiesByStockpointAsync(Principal p, System.Guid stockpointId, String entityType, Boolean deleted, Boolean inactive, Boolean includeNotVisible) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "stockpointId", stockpointId);
            AppendContent(contents, "entityType", entityType);
            AppendContent(contents, "deleted", deleted);
            AppendContent(contents, "inactive", inactive);
            AppendContent(contents, "includeNotVisible", includeNotVisible);
            var action = "GetEntitiesByStockpoint";
            return await SendRequestAsync<List<EntityDto>>(action, contents);
        }
        /// <summary>
        /// entityId is a nullable Guid and is handed to AppendContent whether or not it has a
        /// value. This method never drops the key, so how a null is encoded is left to
        /// AppendContent.
        /// </summary>
        public Boolean IsEmailAvailable(Principal p, String email, System.Guid? entityId) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "email", email);
            AppendContent(contents, "entityId", entityId);
            var action = "IsEmailAvailable";
            // The Boolean result is taken directly from SendRequest<Boolean>, with no default
            // applied here.
            return SendRequest<Boolean>(action, contents);
        }

        public async Task<Boolean> IsEmailAvailableAsync(Principal p, String email, System.Guid? entityId) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "email", email);
            AppendContent(contents, "entityId", entityId);
            var action = "IsEmailAvailable";
            return await SendRequestAsync<Boolean>(action, contents);
        }
        /// <summary>
        /// The DataSet is the only argument in the class added with AppendDataSet instead of
        /// AppendContent, so it takes a separate path in the base. p is still appended first
        /// through AppendContent.
        /// </summary>
        public void Update(Principal p, DataSet ds) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendDataSet(contents, "ds", ds);
            var action = "Update";
            SendRequest(action, contents);
        }

        /// <summary>
        /// Keeps the same AppendDataSet call as Update; switching either method to AppendContent
        /// would make the sync and async requests differ.
        /// </summary>
        public async Task UpdateAsync(Principal p, DataSet ds) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendDataSet(contents, "ds", ds);
            var action = "Update";
            await SendRequestAsync(action, contents);
        }
        /// <summary>
        /// includeInactive is sent as a named Boolean. GetOrgTreeDtos and GetOrgEntityTreeDtos
        /// share this two-key shape and differ only in action and, for the last one, in result
        /// type.
        /// </summary>
        public List<EntityDto> GetStockpointDtos(Principal p, Boolean includeInactive) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "includeInactive", includeInactive);
            var action = "GetStockpointDtos";
            return SendRequest<List<EntityDto>>(action, contents);
        }

        public async Task<List<EntityDto>> GetStockpointDtosAsync(Principal p, Boolean includeInactive) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "includeInactive", includeInactive);
            var action = "GetStockpointDtos";
            return await SendRequestAsync<List<EntityDto>>(action, contents);
        }
        public List<EntityDto> GetOrgTreeDtos(Principal p, Boolean includeInactive) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "includeInactive", includeInactive);
            var action = "GetOrgTreeDtos";
            return SendRequest<List<EntityDto>>(action, contents);
        }

        public async Task<List<EntityDto>> GetOrgTreeDtosAsync(Principal p, Boolean includeInactive) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "includeInactive", includeInactive);
            var action = "GetOrgTreeDtos";
            return await SendRequestAsync<List<EntityDto>>(action, contents);
        }
        /// <summary>
        /// Returns List&lt;EntityTreeDto&gt; rather than List&lt;EntityDto&gt;. The type argument
        /// given to SendRequest must match the declared return type.
        /// </summary>
        public List<EntityTreeDto> GetOrgEntityTreeDtos(Principal p, Boolean includeInactive) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "includeInactive", includeInactive);
            var action = "GetOrgEntityTreeDtos";
            return SendRequest<List<EntityTreeDto>>(action, contents);
        }

        public async Task<List<EntityTreeDto>> GetOrgEntityTreeDtosAsync(Principal p, Boolean includeInactive) 
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "includeInactive", includeInactive);
            var action = "GetOrgEntityTreeDtos";
            return await SendRequestAsync<List<EntityTreeDto>>(action, contents);
        }
   }
}
