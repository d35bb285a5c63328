/*
 * Summarises a picked quantity for one master: ticket id, number and status byte, pick date and
 * list id, plus the InvKeyHash string, a state and an item type.
 */
namespace GARMEVIO.Pick.Contracts
{
    public class PickedQuantityDto
    {
        public System.Guid MasterId { get; set; }
        public int PickTicketNumber { get; set; }
        public int Quantity { get; set; }
        public byte PickTicketStatusId { get; set; }
        public System.DateTime DatePicked { get; set; }
        public string InvKeyHash { get; set; }
        public System.Guid PickTicketId { get; set; }
        public System.Guid PickedListId { get; set; }
        public string State { get; set; }
        public string ItemType { get; set; }
    }
}
