using System;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Services;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels.Receiving
{
    /// <summary>
    /// One receiving session on a purchase order: the line being received, the receipt header
    /// created on the first save of items, and the header's note.
    /// </summary>
    public class Receipt
    {
        readonly ReceivingService _receivingService;

        public Receipt(Guid purchaseOrderId)
        {
            PurchaseOrderId = purchaseOrderId;
            _receivingService = Resolver.Resolve<ReceivingService>();
        }

        public Guid PurchaseOrderId { get; }

        /// <summary>
        /// The purchase order line chosen on the receive page, for the add and view items pages.
        /// </summary>
        public Guid PurchaseOrderLineId { get; set; }

        /// <summary>
        /// Empty until items are first received in this session.
        /// </summary>
        public Guid HeaderId { get; private set; }

        public string Note { get; set; }

        /// <summary>
        /// Set once items have been saved against the header.
        /// </summary>
        public bool ReceivedItems { get; set; }

        /// <summary>
        /// Creates the receipt header, with the note if one was entered, the first time it is
        /// needed.
        /// </summary>
        internal async Task<Guid> GetHeaderId()
        {
            if (HeaderId == Guid.Empty)
            {
                HeaderId = await _receivingService.CreateReceiptHeader(PurchaseOrderId, Note);
            }
            return HeaderId;
        }

        /// <summary>
        /// Saves the header's note; the received items themselves are saved as they are added.
        /// </summary>
        public async Task Save()
        {
            if (Note != null)
            {
                await _receivingService.UpdateReceiptHeaderNote(await GetHeaderId(), Note);
            }
        }
    }
}
