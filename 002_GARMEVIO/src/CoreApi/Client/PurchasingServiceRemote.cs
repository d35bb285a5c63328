/*
 * Forwards every purchasing and receiving operation to a remote API instead of doing the work
 * locally. Each method takes a contents object from the base class's GetContents, appends its
 * arguments under string keys, and passes that object with an endpoint name to SendRequest,
 * SendRequestAsync or a DataTable variant, returning whatever typed result comes back. The
 * constructor sets ServiceName, the only value this class gives the base class beyond the URL and
 * token it forwards. Methods come in sync and async pairs that send identical keys in identical
 * order to the same endpoint, so the two forms can replace each other. The class declares no
 * fields, so nothing from one call is kept on the instance for the next.
 */
using System;
using System.Collections.Generic;
using System.Data;
using GARMEVIO.Purchasing.Contracts;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;
using Ninject;


namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Implements IPurchasingService through remote calls, so code written against the interface
    /// can take this type without change. The request plumbing (contents, appending, sending) is
    /// inherited from ApiClientBase.
    /// </summary>
    public class PurchasingServiceRemote : ApiClientBase, IPurchasingService
    {
        /// <summary>
        /// Both dependencies go straight to the base constructor. This type keeps no copy of them
        /// and adds only the service name.
        /// </summary>
        public PurchasingServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken): base(apiUrl, authToken)
        {
            // Set once here, and no method below changes it, so every request made through this
            // instance sees the same ServiceName.
            ServiceName = "PurchasingService";
        }

        /// <summary>
        /// The three filters are nullable or reference types and are appended with no check, so a
        /// null filter is passed to AppendContent unchanged. The key strings, not the C# parameter
        /// names, are what gets appended. Renaming a parameter therefore leaves the request as it
        /// was, while editing a key string changes the request.
        /// </summary>
        public IEnumerable<PurchaseOrder> FindPurchaseOrders(Principal p, Guid? purchaseOrderId, string purchaseOrderNumber, DateTime? dtFrom)
        {
            // Each call gets its own contents from GetContents and fills it in a local before
            // sending. Nothing from it is stored on the instance.
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "purchaseOrderId", purchaseOrderId);
            this.AppendContent(contents, "purchaseOrderNumber", purchaseOrderNumber);
            this.AppendContent(contents, "dtFrom", dtFrom);

            // The endpoint string is the method name without any Async suffix. The async twin uses
            // the same string, so both forms name the same remote operation.
            var apiCallPath = "FindPurchaseOrders";
            // The type argument is the declared result type. The value from SendRequest is
            // returned directly, with no filtering or copying here.
            return this.SendRequest<IEnumerable<PurchaseOrder>>(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of FindPurchaseOrders, with the same keys in the same order and
        /// the same endpoint. The argument building before the await runs synchronously on the
        /// caller's thread, and only the send is awaited.
        /// </summary>
        public async Task<IEnumerable<PurchaseOrder>> FindPurchaseOrdersAsync(Principal p, Guid? purchaseOrderId, string purchaseOrderNumber, DateTime? dtFrom)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "purchaseOrderId", purchaseOrderId);
            this.AppendContent(contents, "purchaseOrderNumber", purchaseOrderNumber);
            this.AppendContent(contents, "dtFrom", dtFrom);

            var apiCallPath = "FindPurchaseOrders";
            return await this.SendRequestAsync<IEnumerable<PurchaseOrder>>(apiCallPath, contents, true);
        }
        /// <summary>
        /// Takes the same four filters as FindPurchaseOrders and appends them under the same keys,
        /// but names the "FindHeaders" endpoint and asks for PurchaseOrderHeader items. Each method
        /// keeps its own copy of the key list, so adding a filter to one leaves the others (and
        /// both async twins) unchanged unless they are edited too.
        /// </summary>
        public IEnumerable<PurchaseOrderHeader> FindHeaders(Principal p, Guid? purchaseOrderId, string purchaseOrderNumber, DateTime? dtFrom)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "purchaseOrderId", purchaseOrderId);
            this.AppendContent(contents, "purchaseOrderNumber", purchaseOrderNumber);
            this.AppendContent(contents, "dtFrom", dtFrom);

            var apiCallPath = "FindHeaders";
            return this.SendRequest<IEnumerable<PurchaseOrderHeader>>(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of FindHeaders. It sends the same four keys in the same order and
        /// awaits SendRequestAsync with the same endpoint and element type.
        /// </summary>
        public async Task<IEnumerable<PurchaseOrderHeader>> FindHeadersAsync(Principal p, Guid? purchaseOrderId, string purchaseOrderNumber, DateTime? dtFrom)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "purchaseOrderId", purchaseOrderId);
            this.AppendContent(contents, "purchaseOrderNumber", purchaseOrderNumber);
            this.AppendContent(contents, "dtFrom", dtFrom);

            var apiCallPath = "FindHeaders";
            return await this.SendRequestAsync<IEnumerable<PurchaseOrderHeader>>(apiCallPath, contents, true);
        }
        /// <summary>
        /// lineId is a non-nullable Guid, so a caller cannot leave it out; Guid.Empty would still
        /// be appended as a value. For example, FindLine(p, id) appends two entries, "p" then
        /// "lineId", and sends them to "FindLine". The declared result is nullable, so callers must
        /// handle null.
        /// </summary>
        public PurchaseOrderLineDto? FindLine(Principal p, Guid lineId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "lineId", lineId);

            var apiCallPath = "FindLine";
            return this.SendRequest<PurchaseOrderLineDto?>(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of FindLine, with the same two keys and endpoint. The awaited
        /// result carries the same nullable type, so the null check is still the caller's job.
        /// </summary>
        public async Task<PurchaseOrderLineDto?> FindLineAsync(Principal p, Guid lineId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "lineId", lineId);

            var apiCallPath = "FindLine";
            return await this.SendRequestAsync<PurchaseOrderLineDto?>(apiCallPath, contents, true);
        }

        /// <summary>
        /// shippingMethodId is nullable and appended as given. The result is a sequence even when
        /// an id is passed, so a caller looking up one method takes it from the sequence.
        /// </summary>
        public IEnumerable<ShippingMethod> FindShippingMethods(Principal p, Guid? shippingMethodId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "shippingMethodId", shippingMethodId);
       
            var apiCallPath = "FindShippingMethods";
            return this.SendRequest<IEnumerable<ShippingMethod>>(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of FindShippingMethods. It appends "p" and "shippingMethodId" in
        /// the same order and awaits the same endpoint.
        /// </summary>
        public async Task<IEnumerable<ShippingMethod>> FindShippingMethodsAsync(Principal p, Guid? shippingMethodId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "shippingMethodId", shippingMethodId);
       
            var apiCallPath = "FindShippingMethods";
            return await this.SendRequestAsync<IEnumerable<ShippingMethod>>(apiCallPath, contents, true);
        }

        /// <summary>
        /// This is the only method in the class that takes a string orgId instead of a Principal,
        /// so its contents have no "p" entry. The fully qualified PurchaseOrderHeader is the same
        /// type that FindHeaders returns, so a fetched header can be passed back here.
        /// </summary>
        public void Save(string orgId, GARMEVIO.Purchasing.Contracts.PurchaseOrderHeader purchaseOrderHeader)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "orgId", orgId);
            this.AppendContent(contents, "purchaseOrderHeader", purchaseOrderHeader);

            // The endpoint name "SavePurchaseOrderHeader" differs from the method name "Save". The
            // remote operation has to be found by this string, not by the method name.
            var apiCallPath = "SavePurchaseOrderHeader";
            // This uses the untyped SendRequest overload and discards any outcome, so the method
            // gives the caller no value back.
            this.SendRequest(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of Save, with the same two keys and the same
        /// "SavePurchaseOrderHeader" endpoint. The returned Task finishes when SendRequestAsync
        /// does.
        /// </summary>
        public async Task SaveAsync(string orgId, GARMEVIO.Purchasing.Contracts.PurchaseOrderHeader purchaseOrderHeader)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "orgId", orgId);
            this.AppendContent(contents, "purchaseOrderHeader", purchaseOrderHeader);

            var apiCallPath = "SavePurchaseOrderHeader";
            await this.SendRequestAsync(apiCallPath, contents, true);
        }

        /// <summary>
        /// Both ids are required Guids, appended masterId then entityId. The decimal? result lets
        /// the reply be null, which callers must tell apart from a cost of 0.
        /// </summary>
        public decimal? GetLastPurchaseCost(Principal p, Guid masterId, Guid entityId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "masterId", masterId);
            this.AppendContent(contents, "entityId", entityId);

            var apiCallPath = "GetLastPurchaseCost";
            return this.SendRequest<decimal?>(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of GetLastPurchaseCost. The awaited result keeps the decimal?
        /// type, so the null and 0 cases stay distinct.
        /// </summary>
        public async Task<decimal?> GetLastPurchaseCostAsync(Principal p, Guid masterId, Guid entityId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "masterId", masterId);
            this.AppendContent(contents, "entityId", entityId);

            var apiCallPath = "GetLastPurchaseCost";
            return await this.SendRequestAsync<decimal?>(apiCallPath, contents, true);
        }
        /// <summary>
        /// The whole masterIds list is appended as a single entry, not one entry per id. With three
        /// ids, the contents still hold exactly three entries: "p", "masterIds", "entityId". This
        /// gives one request for many items instead of calling GetLastPurchaseCost once per id. A
        /// null or empty list is appended as given.
        /// </summary>
        public List<LastPurchaseCostDto> GetLastPurchaseCostList(Principal p, List<Guid> masterIds, Guid entityId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "masterIds", masterIds);
            this.AppendContent(contents, "entityId", entityId);

            var apiCallPath = "GetLastPurchaseCostList";
            return this.SendRequest<List<LastPurchaseCostDto>>(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of GetLastPurchaseCostList. It sends the list as one "masterIds"
        /// entry to the same endpoint and awaits the List&lt;LastPurchaseCostDto&gt;.
        /// </summary>
        public async Task<List<LastPurchaseCostDto>> GetLastPurchaseCostListAsync(Principal p, List<Guid> masterIds, Guid entityId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "masterIds", masterIds);
            this.AppendContent(contents, "entityId", entityId);

            var apiCallPath = "GetLastPurchaseCostList";
            return await this.SendRequestAsync<List<LastPurchaseCostDto>>(apiCallPath, contents, true);
        }

        /// <summary>
        /// The result is a non-nullable int, so unlike GetLastPurchaseCost there is no null for the
        /// caller to check. The keys follow the parameter order: stockpointId, then masterId.
        /// </summary>
        public int GetQuantityOnOrder(Principal p, Guid stockpointId, Guid masterId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "stockpointId", stockpointId);
            this.AppendContent(contents, "masterId", masterId);

            var apiCallPath = "GetQuantityOnOrder";
            return this.SendRequest<int>(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of GetQuantityOnOrder, with the same keys, order and endpoint.
        /// </summary>
        public async Task<int> GetQuantityOnOrderAsync(Principal p, Guid stockpointId, Guid masterId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "stockpointId", stockpointId);
            this.AppendContent(contents, "masterId", masterId);

            var apiCallPath = "GetQuantityOnOrder";
            return await this.SendRequestAsync<int>(apiCallPath, contents, true);
        }

        /// <summary>
        /// It has the same parameter types and keys as GetQuantityOnOrder; only the endpoint
        /// differs. Because stockpointId and masterId are both Guid, swapping them at a call site
        /// still compiles and just sends the wrong ids.
        /// </summary>
        public int TotalQuantityReceived(Principal p, Guid stockpointId, Guid masterId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "stockpointId", stockpointId);
            this.AppendContent(contents, "masterId", masterId);

            var apiCallPath = "TotalQuantityReceived";
            return this.SendRequest<int>(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of TotalQuantityReceived. It carries the same risk: swapped Guid
        /// arguments compile without warning.
        /// </summary>
        public async Task<int> TotalQuantityReceivedAsync(Principal p, Guid stockpointId, Guid masterId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "stockpointId", stockpointId);
            this.AppendContent(contents, "masterId", masterId);

            var apiCallPath = "TotalQuantityReceived";
            return await this.SendRequestAsync<int>(apiCallPath, contents, true);
        }

        /// <summary>
        /// The keys are destinationEntityId then masterId, the reverse of GetLastPurchaseCost,
        /// which takes masterId first. Since both are Guid, the compiler does not catch a swapped
        /// pair. The result is a non-nullable decimal.
        /// </summary>
        public decimal AveragePurchasePrice(Principal p, Guid destinationEntityId, Guid masterId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "destinationEntityId", destinationEntityId);
            this.AppendContent(contents, "masterId", masterId);

            var apiCallPath = "AveragePurchasePrice";
            return this.SendRequest<decimal>(apiCallPath, contents, true);
        }

        /// <summary>
        /// This is the async twin of AveragePurchasePrice, with the same key order and the same
        /// non-nullable decimal result.
        /// </summary>
        public async Task<decimal> AveragePurchasePriceAsync(Principal p, Guid destinationEntityId, Guid masterId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "destinationEntityId", destinationEntityId);
            this.AppendContent(contents, "masterId", masterId);

            var apiCallPath = "AveragePurchasePrice";
            return await this.SendRequestAsync<decimal>(apiCallPath, contents, true);
        }

        /// <summary>
        /// Only "p" is sent. The reply goes through SendRequestReturnDataTable instead of the
        /// generic SendRequest, so the result is a DataTable rather than a typed list.
        /// </summary>
        public DataTable GetStatuses(Principal p)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);

            var apiCallPath = "GetStatuses";
            return this.SendRequestReturnDataTable(apiCallPath, contents, true);
        }

        /// <summary>
        /// This is the async twin of GetStatuses. It uses SendRequestReturnDataTableAsync, the
        /// DataTable counterpart of SendRequestAsync.
        /// </summary>
        public async Task<DataTable> GetStatusesAsync(Principal p)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);

            var apiCallPath = "GetStatuses";
            return await this.SendRequestReturnDataTableAsync(apiCallPath, contents, true);
        }

        /// <summary>
        /// Each of the 18 parameters is appended under a key equal to its own name, in declaration
        /// order. p, currentStockpointId and the three bools are non-nullable. Ten filters are
        /// nullable value types and three (poNumber, requisitionNum, documentNumber) are strings,
        /// all appended without checks.
        /// </summary>
        public List<PurchaseOrderBrowserViewDto> GetPurchaseOrderBrowserViews(Principal p, 
                                                                      Guid currentStockpointId,
                                                                      Guid? purchaseOrderId,
                                                                      string poNumber,
                                                                      DateTime? beginOrderDate, 
                                                                      DateTime? endOrderDate,
                                                                      bool lessThanEndOrderDatePlusOneDay,
                                                                      Guid? vendorId,
                                                                      Guid? shipToEntityId, 
                                                                      byte? currentStatusId,
                                                                      Guid? chargingCostCenterId,
                                                                      string requisitionNum,
                                                                      string documentNumber,
                                                                      DateTime? beginExpectedDate, 
                                                                      DateTime? endExpectedDate,
                                                                      bool lessThanEndExpectedDatePlusOneDay, 
                                                                      byte? parentStatusId,
                                                                      bool includeDeleted)
        {
            // The contents start empty for this call and grow to 18 entries before the single
            // SendRequest below.
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "currentStockpointId", currentStockpointId);
            this.AppendContent(contents, "purchaseOrderId", purchaseOrderId);
            this.AppendContent(contents, "poNumber", poNumber);
            this.AppendContent(contents, "beginOrderDate", beginOrderDate);
            this.AppendContent(contents, "endOrderDate", endOrderDate);
            // No date arithmetic happens here. The flag is only forwarded next to endOrderDate, so
            // adding a day, if done at all, is not done by this client.
            this.AppendContent(contents, "lessThanEndOrderDatePlusOneDay", lessThanEndOrderDatePlusOneDay);
            this.AppendContent(contents, "vendorId", vendorId);
            this.AppendContent(contents, "shipToEntityId", shipToEntityId);
            // Both status ids are byte?, so the only values a caller can send are 0 to 255 or
            // null. A larger int needs an explicit cast at the call site.
            this.AppendContent(contents, "currentStatusId", currentStatusId);
            this.AppendContent(contents, "chargingCostCenterId", chargingCostCenterId);
            this.AppendContent(contents, "requisitionNum", requisitionNum);
            this.AppendContent(contents, "documentNumber", documentNumber);
            this.AppendContent(contents, "beginExpectedDate", beginExpectedDate);
            this.AppendContent(contents, "endExpectedDate", endExpectedDate);
            // This is the same pass-through as the order date flag: endExpectedDate is sent
            // unchanged and the flag beside it.
            this.AppendContent(contents, "lessThanEndExpectedDatePlusOneDay", lessThanEndExpectedDatePlusOneDay);
            this.AppendContent(contents, "parentStatusId", parentStatusId);
            // includeDeleted is a plain bool, so it is always appended with an explicit true or
            // false rather than left out.
            this.AppendContent(contents, "includeDeleted", includeDeleted);

            var apiCallPath = "GetPurchaseOrderBrowserViews";
            return this.SendRequest<List<PurchaseOrderBrowserViewDto>>(apiCallPath, contents, true);
        }

        /// <summary>
        /// This is the async twin of GetPurchaseOrderBrowserViews. Its 18 parameters must stay in
        /// the same order as the sync form, because positional callers switching between the two
        /// would otherwise silently pass values into the wrong slots where types match.
        /// </summary>
        public async Task<List<PurchaseOrderBrowserViewDto>> GetPurchaseOrderBrowserViewsAsync(Principal p, 
                                                                                       Guid currentStockpointId,
                                                                                       Guid? purchaseOrderId,
                                                                                       string poNumber,
                                                                                       DateTime? beginOrderDate, 
                                                                                       DateTime? endOrderDate,
                                                                                       bool lessThanEndOrderDatePlusOneDay,
                                                                                       Guid? vendorId,
                                                                                       Guid? shipToEntityId, 
                                                                                       byte? currentStatusId,
                                                                                       Guid? chargingCostCenterId,
                                                                                       string requisitionNum,
                                                                                       string documentNumber,
                                                                                       DateTime? beginExpectedDate, 
                                                                                       DateTime? endExpectedDate,
                                                                                       bool lessThanEndExpectedDatePlusOneDay, 
                                                                                       byte? parentStatusId,
                                                                                       bool includeDeleted)
        {
            // This builds the same 18 entries as the sync form, in the same order, before the one
            // awaited send.
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "currentStockpointId", currentStockpointId);
            this.AppendContent(contents, "purchaseOrderId", purchaseOrderId);
            this.AppendContent(contents, "poNumber", poNumber);
            this.AppendContent(contents, "beginOrderDate", beginOrderDate);
            this.AppendContent(contents, "endOrderDate", endOrderDate);
            this.AppendContent(contents, "lessThanEndOrderDatePlusOneDay", lessThanEndOrderDatePlusOneDay);
            this.AppendContent(contents, "vendorId", vendorId);
            this.AppendContent(contents, "shipToEntityId", shipToEntityId);
            this.AppendContent(contents, "currentStatusId", currentStatusId);
            this.AppendContent(contents, "chargingCostCenterId", chargingCostCenterId);
            this.AppendContent(contents, "requisitionNum", requisitionNum);
            this.AppendContent(contents, "documentNumber", documentNumber);
            this.AppendContent(contents, "beginExpectedDate", beginExpectedDate);
            this.AppendContent(contents, "endExpectedDate", endExpectedDate);
            this.AppendContent(contents, "lessThanEndExpectedDatePlusOneDay", lessThanEndExpectedDatePlusOneDay);
            this.AppendContent(contents, "parentStatusId", parentStatusId);
            this.AppendContent(contents, "includeDeleted", includeDeleted);

            var apiCallPath = "GetPurchaseOrderBrowserViews";
            return await this.SendRequestAsync<List<PurchaseOrderBrowserViewDto>>(apiCallPath, contents, true);
        }

        /// <summary>
        /// It takes the same 18 parameters and keys as GetPurchaseOrderBrowserViews; only the
        /// endpoint and the element type PurchaseOrderItemViewDto differ. The key here is
        /// "poNumber", whereas FindPurchaseOrders sends "purchaseOrderNumber" for its number
        /// filter.
        /// </summary>
        public List<PurchaseOrderItemViewDto> GetPurchaseOrderItemViews(Principal p, 
                                                                      Guid currentStockpointId,
                                                                      Guid? purchaseOrderId,
                                                                      string poNumber,
                                                                      DateTime? beginOrderDate, 
                                                                      DateTime? endOrderDate,
                                                                      bool lessThanEndOrderDatePlusOneDay,
                                                                      Guid? vendorId,
                                                                      Guid? shipToEntityId, 
                                                                      byte? currentStatusId,
                                                                      Guid? chargingCostCenterId,
                                                                      string requisitionNum,
                                                                      string documentNumber,
                                                                      DateTime? beginExpectedDate, 
                                                                      DateTime? endExpectedDate,
                                                                      bool lessThanEndExpectedDatePlusOneDay, 
                                                                      byte? parentStatusId,
                                                                      bool includeDeleted)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "currentStockpointId", currentStockpointId);
            this.AppendContent(contents, "purchaseOrderId", purchaseOrderId);
            this.AppendContent(contents, "poNumber", poNumber);
            this.AppendContent(contents, "beginOrderDate", beginOrderDate);
            this.AppendContent(contents, "endOrderDate", endOrderDate);
            // As in the browser view, the flag is forwarded beside endOrderDate with no change to
            // the date here.
            this.AppendContent(contents, "lessThanEndOrderDatePlusOneDay", lessThanEndOrderDatePlusOneDay);
            this.AppendContent(contents, "vendorId", vendorId);
            this.AppendContent(contents, "shipToEntityId", shipToEntityId);
            this.AppendContent(contents, "currentStatusId", currentStatusId);
            this.AppendContent(contents, "chargingCostCenterId", chargingCostCenterId);
            this.AppendContent(contents, "requisitionNum", requisitionNum);
            this.AppendContent(contents, "documentNumber", documentNumber);
            this.AppendContent(contents, "beginExpectedDate", beginExpectedDate);
            this.AppendContent(contents, "endExpectedDate", endExpectedDate);
            this.AppendContent(contents, "lessThanEndExpectedDatePlusOneDay", lessThanEndExpectedDatePlusOneDay);
            this.AppendContent(contents, "parentStatusId", parentStatusId);
            this.AppendContent(contents, "includeDeleted", includeDeleted);

            // This endpoint name is what separates this request from the browser view request,
            // which has identical contents.
            var apiCallPath = "GetPurchaseOrderItemViews";
            return this.SendRequest<List<PurchaseOrderItemViewDto>>(apiCallPath, contents, true);
        }

        /// <summary>
        /// This is the async twin of GetPurchaseOrderItemViews. The parameter list and key order
        /// mirror the sync form exactly.
        /// </summary>
        public async Task<List<PurchaseOrderItemViewDto>> GetPurchaseOrderItemViewsAsync(Principal p, 
                                                                                       Guid currentStockpointId,
                                                                                       Guid? purchaseOrderId,
                                                                                       string poNumber,
                                                                                       DateTime? beginOrderDate, 
                                                                                       DateTime? endOrderDate,
                                                                                       bool lessThanEndOrderDatePlusOneDay,
                                                                                       Guid? vendorId,
                                                                                       Guid? shipToEntityId, 
                                                                                       byte? currentStatusId,
                                                                                       Guid? chargingCostCenterId,
                                                                                       string requisitionNum,
                                                                                       string documentNumber,
                                                                                       DateTime? beginExpectedDate, 
                                                                                       DateTime? endExpectedDate,
                                                                                       bool lessThanEndExpectedDatePlusOneDay, 
                                                                                       byte? parentStatusId,
                                                                                       bool includeDeleted)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "currentStockpointId", currentStockpointId);
            this.AppendContent(contents, "purchaseOrderId", purchaseOrderId);
            this.AppendContent(contents, "poNumber", poNumber);
            this.AppendContent(contents, "beginOrderDate", beginOrderDate);
            this.AppendContent(contents, "endOrderDate", endOrderDate);
            this.AppendContent(contents, "lessThanEndOrderDatePlusOneDay", lessThanEndOrderDatePlusOneDay);
            this.AppendContent(contents, "vendorId", vendorId);
            this.AppendContent(contents, "shipToEntityId", shipToEntityId);
            this.AppendContent(contents, "currentStatusId", currentStatusId);
            this.AppendContent(contents, "chargingCostCenterId", chargingCostCenterId);
            this.AppendContent(contents, "requisitionNum", requisitionNum);
            this.AppendContent(contents, "documentNumber", documentNumber);
            this.AppendContent(contents, "beginExpectedDate", beginExpectedDate);
            this.AppendContent(contents, "endExpectedDate", endExpectedDate);
            this.AppendContent(contents, "lessThanEndExpectedDatePlusOneDay", lessThanEndExpectedDatePlusOneDay);
            this.AppendContent(contents, "parentStatusId", parentStatusId);
            this.AppendContent(contents, "includeDeleted", includeDeleted);

            var apiCallPath = "GetPurchaseOrderItemViews";
            return await this.SendRequestAsync<List<PurchaseOrderItemViewDto>>(apiCallPath, contents, true);
        }

        /// <summary>
        /// There are 15 parameters, each appended under its own name. The keys do not match the
        /// purchase order views: "requisitionNumber" instead of "requisitionNum", "costCenterId"
        /// instead of "chargingCostCenterId", and "purchaseOrderNumber" instead of "poNumber".
        /// There is no status filter and no includeDeleted.
        /// </summary>
        public List<ReceivingBrowserViewDto> GetReceivingBrowserViews(Principal p,
                                                                      Guid currentStockpointId, 
                                                                      string receivingTicketNum, 
                                                                      DateTime? beginReceivedDate, 
                                                                      DateTime? endReceivedDate, 
                                                                      bool lessThanEndReceivedDatePlusOneDay,
                                                                      Guid? vendorId, 
                                                                      Guid? receivedAtLocationId, 
                                                                      Guid? costCenterId, 
                                                                      string purchaseOrderNumber, 
                                                                      string requisitionNumber, 
                                                                      string documentNumber,
                                                                      DateTime? beginExpectedDate, 
                                                                      DateTime? endExpectedDate, 
                                                                      bool lessThanEndExpectedDatePlusOneDay)
        { 
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "currentStockpointId", currentStockpointId);
            this.AppendContent(contents, "receivingTicketNum", receivingTicketNum);
            this.AppendContent(contents, "beginReceivedDate", beginReceivedDate);
            this.AppendContent(contents, "endReceivedDate", endReceivedDate);
            // The received date range is forwarded as is, with its flag beside it. This client
            // shifts no dates.
            this.AppendContent(contents, "lessThanEndReceivedDatePlusOneDay", lessThanEndReceivedDatePlusOneDay);
            this.AppendContent(contents, "vendorId", vendorId);
            this.AppendContent(contents, "receivedAtLocationId", receivedAtLocationId);
            this.AppendContent(contents, "costCenterId", costCenterId);
            this.AppendContent(contents, "purchaseOrderNumber", purchaseOrderNumber);
            this.AppendContent(contents, "requisitionNumber", requisitionNumber);
            this.AppendContent(contents, "documentNumber", documentNumber);
            this.AppendContent(contents, "beginExpectedDate", beginExpectedDate);
            this.AppendContent(contents, "endExpectedDate", endExpectedDate);
            // The expected date flag is appended last, after both expected dates, matching the
            // parameter order.
            this.AppendContent(contents, "lessThanEndExpectedDatePlusOneDay", lessThanEndExpectedDatePlusOneDay);

            var apiCallPath = "GetReceivingBrowserViews";
            return this.SendRequest<List<ReceivingBrowserViewDto>>(apiCallPath, contents, true);
        }


        /// <summary>
        /// This is the async twin of GetReceivingBrowserViews, with the same 15 keys in the same
        /// order and the same endpoint.
        /// </summary>
        public async Task<List<ReceivingBrowserViewDto>> GetReceivingBrowserViewsAsync(Principal p,
                                                                                       Guid currentStockpointId, 
                                                                                       string receivingTicketNum, 
                                                                                       DateTime? beginReceivedDate, 
                                                                                       DateTime? endReceivedDate, 
                                                                                       bool lessThanEndReceivedDatePlusOneDay,
                                                                                       Guid? vendorId, 
                                                                                       Guid? receivedAtLocationId, 
                                                                                       Guid? costCenterId, 
                                                                                       string purchaseOrderNumber, 
                                                                                       string requisitionNumber, 
                                                                                       string documentNumber,
                                                                                       DateTime? beginExpectedDate, 
                                                                                       DateTime? endExpectedDate, 
                                                                                       bool lessThanEndExpectedDatePlusOneDay)
        { 
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "currentStockpointId", currentStockpointId);
            this.AppendContent(contents, "receivingTicketNum", receivingTicketNum);
            this.AppendContent(contents, "beginReceivedDate", beginReceivedDate);
            this.AppendContent(contents, "endReceivedDate", endReceivedDate);
            this.AppendContent(contents, "lessThanEndReceivedDatePlusOneDay", lessThanEndReceivedDatePlusOneDay);
            this.AppendContent(contents, "vendorId", vendorId);
            this.AppendContent(contents, "receivedAtLocationId", receivedAtLocationId);
            this.AppendContent(contents, "costCenterId", costCenterId);
            this.AppendContent(contents, "purchaseOrderNumber", purchaseOrderNumber);
            this.AppendContent(contents, "requisitionNumber", requisitionNumber);
            this.AppendContent(contents, "documentNumber", documentNumber);
            this.AppendContent(contents, "beginExpectedDate", beginExpectedDate);
            this.AppendContent(contents, "endExpectedDate", endExpectedDate);
            this.AppendContent(contents, "lessThanEndExpectedDatePlusOneDay", lessThanEndExpectedDatePlusOneDay);

            var apiCallPath = "GetReceivingBrowserViews";
            return await this.SendRequestAsync<List<ReceivingBrowserViewDto>>(apiCallPath, contents, true);
        }


        /// <summary>
        /// It sends one required receiptHeaderId and gets back a list of line views for it.
        /// System.Guid spelled out here is the same type as Guid in the async twin.
        /// </summary>
        public List<ReceiptLineViewDto> GetHistoricalReceiptView(Principal p, System.Guid receiptHeaderId) 
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "receiptHeaderId", receiptHeaderId);

            var apiCallPath = "GetHistoricalReceiptView";
            return this.SendRequest<List<ReceiptLineViewDto>>(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of GetHistoricalReceiptView, with the same two keys and endpoint.
        /// </summary>
        public async Task<List<ReceiptLineViewDto>> GetHistoricalReceiptViewAsync(Principal p, Guid receiptHeaderId) 
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "receiptHeaderId", receiptHeaderId);

            var apiCallPath = "GetHistoricalReceiptView";
            return await this.SendRequestAsync<List<ReceiptLineViewDto>>(apiCallPath, contents, true);
        }

        /// <summary>
        /// The Guid? result lets the reply be null, so a caller must check HasValue before using
        /// the line id.
        /// </summary>
        public Guid? GetPurchaseOrderLineIdFromReceiptLine(Principal p, Guid receiptLineId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "receiptLineId", receiptLineId);

            var apiCallPath = "GetPurchaseOrderLineIdFromReceiptLine";
            return this.SendRequest<Guid?>(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin, and it keeps the same Guid? result type that needs a null check.
        /// </summary>
        public async Task<Guid?> GetPurchaseOrderLineIdFromReceiptLineAsync(Principal p, Guid receiptLineId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "receiptLineId", receiptLineId);

            var apiCallPath = "GetPurchaseOrderLineIdFromReceiptLine";
            return await this.SendRequestAsync<Guid?>(apiCallPath, contents, true);
        }
        /// <summary>
        /// The order id is sent under the short key "poId". The result type is not marked nullable,
        /// and the method returns whatever SendRequest produces without checking it.
        /// </summary>
        public ReceiptHeaderDto GetReceiptHeaderByPurchaseOrderId(Principal p, Guid poId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "poId", poId);

            var apiCallPath = "GetReceiptHeaderByPurchaseOrderId";
            return this.SendRequest<ReceiptHeaderDto>(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of GetReceiptHeaderByPurchaseOrderId, with the same "poId" key.
        /// </summary>
        public async Task<ReceiptHeaderDto> GetReceiptHeaderByPurchaseOrderIdAsync(Principal p, Guid poId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "poId", poId);

            var apiCallPath = "GetReceiptHeaderByPurchaseOrderId";
            return await this.SendRequestAsync<ReceiptHeaderDto>(apiCallPath, contents, true);
        }
        /// <summary>
        /// It has the same shape as GetReceiptHeaderByPurchaseOrderId but sends "headerId" to
        /// another endpoint. Both take one Guid, so calling the wrong one compiles and just looks
        /// up by the wrong id.
        /// </summary>
        public ReceiptHeaderDto GetReceiptHeaderByHeaderId(Principal p, Guid headerId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "headerId", headerId);

            var apiCallPath = "GetReceiptHeaderByHeaderId";
            return this.SendRequest<ReceiptHeaderDto>(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of GetReceiptHeaderByHeaderId.
        /// </summary>
        public async Task<ReceiptHeaderDto> GetReceiptHeaderByHeaderIdAsync(Principal p, Guid headerId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "headerId", headerId);

            var apiCallPath = "GetReceiptHeaderByHeaderId";
            return await this.SendRequestAsync<ReceiptHeaderDto>(apiCallPath, contents, true);
        }
        /// <summary>
        /// purchaseOrderId is nullable here and appended as given, so the request can go out
        /// without a specific order.
        /// </summary>
        public List<PurchaseOrderLineReceiptViewDto> GetPurchaseOrderLineReceiptViews(Principal p, Guid? purchaseOrderId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "purchaseOrderId", purchaseOrderId);

            var apiCallPath = "GetPurchaseOrderLineReceiptViews";
            return this.SendRequest<List<PurchaseOrderLineReceiptViewDto>>(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of GetPurchaseOrderLineReceiptViews, with the same nullable key
        /// and the same endpoint.
        /// </summary>
        public async Task<List<PurchaseOrderLineReceiptViewDto>> GetPurchaseOrderLineReceiptViewsAsync(Principal p, Guid? purchaseOrderId)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "purchaseOrderId", purchaseOrderId);

            var apiCallPath = "GetPurchaseOrderLineReceiptViews";
            return await this.SendRequestAsync<List<PurchaseOrderLineReceiptViewDto>>(apiCallPath, contents, true);
        }

        /// <summary>
        /// The DataSet goes through AppendDataSet, not AppendContent; this is the only method that
        /// uses it. "p" is still added with AppendContent first. The endpoint is the generic name
        /// "Update".
        /// </summary>
        public void Update(Principal p, System.Data.DataSet ds)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendDataSet(contents, "ds", ds);

            var apiCallPath = "Update";
            this.SendRequest(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of Update. It uses the same AppendDataSet call and the same
        /// "Update" endpoint.
        /// </summary>
        public async Task UpdateAsync(Principal p, System.Data.DataSet ds)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendDataSet(contents, "ds", ds);

            var apiCallPath = "Update";
            await this.SendRequestAsync(apiCallPath, contents, true);
        }

        /// <summary>
        /// ds is a DataTable despite its name, appended with AppendDataTable under the key "ds".
        /// UpdateReceiptLines and UpdateLines have the same shape and differ only in endpoint, so
        /// passing a table to the wrong one compiles.
        /// </summary>
        public void UpdateReceiptHeaders(Principal p, System.Data.DataTable ds)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendDataTable(contents, "ds", ds);

            var apiCallPath = "UpdateReceiptHeaders";
            this.SendRequest(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of UpdateReceiptHeaders.
        /// </summary>
        public async Task UpdateReceiptHeadersAsync(Principal p, System.Data.DataTable ds)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendDataTable(contents, "ds", ds);

            var apiCallPath = "UpdateReceiptHeaders";
            await this.SendRequestAsync(apiCallPath, contents, true);
        }
        /// <summary>
        /// It has the same contents as UpdateReceiptHeaders; only the "UpdateReceiptLines" endpoint
        /// tells the two apart.
        /// </summary>
        public void UpdateReceiptLines(Principal p, System.Data.DataTable ds)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendDataTable(contents, "ds", ds);

            var apiCallPath = "UpdateReceiptLines";
            this.SendRequest(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of UpdateReceiptLines.
        /// </summary>
        public async Task UpdateReceiptLinesAsync(Principal p, System.Data.DataTable ds)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendDataTable(contents, "ds", ds);

            var apiCallPath = "UpdateReceiptLines";
            await this.SendRequestAsync(apiCallPath, contents, true);
        }
        /// <summary>
        /// This sends purchase order lines as a DataTable to "UpdateLines". SavePurchaseOrderLines
        /// sends typed DTOs to another endpoint instead.
        /// </summary>
        public void UpdateLines(Principal p, System.Data.DataTable ds)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendDataTable(contents, "ds", ds);

            var apiCallPath = "UpdateLines";
            this.SendRequest(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of UpdateLines.
        /// </summary>
        public async Task UpdateLinesAsync(Principal p, System.Data.DataTable ds)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendDataTable(contents, "ds", ds);

            var apiCallPath = "UpdateLines";
            await this.SendRequestAsync(apiCallPath, contents, true);
        }

        /// <summary>
        /// The whole id list is appended as one entry, like masterIds in GetLastPurchaseCostList.
        /// The fully qualified List&lt;Guid&gt; is the same type as List&lt;Guid&gt; elsewhere.
        /// </summary>
        public void DeletePurchaseOrderLines(Principal p, System.Collections.Generic.List<Guid> purchaseOrderLineIds)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "purchaseOrderLineIds", purchaseOrderLineIds);

            var apiCallPath = "DeletePurchaseOrderLines";
            this.SendRequest(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of DeletePurchaseOrderLines, with the same single list entry.
        /// </summary>
        public async Task DeletePurchaseOrderLinesAsync(Principal p, System.Collections.Generic.List<Guid> purchaseOrderLineIds)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "purchaseOrderLineIds", purchaseOrderLineIds);

            var apiCallPath = "DeletePurchaseOrderLines";
            await this.SendRequestAsync(apiCallPath, contents, true);
        }

        /// <summary>
        /// The key here is the uppercase "P", taken from the parameter name, where every other
        /// Principal is sent as lowercase "p". The two spellings are distinct key strings. The
        /// input is a ShippingMethodDto, while FindShippingMethods returns ShippingMethod.
        /// </summary>
        public void SaveShippingMethod(Principal P, GARMEVIO.Purchasing.Contracts.ShippingMethodDto shippingMethod)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "P", P);
            this.AppendContent(contents, "shippingMethod", shippingMethod);

            var apiCallPath = "SaveShippingMethod";
            this.SendRequest(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of SaveShippingMethod. It also uses the uppercase "P" key.
        /// </summary>
        public async Task SaveShippingMethodAsync(Principal P, GARMEVIO.Purchasing.Contracts.ShippingMethodDto shippingMethod)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "P", P);
            this.AppendContent(contents, "shippingMethod", shippingMethod);

            var apiCallPath = "SaveShippingMethod";
            await this.SendRequestAsync(apiCallPath, contents, true);
        }
        /// <summary>
        /// The headers go as one list entry with no separate header or order id beside them.
        /// </summary>
        public void SaveReceiptHeaders(Principal p, List<ReceiptHeaderDto> receiptHeaders)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "receiptHeaders", receiptHeaders);

            var apiCallPath = "SaveReceiptHeaders";
            this.SendRequest(apiCallPath, contents, true);
        }
        public async Task SaveReceiptHeadersAsync(Principal p, List<ReceiptHeaderDto> receiptHeaders)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "receiptHeaders", receiptHeaders);

            var apiCallPath = "SaveReceiptHeaders";
            await this.SendRequestAsync(apiCallPath, contents, true);
        }

        /// <summary>
        /// The owning receiptHeaderId is appended before the lines, as its own entry, so the lines
        /// are sent alongside a single parent id.
        /// </summary>
        public void SaveReceiptLines(Principal p, Guid receiptHeaderId, List<ReceiptLineDto> receiptLines)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "receiptHeaderId", receiptHeaderId);
            this.AppendContent(contents, "receiptLines", receiptLines);

            var apiCallPath = "SaveReceiptLines";
            this.SendRequest(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of SaveReceiptLines, with the same three keys in the same order.
        /// </summary>
        public async Task SaveReceiptLinesAsync(Principal p, Guid receiptHeaderId, List<ReceiptLineDto> receiptLines)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "receiptHeaderId", receiptHeaderId);
            this.AppendContent(contents, "receiptLines", receiptLines);

            var apiCallPath = "SaveReceiptLines";
            await this.SendRequestAsync(apiCallPath, contents, true);
        }

        /// <summary>
        /// It has the same shape as SaveReceiptLines: purchaseOrderId first, then the whole line
        /// list as one entry.
        /// </summary>
        public void SavePurchaseOrderLines(Principal p, Guid purchaseOrderId, List<PurchaseOrderLineDto> purchaseOrderLines)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "purchaseOrderId", purchaseOrderId);
            this.AppendContent(contents, "purchaseOrderLines", purchaseOrderLines);

            var apiCallPath = "SavePurchaseOrderLines";
            this.SendRequest(apiCallPath, contents, true);
        }
        /// <summary>
        /// This is the async twin of SavePurchaseOrderLines. The returned Task finishes when the
        /// awaited send does.
        /// </summary>
        public async Task SavePurchaseOrderLinesAsync(Principal p, Guid purchaseOrderId, List<PurchaseOrderLineDto> purchaseOrderLines)
        {
            var contents = this.GetContents();
            this.AppendContent(contents, "p", p);
            this.AppendContent(contents, "purchaseOrderId", purchaseOrderId);
            this.AppendContent(contents, "purchaseOrderLines", purchaseOrderLines);

            var apiCallPath = "SavePurchaseOrderLines";
            await this.SendRequestAsync(apiCallPath, contents, true);
        }
    }
}
