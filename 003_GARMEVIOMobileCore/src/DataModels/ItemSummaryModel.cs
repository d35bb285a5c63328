/*
 * Describes one inventory item for display. When no image string is set, its image falls back to a
 * stock icon picked from ItemTypeName, and ModelInfo joins the model and manufacturer names
 * through the PrefixComma helpers.
 */
using System;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class ItemSummaryModel
    {
        private string _image;

        public Guid Id { get; set; }
        public TrackingMethod Method { get; set; }
        public string Number { get; set; }
        public string Barcode { get; set; }
        public Guid ModelId { get; set; }
        public string ModelName { get; set; }
        public Guid ModelDescriptionId { get; set; }
        public string ModelDescription { get; set; }
        public string CategoryName { get; set; }
        public string ItemType { get; set; }
        public string ItemTypeName { get; set; }
        public bool IsTransferable { get; set; }
        public bool MeterRequired { get; set; }
        public string MeterLevel { get; set; }
        public string ManufacturerName { get; set; }
        public int Quantity { get; set; }
        public bool HasImage => !string.IsNullOrWhiteSpace(_image);

        public string Image
        {
            get
            {
                // A whitespace-only value counts as no image, so assigning "  " still yields the
                // DefaultNoImage icon.
                return HasImage ? _image : DefaultNoImage;
            }
            set => _image = value;
        }

        /// <summary>
        /// Model name comes first and manufacturer second. The separator and the tidying of the
        /// string's start come from the PrefixComma and TrimStartPrefixComma helpers applied around
        /// ManufacturerName.
        /// </summary>
        public string ModelInfo { get { return $"{ModelName}{ManufacturerName.PrefixComma()}{ManufacturerName}".TrimStartPrefixComma(); } }

        public string DefaultNoImage
        {
            get
            {
                // Matching is on exact, case-sensitive type names, and any other name, null
                // included, gets the template icon.
                switch (ItemTypeName)
                {
                    case "Kit":
                        return "icon_kit.png";
                    case "MaterialItem":
                        return "material_icon.png";
                    case "QuantityItem":
                        return "hammer_icon.png";
                    case "UniqueItem":
                        return "tool_icon.png";
                    default:
                        return "template_icon.png";
                }
            }
        }

        public string AssignedTo { get; set; }
        public Guid AssignedToId { get; set; }
    }
}
