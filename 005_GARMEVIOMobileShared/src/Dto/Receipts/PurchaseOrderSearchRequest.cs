/*
 * Purchase order search filters; text, status and paging may each be left null.
 */
namespace GARMEVIO.Mobile.Shared.Dto.Receipts
{
    public class PurchaseOrderSearchRequest
    {
        public string SearchText { get; set; }
        public byte? StatusId { get; set; }
        public int? Page { get; set; }
        public int? PageSize { get; set; }
    }
}
