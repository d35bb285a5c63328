/*
 * Describes one purchase order line: the ordered model's details and the ordered, received and
 * cancelled quantities. QuantityRemaining derives the outstanding amount, which decides
 * CanReceive, while CanView depends only on QuantityReceived. ItemTypeEnum maps the one-letter
 * ItemType code to and from ViewModels.ItemType. That enum selects the fallback image when
 * ImageUrl is blank.
 */
using System;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.DataModels.View
{
    public class PurchaseOrderLineModel
    {
        
        public Guid PurchaseOrderId { get; set; }

        public Guid LineId { get; set; }

        public Guid? ModelId { get; set; }
        
        public string ItemType { get; set; }

        public string ModelNumber { get; set; }

        public string ModelDescription { get; set; }

        public string Model { get; set; }

        public string Manufacturer { get; set; }

        public string SKU { get; set; }

        public int QuantityOrdered { get; set; }

        public int QuantityReceived { get; set; }

        public int QuantityCancelled { get; set; }

        /// <summary>
        /// The result is clamped at zero, so excess receipts never give a negative value. For
        /// example, ordered 10, cancelled 2 and received 5 gives 3, while ordered 4, cancelled 1
        /// and received 5 gives 0.
        /// </summary>
        public int QuantityRemaining => Math.Max(this.QuantityOrdered - this.QuantityCancelled - this.QuantityReceived, 0);

        public string ImageUrl { get; set; }

        public ViewModels.ItemType ItemTypeEnum
        {
            get
            {
                // Matching is exact and case-sensitive. Any other code, including lowercase, empty
                // or null, maps to None.
                switch (ItemType)
                {
                    case "M":
                        return ViewModels.ItemType.MaterialItem;
                    case "T":
                        return ViewModels.ItemType.UniqueItem;
                    case "Q":
                        return ViewModels.ItemType.QuantityItem;
                    case "K":
                        return ViewModels.ItemType.Kit;
                    default:
                        return ViewModels.ItemType.None;
                }
            }
            set
            {
                switch (value)
                {
                    case ViewModels.ItemType.MaterialItem:
                        this.ItemType = "M";
                        break;
                    case ViewModels.ItemType.UniqueItem:
                        this.ItemType = "T";
                        break;
                    case ViewModels.ItemType.QuantityItem:
                        this.ItemType = "Q";
                        break;
                    case ViewModels.ItemType.Kit:
                        this.ItemType = "K";
                        break;

                    // None and any unmapped enum value store an empty string, which the getter
                    // reads back as None.
                    default:
                        this.ItemType = "";
                        break;
                }
            }
        }

        /// <summary>
        /// The result is whatever ExtensionHelpers.DefaultNoItemImage returns for the current
        /// ItemTypeEnum.
        /// </summary>
        private string DefaultImageUrl => GARMEVIO
            .Mobile.Helpers
            .ExtensionHelpers
            .DefaultNoItemImage(this.ItemTypeEnum);

        /// <summary>
        /// A null, empty or whitespace-only ImageUrl falls back to DefaultImageUrl.
        /// </summary>
        public string ImageUrlToDisplay => string.IsNullOrWhiteSpace(this.ImageUrl)
            ? this.DefaultImageUrl
            : this.ImageUrl;

        public bool CanReceive => this.QuantityRemaining > 0;

        public bool CanView => this.QuantityReceived > 0;

    }
}
