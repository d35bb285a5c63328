/*
 * Holds one return pick line: model id and name, manufacturer, a string ItemId, description,
 * requested quantity, a Generic flag, number, image URL and type text.
 */
using System;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class ReturnPickTicketItemModel
    {
        public Guid? ReturnPickTicketItemId { get; set; }
        public Guid? ModelId { get; set; }

        public string Model { get; set; }
        public string Manufacturer { get; set; }
        public string ItemId { get; set; }

        public string Description { get; set; }
        public int RequestedQuantity { get; set; }
        public bool Generic { get; set; }
        public string Number { get; set; }
        public string ImageUrl { get; set; }
        public string Type { get; set; }
    }
}
