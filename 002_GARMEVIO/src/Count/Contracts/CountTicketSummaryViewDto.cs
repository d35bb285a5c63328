using System;
using GARMEVIO.Fleet.Contracts;
using GARMEVIO.Stock.Contracts;

namespace GARMEVIO.Count.Contracts
{
    /// <summary>
    /// One row of a count ticket's summary view, carrying the item, its stock location and its
    /// count state, flattened so the mobile client can show it without further lookups.
    /// </summary>
    public class CountTicketSummaryViewDto
    {
        /// <summary>
        /// View category
        /// </summary>
        public string Category { get; set; }
        /// <summary>
        /// It contain ticket Count Id.
        /// </summary>
        public Guid TicketId { get; set; }
        /// <summary>
        /// It contain ticket count number.
        /// </summary>
        public string TicketNumber { get; set; }
        /// <summary>
        /// Contain location name where stored.
        /// </summary>
        public string Location { get; set; }
        /// <summary>
        /// Contain location id.
        /// </summary>
        public Guid LocationId { get; set; }
        /// <summary>
        /// Contain item number.
        /// </summary>
        public string ItemNumber { get; set; }
        /// <summary>
        /// Contain item status which is active, in service,       inactiveetc.
        /// </summary>
        public string ItemStatus { get; set; }
        /// <summary>
        /// Contain type of assigned to user as Stockpoint,       personalIssue, stock in transit.
        /// </summary>
        public string Assignment { get; set; }
        /// <summary>
        /// Id behind the Assignment text; which table it points into depends on the Assignment
        /// kind.
        /// </summary>
        public Guid AssignmentToId { get; set; }
        /// <summary>
        /// Contain item description.
        /// </summary>
        public string ItemDescription { get; set; }
        /// <summary>
        /// Contain item barcode
        /// </summary>
        public string Barcode { get; set; }
        /// <summary>
        /// Contain item kit number.
        /// </summary>
        public string KitNumber { get; set; }
        /// <summary>
        /// Contain owner name.
        /// </summary>
        public string Owner { get; set; }
        /// <summary>
        /// Manufacturer Data
        /// </summary>
        public string Manufacturer { get; set; }
        /// <summary>
        /// Model Data
        /// </summary>
        public string Model { get; set; }
        /// <summary>
        /// Id of the catalog model named by Model and Manufacturer.
        /// </summary>
        public Guid ModelId { get; set; }
        /// <summary>
        /// Model ImageUrl
        /// </summary>
        public string ImageName { get; set; }
        /// <summary>
        /// Contain bin location name.
        /// </summary>
        public string Bin { get; set; }
        /// <summary>
        /// Contain quantity in stock.
        /// </summary>
        public int InStock { get; set; }
        /// <summary>
        /// Amount will not be shown in the extreme view.
        /// </summary>
        public int Total { get; set; }
        /// <summary>
        /// variance in number between AmountOnHand and AmountInService.
        /// </summary>
        public int Variance { get; set; }
        /// <summary>
        /// Item type as bulk, non-bulk.
        /// </summary>
        public string Type { get; set; }
        /// <summary>
        /// determines item is countd or not.
        /// </summary>
        public bool? IsVerified { get; set; }
        /// <summary>
        /// id of user, who countd item.
        /// </summary>
        public Guid? VerifiedById { get; set; }
        /// <summary>
        /// date on which item countd.
        /// </summary>
        public DateTime? VerifiedOn { get; set; }
        /// <summary>
        /// name of user who countd item.
        /// </summary>
        public string VerifiedBy { get; set; }
        /// <summary>
        /// Contain asset capacity information.
        /// </summary>
        public AssetInfo AssetInfo { get; set; }
        /// <summary>
        /// Contain additonal parameter for item
        /// </summary>
        public InventoryKeyDto Key { get; set; }
        /// <summary>
        /// Last positive adjustment id.
        /// </summary>
        public Guid? LastAdjustmentId { get; set; }
        /// <summary>
        /// Last positive adjustment date.
        /// </summary>
        public DateTime? LastAdjustmentDate { get; set; }
        /// <summary>
        /// Contain associated count lines.
        /// </summary>
        public System.Collections.Generic.List<CountLineViewDto> CountLines { get; set; }
        /// <summary>
        /// Quantity, KitId and the fields below carry no summaries; their meaning rests on the
        /// service that fills them.
        /// </summary>
        public int Quantity { get; set; }
        public Guid? KitId { get; set; }
        /// <summary>
        /// Nullable, so a missing value stays distinct from false.
        /// </summary>
        public bool? PersonalIssue { get; set; }
        public Guid? OwnerId { get; set; }
        public string ItemType { get; set; }
        public Guid ItemId { get; set; }
        public Guid? LostFoundId { get; set; }
        public Guid? LostAtId { get; set; }
        /// <summary>
        /// A plain bool, so an absent value reads as false.
        /// </summary>
        public bool Deleted { get; set; }
        public bool? StatusNoTransfer { get; set; }
        public Guid? ItemStatusId { get; set; }
        public string MeterLevel { get; set; }
        public Guid? MeterUomId { get; set; }
        public string SerialNumber { get; set; }
        /// <summary>
        /// Contain item status which is active, in service,       inactiveetc.
        /// </summary>
        public string Status { get; set; }
        /// <summary>
        /// Nullable so an unknown cost is not taken as zero.
        /// </summary>
        public decimal? ReplacementCost { get; set; }
        /// <summary>
        /// CountedOn and CountedBy sit beside VerifiedOn and VerifiedBy; the shown code does not
        /// tie the two pairs together.
        /// </summary>
        public DateTime? CountedOn { get; set; }
        public string CountedBy { get; set; }
    }
}
