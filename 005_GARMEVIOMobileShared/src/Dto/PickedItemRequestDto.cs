/*
 * Request to record a picked quantity; every id is nullable, so a request can name any subset of
 * line, item, master, entity and description.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class PickedItemRequestDto
    {
        public int PickedQty { get; set; }
        public Guid? ToPickLineId { get; set; }
        public Guid? ItemId { get; set; }
        public Guid? MasterId { get; set; }
        public Guid? EntityId { get; set; }
        public Guid? DescriptionId { get; set; }
    }
}
