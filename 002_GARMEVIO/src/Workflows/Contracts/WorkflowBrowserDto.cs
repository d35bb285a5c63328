/*
 * Lists one workflow instance for browsing: its name and trigger, the current step, task and
 * owner, and the step count with optional estimated minutes. It also holds creation and completion
 * times, a link description and the task assignees.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Tasks.Contracts;

namespace GARMEVIO.Workflows.Contracts
{
    public class WorkflowBrowserDto
    {
        public string OrgId { get; set; }
        public Guid WorkflowId { get; set; }
        public string WorkflowName { get; set; }
        public Guid TriggerId { get; set; }
        public Guid CurrentStepId { get; set; }
        public Guid CurrentTaskId { get; set; }
        public string CurrentStepSubject { get; set; }
        public string CurrentTaskSubject { get; set; }
        /// <summary>
        /// CurrentStepNumber is short, matching WorkflowStep.StepNumber, while TotalSteps is int.
        /// </summary>
        public short CurrentStepNumber { get; set; }
        public int TotalSteps { get; set; }
        public int? TotalStepsEstimatedTimeInMinutes { get; set; }
        public Guid CurrentOwnerId { get; set; }
        public string CurrentOwner { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        /// <summary>
        /// CompletedOn is nullable and sits beside IsCompleted; they are separate fields, and
        /// nothing here keeps them in step.
        /// </summary>
        public DateTimeOffset? CompletedOn { get; set; }
        public bool IsCompleted { get; set; }
        public Guid ReferenceId { get; set; }
        public string TriggerLinkDescription { get; set; }
        public string WorkflowNumber { get; set; }
        public List<TaskAssignee> WorkflowTaskAssignees { get; set; }
    }
}
