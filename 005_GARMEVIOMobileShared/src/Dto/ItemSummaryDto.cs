/*
 * Holds one item row for summary lists and derives display values from ItemType. For
 * quantity-tracked types ("Q" and "M", per IsQuantityTracked), the getters of per-unit fields hide
 * what is stored: InvKeyHash, KitId, AssignedTo, AssignedToId, Status and RetiredDate read as
 * null, and IsTransferable reads as true. Setters always write the backing fields, so the masking
 * depends on ItemType when a value is read, not when it is written. Image and ItemTypeName are
 * computed from Links and ItemType.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class ItemSummaryDto
    {
        public IDictionary<string, Link> Links { get; set; }
        public string Image
        {
            get
            {
                // A null Links or a missing "Image" key yields an empty string, not null.
                if (Links == null || !Links.ContainsKey("Image"))
                    return "";

                // If the key exists but maps to a null Link, the null-conditional gives null here,
                // not an empty string.
                return Links["Image"]?.Uri;
            }
        }

        public int RowNumber { get; set; }
        public Guid Id { get; set; }
        public string OrgId { private get; set; }
        public string Number { get; set; }
        public string Barcode { get; set; }
        public Guid ModelId { get; set; }
        public string ModelName { get; set; }
        public Guid ModelDescriptionId { get; set; }
        public string ModelDescription { get; set; }
        public string CategoryName { get; set; }
        public string ItemType { get; set; }
        public string ItemTypeName
        { 
            get
            {
                // The match is exact and case sensitive, so "t", null or any other code yields
                // null.
                switch(ItemType)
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
        public string ManufacturerName { get; set; }
        public bool HasImage { private get; set; }

        private string _invKeyHash;
        public string InvKeyHash
        {
            // Example: with ItemType "Q" and a stored hash, this returns null; set ItemType to "T"
            // and the same stored hash is returned again.
            get => IsQuantityTracked ? null : _invKeyHash;
            set => _invKeyHash = value;
        }

        public Guid? _kitId;
        public Guid? KitId
        {
            get => IsQuantityTracked ? null : _kitId;
            set => _kitId = value;
        }

        public int? Quantity { get; set; }

        private string _assignedTo;
        public string AssignedTo
        {
            get => IsQuantityTracked ? null : _assignedTo;
            set => _assignedTo = value;
        }

        private Guid? _assignedToId;
        public Guid? AssignedToId
        {
            get => IsQuantityTracked ? null : _assignedToId;
            set => _assignedToId = value;
        }

        private string _status;
        public string Status
        {
            get => IsQuantityTracked ? null : _status;
            set => _status = value;
        }

        private bool _isTransferable;
        public bool IsTransferable
        {
            // Quantity-tracked items always report transferable, whatever value was stored.
            get => IsQuantityTracked ? true : _isTransferable;
            set => _isTransferable = value;
        }

        private DateTime? _retiredDate;
        public DateTime? RetiredDate
        {
            get => IsQuantityTracked ? null : _retiredDate;
            set => _retiredDate = value;
        }

        /// <summary>
        /// Null, or any code other than "Q" and "M" (such as "T" or "K"), counts as not
        /// quantity-tracked, so the getters above return the stored values.
        /// </summary>
        private bool IsQuantityTracked => ItemType == "Q" || ItemType == "M";

        public bool MeterRequired { get; set; }
        public string MeterLevel { get; set; }
    }

}
