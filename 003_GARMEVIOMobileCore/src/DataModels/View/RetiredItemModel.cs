/*
 * A plain data holder for a retired item: its quantity, where it was lost, who it was assigned to,
 * and a free-text status. It has no logic and raises no change notices.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels.View
{
    public class RetiredItemModel
    {
        public Guid Id { get; set; }
        public string ToolName { get; set; }
        public int Quantity { get; set; }
        public Guid LostAtId { get; set; }
        public string LostAtName { get; set; }
        public Guid AssignedToId { get; set; }
        public string AssignedToName { get; set; }
        public Guid EntityId { get; set; }
        public string Status { get; set; }
    }
}
