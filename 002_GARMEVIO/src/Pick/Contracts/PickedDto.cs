/*
 * Records one picked entry against a pick ticket line. It gives the item, entity and master, the
 * quantity, the owner, manager and picker, a personal issue flag, and optional transfer, kit,
 * status code, description, from center, from code and to cost code ids.
 */
namespace GARMEVIO.Pick.Contracts
{
    public class PickedDto
    {
        public System.DateTime CreatedOn { get; set; }
        public System.Guid Id { get; set; }
        public System.Guid PickTicketId { get; set; }
        public string OrgId { get; set; }
        public System.Guid? TransferId { get; set; }
        public System.Guid? MasterId { get; set; }
        /// <summary>
        /// A plain int, so nothing on this type stops a zero or negative quantity.
        /// </summary>
        public int PickedQty { get; set; }
        public System.Guid LineId { get; set; }
        public System.Guid EntityId { get; set; }
        public System.Guid ItemId { get; set; }
        public System.Guid? StatusCodeId { get; set; }
        public System.Guid? KitId { get; set; }
        public System.Guid OwnerId { get; set; }
        public System.Guid ManagerId { get; set; }
        public bool PersonalIssue { get; set; }
        public System.Guid PickedById { get; set; }
        public System.Guid? DescriptionId { get; set; }
        public System.Guid? FromCenterId { get; set; }
        public System.Guid? FromCodeId { get; set; }
        public System.Guid? ToCostCodeId { get; set; }
    }
}
