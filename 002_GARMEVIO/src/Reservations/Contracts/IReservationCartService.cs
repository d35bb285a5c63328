/*
 * Declares the reservation cart contract: getting and saving a user's cart, checking it out,
 * emptying it by id, and paging through reservation search results. Each operation comes as a
 * blocking call and a Task-returning twin with the same arguments.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Reservations.Contracts
{
    /// <summary>
    ///     Represents the available methods for working with the ReservationCartService
    /// </summary>
    public interface IReservationCartService
    {
        /// <summary>
        /// Only the principal is passed, so no cart id is needed to get the cart.
        /// </summary>
        ReservationCartDto GetCart(Principal p);
        Task<ReservationCartDto> GetCartAsync(Principal p);

        /// <summary>
        /// Save the cart
        /// </summary>
        /// <param name="p">User Info</param>
        /// <param name="cart">Cart to save</param>
        void SaveCart(Principal p, ReservationCartDto cart);
        Task SaveCartAsync(Principal p, ReservationCartDto cart);
        void CheckOut(Principal p, ReservationCartDto cart);
        Task CheckOutAsync(Principal p, ReservationCartDto cart);
        /// <summary>
        /// Unlike SaveCart and CheckOut, this names the cart by its id, not by a cart object.
        /// </summary>
        void EmptyCart(Principal p, Guid cartId);
        Task EmptyCartAsync(Principal p, Guid cartId);
        /// <summary>
        /// Paging uses pageNumber and pageSize. modelId is nullable, so a search need not name a
        /// model.
        /// </summary>
        ReservationSearchResults GetReservationSearchResults(Principal p, int pageNumber, int pageSize, string assetKind, string category, string manufacturer, string searchTerm, Guid? modelId);
        Task<ReservationSearchResults> GetReservationSearchResultsAsync(Principal p, int pageNumber, int pageSize, string assetKind, string category, string manufacturer, string searchTerm, Guid? modelId);
    }
}
