/*
 * Picked item line with its model data, quantity, transfer details and a link table feeding the
 * derived Image.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class PickedItemDto
{
    public Guid? ItemId { get; set; }
    public Guid ToPickLineId { get; set; }
    public Guid PickedLineId { get; set; }
    public string Description { get; set; }
    public string Manufacturer { get; set; }
    public string Model { get; set; }
    public Guid? ModelId { get; set; }
    public string ItemNumber { get; set; }
    public string ItemType { get; set; }
    /// <summary>
    /// Non-nullable, so an unset quantity reads as 0.
    /// </summary>
    public int Quantity { get; set; }
    public string TransferNumber { get; set; }
    public DateTime? TransferDate { get; set; }
    public bool IsTransferred { get; set; }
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
    /// Constant true, whatever the other fields hold.
    /// </summary>
    public bool IsPicked
    {
        get { return true; }
    }
}
}
