/*
 * Declares purchasing operations. It finds purchase orders, headers, lines and shipping methods,
 * and saves orders, order lines, receipt headers, receipt lines and shipping methods. It also
 * gives cost and quantity figures for an item, filtered browser and item views over orders and
 * receipts, and updates from a DataSet or DataTable. Most calls take a Principal first, but Save
 * takes a string orgId instead. Every operation comes as a blocking method and a Task-returning
 * method with the same parameters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics.CodeAnalysis;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Purchasing.Contracts
{
    public interface IPurchasingService
    {
        /// <summary>
        /// The Guid and date filters are nullable, and the order number is a string, so all three
        /// can be passed as null.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "alright for service")]
        IEnumerable<PurchaseOrder> FindPurchaseOrders(Principal p, Guid? purchaseOrderId, string purchaseOrderNumber, DateTime? dtFrom);
        Task<IEnumerable<PurchaseOrder>> FindPurchaseOrdersAsync(Principal p, Guid? purchaseOrderId, string purchaseOrderNumber, DateTime? dtFrom);

        /// <summary>
        /// Takes the same three filters as FindPurchaseOrders but returns PurchaseOrderHeader
        /// items.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "alright for service")]
        IEnumerable<PurchaseOrderHeader> FindHeaders(Principal p, Guid? purchaseOrderId, string purchaseOrderNumber, DateTime? dtFrom);
        Task<IEnumerable<PurchaseOrderHeader>> FindHeadersAsync(Principal p, Guid? purchaseOrderId, string purchaseOrderNumber, DateTime? dtFrom);

        /// <summary>
        /// The return type is nullable, so callers must handle a null result.
        /// </summary>
        PurchaseOrderLineDto? FindLine(Principal p, Guid lineId);
        Task<PurchaseOrderLineDto?> FindLineAsync(Principal p, Guid lineId);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "alright for service")]
        IEnumerable<ShippingMethod> FindShippingMethods(Principal p, Guid? shippingMethodId);
        Task<IEnumerable<ShippingMethod>> FindShippingMethodsAsync(Principal p, Guid? shippingMethodId);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", Justification = "Not practical to fix this for a service.")]
        void Save(string orgId, PurchaseOrderHeader purchaseOrderHeader);
        Task SaveAsync(string orgId, PurchaseOrderHeader purchaseOrderHeader);

        /// <summary>
        /// GetLastPurchaseCost returns decimal?, so it can answer null rather than 0.
        /// AveragePurchasePrice returns a plain decimal and has no way to signal absence.
        /// </summary>
        decimal? GetLastPurchaseCost(Principal p, Guid masterId, Guid entityId);
        Task<decimal?> GetLastPurchaseCostAsync(Principal p, Guid masterId, Guid entityId);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        List<LastPurchaseCostDto> GetLastPurchaseCostList(Principal p, List<Guid> masterIds, Guid entityId);
        Task<List<LastPurchaseCostDto>> GetLastPurchaseCostListAsync(Principal p, List<Guid> masterIds, Guid entityId);

        /// <summary>
        /// GetQuantityOnOrder and TotalQuantityReceived return int, so quantities are whole numbers
        /// in this contract.
        /// </summary>
        int GetQuantityOnOrder(Principal p, Guid stockpointId, Guid masterId);
        Task<int> GetQuantityOnOrderAsync(Principal p, Guid stockpointId, Guid masterId);

        int TotalQuantityReceived(Principal p, Guid stockpointId, Guid masterId);
        Task<int> TotalQuantityReceivedAsync(Principal p, Guid stockpointId, Guid masterId);

        /// <summary>
        /// The first Guid here is destinationEntityId, while the quantity calls take stockpointId
        /// first. In all three, masterId comes last.
        /// </summary>
        decimal AveragePurchasePrice(Principal p, Guid destinationEntityId, Guid masterId);
        Task<decimal> AveragePurchasePriceAsync(Principal p, Guid destinationEntityId, Guid masterId);

        /// <summary>
        /// Statuses come back as a DataTable rather than typed DTOs, so callers read columns by
        /// name or index.
        /// </summary>
        DataTable GetStatuses(Principal p);
        Task<DataTable> GetStatusesAsync(Principal p);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists", Justification = "alright for service")]
        List<PurchaseOrderBrowserViewDto> GetPurchaseOrderBrowserViews(Principal p, Guid currentStockpointId, Guid? purchaseOrderId, string poNumber, DateTime? beginOrderDate,
            DateTime? endOrderDate, bool lessThanEndOrderDatePlusOneDay, Guid? vendorId, Guid? shipToEntityId, byte? currentStatusId, Guid? chargingCostCenterId,
            string requisitionNum, string documentNumber, DateTime? beginExpectedDate, DateTime? endExpectedDate, bool lessThanEndExpectedDatePlusOneDay, byte? parentStatusId,
            bool includeDeleted);
        Task<List<PurchaseOrderBrowserViewDto>> GetPurchaseOrderBrowserViewsAsync(Principal p, Guid currentStockpointId, Guid? purchaseOrderId, string poNumber, DateTime? beginOrderDate,
            DateTime? endOrderDate, bool lessThanEndOrderDatePlusOneDay, Guid? vendorId, Guid? shipToEntityId, byte? currentStatusId, Guid? chargingCostCenterId,
            string requisitionNum, string documentNumber, DateTime? beginExpectedDate, DateTime? endExpectedDate, bool lessThanEndExpectedDatePlusOneDay, byte? parentStatusId,
            bool includeDeleted);

        /// <summary>
        /// Takes exactly the same parameters, in the same order, as GetPurchaseOrderBrowserViews,
        /// so one filter set can be passed to both; it returns PurchaseOrderItemViewDto rows.
        /// </summary>
        List<PurchaseOrderItemViewDto> GetPurchaseOrderItemViews(Principal p, Guid currentStockpointId, Guid? purchaseOrderId, string poNumber, DateTime? beginOrderDate, 
            DateTime? endOrderDate, bool lessThanEndOrderDatePlusOneDay, Guid? vendorId, Guid? shipToEntityId, byte? currentStatusId, Guid? chargingCostCenterId, 
            string requisitionNum, string documentNumber, DateTime? beginExpectedDate, DateTime? endExpectedDate, bool lessThanEndExpectedDatePlusOneDay, byte? parentStatusId, 
            bool includeDeleted);
        Task<List<PurchaseOrderItemViewDto>> GetPurchaseOrderItemViewsAsync(Principal p, Guid currentStockpointId, Guid? purchaseOrderId, string poNumber, DateTime? beginOrderDate, 
            DateTime? endOrderDate, bool lessThanEndOrderDatePlusOneDay, Guid? vendorId, Guid? shipToEntityId, byte? currentStatusId, Guid? chargingCostCenterId, 
            string requisitionNum, string documentNumber, DateTime? beginExpectedDate, DateTime? endExpectedDate, bool lessThanEndExpectedDatePlusOneDay, byte? parentStatusId, 
            bool includeDeleted);

        /// <summary>
        /// Receiving views use received dates in place of order dates and add receivedAtLocationId
        /// and costCenterId. As in the order views, each end date has its own bool and
        /// currentStockpointId is the only required Guid.
        /// </summary>
        List<ReceivingBrowserViewDto> GetReceivingBrowserViews(Principal p, Guid currentStockpointId, string receivingTicketNum, DateTime? beginReceivedDate, 
            DateTime? endReceivedDate, bool lessThanEndReceivedDatePlusOneDay, Guid? vendorId, Guid? receivedAtLocationId, Guid? costCenterId, string purchaseOrderNumber, 
            string requisitionNumber, string documentNumber, DateTime? beginExpectedDate, DateTime? endExpectedDate, bool lessThanEndExpectedDatePlusOneDay);
        Task<List<ReceivingBrowserViewDto>> GetReceivingBrowserViewsAsync(Principal p, Guid currentStockpointId, string receivingTicketNum, DateTime? beginReceivedDate, 
            DateTime? endReceivedDate, bool lessThanEndReceivedDatePlusOneDay, Guid? vendorId, Guid? receivedAtLocationId, Guid? costCenterId, string purchaseOrderNumber, 
            string requisitionNumber, string documentNumber, DateTime? beginExpectedDate, DateTime? endExpectedDate, bool lessThanEndExpectedDatePlusOneDay);

        List<ReceiptLineViewDto> GetHistoricalReceiptView(Principal p, Guid receiptHeaderId);
        Task<List<ReceiptLineViewDto>> GetHistoricalReceiptViewAsync(Principal p, Guid receiptHeaderId);

        /// <summary>
        /// The return type is Guid?, so callers must handle null.
        /// </summary>
        Guid? GetPurchaseOrderLineIdFromReceiptLine(Principal p, Guid receiptLineId);
        Task<Guid?> GetPurchaseOrderLineIdFromReceiptLineAsync(Principal p, Guid receiptLineId);

        /// <summary>
        /// A receipt header can be fetched from a purchase order id or from its own header id; both
        /// calls return ReceiptHeaderDto.
        /// </summary>
        ReceiptHeaderDto GetReceiptHeaderByPurchaseOrderId(Principal p, Guid poId);
        Task<ReceiptHeaderDto> GetReceiptHeaderByPurchaseOrderIdAsync(Principal p, Guid poId);

        ReceiptHeaderDto GetReceiptHeaderByHeaderId(Principal p, Guid headerId);
        Task<ReceiptHeaderDto> GetReceiptHeaderByHeaderIdAsync(Principal p, Guid headerId);

        /// <summary>
        /// purchaseOrderId is nullable here, unlike in GetReceiptHeaderByPurchaseOrderId, where it
        /// is required.
        /// </summary>
        List<PurchaseOrderLineReceiptViewDto> GetPurchaseOrderLineReceiptViews(Principal p, Guid? purchaseOrderId);
        Task<List<PurchaseOrderLineReceiptViewDto>> GetPurchaseOrderLineReceiptViewsAsync(Principal p, Guid? purchaseOrderId);
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", Justification = "Not practical to fix this for a service.")]
        void Update(Principal p, DataSet ds);
        Task UpdateAsync(Principal p, DataSet ds);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", Justification = "Not practical to fix this for a service.")]
        void UpdateReceiptHeaders(Principal p, DataTable ds);
        Task UpdateReceiptHeadersAsync(Principal p, DataTable ds);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", Justification = "Not practical to fix this for a service.")]
        void UpdateReceiptLines(Principal p, DataTable ds);
        Task UpdateReceiptLinesAsync(Principal p, DataTable ds);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", Justification = "Not practical to fix this for a service.")]
        void UpdateLines(Principal p, DataTable ds);
        Task UpdateLinesAsync(Principal p, DataTable ds);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1054:UriParametersShouldNotBeStrings", Justification = "Not practical to fix this for a service.")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        void DeletePurchaseOrderLines(Principal p, List<Guid> purchaseOrderLineIds);
        Task DeletePurchaseOrderLinesAsync(Principal p, List<Guid> purchaseOrderLineIds);

        /// <summary>
        /// The principal parameter is named P here, so callers using named arguments must write P:
        /// with that casing.
        /// </summary>
        void SaveShippingMethod(Principal P, ShippingMethodDto shippingMethod);
        Task SaveShippingMethodAsync(Principal P, ShippingMethodDto shippingMethod);
        

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        void SaveReceiptHeaders(Principal p, List<ReceiptHeaderDto> receiptHeaders);
        Task SaveReceiptHeadersAsync(Principal p, List<ReceiptHeaderDto> receiptHeaders);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        void SaveReceiptLines(Principal p, Guid receiptHeaderId, List<ReceiptLineDto> receiptLines);
        Task SaveReceiptLinesAsync(Principal p, Guid receiptHeaderId, List<ReceiptLineDto> receiptLines);

        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1002:DoNotExposeGenericLists")]
        void SavePurchaseOrderLines(Principal p, Guid purchaseOrderId, List<PurchaseOrderLineDto> purchaseOrderLines);
        Task SavePurchaseOrderLinesAsync(Principal p, Guid purchaseOrderId, List<PurchaseOrderLineDto> purchaseOrderLines);
    }
}
