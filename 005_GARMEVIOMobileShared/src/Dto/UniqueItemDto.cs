/*
 * Models items for reading and writing. ItemBaseDto holds the fields the item views share,
 * including Image, derived from Links, and IsRetired, derived from RetiredDate. KitDto and
 * QuantityItemDto reuse it as is, while UniqueItemDto adds vehicle, purchase, lease and
 * responsible-party fields and fixes ItemTypeName to "UniqueItem". QuantityItemNewPostDto pairs a
 * ModelDto with an ItemPostDto, QuantityItemStockPostDto posts a quantity for a model, and
 * UpdateUniqueItemRequestDto is a flat, fully settable body.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class ItemBaseDto
    {
        public IDictionary<string, Link> Links { get; set; }
        /// <summary>
        /// Virtual with a protected setter: outside code can read it but not assign it, and a
        /// derived class may override the getter.
        /// </summary>
        public virtual string ItemTypeName { get; protected set; }
        public Guid Id { get; set; }
        public string OrgId { get; set; }
        public string Number { get; set; }
        public string Barcode { get; set; }
        public string Rfid { get; set; }
        public string SerialNumber { get; set; }
        public string Notes { get; set; }
        public string MeterLevel { get; set; }
        public string MeterUom { get; set; }
        public Guid? ParentKitId { get; set; }
        public string ParentKitNumber { get; set; }
        public bool IsDeleted { get; set; }
        public bool IsInactive { get; set; }
        public byte? SpecificTypeId { get; set; }
        public Guid? CostCodeId { get; set; }
        public string ItemType { get; set; }
        public Guid ModelId { get; set; }
        public string ModelName { get; set; }
        public Guid? DescriptionId { get; set; }
        public string ModelDescription { get; set; }
        public string ManufacturerName { get; set; }
        public string Upc { get; set; }
        public string Image
        {
            get
            {
                // There are three cases. No Links or no "Image" key gives "", and a key mapped to
                // a null Link also gives "". Otherwise the Link's Uri is returned, which can
                // itself be null.
                if (Links != null && Links.ContainsKey("Image"))
                {
                    if (Links["Image"] == null)
                        return "";

                    return Links["Image"]?.Uri;
                }

                return "";
            }
        }
        public Guid? CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string InvKeyHash { get; set; }
        public Guid? StatusCodeId { get; set; }
        public string Status { get; set; }
        public Guid? ManagerId { get; set; }
        public string ManagerName { get; set; }
        public Guid OwnerId { get; set; }
        public string OwnerName { get; set; }
        public bool IsPersonalIssue { get; set; }
        public int Quantity { get; set; }
        /// <summary>
        /// Stored as given, with no masking by ItemType as in ItemSummaryDto.
        /// </summary>
        public bool IsTransferable { get; set; }
        public string Bin { get; set; }
        public DateTime? ReturnDate { get; set; }
        public string Department { get; set; }
        public string Class { get; set; }
        public DateTime? RetiredDate { get; set; }
        /// <summary>
        /// Read-only and derived: any non-null RetiredDate makes it true, and null makes it false.
        /// </summary>
        public bool IsRetired { get => RetiredDate != null; }
        /// <summary>
        /// AssignedToId and OwnerId are non-nullable, so unset values read as Guid.Empty.
        /// </summary>
        public Guid AssignedToId { get; set; }
        public string AssignedToName { get; set; }
        public string AssignedEntityType { get; set; }
        public bool? IsAtStockpoint { get; set; }
        public Guid? LostFoundId { get; set; }
        public decimal? ReplacementCost { get; set; }

    }

    /// <summary>
    /// Adds no members; it differs from ItemBaseDto only by its type.
    /// </summary>
    public class KitDto : ItemBaseDto
    {
    }

    public class QuantityItemDto : ItemBaseDto
    {
    }

    public class QuantityItemNewPostDto
    {
        public ModelDto Model { get; set; }
        public ItemPostDto Item { get; set; }
    }

    public class ItemPostDto
    {
        public string ItemNumber { get; set; }
        public string MasterId { get; set; }
        public string BarCode { get; set; }
        public string SerialNumber { get; set; }
    }

    /// <summary>
    /// ItemId is optional while ModelId is required; an unset ModelId is Guid.Empty.
    /// </summary>
    public class QuantityItemStockPostDto
    {
        public Guid ModelId { get; set; }
        public Guid? ItemId { get; set; }
        public int Quantity { get; set; }
    }

    public class UniqueItemDto : ItemBaseDto
    {
        /// <summary>
        /// Overrides only the getter, so it always returns "UniqueItem" whatever the inherited
        /// protected setter stores.
        /// </summary>
        public override string ItemTypeName { get => "UniqueItem"; }
        public string VehicleLicensePlate { get; set; }
        public DateTime? VehicleLicensePlateExpiration { get; set; }
        public string VehicleLicensePlateFuelCard { get; set; }
        public int? VehicleLicensePlateStateId { get; set; }
        public string VehicleLicensePlateState { get; set; }
        public decimal? PurchaseCost { get; set; }
        public DateTime? PurchaseDate { get; set; }
        public Guid? LeaseVendorId { get; set; }
        public DateTime? LeaseStartDate { get; set; }
        public DateTime? LeaseEndDate { get; set; }
        public Guid? UnitOfMeasureId { get; set; }
        public Guid? ResponsiblePartyId { get; set; }
        public string ResponsiblePartyName { get; set; }
        public bool MeterRequiredOnTransfer { get; set; }
    }

    /// <summary>
    /// A flat update body that repeats many ItemBaseDto and UniqueItemDto fields as plain settable
    /// properties, including ItemTypeName, which is read-only from outside on the item classes.
    /// </summary>
    public class UpdateUniqueItemRequestDto
    {
        public string MeterUom { get; set; }
        public string AssignedToName { get; set; }
        public Guid? CategoryId { get; set; }
        public string AssignedEntityType { get; set; }
        public string Number { get; set; }
        public string ManagerName { get; set; }
        public Guid OwnerId { get; set; }
        public string ItemTypeName { get; set; }
        public bool IsTransferable { get; set; }
        public string CategoryName { get; set; }
        public string OwnerName { get; set; }
        public string Barcode { get; set; }
        public string Rfid { get; set; }
        public Guid ModelId { get; set; }
        public Guid? DescriptionId { get; set; }
        public string ManufacturerName { get; set; }
        public string ModelName { get; set; }
        public string VehicleLicensePlate { get; set; }
        /// <summary>
        /// Settable here, unlike ItemBaseDto, where IsRetired is computed from RetiredDate.
        /// </summary>
        public bool IsRetired { get; set; }
        public bool IsDeleted { get; set; }
        /// <summary>
        /// A plain bool here, whereas ItemBaseDto.IsAtStockpoint is nullable.
        /// </summary>
        public bool IsAtStockpoint { get; set; }
        public string OrgId { get; set; }
        public int Quantity { get; set; }
        public Guid? ManagerId { get; set; }
        public string ModelDescription { get; set; }
        public bool IsPersonalIssue { get; set; }
        public Guid? UnitOfMeasureId { get; set; }
        public string InvKeyHash { get; set; }
        public Guid Id { get; set; }
        public Guid AssignedToId { get; set; }
        public bool IsInactive { get; set; }
        public DateTime? VehicleLicensePlateExpiration { get; set; }
        public string MeterLevel { get; set; }
        public string SerialNumber { get; set; }
        public Guid? ResponsiblePartyId { get; set; }

    }
}
