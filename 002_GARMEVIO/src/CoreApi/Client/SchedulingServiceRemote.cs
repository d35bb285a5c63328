/*
 * Forwards scheduling operations to a remote service named "SchedulingService": saving and reading
 * schedule headers, listing browser rows, deleting lines or headers, and rejecting or approving
 * lines. Every method puts the principal under "p" and its own arguments into the dictionary from
 * GetContents. It names the action after itself minus any Async suffix and passes true as the last
 * argument to SendRequest or SendRequestAsync. The data types link the calls:
 * GetViewSchedulingBrowserData returns SchedulingLineBrowserDto rows, which is the list type
 * ApproveScheduleLines takes, while RejectScheduleLines takes ScheduleLinesDto instead. Each
 * synchronous method has an async twin that sends identical content.
 */
using GARMEVIO.Scheduling.Contracts;
using GARMEVIO.Users.Client;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.CoreApi.Client
{
    
    
    /// <summary>
    /// Implements ISchedulingService, so an instance can be handed to any code that expects that
    /// interface.
    /// </summary>
    public class SchedulingServiceRemote : ApiClientBase, GARMEVIO.Scheduling.Contracts.ISchedulingService
    {
        
        /// <summary>
        /// The URL and token go straight to ApiClientBase; the only thing this constructor adds is
        /// the service name.
        /// </summary>
        public SchedulingServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : 
                base(apiUrl, authToken)
        {
            // Set once here; no method in this class changes it afterward.
            this.ServiceName = "SchedulingService";
        }
        
        /// <summary>
        /// Sends a whole ScheduleHeadersDto under "schedule" and returns nothing.
        /// GetScheduleByScheduleId is the call that returns a header for a given id.
        /// </summary>
        public void Save(Principal p, ScheduleHeadersDto schedule)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<ScheduleHeadersDto>(contents, "schedule", schedule);
            string action = "Save";
            this.SendRequest(action, contents, true);
        }
        
        /// <summary>
        /// Async twin of Save, using the same "p" and "schedule" keys.
        /// </summary>
        public async Task SaveAsync(Principal p, ScheduleHeadersDto schedule)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<ScheduleHeadersDto>(contents, "schedule", schedule);
            string action = "Save";
            await this.SendRequestAsync(action, contents, true);
        }
        
        /// <summary>
        /// The id goes under "scheduleHeaderId", the same key DeleteScheduleHeader uses, so both
        /// send a header id in the same form.
        /// </summary>
        public ScheduleHeadersDto GetScheduleByScheduleId(Principal p, System.Guid scheduleHeaderId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<System.Guid>(contents, "scheduleHeaderId", scheduleHeaderId);
            string action = "GetScheduleByScheduleId";
            return this.SendRequest<ScheduleHeadersDto>(action, contents, true);
        }
        
        /// <summary>
        /// Async twin of GetScheduleByScheduleId with identical action and keys.
        /// </summary>
        public async Task<ScheduleHeadersDto> GetScheduleByScheduleIdAsync(Principal p, System.Guid scheduleHeaderId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<System.Guid>(contents, "scheduleHeaderId", scheduleHeaderId);
            string action = "GetScheduleByScheduleId";
            return await this.SendRequestAsync<ScheduleHeadersDto>(action, contents, true);
        }
        
        /// <summary>
        /// Returns a list of schedule headers for the principal; no filter or paging arguments are
        /// sent, only "p".
        /// </summary>
        public List<ScheduleHeadersDto> GetAllSchedules(Principal p)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            string action = "GetAllSchedules";
            return this.SendRequest<List<ScheduleHeadersDto>>(action, contents, true);
        }
        
        public async Task<List<ScheduleHeadersDto>> GetAllSchedulesAsync(Principal p)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            string action = "GetAllSchedules";
            return await this.SendRequestAsync<List<ScheduleHeadersDto>>(action, contents, true);
        }
        
        /// <summary>
        /// Returns SchedulingLineBrowserDto rows, the same type that ApproveScheduleLines accepts
        /// as its "schedulingCartItems" list.
        /// </summary>
        public List<SchedulingLineBrowserDto> GetViewSchedulingBrowserData(Principal p)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            string action = "GetViewSchedulingBrowserData";
            return this.SendRequest<List<SchedulingLineBrowserDto>>(action, contents, true);
        }
        
        public async Task<List<SchedulingLineBrowserDto>> GetViewSchedulingBrowserDataAsync(Principal p)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            string action = "GetViewSchedulingBrowserData";
            return await this.SendRequestAsync<List<SchedulingLineBrowserDto>>(action, contents, true);
        }
        
        /// <summary>
        /// Deletes a single line by id, sent under "scheduleLineId". DeleteScheduleHeader below is
        /// the header-level counterpart and uses its own key.
        /// </summary>
        public void DeleteScheduleLine(Principal p, System.Guid scheduleLineId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<System.Guid>(contents, "scheduleLineId", scheduleLineId);
            string action = "DeleteScheduleLine";
            this.SendRequest(action, contents, true);
        }
        
        public async Task DeleteScheduleLineAsync(Principal p, System.Guid scheduleLineId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<System.Guid>(contents, "scheduleLineId", scheduleLineId);
            string action = "DeleteScheduleLine";
            await this.SendRequestAsync(action, contents, true);
        }
        
        /// <summary>
        /// Sends only the header id under "scheduleHeaderId" and returns nothing.
        /// </summary>
        public void DeleteScheduleHeader(Principal p, System.Guid scheduleHeaderId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<System.Guid>(contents, "scheduleHeaderId", scheduleHeaderId);
            string action = "DeleteScheduleHeader";
            this.SendRequest(action, contents, true);
        }
        
        public async Task DeleteScheduleHeaderAsync(Principal p, System.Guid scheduleHeaderId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<System.Guid>(contents, "scheduleHeaderId", scheduleHeaderId);
            string action = "DeleteScheduleHeader";
            await this.SendRequestAsync(action, contents, true);
        }
        
        /// <summary>
        /// Rejection takes ScheduleLinesDto items under "schedulingLines" and returns nothing.
        /// Approval takes browser rows and returns a Guid.
        /// </summary>
        public void RejectScheduleLines(Principal p, List<ScheduleLinesDto> schedulingLines)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<List<ScheduleLinesDto>>(contents, "schedulingLines", schedulingLines);
            string action = "RejectScheduleLines";
            this.SendRequest(action, contents, true);
        }
        
        public async Task RejectScheduleLinesAsync(Principal p, List<ScheduleLinesDto> schedulingLines)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<List<ScheduleLinesDto>>(contents, "schedulingLines", schedulingLines);
            string action = "RejectScheduleLines";
            await this.SendRequestAsync(action, contents, true);
        }
        
        /// <summary>
        /// Sends the chosen browser rows under "schedulingCartItems" and returns a single Guid from
        /// the response, not one per row.
        /// </summary>
        public System.Guid ApproveScheduleLines(Principal p, List<SchedulingLineBrowserDto> schedulingCartItems)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<List<SchedulingLineBrowserDto>>(contents, "schedulingCartItems", schedulingCartItems);
            string action = "ApproveScheduleLines";
            return this.SendRequest<System.Guid>(action, contents, true);
        }
        
        /// <summary>
        /// Async twin of ApproveScheduleLines; the Guid arrives through the awaited task.
        /// </summary>
        public async Task<System.Guid> ApproveScheduleLinesAsync(Principal p, List<SchedulingLineBrowserDto> schedulingCartItems)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<List<SchedulingLineBrowserDto>>(contents, "schedulingCartItems", schedulingCartItems);
            string action = "ApproveScheduleLines";
            return await this.SendRequestAsync<System.Guid>(action, contents, true);
        }
    }
}
