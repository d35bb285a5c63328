/*
 * Draft transfer header and its item lines: each from/to entity, cost center and cost code is a
 * nullable id plus a display string, alongside creator, dates and notes.
 */
using System;

namespace Ri.ValvoTo.Shared.Dto.Transfer
{
    public class DraftTransferDto
    {
        /// <summary>
        /// Non-nullable, as are CreatedById and CreatedOn, so unset values read as Guid.Empty and
        /// DateTime.MinValue.
        /// </summary>
        public Guid DraftId { get; set; }

        public Guid? StockpointId { get; set; }

        public string TransferNumber { get; set; }
        public Guid? TwEntityIdFrom { get; set; }
        public string TwEntityFrom { get; set; }
        public Guid? TwEntityIdTo { get; set; }
        public string TwEntityTo { get; set; }
        public Guid? CostCenterIdFrom { get; set; }
        public string CostCenterFrom { get; set; }
        public Guid? CostCenterIdTo { get; set; }
        public string CostCenterTo { get; set; }
        public Guid? CostCodeIdFrom { get; set; }
        public string CostCodeFrom { get; set; }
        public Guid? CostCodeIdTo { get; set; }
        public string CostCodeTo { get; set; }
        public Guid CreatedById { get; set; }
        public string CreatedBy { get; set; }
        public DateTime? AssignmentDate { get; set; }
        public DateTime? ReturnDate { get; set; }
        public string Notes { get; set; }
        public DateTime CreatedOn { get; set; }
    }
    /// <summary>
    /// Draft item line: TransferDraftId and ItemId are required Guids, Quantity defaults to 0, and
    /// the cost fields come as an unsuffixed pair and a From pair, all nullable.
    /// </summary>
    public class DraftTransferItemDto
    {
        public Guid? RecordId { get; set; }
        public Guid TransferDraftId { get; set; }
        public Guid ItemId { get; set; }
        public int Quantity { get; set; }
        public Guid? CostCenterId { get; set; }
        public Guid? CostCodeId { get; set; }
        public Guid? CostCenterIdFrom { get; set; }
        public Guid? CostCodeIdFrom { get; set; }

    }
}
