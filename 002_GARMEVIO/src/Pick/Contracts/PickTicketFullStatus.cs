/*
 * Names a PickTicketStatus and gives its parent's name and byte id.
 */
namespace GARMEVIO.Pick.Contracts
{
    public class PickTicketFullStatus
    {
        public PickTicketStatus StatusId { get; set; }
        public string Name { get; set; }
        public string ParentName { get; set; }
        public byte ParentId { get; set; }
    }
}
