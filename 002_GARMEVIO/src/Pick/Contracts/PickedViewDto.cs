/*
 * Repeats every PickedDto field and adds display strings for item number, description, picked-from
 * place, item type, transfer number, item status and both cost codes.
 */
namespace GARMEVIO.Pick.Contracts
{
    public class PickedViewDto
    {
        public string ItemNumber { get; set; }
        public string Description { get; set; }
        public string PickedFrom { get; set; }
        public string ItemType { get; set; }
        public string TransferNumber { get; set; }
        public string ItemStatus { get; set; }

        public string FromCostCode { get; set; }
        public string ToCostCode { get; set; }


        /// <summary>
        /// From here the fields mirror PickedDto one for one, so a change to either class should be
        /// made in both.
        /// </summary>
        public System.DateTime CreatedOn { get; set; }
        public System.Guid Id { get; set; }
        public System.Guid PickTicketId { get; set; }
        public string OrgId { get; set; }
        /// <summary>
        /// Nullable ids such as TransferId and KitId read as null when absent, while the required
        /// Guids default to Guid.Empty.
        /// </summary>
        public System.Guid? TransferId { get; set; }
        public System.Guid? MasterId { get; set; }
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
