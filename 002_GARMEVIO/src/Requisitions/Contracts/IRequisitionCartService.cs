using System.Threading.Tasks;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.Requisitions.Contracts
{
    /// <summary>
    ///     Represents the available methods for working with a shopping cart for requisitions
    /// </summary>
    public interface IRequisitionCartService
    {
        /// <summary>
        /// Searches items for a requisition cart using the given criteria. SearchAsync is the
        /// task-returning form with the same arguments.
        /// </summary>
        RequisitionSearchResults Search(Principal p, RequisitionSearchDto requisitionSearchDto);
        Task<RequisitionSearchResults> SearchAsync(Principal p, RequisitionSearchDto requisitionSearchDto);

        /// <summary>
        ///     Gets the Cart associated with the current requisition being ordered by the
        ///     user
        /// </summary>
        /// <param name="p">The current principal</param>
        /// <returns>The cart associated with the user and stockpoint representing a requisition request</returns>
        CartDto GetCart(Principal p);
        /// <summary>
        /// Async counterpart of GetCart for the same principal.
        /// </summary>
        Task<CartDto> GetCartAsync(Principal p);

        /// <summary>
        ///     Saves the cart in the data store
        /// </summary>
        /// <param name="p">The current user</param>
        /// <param name="cart">The Cart to save</param>
        void SaveCart(Principal p, CartDto cart);
        /// <summary>
        /// Async counterpart of SaveCart.
        /// </summary>
        Task SaveCartAsync(Principal p, CartDto cart);

        /// <summary>
        /// Converts the cart into Requisition Request to be sent to procurement for evaluation
        /// </summary>
        /// <param name="p">The principal</param>
        /// <param name="cart">Cart object containing the items being requested. </param>
        void RequisitionsCheckOut(Principal p, CartDto cart);
        /// <summary>
        /// Async counterpart of RequisitionsCheckOut, which turns the cart into a requisition
        /// request.
        /// </summary>
        Task RequisitionsCheckOutAsync(Principal p, CartDto cart);

        /// <summary>
        ///     Given a ModelDto object, return an equivalent object that represents
        ///     a cart item suitable for adding to a cart.
        /// </summary>
        /// <param name="p">The principal object</param>
        /// <param name="model">The model to map</param>
        /// <param name="cart">The cart being returned</param>
        /// <returns>a CartItemDto representing information from the model</returns>
        CartItemDto MapModelToCartItemDetails(Principal p, ModelDto model, CartDto cart);
        /// <summary>
        /// Async counterpart of MapModelToCartItemDetails.
        /// </summary>
        Task<CartItemDto> MapModelToCartItemDetailsAsync(Principal p, ModelDto model, CartDto cart);

        /// <summary>
        /// This method gets the open requisitions that contains the items provided by the client
        /// </summary>
        /// <param name="p">Current user</param>
        /// <param name="requisitionItemsRequest">object of type RequisitionItemsRequestDto</param>
        /// <returns>returns the object of type RequisitionItemsResponseDto</returns>
        RequisitionItemsResponseDto GetRequisitionsItems(Principal p, RequisitionItemsRequestDto requisitionItemsRequest);
        /// <summary>
        /// Async counterpart of GetRequisitionsItems.
        /// </summary>
        Task<RequisitionItemsResponseDto> GetRequisitionsItemsAsync(Principal p, RequisitionItemsRequestDto requisitionItemsRequest);


    }
}
