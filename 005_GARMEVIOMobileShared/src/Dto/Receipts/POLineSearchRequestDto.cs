/*
 * Carries search text, an optional status filter and optional paging for purchase-order line
 * searches.
 */
namespace GARMEVIO.Mobile.Shared.Dto.Receipts
{
    public class POLineSearchRequestDto
    {
        public string SearchText { get; set; }
        public byte? StatusId { get; set; }
        public int? Page { get; set; }
        public int? PageSize { get; set; }
    }
}
