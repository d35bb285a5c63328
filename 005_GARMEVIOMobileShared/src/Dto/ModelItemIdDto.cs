/*
 * Pairs an optional model id with an optional item id.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class ModelItemIdDto
    {
        public Guid? ModelId { get; set; }
        public Guid? ItemId { get; set; }
    }
}
