/*
 * Defines a workflow: its name, description and trigger, audit fields, and its Steps list with a
 * separate StepCount. It also has an optional duration, active and template flags, and an optional
 * org tree branch and location.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Workflows.Contracts
{
    public class WorkflowDto
    {
        public Guid WorkflowId { get; set; }
        public string WorkflowName { get; set; }
        public string OrgId { get; set; }
        public string Description { get; set; }
        public Guid TriggerId { get; set; }
        public string TriggerDescription { get; set; }
        public bool IsRootStockpointTrigger { get; set; }
        public Guid CreatedById { get; set; }
        public DateTimeOffset CreatedOn { get; set; }
        public string CreatedBy { get; set; }
        public Guid ModifiedById { get; set; }
        public DateTimeOffset ModifiedOn { get; set; }
        public string ModifiedBy { get; set; }
        public bool Deleted { get; set; }
        public List<WorkflowStep> Steps { get; set; }
        /// <summary>
        /// StepCount is its own field, not computed from Steps, so the two can disagree if only one
        /// is set.
        /// </summary>
        public int StepCount { get; set; }
        public int? WorkflowDuration { get; set; }
        public bool Active { get; set; }
        public bool IsTemplate { get; set; }
        public string OrgTreeBranch { get; set; }
        public Guid? LocationId { get; set; }
    }
}
