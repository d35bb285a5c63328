/*
 * Remote client for the reporting service: it fetches report data, starts report jobs, reads
 * report header details and lists report definitions and groups. Every method uses the same steps.
 * It takes fresh content from GetContents, appends each argument under a key matching its
 * parameter name, and sends the content with an operation name and the flag true. The send helper
 * depends on the result shape. SendRequestReturnDataSet and SendRequestReturnDataTable serve the
 * ADO.NET results, the generic SendRequest serves DTOs, lists and Guids, and each has an Async
 * twin. No state is kept beyond what the constructor passes to the base class.
 */
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.CustomReports.Contracts;
using GARMEVIO.Reporting.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class ReportingServiceRemote : ApiClientBase, IReportingService
    {
        public ReportingServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // ServiceName is set once here, before any request method runs; the methods below pass
            // only short operation names to the send helpers.
            this.ServiceName = "ReportingService";
        }

        /// <summary>
        /// Sends six arguments in a fixed order under fixed keys; any of the lists or the
        /// dictionary can be passed as given, and this method does no checking of them before
        /// sending.
        /// </summary>
        public DataSet GetReportData(Principal principal, ReportType view, List<ViewParameter> parameters, List<InClauseViewParameter> inClauses, List<ViewParameter> sortOption, Dictionary<string, object> keyValueParameters)
        {
            var content = this.GetContents();
            this.AppendContent(content, "principal", principal);
            this.AppendContent(content, "view", view);
            this.AppendContent(content, "parameters", parameters);
            this.AppendContent(content, "inClauses", inClauses);
            this.AppendContent(content, "sortOption", sortOption);
            this.AppendContent(content, "keyValueParameters", keyValueParameters);
            
            string requestUri = "GetReportData";
            // Uses the DataSet-specific send helper instead of the generic one, so the reply is
            // returned as a DataSet holding whatever tables the report produces.
            return this.SendRequestReturnDataSet(requestUri, content, true);
        }

        public async Task<DataSet> GetReportDataAsync(Principal principal, ReportType view, List<ViewParameter> parameters, List<InClauseViewParameter> inClauses, List<ViewParameter> sortOption, Dictionary<string, object> keyValueParameters)
        {
            var content = this.GetContents();
            this.AppendContent(content, "principal", principal);
            this.AppendContent(content, "view", view);
            this.AppendContent(content, "parameters", parameters);
            this.AppendContent(content, "inClauses", inClauses);
            this.AppendContent(content, "sortOption", sortOption);
            this.AppendContent(content, "keyValueParameters", keyValueParameters);
            
            string requestUri = "GetReportData";
            return await this.SendRequestReturnDataSetAsync(requestUri, content, true);
        }

        /// <summary>
        /// This overload takes the same six arguments as GetReportData but returns a Guid instead
        /// of data, sent to the operation named GetReportDataJob.
        /// </summary>
        public System.Guid BeginGetReportData(Principal principal, ReportType view, List<ViewParameter> parameters, List<InClauseViewParameter> inClauses, List<ViewParameter> sortOption, Dictionary<string, object> keyValueParameters)
        {
            var content = this.GetContents();
            this.AppendContent(content, "principal", principal);
            this.AppendContent(content, "view", view);
            this.AppendContent(content, "parameters", parameters);
            this.AppendContent(content, "inClauses", inClauses);
            this.AppendContent(content, "sortOption", sortOption);
            this.AppendContent(content, "keyValueParameters", keyValueParameters);
            
            // The operation name here is GetReportDataJob, not BeginGetReportData; the criteria
            // overload below uses BeginGetReportData, so the two Begin overloads reach different
            // operations.
            string requestUri = "GetReportDataJob";
            return this.SendRequest<System.Guid>(requestUri, content, true);
        }

        public async Task<System.Guid> BeginGetReportDataAsync(Principal principal, ReportType view, List<ViewParameter> parameters, List<InClauseViewParameter> inClauses, List<ViewParameter> sortOption, Dictionary<string, object> keyValueParameters)
        {
            var content = this.GetContents();
            this.AppendContent(content, "principal", principal);
            this.AppendContent(content, "view", view);
            this.AppendContent(content, "parameters", parameters);
            this.AppendContent(content, "inClauses", inClauses);
            this.AppendContent(content, "sortOption", sortOption);
            this.AppendContent(content, "keyValueParameters", keyValueParameters);
            
            string requestUri = "GetReportDataJob";
            return await this.SendRequestAsync<System.Guid>(requestUri, content, true);
        }

        /// <summary>
        /// Sends all inputs as one ReportingCriteria object under the key "criteria", instead of
        /// the separate principal, view, parameter, in-clause, sort and key-value arguments used
        /// above.
        /// </summary>
        public System.Guid BeginGetReportData(ReportingCriteria criteria)
        {
            var content = this.GetContents();
            this.AppendContent(content, "criteria", criteria);
            
            // This string matches the method name, unlike the six-argument overload, which posts
            // to GetReportDataJob.
            string requestUri = "BeginGetReportData";
            return this.SendRequest<System.Guid>(requestUri, content, true);
        }

        public async Task<System.Guid> BeginGetReportDataAsync(ReportingCriteria criteria)
        {
            var content = this.GetContents();
            this.AppendContent(content, "criteria", criteria);
            
            string requestUri = "BeginGetReportData";
            return await this.SendRequestAsync<System.Guid>(requestUri, content, true);
        }

        /// <summary>
        /// Adds a list of strings under the key "values" next to the criteria and posts to its own
        /// operation name, so it is a separate call from BeginGetReportData rather than a flag on
        /// it.
        /// </summary>
        public System.Guid BeginGetReportDataWithValues(ReportingCriteria criteria, List<string> values)
        {
            var content = this.GetContents();
            this.AppendContent(content, "criteria", criteria);
            this.AppendContent(content, "values", values);
            
            string requestUri = "BeginGetReportDataWithValues";
            return this.SendRequest<System.Guid>(requestUri, content, true);
        }

        public async Task<System.Guid> BeginGetReportDataWithValuesAsync(ReportingCriteria criteria, List<string> values)
        {
            var content = this.GetContents();
            this.AppendContent(content, "criteria", criteria);
            this.AppendContent(content, "values", values);
            
            string requestUri = "BeginGetReportDataWithValues";
            return await this.SendRequestAsync<System.Guid>(requestUri, content, true);
        }

        /// <summary>
        /// Identifies the organisation by a string orgId and the stock point by a Guid, and returns
        /// the header as an untyped DataTable.
        /// </summary>
        public DataTable GetReportHeaderInfo(string orgId, System.Guid currentStockpoint)
        {
            var content = this.GetContents();
            this.AppendContent(content, "orgId", orgId);
            this.AppendContent(content, "currentStockpoint", currentStockpoint);
            
            string requestUri = "GetReportHeaderInfo";
            // The DataTable-specific helper is used here because the result is a single table, not
            // a DataSet or a typed DTO.
            return this.SendRequestReturnDataTable(requestUri, content, true);
        }

        public async Task<DataTable> GetReportHeaderInfoAsync(string orgId, System.Guid currentStockpoint)
        {
            var content = this.GetContents();
            this.AppendContent(content, "orgId", orgId);
            this.AppendContent(content, "currentStockpoint", currentStockpoint);
            
            string requestUri = "GetReportHeaderInfo";
            return await this.SendRequestReturnDataTableAsync(requestUri, content, true);
        }

        /// <summary>
        /// Returns the header as a typed ReportHeaderDto; it sends a Principal instead of the orgId
        /// string that GetReportHeaderInfo takes, and it posts to its own operation name.
        /// </summary>
        public ReportHeaderDto GetReportHeaderInfoDto(Principal p, System.Guid currentStockpoint)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "currentStockpoint", currentStockpoint);
            
            string requestUri = "GetReportHeaderInfoDto";
            return this.SendRequest<ReportHeaderDto>(requestUri, content, true);
        }

        public async Task<ReportHeaderDto> GetReportHeaderInfoDtoAsync(Principal p, System.Guid currentStockpoint)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "currentStockpoint", currentStockpoint);
            
            string requestUri = "GetReportHeaderInfoDto";
            return await this.SendRequestAsync<ReportHeaderDto>(requestUri, content, true);
        }

        /// <summary>
        /// The three booleans are sent unchanged under their own keys, including the name
        /// useWorkSateParm as written; the keys must stay as spelled here for the request content
        /// to stay the same.
        /// </summary>
        public ReportDefinitionDto GetReportDefinitionById(System.Guid reportId, bool useListParameters, bool useWorkSateParm, bool useMultiSelectLists)
        {
            var content = this.GetContents();
            this.AppendContent(content, "reportId", reportId);
            this.AppendContent(content, "useListParameters", useListParameters);
            this.AppendContent(content, "useWorkSateParm", useWorkSateParm);
            this.AppendContent(content, "useMultiSelectLists", useMultiSelectLists);
            
            string requestUri = "GetReportDefinitionById";
            return this.SendRequest<ReportDefinitionDto>(requestUri, content, true);
        }

        /// <summary>
        /// Async twin of GetReportDefinitionById: same keys, same operation name, same reply type,
        /// awaited through SendRequestAsync.
        /// </summary>
        public async Task<ReportDefinitionDto> GetReportDefinitionByIdAsync(System.Guid reportId, bool useListParameters, bool useWorkSateParm, bool useMultiSelectLists)
        {
            var content = this.GetContents();
            this.AppendContent(content, "reportId", reportId);
            this.AppendContent(content, "useListParameters", useListParameters);
            this.AppendContent(content, "useWorkSateParm", useWorkSateParm);
            this.AppendContent(content, "useMultiSelectLists", useMultiSelectLists);
            
            string requestUri = "GetReportDefinitionById";
            return await this.SendRequestAsync<ReportDefinitionDto>(requestUri, content, true);
        }

        /// <summary>
        /// Lists reports for a context string; it sends the same three boolean keys as the
        /// definition lookups, so a change to one of those keys has to be repeated in every method
        /// that sends them.
        /// </summary>
        public List<ReportXRefDto> GetAvailableReports(string context, bool useListParameters, bool useWorkSateParm, bool useMultiSelectLists)
        {
            var content = this.GetContents();
            this.AppendContent(content, "context", context);
            this.AppendContent(content, "useListParameters", useListParameters);
            this.AppendContent(content, "useWorkSateParm", useWorkSateParm);
            this.AppendContent(content, "useMultiSelectLists", useMultiSelectLists);
            
            string requestUri = "GetAvailableReports";
            return this.SendRequest<List<ReportXRefDto>>(requestUri, content, true);
        }

        public async Task<List<ReportXRefDto>> GetAvailableReportsAsync(string context, bool useListParameters, bool useWorkSateParm, bool useMultiSelectLists)
        {
            var content = this.GetContents();
            this.AppendContent(content, "context", context);
            this.AppendContent(content, "useListParameters", useListParameters);
            this.AppendContent(content, "useWorkSateParm", useWorkSateParm);
            this.AppendContent(content, "useMultiSelectLists", useMultiSelectLists);
            
            string requestUri = "GetAvailableReports";
            return await this.SendRequestAsync<List<ReportXRefDto>>(requestUri, content, true);
        }

        /// <summary>
        /// The only lookup here with no selector argument: it sends just the three booleans and
        /// returns every report group the service replies with.
        /// </summary>
        public List<ReportGroupDto> GetReportGroups(bool useListParameters, bool useWorkSateParm, bool useMultiSelectLists)
        {
            var content = this.GetContents();
            this.AppendContent(content, "useListParameters", useListParameters);
            this.AppendContent(content, "useWorkSateParm", useWorkSateParm);
            this.AppendContent(content, "useMultiSelectLists", useMultiSelectLists);
            
            string requestUri = "GetReportGroups";
            return this.SendRequest<List<ReportGroupDto>>(requestUri, content, true);
        }

        public async Task<List<ReportGroupDto>> GetReportGroupsAsync(bool useListParameters, bool useWorkSateParm, bool useMultiSelectLists)
        {
            var content = this.GetContents();
            this.AppendContent(content, "useListParameters", useListParameters);
            this.AppendContent(content, "useWorkSateParm", useWorkSateParm);
            this.AppendContent(content, "useMultiSelectLists", useMultiSelectLists);
            
            string requestUri = "GetReportGroups";
            return await this.SendRequestAsync<List<ReportGroupDto>>(requestUri, content, true);
        }

        /// <summary>
        /// Two ways to list a group's reports: this one selects the group by a ReportGroupType
        /// value, and GetReportsByGroupId below selects it by Guid; each posts to its own operation
        /// name.
        /// </summary>
        public List<ReportDefinitionDto> GetReportsByGroup(ReportGroupType group, bool useListParameters, bool useWorkSateParm, bool useMultiSelectLists)
        {
            var content = this.GetContents();
            this.AppendContent(content, "group", group);
            this.AppendContent(content, "useListParameters", useListParameters);
            this.AppendContent(content, "useWorkSateParm", useWorkSateParm);
            this.AppendContent(content, "useMultiSelectLists", useMultiSelectLists);
            
            string requestUri = "GetReportsByGroup";
            return this.SendRequest<List<ReportDefinitionDto>>(requestUri, content, true);
        }

        public async Task<List<ReportDefinitionDto>> GetReportsByGroupAsync(ReportGroupType group, bool useListParameters, bool useWorkSateParm, bool useMultiSelectLists)
        {
            var content = this.GetContents();
            this.AppendContent(content, "group", group);
            this.AppendContent(content, "useListParameters", useListParameters);
            this.AppendContent(content, "useWorkSateParm", useWorkSateParm);
            this.AppendContent(content, "useMultiSelectLists", useMultiSelectLists);
            
            string requestUri = "GetReportsByGroup";
            return await this.SendRequestAsync<List<ReportDefinitionDto>>(requestUri, content, true);
        }

        /// <summary>
        /// Selects the group by its Guid under the key "groupId" and returns the same List of
        /// ReportDefinitionDto as GetReportsByGroup.
        /// </summary>
        public List<ReportDefinitionDto> GetReportsByGroupId(System.Guid groupId, bool useListParameters, bool useWorkSateParm, bool useMultiSelectLists)
        {
            var content = this.GetContents();
            this.AppendContent(content, "groupId", groupId);
            this.AppendContent(content, "useListParameters", useListParameters);
            this.AppendContent(content, "useWorkSateParm", useWorkSateParm);
            this.AppendContent(content, "useMultiSelectLists", useMultiSelectLists);
            
            string requestUri = "GetReportsByGroupId";
            return this.SendRequest<List<ReportDefinitionDto>>(requestUri, content, true);
        }

        public async Task<List<ReportDefinitionDto>> GetReportsByGroupIdAsync(System.Guid groupId, bool useListParameters, bool useWorkSateParm, bool useMultiSelectLists)
        {
            var content = this.GetContents();
            this.AppendContent(content, "groupId", groupId);
            this.AppendContent(content, "useListParameters", useListParameters);
            this.AppendContent(content, "useWorkSateParm", useWorkSateParm);
            this.AppendContent(content, "useMultiSelectLists", useMultiSelectLists);
            
            string requestUri = "GetReportsByGroupId";
            return await this.SendRequestAsync<List<ReportDefinitionDto>>(requestUri, content, true);
        }

        /// <summary>
        /// Starts a remote report run from a Principal and a RemoteReportParameters object and
        /// returns the Guid in the reply; nothing in this class reads that Guid back.
        /// </summary>
        public System.Guid BeginRunRemoteReport(Principal principal, RemoteReportParameters remoteReportParameters)
        {
            var content = this.GetContents();
            this.AppendContent(content, "principal", principal);
            this.AppendContent(content, "remoteReportParameters", remoteReportParameters);
            
            string requestUri = "BeginRunRemoteReport";
            return this.SendRequest<System.Guid>(requestUri, content, true);
        }

        public async Task<System.Guid> BeginRunRemoteReportAsync(Principal principal, RemoteReportParameters remoteReportParameters)
        {
            var content = this.GetContents();
            this.AppendContent(content, "principal", principal);
            this.AppendContent(content, "remoteReportParameters", remoteReportParameters);
            
            string requestUri = "BeginRunRemoteReport";
            // Awaits the generic async helper with System.Guid as the type argument, so the
            // returned task completes with the Guid from the reply.
            return await this.SendRequestAsync<System.Guid>(requestUri, content, true);
        }
    }
}
