/*
 * Search criteria: free text, a recycled-date range open at either end, and whether to search
 * recycled items.
 */
using System;

namespace GARMEVIO.Files.Contracts
{
    public class DocumentSearchParamsDto
    {
        public string SearchText { get; set; }

        public DateTimeOffset? RecycledStartDate { get; set; }

        public DateTimeOffset? RecycledEndDate { get; set; }

        public bool IsRecycled { get; set; }
    }
}
