/*
 * Forwards scheduled-report operations to a remote API rather than running them in process. Each
 * method starts from the dictionary GetContents returns and adds its arguments under fixed string
 * keys with AppendContent. It then hands that dictionary to SendRequest or SendRequestAsync with
 * an action string that repeats the method name minus any Async suffix, and passes true as the
 * last argument. Calls come in synchronous and asynchronous pairs that send the same action and
 * keys, so a change to one member of a pair has to be copied to the other. The only state this
 * class sets is the ServiceName assigned in the constructor.
 */
using GARMEVIO.CustomReports.Contracts;
using GARMEVIO.Users.Client;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.CoreApi.Client
{
    
    
    /// <summary>
    /// Implements IScheduledReportsService, so an instance can be handed to any code that expects
    /// that interface.
    /// </summary>
    public class ScheduledReportsServiceRemote : ApiClientBase, GARMEVIO.CustomReports.Contracts.IScheduledReportsService
    {
        
        /// <summary>
        /// The URL and token go straight to ApiClientBase; the only thing this constructor adds is
        /// the service name.
        /// </summary>
        public ScheduledReportsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : 
                base(apiUrl, authToken)
        {
            // ServiceName is the only member this class sets on the base, and no method here
            // changes it afterward.
            this.ServiceName = "ScheduledReportsService";
        }
        
        /// <summary>
        /// Looks up one scheduled report by id. The principal and the id are sent as separate
        /// entries keyed "p" and "scheduledReportId". The keys are string literals, so renaming the
        /// C# parameters does not change what is sent.
        /// </summary>
        public ScheduledReportDto Get(Principal p, System.Guid scheduledReportId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<System.Guid>(contents, "scheduledReportId", scheduledReportId);
            string action = "Get";
            return this.SendRequest<ScheduledReportDto>(action, contents, true);
        }
        
        /// <summary>
        /// Async twin of Get with the same action and keys; the result comes back through the task
        /// returned by SendRequestAsync.
        /// </summary>
        public async Task<ScheduledReportDto> GetAsync(Principal p, System.Guid scheduledReportId)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<System.Guid>(contents, "scheduledReportId", scheduledReportId);
            string action = "Get";
            return await this.SendRequestAsync<ScheduledReportDto>(action, contents, true);
        }
        
        /// <summary>
        /// Sends both an existing report id and a schedule and returns a ScheduledReportDto.
        /// CreateScheduledReport, by contrast, sends only the schedule and returns nothing. The key
        /// string "reportScheduledDto" is spelled as shown and does not follow the type name
        /// ReportScheduleDto.
        /// </summary>
        public ScheduledReportDto CreateScheduledReportDto(Principal p, System.Guid scheduledReportId, ReportScheduleDto reportScheduledDto)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<System.Guid>(contents, "scheduledReportId", scheduledReportId);
            this.AppendContent<ReportScheduleDto>(contents, "reportScheduledDto", reportScheduledDto);
            string action = "CreateScheduledReportDto";
            return this.SendRequest<ScheduledReportDto>(action, contents, true);
        }
        
        /// <summary>
        /// Async twin of CreateScheduledReportDto, sending the same three keys.
        /// </summary>
        public async Task<ScheduledReportDto> CreateScheduledReportDtoAsync(Principal p, System.Guid scheduledReportId, ReportScheduleDto reportScheduledDto)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<System.Guid>(contents, "scheduledReportId", scheduledReportId);
            this.AppendContent<ReportScheduleDto>(contents, "reportScheduledDto", reportScheduledDto);
            string action = "CreateScheduledReportDto";
            return await this.SendRequestAsync<ScheduledReportDto>(action, contents, true);
        }
        
        /// <summary>
        /// Sends no id and returns nothing; use CreateScheduledReportDto when the resulting dto is
        /// needed.
        /// </summary>
        public void CreateScheduledReport(Principal p, ReportScheduleDto reportScheduledDto)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<ReportScheduleDto>(contents, "reportScheduledDto", reportScheduledDto);
            string action = "CreateScheduledReport";
            this.SendRequest(action, contents, true);
        }
        
        /// <summary>
        /// Async twin of CreateScheduledReport with the same two keys.
        /// </summary>
        public async Task CreateScheduledReportAsync(Principal p, ReportScheduleDto reportScheduledDto)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<ReportScheduleDto>(contents, "reportScheduledDto", reportScheduledDto);
            string action = "CreateScheduledReport";
            await this.SendRequestAsync(action, contents, true);
        }
        
        /// <summary>
        /// Sends the whole ScheduledReportDto under "scheduledReportDto", and nothing is returned
        /// to the caller.
        /// </summary>
        public void Save(Principal p, ScheduledReportDto scheduledReportDto)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<ScheduledReportDto>(contents, "scheduledReportDto", scheduledReportDto);
            string action = "Save";
            this.SendRequest(action, contents, true);
        }
        
        public async Task SaveAsync(Principal p, ScheduledReportDto scheduledReportDto)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<ScheduledReportDto>(contents, "scheduledReportDto", scheduledReportDto);
            string action = "Save";
            await this.SendRequestAsync(action, contents, true);
        }
        
        /// <summary>
        /// Takes the full dto rather than an id and sends it under the same key that Save uses.
        /// </summary>
        public void Delete(Principal p, ScheduledReportDto scheduledReportDto)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<ScheduledReportDto>(contents, "scheduledReportDto", scheduledReportDto);
            string action = "Delete";
            this.SendRequest(action, contents, true);
        }
        
        public async Task DeleteAsync(Principal p, ScheduledReportDto scheduledReportDto)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            this.AppendContent<ScheduledReportDto>(contents, "scheduledReportDto", scheduledReportDto);
            string action = "Delete";
            await this.SendRequestAsync(action, contents, true);
        }
        
        /// <summary>
        /// Takes only the principal. No report id is sent, and the result is a ScheduledReportView
        /// rather than a ScheduledReportDto.
        /// </summary>
        public ScheduledReportView GetScheduledReport(Principal p)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            string action = "GetScheduledReport";
            return this.SendRequest<ScheduledReportView>(action, contents, true);
        }
        
        /// <summary>
        /// Async form of GetScheduledReport, using the same action and the single "p" key.
        /// </summary>
        public async Task<ScheduledReportView> GetScheduledReportAsync(Principal p)
        {
            Dictionary<string, string> contents = this.GetContents();
            this.AppendContent<Principal>(contents, "p", p);
            string action = "GetScheduledReport";
            return await this.SendRequestAsync<ScheduledReportView>(action, contents, true);
        }
    }
}
