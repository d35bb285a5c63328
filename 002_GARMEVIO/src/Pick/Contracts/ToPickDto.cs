/*
 * Describes one line to pick on a ticket: required quantity, generic flag, optional description,
 * master, item and cost code ids, a pick-from id and a picked flag.
 */
namespace GARMEVIO.Pick.Contracts
{
    public class ToPickDto
    {
        public System.Guid LineId { get; set; }
        public System.Guid PickTicketId { get; set; }
        public string OrgId { get; set; }
        public bool IsGeneric { get; set; }
        public int RequiredQty { get; set; }
        public System.Guid? DescriptionId { get; set; }
        public System.Guid? MasterId { get; set; }
        public System.Guid? ItemId { get; set; }
        public System.Guid PickFromId { get; set; }
        public bool Picked { get; set; }
        public System.Guid? CostCodeId { get; set; }
    }
}
