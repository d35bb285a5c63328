/*
 * Move request that sends lines of items from one entity to another, with optional cost center and
 * cost code on each side, and a response that echoes the endpoints with a new id.
 */
using System;
using System.Collections.Generic;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class MoveRequestDto
    {
        public Guid? RecordId { get; set; }
        public Guid ToId { get; set; }
        public Guid FromId { get; set; }
        public Guid? FromCostCenterId { get; set; }
        public Guid? ToCostCenterId { get; set; }
        public Guid? FromCostCodeId { get; set; }
        public Guid? ToCostCodeId { get; set; }

        /// <summary>
        /// Not initialised, so Lines is null until assigned.
        /// </summary>
        public List<MoveRequestLineDto> Lines { get; set; }
        public String Notes { get; set; }

        /// <summary>
        /// Leaves all four cost center and cost code ids null, so a new request starts with no cost
        /// assignment on either side.
        /// </summary>
        public MoveRequestDto()
        {
            FromCostCenterId = null;
            ToCostCenterId = null;
            FromCostCodeId = null;
            ToCostCodeId = null;

        }
    }
    /// <summary>
    /// Quantity defaults to 0 and ItemId may be null; a line can also name the goods by InvKeyHash.
    /// </summary>
    public class MoveRequestLineDto
    {
        public int Quantity { get; set; }
        public Guid? ItemId { get; set; }
        public string Meter { get; set; }
        public string InvKeyHash { get; set; }
    }

    /// <summary>
    /// Response with a non-nullable Id plus the same ToId and FromId as the request.
    /// </summary>
    public class MoveResponseDto
    {
        public Guid Id { get; set; }
        public Guid ToId { get; set; }
        public Guid FromId { get; set; }
    }
}
