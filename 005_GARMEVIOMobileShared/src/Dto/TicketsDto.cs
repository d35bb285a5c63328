/*
 * Defines the count-ticket records used for stock counting. These are the ticket header read from
 * the enterprise schema, a per-item summary with expected and current counts and its counted
 * lines, one posted count, and a verify flag. ItemType codes become display text in two ways: the
 * summary's ItemTypeName gives names such as "UniqueItem" or null, while the line's Type gives
 * labels such as "Unique Item" or an empty string. The summary's Image is read from its Links
 * dictionary.
 */
using ServiceStack.DataAnnotations;
using System;
using System.Collections.Generic;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Shared.Dto
{
    /// <summary>
    /// OrmLite reads this class from CountTicketsByStockpoint in the enterprise schema. The paging
    /// attribute names createdOn with descending order, so the newest tickets come first.
    /// </summary>
    [Schema("enterprise"), Alias("CountTicketsByStockpoint")]
    [PagingOrderBy("createdOn", OrderByDirection.Desc, false)]
    public class CountTicketDto
    {
        public Guid Id { get; set; }
        public Guid EntityId { get; set; }
        public string Entity { get; set; } // entity number
        public string Summary { get; set; }
        public string Number { get; set; }
        public bool Deleted { get; set; }
        public string OrgId { get; set; }
        public DateTime CreatedOn { get; set; }
        /// <summary>
        /// Not nullable, so an unset ClosedOn reads as DateTime.MinValue rather than null.
        /// </summary>
        public DateTime ClosedOn { get; set; }
        public int StatusId { get; set; }
        public Guid StockpointId { get; set; }
    }

    public class CountTicketItemSummaryDto
    {
        public Guid CountTicketId { get; set; }
        public string InventoryKeyHash { get; set; }
        public Guid ItemId { get; set; }
        public int CurrentCount { get; set; }
        public int ExpectedCount { get; set; }
        public string ItemType { get; set; } // M Materials T Tool Q Quantity K Kit
        public string ItemTypeName
        {
            get
            {
                // This is an exact match on the single-letter code, so lowercase or unknown codes
                // give null.
                switch (ItemType)
                {
                    case "M":
                        return "MaterialItem";
                    case "T":
                        return "UniqueItem";
                    case "Q":
                        return "QuantityItem";
                    case "K":
                        return "Kit";
                    default:
                        return null;
                }
            }
        }

        public string Number { get; set; }
        public string Barcode { get; set; }
        public string ImageName { get; set; }
        public Guid ModelId { get; set; }
        public string Model { get; set; }
        public string Category { get; set; }
        public string ManufacturerName { get; set; }
        public string Description { get; set; }
        public string Owner { get; set; }
        public string Status { get; set; }
        public string KitNumber { get; set; }
        public bool PersonalIssue { get; set; }
        public string Note { get; set; }
        public string OrgId { get; set; }
        public int TotalRows { get; set; }
        public IDictionary<string, Link> Links { get; set; }
        public string Image
        {
            get
            {
                // A null Links or a missing key gives an empty string.
                if (Links == null || !Links.ContainsKey("Image"))
                    return "";

                // A present key mapped to a null Link returns null instead of an empty string.
                return Links["Image"]?.Uri;
            }
        }
        public DateTime? VerifiedDate { get; set; }
        public string VerifiedBy { get; set; }
        public bool IsVerified { get; set; }
        public List<CountTicketItemLineSummaryDto> LineItems { get; set; }
    }

    public class CountTicketItemLineSummaryDto
    {
        public Guid Id { get; set; } // TicketItemLineId
        public Guid CountTicketId { get; set; }
        public Guid ItemId { get; set; }
        public Guid ModelId { get; set; }
        public string Model { get; set; }
        public string InventoryKeyHash { get; set; }
        /// <summary>
        /// The private getters on OrgId and ImageName let these values be assigned but not read
        /// from outside the class.
        /// </summary>
        public string OrgId { private get; set; }
        public string ItemType { get; set; } // Map to `Unique Item`, `Quantity`, `Material`, `Kit`
        public string Type
        {
            get
            {
                // An unknown or null ItemType gives an empty string, not null as ItemTypeName does
                // on the item summary.
                if (ItemType == "T") { return "Unique Item"; }
                if (ItemType == "Q") { return "Quantity"; }
                if (ItemType == "M") { return "Material"; }
                if (ItemType == "K") { return "Kit"; }
                return "";
            }
        }
        public string Note { get; set; }
        public string Number { get; set; }
        public string Barcode { get; set; }
        public string ImageName { private get; set; }
        public string ManufacturerName { get; set; }
        public string Description { get; set; }
        public string Owner { get; set; }
        public string Status { get; set; }
        public string KitNumber { get; set; }
        public bool PersonalIssue { get; set; }
        public int Count { get; set; }
        /// <summary>
        /// CountedOn and CountedById are nullable, so a line may carry no count time and no
        /// counter.
        /// </summary>
        public DateTimeOffset? CountedOn { get; set; }
        public Guid? CountedById { get; set; }
        public string CountedBy { get; set; }
    }

    /// <summary>
    /// One count posted for the item with this InventoryKeyHash on a ticket, with an optional note.
    /// </summary>
    public class CountTicketItemDto
    {
        public Guid Id { get; set; }
        public Guid CountTicketId { get; set; }
        public string InventoryKeyHash { get; set; }
        public int Count { get; set; }
        public string Note { get; set; }
    }

    /// <summary>
    /// A body that holds only the desired IsVerified value.
    /// </summary>
    public class MarkVerifyTicketItemRequestDto
    {
        public bool IsVerified { get; set; }
    }
}
