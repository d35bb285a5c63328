/*
 * Repeats the ToPickDto fields and adds model, description, master number, manufacturer and cost
 * code text, plus a summed available quantity for the model.
 */
using System;

namespace GARMEVIO.Pick.Contracts
{
    public class ToPickViewDto
    {
        public string Model { get; set; }
        public string Description { get; set; }
        public string MasterNumber { get; set; }
        public string Manuf { get; set; }
        public string CostCode { get; set; }
        /// <summary>
        /// A plain int with no link to RequiredQty on this type; comparing the two is left to the
        /// caller.
        /// </summary>
        public int SumOfModelAvailableQty { get; set; }
        public Guid LineId { get; set; }
        public Guid PickTicketId { get; set; }
        public string OrgId { get; set; }
        public bool IsGeneric { get; set; }
        public int RequiredQty { get; set; }
        public Guid? DescriptionId { get; set; }
        public Guid? MasterId { get; set; }
        public Guid? ItemId { get; set; }
        public Guid PickFromId { get; set; }
        public bool Picked { get; set; }
        public Guid? CostCodeId { get; set; }
    }
}
