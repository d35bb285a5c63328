/*
 * Reads service-schedule data from a remote service named "ServiceScheduleService": a paged view
 * filtered by search criteria, and the event history of one work order. Unlike the other clients
 * here, these calls send no Principal. Instead, each sends an organisation id string under "orgId"
 * as its first entry. Each read has an async twin that sends the same entries.
 */
using GARMEVIO.Service.Contracts;
using GARMEVIO.Users.Client;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.CoreApi.Client
{
    
    
    public class ServiceScheduleServiceRemote : ApiClientBase, GARMEVIO.Service.Contracts.IServiceScheduleService
    {
        
        public ServiceScheduleServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : 
                base(apiUrl, authToken)
        {
            this.ServiceName = "ServiceScheduleService";
        }
        
        /// <summary>
        /// The criteria go as one object under "criteria", and no separate page number or size
        /// argument is sent. The result comes back as a ServiceScheduleViewPagingEnvelope.
        /// </summary>
        public ServiceScheduleViewPagingEnvelope GetPagedServiceScheduleView(string orgId, ServiceScheduleSearchCriteria criteria)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<string>(contents, "orgId", orgId);
            this.AppendContent<ServiceScheduleSearchCriteria>(contents, "criteria", criteria);
            string action = "GetPagedServiceScheduleView";
            return this.SendRequest<ServiceScheduleViewPagingEnvelope>(action, contents, true);
        }
        
        /// <summary>
        /// Async twin of GetPagedServiceScheduleView with the same "orgId" and "criteria" entries.
        /// </summary>
        public async Task<ServiceScheduleViewPagingEnvelope> GetPagedServiceScheduleViewAsync(string orgId, ServiceScheduleSearchCriteria criteria)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<string>(contents, "orgId", orgId);
            this.AppendContent<ServiceScheduleSearchCriteria>(contents, "criteria", criteria);
            string action = "GetPagedServiceScheduleView";
            return await this.SendRequestAsync<ServiceScheduleViewPagingEnvelope>(action, contents, true);
        }
        
        /// <summary>
        /// Requests the history of one work order by its Guid, sending the orgId along with it.
        /// </summary>
        public ServiceEventsHistoryDto GetServiceEventHistory(string orgId, System.Guid workOrderId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<string>(contents, "orgId", orgId);
            this.AppendContent<System.Guid>(contents, "workOrderId", workOrderId);
            string action = "GetServiceEventHistory";
            return this.SendRequest<ServiceEventsHistoryDto>(action, contents, true);
        }
        
        /// <summary>
        /// Async twin of GetServiceEventHistory; the history arrives through the awaited task.
        /// </summary>
        public async Task<ServiceEventsHistoryDto> GetServiceEventHistoryAsync(string orgId, System.Guid workOrderId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<string>(contents, "orgId", orgId);
            this.AppendContent<System.Guid>(contents, "workOrderId", workOrderId);
            string action = "GetServiceEventHistory";
            return await this.SendRequestAsync<ServiceEventsHistoryDto>(action, contents, true);
        }
    }
}
