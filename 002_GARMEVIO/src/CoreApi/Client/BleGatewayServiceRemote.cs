/*
 * Exposes the IBleGatewayService operations through ApiClientBase, each one offered twice: as a
 * blocking method and as a Task-returning twin. Every method follows the same three steps. It
 * takes the dictionary from GetContents, hands each argument to AppendContent under a key spelled
 * like its parameter, then passes a constant method name, that dictionary and true to SendRequest
 * or SendRequestAsync. The constructor only sets ServiceName, and no method keeps any state of its
 * own between calls.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Tracking.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Each interface member is paired with a sync and an async form that use identical key strings
    /// and method-name strings, so a change to one must be copied to its twin or the two will build
    /// different requests.
    /// </summary>
    public class BleGatewayServiceRemote : ApiClientBase, IBleGatewayService
  {
        /// <summary>
        /// The URL and token objects go straight to ApiClientBase. ServiceName is set here, so it
        /// is in place before any method on the instance can be called.
        /// </summary>
        public BleGatewayServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "BleGatewayService";
        }

        /// <summary>
        /// Sends the principal under "p" and the flag under "incDeleted" and reads the reply as a
        /// list of BleTagView. The bool sits in the same string dictionary as the object argument,
        /// so both end up in string form there.
        /// </summary>
        public System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.BleTagView> GetAllTagsByOrgId(GARMEVIO.Users.Client.Principal p, bool incDeleted) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "incDeleted", incDeleted);
            const string methodName = "GetAllTagsByOrgId";
            return this.SendRequest<System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.BleTagView>>(methodName, items, true);
        }

        /// <summary>
        /// Async twin of GetAllTagsByOrgId with the same keys and method name; its Task completes
        /// when the awaited SendRequestAsync task does.
        /// </summary>
        public async Task<System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.BleTagView>> GetAllTagsByOrgIdAsync(GARMEVIO.Users.Client.Principal p, bool incDeleted) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "incDeleted", incDeleted);
            const string methodName = "GetAllTagsByOrgId";
            return await this.SendRequestAsync<System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.BleTagView>>(methodName, items, true);
        }

        /// <summary>
        /// Looks up ToolInfoBleTag entries for one item. itemId is a Guid with no check here, so
        /// Guid.Empty is appended and sent like any other value rather than being skipped.
        /// </summary>
        public System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.ToolInfoBleTag> GetBleTags(GARMEVIO.Users.Client.Principal p, System.Guid itemId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "itemId", itemId);
            const string methodName = "GetBleTags";
            return this.SendRequest<System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.ToolInfoBleTag>>(methodName, items, true);
        }

        public async Task<System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.ToolInfoBleTag>> GetBleTagsAsync(GARMEVIO.Users.Client.Principal p, System.Guid itemId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "itemId", itemId);
            const string methodName = "GetBleTags";
            return await this.SendRequestAsync<System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.ToolInfoBleTag>>(methodName, items, true);
        }

        /// <summary>
        /// The principal is the only argument, so nothing besides p distinguishes one call's
        /// request from another's.
        /// </summary>
        public System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.BleGatewayDto> GetAllGatewaysByOrg(GARMEVIO.Users.Client.Principal p) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            const string methodName = "GetAllGatewaysByOrg";
            return this.SendRequest<System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.BleGatewayDto>>(methodName, items, true);
        }

        public async Task<System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.BleGatewayDto>> GetAllGatewaysByOrgAsync(GARMEVIO.Users.Client.Principal p) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            const string methodName = "GetAllGatewaysByOrg";
            return await this.SendRequestAsync<System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.BleGatewayDto>>(methodName, items, true);
        }

        /// <summary>
        /// Sends one BleGatewayUpdateDto under "bleGateway" through the non-generic SendRequest, so
        /// no value comes back to the caller.
        /// </summary>
        public void SaveBleGateway(GARMEVIO.Users.Client.Principal p, GARMEVIO.Tracking.Contracts.BleGatewayUpdateDto bleGateway) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "bleGateway", bleGateway);
            const string methodName = "SaveBleGateway";
            this.SendRequest(methodName, items, true);
        }

        public async Task SaveBleGatewayAsync(GARMEVIO.Users.Client.Principal p, GARMEVIO.Tracking.Contracts.BleGatewayUpdateDto bleGateway) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "bleGateway", bleGateway);
            const string methodName = "SaveBleGateway";
            await this.SendRequestAsync(methodName, items, true);
        }

        /// <summary>
        /// The whole list travels under the single key "bleGateways", so a batch of gateways goes
        /// out in one request. An empty or null list is handed to AppendContent unchanged, with no
        /// check in this method.
        /// </summary>
        public void DeleteBleGateways(GARMEVIO.Users.Client.Principal p, System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.BleGatewayDto> bleGateways) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "bleGateways", bleGateways);
            const string methodName = "DeleteBleGateways";
            this.SendRequest(methodName, items, true);
        }

        public async Task DeleteBleGatewaysAsync(GARMEVIO.Users.Client.Principal p, System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.BleGatewayDto> bleGateways) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "bleGateways", bleGateways);
            const string methodName = "DeleteBleGateways";
            await this.SendRequestAsync(methodName, items, true);
        }

        /// <summary>
        /// Returns the bool read back by SendRequest&lt;bool&gt; for one itemId. Nothing is cached
        /// in this class, so every check makes a new SendRequest call.
        /// </summary>
        public bool IsGpsAvailable(GARMEVIO.Users.Client.Principal p, System.Guid itemId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "itemId", itemId);
            const string methodName = "IsGpsAvailable";
            return this.SendRequest<bool>(methodName, items, true);
        }

        public async Task<bool> IsGpsAvailableAsync(GARMEVIO.Users.Client.Principal p, System.Guid itemId) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            this.AppendContent(items, "itemId", itemId);
            const string methodName = "IsGpsAvailable";
            return await this.SendRequestAsync<bool>(methodName, items, true);
        }

        /// <summary>
        /// Like GetAllGatewaysByOrg, this sends only the principal, but it uses the method name
        /// GetKnownGateways and reads a list of GatewayModelDto.
        /// </summary>
        public System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.GatewayModelDto> GetKnownGateways(GARMEVIO.Users.Client.Principal p) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            const string methodName = "GetKnownGateways";
            return this.SendRequest<System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.GatewayModelDto>>(methodName, items, true);
        }

        public async Task<System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.GatewayModelDto>> GetKnownGatewaysAsync(GARMEVIO.Users.Client.Principal p) {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            this.AppendContent(items, "p", p);
            const string methodName = "GetKnownGateways";
            return await this.SendRequestAsync<System.Collections.Generic.List<GARMEVIO.Tracking.Contracts.GatewayModelDto>>(methodName, items, true);
        }
    }
}
