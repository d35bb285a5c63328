/*
 * Model line on a pick ticket, with ordered and picked quantities, bin, category and a link table
 * that feeds the derived Image.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Mobile.Shared.Model;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class PickModelDto
    {
        public Guid ToPickLineId { get; set; }
        public Guid ModelId { get; set; }
        public string Description { get; set; }
        public string Manufacturer { get; set; }
        public string Model { get; set; }
        public string ItemNumber { get; set; }
        public string ItemType { get; set; }
        /// <summary>
        /// Both quantities are nullable and kept apart from the Picked flag, so a line can be
        /// flagged picked with no picked quantity set.
        /// </summary>
        public int? Quantity { get; set; }
        public int? PickedQuantity { get; set; }
        public bool Picked { get; set; }
        public string Bin { get; set; }
        public string Category { get; set; }
        public IDictionary<string, Link> Links { get; set; }
        /// <summary>
        /// Same rule as ModelDto.Image: null without Links or an "Image" key, "" when that entry is
        /// null, otherwise its Uri.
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
    }
}
