/*
 * Records one firing of a trigger: at which stockpoint, for which referenced record, by whom and
 * when.
 */
using System;

namespace GARMEVIO.Workflows.Contracts
{
    public class WorkflowTriggerEvent
    {
        public Guid TriggerId { get; set; }
        public Guid StockpointId { get; set; }
        public Guid ReferenceId { get; set; }
        public Guid TriggeredById { get; set; }
        public DateTimeOffset TriggeredOn { get; set; }
    }
}
