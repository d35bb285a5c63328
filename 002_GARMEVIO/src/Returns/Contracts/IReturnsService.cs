using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Returns.Contracts
{
    /// <summary>
    /// Operations for returning tools and materials to a location. Most methods accept an isDraft
    /// flag or work on draft returns, and each has a task-returning Async counterpart.
    /// </summary>
    public interface IReturnsService
    {
        /// <summary>
        /// Gets a list of returns made by a specific user with an optional date range and status.
        /// </summary>
        /// <param name="principal">Principal containing the user information.</param>
        /// <param name="status">Filter value indicating the status of the return.</param>
        /// <param name="dateCreatedStart">The starting date for the search period.</param>
        /// <param name="dateCreatedEnd">The ending date for the search period.</param>
        /// <param name="isDraft">Flag indicating if the return is a draft or completed return.</param>
        /// <returns>List of Return objects.</returns>
        List<ReturnTicketViewDto> GetReturns(Principal principal, string status, DateTimeOffset? dateCreatedStart,
            DateTimeOffset? dateCreatedEnd, bool isDraft);

        /// <summary>
        /// Asynchronously gets a list of returns made by a specific user with an optional date range and status.
        /// </summary>
        /// <param name="principal">Principal containing the user information.</param>
        /// <param name="status">Filter value indicating the status of the return.</param>
        /// <param name="dateCreatedStart">The starting date for the search period.</param>
        /// <param name="dateCreatedEnd">The ending date for the search period.</param>
        /// <param name="isDraft">Flag indicating if the return is a draft or completed return.</param>
        /// <returns>List of Return objects.</returns>
        Task<List<ReturnTicketViewDto>> GetReturnsAsync(Principal principal, string status, DateTimeOffset? dateCreatedStart = null, DateTimeOffset? dateCreatedEnd = null, bool isDraft = false);

        /// <summary>
        /// Get the specified return.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="returnTicketId">The id of the return to retrieve.</param>
        /// <param name="isDraft">Flag indicating if the return being retrieved is a draft or not.</param>
        /// <returns>View of the return described by the id provided.</returns>
        ReturnTicketViewDto GetReturn(Principal principal, Guid returnTicketId, bool isDraft);

        /// <summary>
        /// Asynchronously get the specified return.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="returnTicketId">The id of the return to retrieve.</param>
        /// <param name="isDraft">Flag indicating if the return being retrieved is a draft or not.</param>
        /// <returns>View of the return described by the id provided.</returns>
        Task<ReturnTicketViewDto> GetReturnAsync(Principal principal, Guid returnTicketId, bool isDraft);

        /// <summary>
        /// Creates a return.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="locationId">The id of the location where the return will be sent.</param>
        /// <param name="items">The id's of the items to return and their quantities.</param>
        /// <param name="dueDate">The date the return is due.</param>
        /// <param name="isDraft">True if the return is being saved as a draft, otherwise false</param>
        /// <param name="returnToId">The id for the inbound location of the return.</param>
        /// <returns>The id of the return.</returns>
        Guid CreateReturn(Principal principal, Guid locationId,
            List<ReturnItemIdQuantity> items, DateTimeOffset? dueDate, bool isDraft, Guid? returnToId);

        /// <summary>
        /// Asynchronously creates a return.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="locationId">The id of the location where the return will be sent.</param>
        /// <param name="items">The id's of the items to return and their quantities.</param>
        /// <param name="dueDate">The date the return is due.</param>
        /// <param name="isDraft">True if the return is being saved as a draft, otherwise false</param>
        /// <param name="returnToId">The id for the inbound location of the return.</param>
        /// <returns>The id of the return.</returns>
        Task<Guid> CreateReturnAsync(Principal principal, Guid locationId,
            List<ReturnItemIdQuantity> items, DateTimeOffset? dueDate, bool isDraft, Guid? returnToId);

        /// <summary>
        /// Adds the specified items to the return.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="returnTicketId">The id of the return.</param>
        /// <param name="items">The items to be added.</param>
        void AddItemsToReturn(Principal principal, Guid returnTicketId, List<ReturnItemIdQuantity> items);

        /// <summary>
        /// Asynchronously adds the specified items to the return.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="returnTicketId">The id of the return.</param>
        /// <param name="items">The items to be added.</param>
        Task AddItemsToReturnAsync(Principal principal, Guid returnTicketId, List<ReturnItemIdQuantity> items);

        /// <summary>
        /// Removes the specified item from the return.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="returnTicketId">The id of the return.</param>
        /// <param name="itemIds">The ids of the items to remove.</param>
        void RemoveItemsFromReturn(Principal principal, Guid returnTicketId, List<Guid> itemIds);

        /// <summary>
        /// Asynchronously removes the specified item from the return.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="returnTicketId">The id of the return.</param>
        /// <param name="itemIds">The ids of the items to remove.</param>
        Task RemoveItemsFromReturnAsync(Principal principal, Guid returnTicketId, List<Guid> itemIds);

        /// <summary>
        /// Submits the specified return.  This results in the items being in a return status.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="returnTicketId">The id of the return.</param>
        /// <param name="returnToId">The id of the location to return the items to.</param>
        /// <param name="comment">Comment regarding the return.</param>
        /// <param name="dueDate">The due date of the return.</param>
        /// <param name="sourceId">The id of the source where the items are being returned from.</param>
        /// <returns>The id of the return.</returns>
        Guid SubmitReturn(Principal principal, Guid returnTicketId, Guid? returnToId, string comment,
            DateTimeOffset? dueDate, int? sourceId);

        /// <summary>
        /// Asynchrusoly submits the specified return.  This results in the items being in a return status.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="returnTicketId">The id of the return.</param>
        /// <param name="returnToId">The id of the location to return the items to.</param>
        /// <param name="comment">Comment regarding the return.</param>
        /// <param name="dueDate">The due date of the return.</param>
        /// <param name="sourceId">The id of the source where the items are being returned from.</param>
        /// <returns>The id of the return.</returns>
        Task<Guid> SubmitReturnAsync(Principal principal, Guid returnTicketId, Guid? returnToId, string comment,
            DateTimeOffset? dueDate, int? sourceId);

        /// <summary>
        /// Clears the specified return of any items.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="returnTicketId">The id of the return to clear.</param>
        void ClearReturn(Principal principal, Guid returnTicketId);

        /// <summary>
        /// Asynchronously clears the specified return of any items.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="returnTicketId">The id of the return to clear.</param>
        Task ClearReturnAsync(Principal principal, Guid returnTicketId);
        
        /// <summary>
        /// Deletes the specified return.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="returnTicketId">The id of the return to delete.</param>
        void DeleteReturn(Principal principal, Guid returnTicketId);

        /// <summary>
        /// Asynchronously deletes the specified return.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="returnTicketId">The id of the return to delete.</param>
        Task DeleteReturnAsync(Principal principal, Guid returnTicketId);

        /// <summary>
        /// Gets a list of tools at the specified location.
        /// </summary>
        /// <param name="principal">Principal information associated with the current user.</param>
        /// <param name="locationId">The ID of the location to get the tools from.</param>
        /// <param name="searchStockpointId">Optional ID of the search stockpoint where the tools must exist.</param>
        /// <returns>List of tools at the specified location.</returns>
        List<ReturnItemViewDto> GetToolsAtLocation(Principal principal, Guid locationId, Guid? searchStockpointId);

        /// <summary>
        /// Gets a list of tools at the specified location.
        /// </summary>
        /// <param name="principal">Principal information associated with the current user.</param>
        /// <param name="locationId">The ID of the location to get the tools from.</param>
        /// <param name="searchStockpointId">Optional ID of the search stockpoint where the tools must exist.</param>
        /// <returns>List of tools at the specified location.</returns>
        Task<List<ReturnItemViewDto>> GetToolsAtLocationAsync(Principal principal, Guid locationId,
            Guid? searchStockpointId);

        /// <summary>
        /// Gets a list of all materials in stock at the provided location.
        /// </summary>
        /// <param name="principal">Principal</param>
        /// <param name="locationId">Unique ID of the location to retrieve materials from.</param>
        /// <param name="searchStockpointId">Optional ID of the search stockpoint where the materials must exist.</param>
        /// <returns>List of dynamic materials.</returns>
        List<ReturnItemViewDto> GetMaterialsAtLocation(Principal principal, Guid locationId,
            Guid? searchStockpointId);

        /// <summary>
        /// Gets a list of all materials in stock at the provided location.
        /// </summary>
        /// <param name="principal">Principal</param>
        /// <param name="locationId">Unique ID of the location to retrieve materials from.</param>
        /// <param name="searchStockpointId">Optional ID of the search stockpoint where the materials must exist.</param>
        /// <returns>List of dynamic materials.</returns>
        Task<List<ReturnItemViewDto>> GetMaterialsAtLocationAsync(Principal principal, Guid locationId,
            Guid? searchStockpointId);

        /// <summary>
        /// Gets a list of pending returns at the provided location.
        /// </summary>
        /// <param name="principal">The principal for the user.</param>
        /// <param name="locationId">Unique ID of the location to retrieve materials from.</param>
        /// <returns>List of return DTO's.</returns>
        List<PendingReturnViewDto> GetPendingReturnsAtLocation(Principal principal, Guid locationId);

        /// <summary>
        /// Gets a list of pending returns at the provided location.
        /// </summary>
        /// <param name="principal">The principal for the user.</param>
        /// <param name="locationId">Unique ID of the location to retrieve materials from.</param>
        /// <returns>List of return DTO's.</returns>
        Task<List<PendingReturnViewDto>> GetPendingReturnsAtLocationAsync(Principal principal, Guid locationId);

        /// <summary>
        /// Gets a list of returned items by location.
        /// </summary>
        /// <param name="principal">The principal for the user.</param>
        /// <param name="locationId">Unique ID of the location to retrieve materials from.</param>
        /// <returns>List of return DTO's.</returns>
        List<PendingReturnViewDto> GetReturnedByLocation(Principal principal, Guid locationId);

        /// <summary>
        /// Gets a list of returned items by location.
        /// </summary>
        /// <param name="principal">The principal for the user.</param>
        /// <param name="locationId">Unique ID of the location to retrieve materials from.</param>
        /// <returns>List of return DTO's.</returns>
        Task<List<PendingReturnViewDto>> GetReturnedByLocationAsync(Principal principal, Guid locationId);

        /// <summary>
        /// Generalized method to load untruckd returns
        /// </summary>
        /// <param name="principal">current user</param>
        /// <param name="returnTicketId">Id of the return ticket to filter by</param>
        /// <param name="userId">Id of the user to filter by</param>
        /// <param name="locationId">Id of the location to filter by</param>
        List<ReturnTicketViewDto> LoadDrafts(Principal principal, Guid? returnTicketId, Guid? userId = null, Guid? locationId = null);

        /// <summary>
        /// Asynchronously loads draft returns.
        /// </summary>
        /// <param name="principal">current user</param>
        /// <param name="returnTicketId">Id of the return ticket to filter by</param>
        /// <param name="userId">Id of the user to filter by</param>
        /// <param name="locationId">Id of the location to filter by</param>
        Task<List<ReturnTicketViewDto>> LoadDraftsAsync(Principal principal, Guid? returnTicketId, Guid? userId, Guid? locationId);
        /// <summary>
        /// Updates the return's from and to locations and due date. Both location ids are required
        /// here, while CreateReturn and SubmitReturn take returnToId as nullable.
        /// </summary>
        void UpdateReturnHeader(Principal principal, Guid returnTicketId, Guid returnFromId, Guid returnToId, DateTimeOffset? dueDate);

        /// <summary>
        /// Asynchronously updates the return header.
        /// </summary>
        /// <param name="principal">Principal.</param>
        /// <param name="returnTicketId">the id of the return.</param>
        /// <param name="returnFromId">the return from location.</param>
        /// <param name="returnToId">the return to location.</param>
        /// <param name="dueDate">the due date for the return.</param>
        Task UpdateReturnHeaderAsync(Principal principal, Guid returnTicketId, Guid returnFromId, Guid returnToId, DateTimeOffset? dueDate);
    }
}
