/*
 * Requisition header plus its item lines. RequisitionSaveDto extends the header with an Items list
 * for saving. Each RequisitionItemDto derives two read-only values: Image from the "Image" link
 * and ItemTypeName from the one-letter ItemType code. RequisitionLinkModel mirrors Link's four
 * string fields.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class RequisitionDto
    {
        public Guid? Id { get; set; }
        public string Number { get; set; }
        public Guid? DeliverToEntityId { get; set; }
        public string DeliverToEntityName { get; set; }
        public Guid? DeliverFromEntityId { get; set; }
        public string DeliverFromEntityName { get; set; }
        public DateTime? DueBy { get; set; }
        public string Status { get; set; }
        public Guid? CostCodeId { get; set; }
        public string CostCodeName { get; set; }
        public Guid? CostCenterId { get; set; }
        public string CostCenterName { get; set; }
        public string Note { get; set; }
        public bool IsRequisitionRequest { get; set; }
    }
    /// <summary>
    /// Items is a public field, not a property, and stays null until assigned.
    /// </summary>
    public class RequisitionSaveDto : RequisitionDto
    {
        public List<RequisitionItemDto> Items;
    }

    public class RequisitionItemDto
    {
        public string ItemType { get; set; }
        public bool HasImage { get; set; }
        public Guid? RequisitionId { get; set; }
        public Guid? ItemId { get; set; }
        public Guid? DescriptionId { get; set; }
        public Guid? ModelId { get; set; }
        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string OrgId { get; set; }
        /// <summary>
        /// The item's own Id is a string, while the other ids on this line are nullable Guids.
        /// </summary>
        public string Id { get; set; }
        public string Description { get; set; }
        /// <summary>
        /// Both quantities are non-nullable ints, so unset values read as 0.
        /// </summary>
        public int RequestedQuantity { get; set; }
        public int FulfilledQuantity { get; set; }
        public bool Generic { get; set; }
        public IDictionary<string, Link> Links { get; set; }
        /// <summary>
        /// Null without Links or an "Image" key, "" when that entry is null, otherwise its Uri.
        /// </summary>
        public string Image
        {
            get
            {
                if (Links != null && Links.ContainsKey("Image"))
                {
                    if (Links["Image"] == null)
                    {
                        return "";
                    }
                    else
                    {
                        return Links["Image"]?.Uri;
                    }
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Case-sensitive mapping: "M" gives "MaterialItem", "T" "UniqueItem", "Q" "QuantityItem"
        /// and "K" "Kit"; a null ItemType or any other code returns null.
        /// </summary>
        public String ItemTypeName
        {
            get
            {
                if (ItemType != null)
                {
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
                    }
                }
                return null;
            }
        }
    }

    /// <summary>
    /// Holds the same four string fields as Link, without its Get factory.
    /// </summary>
    public class RequisitionLinkModel
    {
        public string Uri { get; set; }

        public string Rel { get; set; }

        public string Method { get; set; }

        public string Type { get; set; }
    }
}
