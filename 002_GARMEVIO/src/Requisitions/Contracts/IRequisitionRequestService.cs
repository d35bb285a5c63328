using System;
using System.Collections.Generic;
using GARMEVIO.Stock.Contracts;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Requisitions.Contracts
{
    /// <summary>
    /// Numbering starts at PickTicket = 1, so PurchaseOrder is 2, Rejected is 3 and UndoReject is
    /// 4. default(ActionType), which is 0, matches no named member.
    /// </summary>
    public enum ActionType
    {
        PickTicket = 1,
        PurchaseOrder,
        Rejected,
        UndoReject
    }

    /// <summary>
    /// Represents the available methods for working with the RequisitionRequestService
    /// </summary>
    public interface IRequisitionRequestService
    {
        /// <summary>
        /// This method gets the requistion request by userid and State. If state is null, gets all requistion requests by user.
        /// </summary>
        /// <param name="p">Principal</param>
        /// <param name="state">It could be open or closed.</param>
        /// <param name="requestFromId">It is nullable. If the value is provided, returns the requisition request from the location specified.</param>
        /// <returns>List<RequisitionRequestDto></returns>
        List<RequisitionRequestDto> GetRequisitionRequests(Principal p, RequisitionRequestState? state, Guid? requestFromId);

        /// <summary>
        /// This method gets the requistion request by userid and State. If state is null, gets all requistion requests by user.
        /// </summary>
        /// <param name="p">Principal</param>
        /// <param name="state">It could be open or closed.</param>
        /// <param name="requestFromId">It is nullable. If the value is provided, returns the requisition request from the location specified.</param>
        /// <returns>List<RequisitionRequestDto></returns>
        Task<List<RequisitionRequestDto>> GetRequisitionRequestsAsync(Principal p, RequisitionRequestState? state, Guid? requestFromId);

        /// <summary>
        /// This method deletes the requisition request header and requisition request items belongs to that request header id
        /// </summary>
        /// <param name="p"></param>
        /// <param name="requestHeaderIds"></param>
        void DeleteRequisitionRequestedHeader(Principal p, IList<Guid> requestHeaderIds);

        /// <summary>
        /// This method deletes the requisition request header and requisition request items belongs to that request header id
        /// </summary>
        /// <param name="p"></param>
        /// <param name="requestHeaderIds"></param>
        Task DeleteRequisitionRequestedHeaderAsync(Principal p, IList<Guid> requestHeaderIds);

        /// <summary>
        /// Unlike most members here, this takes no Principal. The organisation is passed as orgId,
        /// and the header and item list are passed separately.
        /// </summary>
        void SaveRequisitionRequest(RequisitionRequestHeaderDto header, string orgId, List<RequisitionRequestItemDto> requestedItems);

        /// <summary>
        /// Async counterpart of SaveRequisitionRequest, with the same header, orgId and item list.
        /// </summary>
        Task SaveRequisitionRequestAsync(RequisitionRequestHeaderDto header, string orgId,
            List<RequisitionRequestItemDto> requestedItems);

        /// <summary>
        /// gets requisition details
        /// </summary>
        /// <param name="p"></param>
        /// <param name="requestHeaderId"></param>
        RequisitionRequestDto GetRequisitionRequestByHeaderId(Principal p, Guid requestHeaderId);

        /// <summary>
        /// gets requisition details asynchronously
        /// </summary>
        /// <param name="p"></param>
        /// <param name="requestHeaderId"></param>
        Task<RequisitionRequestDto> GetRequisitionRequestByHeaderIdAsync(Principal p, Guid requestHeaderId);

        /// <summary>
        /// deletes a requisition request
        /// </summary>
        /// <param name="p"></param>
        /// <param name="requestItemIds"></param>
        void DeleteRequisitionRequestItemsById(Principal p, IList<Guid> requestItemIds);

        /// <summary>
        /// deletes a requisition request
        /// </summary>
        /// <param name="p"></param>
        /// <param name="requestItemIds"></param>
        Task DeleteRequisitionRequestItemsByIdAsync(Principal p, IList<Guid> requestItemIds);

        /// <summary>
        /// Applies the action chosen by type (pick ticket, purchase order, reject or undo reject)
        /// to the given requisition request and returns a Guid.
        /// </summary>
        Guid RequisitionAction(Principal p, RequisitionRequestDto requisitionRequest, ActionType type);
        /// <summary>
        /// Async counterpart of RequisitionAction.
        /// </summary>
        Task<Guid> RequisitionActionAsync(Principal p, RequisitionRequestDto requisitionRequest, ActionType type);

        /// <summary>
        /// Returns history information for a specific requisition or requisitions
        /// </summary>
        /// <param name="p"></param>
        /// <param name="itemId"></param>
        List<RequistionRequestItemsHistory> GetHistoryByItemIds(Principal p, List<Guid> itemId);

        /// <summary>
        /// Returns history information for a specific requisition or requisitions
        /// </summary>
        /// <param name="p"></param>
        /// <param name="itemId"></param>
        Task<List<RequistionRequestItemsHistory>> GetHistoryByItemIdsAsync(Principal p, List<Guid> itemId);

        /// <summary>
        /// Returns requisition request items and all status information
        /// </summary>
        /// <param name="p"></param>
        /// <param name="requestHeaderId"></param>
        List<RequisitionRequestItemReadDto> GetRequisitionRequestItems(Principal p, Guid requestHeaderId);

        /// <summary>
        /// Returns requisition request items and all status information asynchronously
        /// </summary>
        /// <param name="p"></param>
        /// <param name="requestHeaderId"></param>
        Task<List<RequisitionRequestItemReadDto>> GetRequisitionRequestItemsAsync(Principal p, Guid requestHeaderId);

        /// <summary>
        /// Pupulates presence of the item in stockroom based on requisition request items
        /// </summary>
        /// <param name="p"></param>
        /// <param name="RequisitionRequestItems"></param>
        List<RequisitionRequestItemDto> PopulateCartItemStock(Principal p, List<RequisitionRequestItemDto> RequisitionRequestItems);

        /// <summary>
        /// Pupulates presence of the item in stockroom based on requisition request items asynchronously
        /// </summary>
        /// <param name="p"></param>
        /// <param name="RequisitionRequestItems"></param>
        Task<List<RequisitionRequestItemDto>> PopulateCartItemStockAsync(Principal p,
            List<RequisitionRequestItemDto> RequisitionRequestItems);
    }
}
