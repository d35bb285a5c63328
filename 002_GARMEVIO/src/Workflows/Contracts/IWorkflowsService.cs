/*
 * Declares the workflow contract: an ApprovalType enum and a service for workflow definitions
 * (list, get, save, copy, delete), triggers, starting workflows, step tasks, approval lookups and
 * an in-progress check. Every operation comes as a blocking and an Async member. Most take a
 * Principal; StartWorkflowFromTrigger takes an orgId string instead, and GetWorkflowTriggers and
 * GetWorkflowApproverHistory take no caller identity.
 */
#region System

using System;
using System.Collections.Generic;
using System.Threading.Tasks;
#endregion

using GARMEVIO.Users.Client;
using GARMEVIO.Workflows.Contracts;

namespace GARMEVIO.Workflows.Contracts
{
    /// <summary>
    /// Single is declared last but holds 0, so it is the value of an unset ApprovalType field;
    /// Series is 1 and Parallel is 2.
    /// </summary>
    public enum ApprovalType
    {
        Series = 1,
        Parallel = 2,
        Single = 0
    }

    public interface IWorkflowsService
    {
        List<WorkflowDto> GetWorkflowsList(Principal p);
        Task<List<WorkflowDto>> GetWorkflowsListAsync(Principal p);
        WorkflowDto GetWorkflowById(Principal p, Guid workflowId);
        Task<WorkflowDto> GetWorkflowByIdAsync(Principal p, Guid workflowId);
        void SaveWorkflow(Principal p, WorkflowDto workflowDto);
        Task SaveWorkflowAsync(Principal p, WorkflowDto workflowDto);
        void CopyWorkflow(Principal p, Guid workflowId);
        Task CopyWorkflowAsync(Principal p, Guid workflowId);
        void DeleteWorkflowById(Principal p, Guid workflowId);
        Task DeleteWorkflowByIdAsync(Principal p, Guid workflowId);
        List<WorkflowTrigger> GetWorkflowTriggers();
        Task<List<WorkflowTrigger>> GetWorkflowTriggersAsync();
        /// <summary>
        /// isOpen is nullable on the browser and approval queries, so the signature allows true,
        /// false or null.
        /// </summary>
        List<WorkflowBrowserDto> GetWorkflowBrowserList(Principal p, bool? isOpen);
        Task<List<WorkflowBrowserDto>> GetWorkflowBrowserListAsync(Principal p, bool? isOpen);
        /// <summary>
        /// StartWorkflow and StartWorkflowFromTrigger take the same WorkflowTriggerEvent and differ
        /// only in whether the caller passes a Principal or a bare orgId string.
        /// </summary>
        void StartWorkflow(Principal p, WorkflowTriggerEvent triggerEvent);
        Task StartWorkflowAsync(Principal p, WorkflowTriggerEvent triggerEvent);
        void StartWorkflowFromTrigger(string orgId, WorkflowTriggerEvent triggerEvent);
        Task StartWorkflowFromTriggerAsync(string orgId, WorkflowTriggerEvent triggerEvent);
        /// <summary>
        /// Four Guids follow the Principal in a row, so swapping currentStepId, referenceId,
        /// approverId or triggeredById compiles unnoticed; named arguments at call sites guard
        /// against this.
        /// </summary>
        void CreateNextStepTaskOnCurrentTaskComplete(Principal p, Guid currentStepId, Guid referenceId, Guid approverId, Guid triggeredById, DateTimeOffset triggeredOn, string workflowNumber);
        Task CreateNextStepTaskOnCurrentTaskCompleteAsync(Principal p, Guid currentStepId, Guid referenceId, Guid approverId, Guid triggeredById, DateTimeOffset triggeredOn, string workflowNumber);
        WorkflowStep GetWorkflowStepById(Principal p, Guid stepId);
        Task<WorkflowStep> GetWorkflowStepByIdAsync(Principal p, Guid stepId);
        string GetLinkDescription(Principal p, Guid stepId);
        Task<string> GetLinkDescriptionAsync(Principal p, Guid stepId);
        List<WorkflowApprovalDto> GetWorkflowApprovals(Principal p, bool myApprovalsOnly, bool? isOpen);
        Task<List<WorkflowApprovalDto>> GetWorkflowApprovalsAsync(Principal p, bool myApprovalsOnly, bool? isOpen);
        List<WorkflowApprovalDto> GetWorkflowApprovalsBySearch(Principal p, bool myApprovalsOnly, string searchText, bool? isOpen);
        Task<List<WorkflowApprovalDto>> GetWorkflowApprovalsBySearchAsync(Principal p, bool myApprovalsOnly, string searchText, bool? isOpen);
        /// <summary>
        /// fromTimestamp is a plain DateTime, not a DateTimeOffset like triggeredOn above, so its
        /// kind (UTC, local or unspecified) is not fixed by the type.
        /// </summary>
        List<WorkflowApproverNotificationDto> GetWorkflowApproverHistory(int limit, DateTime fromTimestamp);
        Task<List<WorkflowApproverNotificationDto>> GetWorkflowApproverHistoryAsync(int limit, DateTime fromTimestamp);
        bool CheckWorkflowInProgress(Principal p, Guid workflowId);
        Task<bool> CheckWorkflowInProgressAsync(Principal p, Guid workflowId);
    }

}
