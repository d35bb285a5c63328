/*
 * Holds the choices made while defining an item model: category, description, manufacturer, model,
 * item type, tracking method and image. Item type is stored as a one-letter code in
 * ItemTypeCharacter, and ItemTypeEnum converts it to and from the ItemType enum. The default image
 * and the wizard breadcrumb both read ItemTypeEnum, so setting either the code or the enum changes
 * them.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class ModelDataModel
    {
        private string _image;

        public string TrackingMethod { get; set; }
        public ItemTracking ItemTrackingMethod { get; set; }

        /// <summary>
        /// Unique and quantity tracking both map to "T", material maps to "M", and anything else
        /// gives an empty string. This code set differs from ItemTypeCharacter, where "T" means
        /// unique only and quantity is "Q".
        /// </summary>
        public string TrackingMethodCharacter
        {
            get
            {
                switch (ItemTrackingMethod)
                {
                    case ItemTracking.UniqueItem:
                    case ItemTracking.QuantityItem:
                        return "T";
                    case ItemTracking.MaterialItem:
                        return "M";
                    default:
                        return "";
                }
            }
        }

        public Guid? CategoryId { get; set; }
        public string CategoryName { get; set; }
        public Guid? DescriptionId { get; set; }
        public string DescriptionName { get; set; }
        public Guid? ManufacturerId { get; set; }
        public string ManufacturerName { get; set; }
        public string ManufacturerUpc { get; set; }
        public string ManufacturerDescription { get; set; }
        public Guid? ModelId { get; set; }
        public string ModelName { get; set; }
        public decimal? ReplacementCost { get; set; }

        public string Image
        {
            get
            {
                // Whitespace-only stored values count as missing, so the type-based default is
                // returned instead.
                return HasImage ? _image : DefaultImage;
            }
            set => _image = value;
        }

        public string DefaultImage { get { return ItemTypeEnum.DefaultNoItemImage(); } }

        public bool HasImage => !string.IsNullOrWhiteSpace(_image);
        public string ItemTypeCharacter { get; set; }

        public ItemType ItemTypeEnum
        {
            get
            {
                // Codes are case-sensitive, so a lowercase "m" or an empty string maps to
                // ItemType.None.
                switch (ItemTypeCharacter)
                {
                    case "M":
                        return ItemType.MaterialItem;
                    case "T":
                        return ItemType.UniqueItem;
                    case "Q":
                        return ItemType.QuantityItem;
                    case "K":
                        return ItemType.Kit;
                    default:
                        return ItemType.None;
                }
            }
            set
            {
                // Round trip: setting MaterialItem stores "M", and reading it back gives
                // MaterialItem. None or any unlisted value stores an empty string, which reads
                // back as None.
                switch (value)
                {
                    case ItemType.MaterialItem:
                        ItemTypeCharacter = "M";
                        break;
                    case ItemType.UniqueItem:
                        ItemTypeCharacter = "T";
                        break;
                    case ItemType.QuantityItem:
                        ItemTypeCharacter = "Q";
                        break;
                    case ItemType.Kit:
                        ItemTypeCharacter = "K";
                        break;
                    default:
                        ItemTypeCharacter = "";
                        break;
                }
            }
        }

        public string Number { get; set; }
        /// <summary>
        /// Guid.Empty is treated the same as null, so a default-initialised id does not count as
        /// chosen.
        /// </summary>
        public bool HasModel { get { return ModelId != null && ModelId != Guid.Empty; } }
        public bool HasCategory { get { return CategoryId != null && CategoryId != Guid.Empty; } }
        public bool HasDescription { get { return DescriptionId != null && DescriptionId != Guid.Empty; } }

        public string WizardBreadcrumbTitle
        {
            get
            {
                // Example: a material item with unique tracking starts as "Materials &
                // Consumables", becomes "Materials & Consumables, Unique", and then gains the
                // category, manufacturer, model and description names through the PrefixComma
                // helpers.
                var val = "";
                // Quantity items and None add no type text, so for them the string can begin with
                // the tracking suffix, such as ", Quantity".
                switch (ItemTypeEnum)
                {
                    case ItemType.MaterialItem:
                        val = val.Insert(0, "Materials & Consumables");
                        break;
                    case ItemType.UniqueItem:
                    case ItemType.Kit:
                        val = val.Insert(0, "Tools & Equipment");
                        break;
                }

                switch (ItemTrackingMethod)
                {
                    case ItemTracking.UniqueItem:
                        val = val + ", Unique";
                        break;
                    case ItemTracking.QuantityItem:
                        val = val + ", Quantity";
                        break;
                }

                val = val + CategoryName.PrefixComma() + CategoryName +
                    ManufacturerName.PrefixComma() + ManufacturerName +
                    ModelName.PrefixComma() + ModelName +
                    DescriptionName.PrefixComma() + DescriptionName;

                return val;
            }
        }

        /// <summary>
        /// Callback taking a Guid and returning a Task; this class only stores it.
        /// </summary>
        public Func<Guid, Task> LinkTag { get; set; }
    }
}
