/*
 * Shapes a transfer request between two holders and the reply that identifies the created
 * transfer. TransferRequestDto carries the from and to ids, an optional cost center, cost code and
 * responsible party, delivery and return details, and a list of TransferRequestLineDto lines.
 * TransferResponseDto returns the new transfer's Id with its ToId and FromId.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class TransferRequestDto
    {
        /// <summary>
        /// Only the optional ids are set here; Lines is left null, so a caller must assign a list
        /// before adding lines.
        /// </summary>
        public TransferRequestDto()
        {
            FromCostCenterId = null;
            ToCostCenterId = null;
            FromCostCodeId = null;
            ToCostCodeId = null;
            ToResponsiblePartyId = null;
        }

        public Guid? RecordId { get; set; }
        /// <summary>
        /// ToId and FromId are non-nullable, so an unset value is Guid.Empty rather than null.
        /// </summary>
        public Guid ToId { get; set; }
        public Guid FromId { get; set; }
        public Guid? FromCostCenterId { get; set; }
        public Guid? ToCostCenterId { get; set; }
        public Guid? FromCostCodeId { get; set; }
        public Guid? ToCostCodeId { get; set; }
        public Guid? ToResponsiblePartyId { get; set; }
        public List<TransferRequestLineDto> Lines { get; set; }
        public Guid? DeliveredById { get; set; }
        public DateTime? DeliveredByDate { get; set; }
        public DateTime? ReturnDate { get; set; }
        public string DocNumber { get; set; }
        public string Notes { get; set; }
    }

    public class TransferRequestLineDto
    {
        public int Quantity { get; set; }
        public Guid? ItemId { get; set; }
        public Guid? PickTicketPickedId { get; set; }
        public string Meter { get; set; }
        public string InvKeyHash { get; set; }
    }

    public class TransferResponseDto
    {
        public Guid Id { get; set; }
        public Guid ToId { get; set; }
        public Guid FromId { get; set; }
    }
}
