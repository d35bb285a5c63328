/*
 * Compact item summary holding a category, an image URL string and two text lines next to the
 * master number.
 */
using System;

namespace GARMEVIO.Mobile.Shared.Dto
{
    public class ItemSummaryMiniDto
    {
        public Guid Id { get; set; }

        public string Category { get; set; }

        public string ImageUrl { get; set; }

        public string Line1 { get; set; }

        public string Line2 { get; set; }

        public string MasterNumber { get; set; }

    }
}
