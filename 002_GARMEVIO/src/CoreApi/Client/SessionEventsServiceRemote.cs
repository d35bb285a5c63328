/*
 * Reports session events to a remote service named "SessionEventsService". All four methods send
 * the same fourteen entries in the same order: principal, id, org id, session, install and entity
 * ids, creation time, event type, source, and five strings for version, platform, OS version, OS
 * product name and machine name. Save and SaveAsync use action "Save" and pass true as the last
 * send argument. BeginSave and BeginSaveAsync use action "BeginSave" and pass false, which is the
 * only difference in what they send. Because the argument list is repeated four times, adding or
 * renaming a field means editing all four copies.
 */
using GARMEVIO.Metrics.Contracts;
using GARMEVIO.Users.Client;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.CoreApi.Client
{
    
    
    /// <summary>
    /// Implements ISessionEventsService, so an instance can be handed to any code that expects that
    /// interface.
    /// </summary>
    public class SessionEventsServiceRemote : ApiClientBase, GARMEVIO.Metrics.Contracts.ISessionEventsService
    {
        
        public SessionEventsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : 
                base(apiUrl, authToken)
        {
            // Set once here; no method in this class changes it afterward.
            this.ServiceName = "SessionEventsService";
        }
        
        /// <summary>
        /// Returns nothing and sends one event. The creation time comes from the caller; no clock
        /// is read in this class.
        /// </summary>
        public void Save(Principal p, System.Guid id, string orgId, System.Guid sessionId, System.Guid installId, System.Guid entityId, System.DateTime createdOn, SessionEventType type, Source source, string version, string platform, string osVersion, string osProductName, string machineName)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<System.Guid>(contents, "id", id);
            this.AppendContent<string>(contents, "orgId", orgId);
            this.AppendContent<System.Guid>(contents, "sessionId", sessionId);
            this.AppendContent<System.Guid>(contents, "installId", installId);
            this.AppendContent<System.Guid>(contents, "entityId", entityId);
            this.AppendContent<System.DateTime>(contents, "createdOn", createdOn);
            // The enums type and source go through AppendContent like the other values, and that
            // method decides how they are written into the contents.
            this.AppendContent<SessionEventType>(contents, "type", type);
            this.AppendContent<Source>(contents, "source", source);
            this.AppendContent<string>(contents, "version", version);
            this.AppendContent<string>(contents, "platform", platform);
            this.AppendContent<string>(contents, "osVersion", osVersion);
            this.AppendContent<string>(contents, "osProductName", osProductName);
            this.AppendContent<string>(contents, "machineName", machineName);
            string action = "Save";
            this.SendRequest(action, contents, true);
        }
        
        /// <summary>
        /// Async twin of Save with identical action, keys and final true argument.
        /// </summary>
        public async Task SaveAsync(Principal p, System.Guid id, string orgId, System.Guid sessionId, System.Guid installId, System.Guid entityId, System.DateTime createdOn, SessionEventType type, Source source, string version, string platform, string osVersion, string osProductName, string machineName)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<System.Guid>(contents, "id", id);
            this.AppendContent<string>(contents, "orgId", orgId);
            this.AppendContent<System.Guid>(contents, "sessionId", sessionId);
            this.AppendContent<System.Guid>(contents, "installId", installId);
            this.AppendContent<System.Guid>(contents, "entityId", entityId);
            this.AppendContent<System.DateTime>(contents, "createdOn", createdOn);
            this.AppendContent<SessionEventType>(contents, "type", type);
            this.AppendContent<Source>(contents, "source", source);
            this.AppendContent<string>(contents, "version", version);
            this.AppendContent<string>(contents, "platform", platform);
            this.AppendContent<string>(contents, "osVersion", osVersion);
            this.AppendContent<string>(contents, "osProductName", osProductName);
            this.AppendContent<string>(contents, "machineName", machineName);
            string action = "Save";
            await this.SendRequestAsync(action, contents, true);
        }
        
        /// <summary>
        /// Sends the same fourteen entries as Save under action "BeginSave", but passes false as
        /// the last argument where Save passes true. What that flag changes lies in SendRequest,
        /// not in this class.
        /// </summary>
        public void BeginSave(Principal p, System.Guid id, string orgId, System.Guid sessionId, System.Guid installId, System.Guid entityId, System.DateTime createdOn, SessionEventType type, Source source, string version, string platform, string osVersion, string osProductName, string machineName)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<System.Guid>(contents, "id", id);
            this.AppendContent<string>(contents, "orgId", orgId);
            this.AppendContent<System.Guid>(contents, "sessionId", sessionId);
            this.AppendContent<System.Guid>(contents, "installId", installId);
            this.AppendContent<System.Guid>(contents, "entityId", entityId);
            this.AppendContent<System.DateTime>(contents, "createdOn", createdOn);
            this.AppendContent<SessionEventType>(contents, "type", type);
            this.AppendContent<Source>(contents, "source", source);
            this.AppendContent<string>(contents, "version", version);
            this.AppendContent<string>(contents, "platform", platform);
            this.AppendContent<string>(contents, "osVersion", osVersion);
            this.AppendContent<string>(contents, "osProductName", osProductName);
            this.AppendContent<string>(contents, "machineName", machineName);
            string action = "BeginSave";
            this.SendRequest(action, contents, false);
        }
        
        /// <summary>
        /// Async form of BeginSave, which also passes false to SendRequestAsync.
        /// </summary>
        public async Task BeginSaveAsync(Principal p, System.Guid id, string orgId, System.Guid sessionId, System.Guid installId, System.Guid entityId, System.DateTime createdOn, SessionEventType type, Source source, string version, string platform, string osVersion, string osProductName, string machineName)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<System.Guid>(contents, "id", id);
            this.AppendContent<string>(contents, "orgId", orgId);
            this.AppendContent<System.Guid>(contents, "sessionId", sessionId);
            this.AppendContent<System.Guid>(contents, "installId", installId);
            this.AppendContent<System.Guid>(contents, "entityId", entityId);
            this.AppendContent<System.DateTime>(contents, "createdOn", createdOn);
            this.AppendContent<SessionEventType>(contents, "type", type);
            this.AppendContent<Source>(contents, "source", source);
            this.AppendContent<string>(contents, "version", version);
            this.AppendContent<string>(contents, "platform", platform);
            this.AppendContent<string>(contents, "osVersion", osVersion);
            this.AppendContent<string>(contents, "osProductName", osProductName);
            this.AppendContent<string>(contents, "machineName", machineName);
            string action = "BeginSave";
            await this.SendRequestAsync(action, contents, false);
        }
    }
}
