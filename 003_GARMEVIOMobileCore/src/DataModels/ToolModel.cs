/*
 * Carries the full detail of one inventory item: identifiers, model and category names, ownership
 * and assignment, kit membership, pick and transfer state, and vehicle fields. ItemTypeMethod
 * holds a one-letter code that ItemType turns into the ItemType enum, and ItemTracking is derived
 * from that enum, so the code drives both the icon and the tracking method. Image and
 * DefaultNoImage both fall back to the type's default icon through DefaultNoItemImage.
 */
using System;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Helpers;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class ToolModel
    {
        private string _image;

        public string ItemTypeName { get; set; }
        public Guid Id { get; set; }
        public string Barcode { get; set; }
        public string Rfid { get; set; }
        public Guid? UnitOfMeasureId { get; set; }
        public string MeterLevel { get; set; }
        public string Bin { get; set; }
        public string SerialNumber { get; set; }
        public string Notes { get; set; }
        public string ManufacturerName { get; set; }
        public string ModelDescription { get; set; }
        public string ModelName { get; set; }
        public bool HasImage => !string.IsNullOrWhiteSpace(_image);

        public string Image
        {
            get
            {
                // A whitespace-only stored image counts as none, so the type-based default icon is
                // returned.
                return HasImage ? _image : ItemType.DefaultNoItemImage();
            }
            set => _image = value;
        }

        public string CategoryName { get; set; }
        public string Class { get; set; }
        public bool MeterRequiredOnTransfer { get; set; }
        public Guid? CategoryId { get; set; }
        public Guid? StatusCodeId { get; set; }
        public string Status { get; set; }
        public string InvKeyHash { get; set; }
        public bool IsTransferable { get; set; }
        public Guid OwnerId { get; set; }
        public string OwnerName { get; set; }
        public string ManagerName { get; set; }
        public Guid? ManagerId { get; set; }
        public string Department { get; set; }
        public Guid? ParentKitId { get; set; }
        public string ParentKitNumber { get; set; }
        public string Upc { get; set; }
        public Guid AssignedToId { get; set; }
        public string AssignedToName { get; set; }
        public Guid? ResponsiblePartyId { get; set; }
        public string ResponsiblePartyName { get; set; }
        /// <summary>
        /// Always an empty string.
        /// </summary>
        public string GroupTitle => "";
        /// <summary>
        /// Manufacturer comes first and model second, the reverse of ItemSummaryModel.ModelInfo.
        /// The PrefixComma helpers supply the separator and tidy the start of the string.
        /// </summary>
        public string ToolDescription { get { return ($"{ManufacturerName}{ModelName.PrefixComma()}{ModelName}").TrimStartPrefixComma(); } }
        public bool Retired { get; set; }
        public DateTime ReturnDate { get; set; }
        /// <summary>
        /// DateTime.MinValue, the default for an unset ReturnDate, yields null; any later date uses
        /// the current culture's short date pattern.
        /// </summary>
        public string ReturnDateString => ReturnDate > DateTime.MinValue ? ReturnDate.ToString("d") : null;
        /// <summary>
        /// PersonalIssue and IsPersonalIssue are separate settable flags, and nothing here keeps
        /// them in step.
        /// </summary>
        public bool PersonalIssue { get; set; }
        public string ItemTypeMethod { get; set; }

        public ItemType ItemType
        {
            get
            {
                // Unlike ModelDataModel.ItemTypeEnum, an unknown or null code defaults here to
                // UniqueItem, not None.
                switch (ItemTypeMethod)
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
                        return ItemType.UniqueItem;
                }
            }
        }

        public ItemTracking ItemTracking
        {
            get
            {
                // Kits map to unique tracking, the same as unique items. Each other type maps to
                // its same-named tracking value.
                switch (ItemType)
                {
                    case ItemType.UniqueItem:
                    case ItemType.Kit:
                        return ItemTracking.UniqueItem;
                    case ItemType.MaterialItem:
                        return ItemTracking.MaterialItem;
                    case ItemType.QuantityItem:
                        return ItemTracking.QuantityItem;
                    default:
                        return ItemTracking.None;
                }
            }
        }

        /// <summary>
        /// Returns the same value as the Image fallback, and is available even when an image is
        /// set.
        /// </summary>
        public string DefaultNoImage { get { return ItemType.DefaultNoItemImage(); } }
        public string OrgId { get; set; }
        public string Number { get; set; }
        public string MeterUom { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsInactive { get; set; }
        public Guid ModelId { get; set; }
        public Guid? DescriptionId { get; set; }
        public bool IsPersonalIssue { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// Independent of IsTransferable, so the two can be set in any combination.
        /// </summary>
        public bool IsNonTransferable { get; set; }
        public Guid? LostFoundId { get; set; }
        public Guid? LostAtId { get; set; }
        public bool IsPicked { get; set; }
        public Guid? PickedLineId { get; set; }
        public string TransferNumber { get; set; }
        public DateTime? TransferDate { get; set; }
        public bool IsTransferred { get; set; }
        public string AssignedEntityType { get; set; }
        /// <summary>
        /// IsAtStockpoint and AssignedEntityType are stored separately, and neither is derived from
        /// the other.
        /// </summary>
        public bool IsAtStockpoint { get; set; }
        public string VehicleLicensePlate { get; set; }
        public DateTime? VehicleLicensePlateExpiration { get; set; }
        public decimal? ReplacementCost { get; set; }
    }
}
