/*
 * Forwards tool and vehicle operations to a remote service. Every method uses AppendContent to
 * pack its arguments into the string-keyed dictionary returned by GetContents, then calls
 * SendRequest or SendRequestAsync with a constant method name and the flag true, returning the
 * typed result unchanged where there is one. Each operation comes as a blocking method and an
 * awaitable twin that build the same keys in the same order and use the same method name, so a
 * change to one must be copied to the other. The class holds no fields of its own; ServiceName is
 * set once at construction.
 */
using GARMEVIO.Stock.Contracts;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;
using System;
namespace GARMEVIO.CoreApi.Client {
    /// <summary>
    /// Implements IUniqueToolsService, so this proxy can be used wherever that interface is
    /// expected.
    /// </summary>
    public class UniqueToolsServiceRemote : ApiClientBase, IUniqueToolsService {
        /// <summary>
        /// UniqueToolsServiceRemote
        /// </summary>
        /// <param name="apiUrl"></param>
        /// <param name="authToken"></param>
        public UniqueToolsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken) {
            // ServiceName is assigned here before any method can run, and no method below
            // reassigns it.
            this.ServiceName = "UniqueToolsService";
        }
        /// <summary>
        /// Gets the vehicle.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <param name="itemId">The item id.</param>
        /// <returns></returns>
        public VehicleResponseDto GetVehicle(Principal p, Guid itemId) {
            // Builds a request with two entries, "p" and "itemId"; because the dictionary maps
            // strings to strings, AppendContent turns both the Principal and the Guid into text
            // before sending.
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "itemId", itemId);
            const string method = "GetVehicle";
            // The type argument VehicleResponseDto sets the type SendRequest returns, and that
            // value is passed back as is.
            VehicleResponseDto result = SendRequest<VehicleResponseDto>(method, contents, true);
            return result;
        }
        /// <summary>
        /// GetVehicleAsync
        /// </summary>
        /// <param name="p"></param>
        /// <param name="itemId"></param>
        public async Task<VehicleResponseDto> GetVehicleAsync(Principal p, Guid itemId) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "itemId", itemId);
            const string method = "GetVehicle";
            // Awaits the same "GetVehicle" call as the blocking form; any exception from
            // SendRequestAsync reaches the caller through the returned task.
            VehicleResponseDto result = await SendRequestAsync<VehicleResponseDto>(
                method, contents, true);
            return result;
        }
        /// <summary>
        /// update existing vehicle's information
        /// </summary>
        /// <param name="p"></param>
        /// <param name="vehicleInfo"></param>
        public void Update(Principal p, VehicleResponseDto vehicleInfo) {
            // The vehicle record goes under the key "vehicleInfo"; the untyped SendRequest is
            // used, so nothing comes back to the caller.
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "vehicleInfo", vehicleInfo);
            const string method = "Update";
            SendRequest(method, contents, true);
        }
        /// <summary>
        /// UpdateAsync
        /// </summary>
        /// <param name="p"></param>
        /// <param name="vehicleInfo"></param>
        public async Task UpdateAsync(Principal p, VehicleResponseDto vehicleInfo) {
            // Mirrors Update key for key, so the two forms send identical requests.
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "vehicleInfo", vehicleInfo);
            const string method = "Update";
            await SendRequestAsync(method, contents, true);
        }
        /// <summary>
        /// Saves the tool identification.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <param name="toolData">The tool data.</param>
        public void SaveToolsIdentification(Principal p, ToolInfoIdentificationRequestDto toolData) {
            // The request carries "p" and "toolData" and returns nothing, unlike
            // SaveToolInfoOwnership, which sends the same two keys but reads back a response.
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "toolData", toolData);
            const string method = "SaveToolsIdentification";
            SendRequest(method, contents, true);
        }
        /// <summary>
        /// SaveToolsIdentificationAsync
        /// </summary>
        /// <param name="p"></param>
        /// <param name="toolData"></param>
        public async Task SaveToolsIdentificationAsync(Principal p, ToolInfoIdentificationRequestDto toolData) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "toolData", toolData);
            const string method = "SaveToolsIdentification";
            await SendRequestAsync(method, contents, true);
        }
        /// <summary>
        /// Saves the tool info ownership.
        /// </summary>
        /// <param name="p">The p.</param>
        /// <param name="toolData">The tool data.</param>
        public ToolInfoOwnershipResponseDto SaveToolInfoOwnership(Principal p, ToolInfoOwnershipRequestDto toolData) {
            // Uses the same keys as SaveToolsIdentification; the two requests differ in the method
            // name "SaveToolInfoOwnership" and in the type of the toolData value.
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "toolData", toolData);
            const string method = "SaveToolInfoOwnership";
            ToolInfoOwnershipResponseDto result = SendRequest<ToolInfoOwnershipResponseDto>(method, contents, true);
            return result;
        }
        /// <summary>
        /// SaveToolInfoOwnershipAsync
        /// </summary>
        /// <param name="p"></param>
        /// <param name="toolData"></param>
        public async Task<ToolInfoOwnershipResponseDto> SaveToolInfoOwnershipAsync(Principal p, ToolInfoOwnershipRequestDto toolData) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "toolData", toolData);
            const string method = "SaveToolInfoOwnership";
            // Returns the ToolInfoOwnershipResponseDto from the awaited call, as the blocking form
            // does.
            ToolInfoOwnershipResponseDto result = await SendRequestAsync<ToolInfoOwnershipResponseDto>(
                method, contents, true);
            return result;
        }
        /// <summary>
        /// Get Tool Info
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="currentStockpointId"></param>
        /// <param name="p"></param>
        public ToolInfoResponseDto GetToolInfo(Guid itemId, Guid currentStockpointId, Principal p) {
            // Parameter order differs from the other methods here: itemId and currentStockpointId
            // come first and p last, and the keys are appended in that same order.
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "itemId", itemId);
            AppendContent(contents, "currentStockpointId", currentStockpointId);
            AppendContent(contents, "p", p);
            const string method = "GetToolInfo";
            ToolInfoResponseDto result = SendRequest<ToolInfoResponseDto>(method, contents, true);
            return result;
        }
        /// <summary>
        /// GetToolInfoAsync
        /// </summary>
        /// <param name="itemId"></param>
        /// <param name="currentStockpointId"></param>
        /// <param name="p"></param>
        public async Task<ToolInfoResponseDto> GetToolInfoAsync(Guid itemId, Guid currentStockpointId, Principal p) {
            // Appends the three keys in the same order as GetToolInfo, keeping both forms'
            // requests alike.
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "itemId", itemId);
            AppendContent(contents, "currentStockpointId", currentStockpointId);
            AppendContent(contents, "p", p);
            const string method = "GetToolInfo";
            ToolInfoResponseDto result = await SendRequestAsync<ToolInfoResponseDto>(
                method, contents, true);
            return result;
        }
        /// <summary>
        /// saving Tool Assignment
        /// </summary>
        /// <param name="p"></param>
        /// <param name="toolAssignment"></param>
        public void SaveAssignment(Principal p, ToolAssignmentDto toolAssignment) {
            // The assignment goes under "toolAssignment"; the call returns nothing, so the caller
            // learns of failure only through an exception from SendRequest, if any.
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "toolAssignment", toolAssignment);
            const string method = "SaveAssignment";
            SendRequest(method, contents, true);
        }
        /// <summary>
        /// SaveAssignmentAsync
        /// </summary>
        /// <param name="p"></param>
        /// <param name="toolAssignment"></param>
        public async Task SaveAssignmentAsync(Principal p, ToolAssignmentDto toolAssignment) {
            // Awaitable form of SaveAssignment with the same two keys and method name.
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "toolAssignment", toolAssignment);
            const string method = "SaveAssignment";
            await SendRequestAsync(method, contents, true);
        }
        /// <summary>
        /// CheckUniqueVin
        /// </summary>
        /// <param name="OrgId"></param>
        /// <param name="vin"></param>
        /// <param name="itemId"></param>
        public ItemDetailsOfUniqueVinDto CheckUniqueVin(string OrgId, string vin, Guid itemId) {
            // Takes the organization as OrgId with a capital O, unlike orgId in the transfer
            // proxies, and the key string matches that spelling.
            Dictionary<string, string> contents = GetContents();
            // The key "OrgId" is sent exactly as written, so changing its case changes the
            // request.
            AppendContent(contents, "OrgId", OrgId);
            AppendContent(contents, "vin", vin);
            AppendContent(contents, "itemId", itemId);
            const string method = "CheckUniqueVin";
            // The VIN, the organization and the item are all sent, and the answer comes back as an
            // ItemDetailsOfUniqueVinDto, so callers read the outcome from that object.
            ItemDetailsOfUniqueVinDto result = SendRequest<ItemDetailsOfUniqueVinDto>(method, contents, true);
            return result;
        }
        /// <summary>
        /// CheckUniqueVinAsync
        /// </summary>
        /// <param name="OrgId"></param>
        /// <param name="vin"></param>
        /// <param name="itemId"></param>
        public async Task<ItemDetailsOfUniqueVinDto> CheckUniqueVinAsync(string OrgId, string vin, Guid itemId) {
            // Uses the same "OrgId" spelling as the blocking form so both send matching keys.
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "OrgId", OrgId);
            AppendContent(contents, "vin", vin);
            AppendContent(contents, "itemId", itemId);
            const string method = "CheckUniqueVin";
            // Awaits the "CheckUniqueVin" call and returns its result unchanged.
            ItemDetailsOfUniqueVinDto result = await SendRequestAsync<ItemDetailsOfUniqueVinDto>(
                method, contents, true);
            return result;
        }
    }
}
