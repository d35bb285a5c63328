/*
 * Proxy for the workflow service. It covers workflow definitions (list, fetch, save, copy, delete
 * and the in-progress check), the trigger catalogue, starting runs, advancing approval steps, and
 * reading approvals and approver history. Each method takes a fresh contents collection from
 * GetContents, appends each argument under a key equal to its parameter name, and calls
 * SendRequest or SendRequestAsync with the method name and true. Every operation has a blocking
 * twin and an awaited twin that build the same contents, so a new argument must be added to both.
 * StartWorkflowFromTrigger, GetWorkflowApproverHistory and GetWorkflowTriggers send no Principal.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.CoreApi.Client;
using GARMEVIO.Users.Client;
using GARMEVIO.Workflows.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    public class WorkflowsServiceRemote : ApiClientBase, IWorkflowsService
    {
        public WorkflowsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // Assigned after the base constructor has run, so nothing in that constructor sees
            // this name.
            this.ServiceName = "WorkflowsService";
        }

        public List<WorkflowDto> GetWorkflowsList(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var methodName = "GetWorkflowsList";
            // The list is returned exactly as SendRequest gives it; this class adds no filtering,
            // sorting or null handling.
            return SendRequest<List<WorkflowDto>>(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task<List<WorkflowDto>> GetWorkflowsListAsync(Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            var methodName = "GetWorkflowsList";
            return await SendRequestAsync<List<WorkflowDto>>(methodName, contents, true);
        }
        public WorkflowDto GetWorkflowById(Principal p, Guid workflowId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            // GetWorkflowById, CopyWorkflow, DeleteWorkflowById and CheckWorkflowInProgress all
            // append the same two entries, "p" and "workflowId". They differ only in methodName
            // and in the result type they request.
            AppendContent(contents, "workflowId", workflowId);
            var methodName = "GetWorkflowById";
            return SendRequest<WorkflowDto>(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task<WorkflowDto> GetWorkflowByIdAsync(Principal p, Guid workflowId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "workflowId", workflowId);
            var methodName = "GetWorkflowById";
            return await SendRequestAsync<WorkflowDto>(methodName, contents, true);
        }
        public void SaveWorkflow(Principal p, WorkflowDto workflowDto)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "workflowDto", workflowDto);
            var methodName = "SaveWorkflow";
            // The client draws no line between a new workflow and an existing one; both go out as
            // one "workflowDto" entry through the same SaveWorkflow call.
            SendRequest(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task SaveWorkflowAsync(Principal p, WorkflowDto workflowDto)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "workflowDto", workflowDto);
            var methodName = "SaveWorkflow";
            await SendRequestAsync(methodName, contents, true);
        }
        public void CopyWorkflow(Principal p, Guid workflowId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "workflowId", workflowId);
            var methodName = "CopyWorkflow";
            // CopyWorkflow returns nothing, so the caller receives no id for the copy. Finding the
            // copy needs a later query such as GetWorkflowsList.
            SendRequest(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task CopyWorkflowAsync(Principal p, Guid workflowId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "workflowId", workflowId);
            var methodName = "CopyWorkflow";
            await SendRequestAsync(methodName, contents, true);
        }
        public void DeleteWorkflowById(Principal p, Guid workflowId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "workflowId", workflowId);
            var methodName = "DeleteWorkflowById";
            // Only the id is sent, and no CheckWorkflowInProgress call is made here first; a
            // caller that needs that check must make it before deleting.
            SendRequest(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task DeleteWorkflowByIdAsync(Principal p, Guid workflowId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "workflowId", workflowId);
            var methodName = "DeleteWorkflowById";
            await SendRequestAsync(methodName, contents, true);
        }
        public List<WorkflowTrigger> GetWorkflowTriggers()
        {
            // No arguments are appended, but GetContents is still called because SendRequest
            // always takes a contents collection.
            var contents = GetContents();
            var methodName = "GetWorkflowTriggers";
            return SendRequest<List<WorkflowTrigger>>(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task<List<WorkflowTrigger>> GetWorkflowTriggersAsync()
        {
            var contents = GetContents();
            var methodName = "GetWorkflowTriggers";
            return await SendRequestAsync<List<WorkflowTrigger>>(methodName, contents, true);
        }

        public List<WorkflowBrowserDto> GetWorkflowBrowserList(Principal p, bool? isOpen = null)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            // isOpen defaults to null and is appended even then, so the "isOpen" entry is always
            // present. How a null value is written is left to AppendContent.
            AppendContent(contents, "isOpen", isOpen);
            var methodName = "GetWorkflowBrowserList";
            return SendRequest<List<WorkflowBrowserDto>>(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task<List<WorkflowBrowserDto>> GetWorkflowBrowserListAsync(Principal p, bool? isOpen = null)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "isOpen", isOpen);
            var methodName = "GetWorkflowBrowserList";
            return await SendRequestAsync<List<WorkflowBrowserDto>>(methodName, contents, true);
        }
        public void StartWorkflow(Principal p, WorkflowTriggerEvent triggerEvent)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "triggerEvent", triggerEvent);
            var methodName = "StartWorkflow";
            // StartWorkflow identifies the caller by a Principal, whereas StartWorkflowFromTrigger
            // below sends an organisation id string instead, with the same triggerEvent key.
            SendRequest(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task StartWorkflowAsync(Principal p, WorkflowTriggerEvent triggerEvent)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "triggerEvent", triggerEvent);
            var methodName = "StartWorkflow";
            await SendRequestAsync(methodName, contents, true);
        }
        public void StartWorkflowFromTrigger(string orgId, WorkflowTriggerEvent triggerEvent)
        {
            var contents = GetContents();
            // orgId is appended without any check, so a null or empty string reaches AppendContent
            // as it is.
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "triggerEvent", triggerEvent);
            var methodName = "StartWorkflowFromTrigger";
            SendRequest(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task StartWorkflowFromTriggerAsync(string orgId, WorkflowTriggerEvent triggerEvent)
        {
            var contents = GetContents();
            AppendContent(contents, "orgId", orgId);
            AppendContent(contents, "triggerEvent", triggerEvent);
            var methodName = "StartWorkflowFromTrigger";
            await SendRequestAsync(methodName, contents, true);
        }
        public void CreateNextStepTaskOnCurrentTaskComplete(Principal p, Guid currentStepId, Guid referenceId, Guid approverId, Guid triggeredById, DateTimeOffset triggeredOn, string workflowNumber)
        {
            var contents = GetContents();
            // The seven arguments are appended one by one, each under its own name. None of the
            // Guids is checked, so Guid.Empty in any of them is sent as given.
            AppendContent(contents, "p", p);
            AppendContent(contents, "currentStepId", currentStepId);
            AppendContent(contents, "referenceId", referenceId);
            AppendContent(contents, "approverId", approverId);
            AppendContent(contents, "triggeredById", triggeredById);
            // triggeredOn is a DateTimeOffset, so the value handed to AppendContent carries its
            // UTC offset, unlike the plain DateTime fromTimestamp in GetWorkflowApproverHistory.
            AppendContent(contents, "triggeredOn", triggeredOn);
            AppendContent(contents, "workflowNumber", workflowNumber);
            var methodName = "CreateNextStepTaskOnCurrentTaskComplete";
            SendRequest(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task CreateNextStepTaskOnCurrentTaskCompleteAsync(Principal p, Guid currentStepId, Guid referenceId, Guid approverId, Guid triggeredById, DateTimeOffset triggeredOn, string workflowNumber)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "currentStepId", currentStepId);
            AppendContent(contents, "referenceId", referenceId);
            AppendContent(contents, "approverId", approverId);
            AppendContent(contents, "triggeredById", triggeredById);
            AppendContent(contents, "triggeredOn", triggeredOn);
            AppendContent(contents, "workflowNumber", workflowNumber);
            var methodName = "CreateNextStepTaskOnCurrentTaskComplete";
            await SendRequestAsync(methodName, contents, true);
        }
        public WorkflowStep GetWorkflowStepById(Principal p, Guid stepId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "stepId", stepId);
            var methodName = "GetWorkflowStepById";
            return SendRequest<WorkflowStep>(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task<WorkflowStep> GetWorkflowStepByIdAsync(Principal p, Guid stepId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "stepId", stepId);
            var methodName = "GetWorkflowStepById";
            return await SendRequestAsync<WorkflowStep>(methodName, contents, true);
        }
        public string GetLinkDescription(Principal p, Guid stepId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "stepId", stepId);
            var methodName = "GetLinkDescription";
            // The result type here is string rather than a DTO. The request reuses the "stepId"
            // key and argument pair of GetWorkflowStepById and differs only in methodName.
            return SendRequest<string>(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task<string> GetLinkDescriptionAsync(Principal p, Guid stepId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "stepId", stepId);
            var methodName = "GetLinkDescription";
            return await SendRequestAsync<string>(methodName, contents, true);
        }
        public List<WorkflowApprovalDto> GetWorkflowApprovals(Principal p, bool myApprovalsOnly, bool? isOpen)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            // myApprovalsOnly is a plain bool and is always sent as true or false, while isOpen
            // may be null; they travel as two separate entries.
            AppendContent(contents, "myApprovalsOnly", myApprovalsOnly);
            AppendContent(contents, "isOpen", isOpen);
            var methodName = "GetWorkflowApprovals";
            return SendRequest<List<WorkflowApprovalDto>>(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task<List<WorkflowApprovalDto>> GetWorkflowApprovalsAsync(Principal p, bool myApprovalsOnly, bool? isOpen)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "myApprovalsOnly", myApprovalsOnly);
            AppendContent(contents, "isOpen", isOpen);
            var methodName = "GetWorkflowApprovals";
            return await SendRequestAsync<List<WorkflowApprovalDto>>(methodName, contents, true);
        }
        public List<WorkflowApprovalDto> GetWorkflowApprovalsBySearch(Principal p, bool myApprovalsOnly, string searchText, bool? isOpen)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "myApprovalsOnly", myApprovalsOnly);
            // searchText is appended unchecked, so a null or empty search is still sent to
            // GetWorkflowApprovalsBySearch rather than falling back to GetWorkflowApprovals.
            AppendContent(contents, "searchText", searchText);
            AppendContent(contents, "isOpen", isOpen);
            var methodName = "GetWorkflowApprovalsBySearch";
            return SendRequest<List<WorkflowApprovalDto>>(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task<List<WorkflowApprovalDto>> GetWorkflowApprovalsBySearchAsync(Principal p, bool myApprovalsOnly, string searchText, bool? isOpen)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "myApprovalsOnly", myApprovalsOnly);
            AppendContent(contents, "searchText", searchText);
            AppendContent(contents, "isOpen", isOpen);
            var methodName = "GetWorkflowApprovalsBySearch";
            return await SendRequestAsync<List<WorkflowApprovalDto>>(methodName, contents, true);
        }
        public List<WorkflowApproverNotificationDto> GetWorkflowApproverHistory(Int32 limit, DateTime fromTimestamp)
        {
            var contents = GetContents();
            // limit is not validated, so zero or a negative number is sent as it is. No Principal
            // is appended, so nothing on this side scopes the history to a caller.
            AppendContent(contents, "limit", limit);
            AppendContent(contents, "fromTimestamp", fromTimestamp);
            var methodName = "GetWorkflowApproverHistory";
            return SendRequest<List<WorkflowApproverNotificationDto>>(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task<List<WorkflowApproverNotificationDto>> GetWorkflowApproverHistoryAsync(Int32 limit, DateTime fromTimestamp)
        {
            var contents = GetContents();
            AppendContent(contents, "limit", limit);
            AppendContent(contents, "fromTimestamp", fromTimestamp);
            var methodName = "GetWorkflowApproverHistory";
            return await SendRequestAsync<List<WorkflowApproverNotificationDto>>(methodName, contents, true);
        }

        public bool CheckWorkflowInProgress(Principal p, Guid workflowId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "workflowId", workflowId);
            var methodName = "CheckWorkflowInProgress";
            // The answer is requested as a bool, a value type, so through this signature it cannot
            // come back as null.
            return SendRequest<bool>(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task<bool> CheckWorkflowInProgressAsync(Principal p, Guid workflowId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "workflowId", workflowId);
            var methodName = "CheckWorkflowInProgress";
            return await SendRequestAsync<bool>(methodName, contents, true);
        }
    }
}
