/*
 * Cost code record; CostCenterId is nullable, so a code need not point at a cost center, and
 * Deleted and Inactive are separate flags.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class CostCodeDto
    {
        public Guid Id { get; set; }
        public string OrgId { get; set; }
        public string Description { get; set; }
        public string Number { get; set; }
        public Guid? CostCenterId { get; set; }
        public bool Deleted { get; set; }
        public bool Inactive { get; set; }
    }
}
