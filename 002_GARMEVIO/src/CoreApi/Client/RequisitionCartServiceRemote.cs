/*
 * Sends requisition search, cart and checkout operations for a Principal to a remote requisition
 * cart service. Each method gets a fresh content object from GetContents and adds its arguments
 * under keys matching the parameter names, always with "p" first. It then sends the content to an
 * operation named after the method, with the flag true. The cart works as a round trip: GetCart
 * returns a CartDto and SaveCart sends one back. RequisitionsCheckOut and
 * MapModelToCartItemDetails also take a CartDto, so any cart edits are made on the caller's object
 * between calls. The Async members repeat their synchronous twins through the async send helpers.
 */
using System.Threading.Tasks;
using GARMEVIO.Requisitions.Contracts;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Users.Client;
using GARMEVIO.Mobile.Shared.Dto;

namespace GARMEVIO.CoreApi.Client
{
    public class RequisitionCartServiceRemote : ApiClientBase, IRequisitionCartService
    {
        public RequisitionCartServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            // Set in the constructor, so every request method sees ServiceName already assigned.
            this.ServiceName = "RequisitionCartService";
        }

        /// <summary>
        /// Sends the search DTO under the key "requisitionSearchDto" and returns the reply as
        /// RequisitionSearchResults.
        /// </summary>
        public RequisitionSearchResults Search(Principal p, RequisitionSearchDto requisitionSearchDto)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "requisitionSearchDto", requisitionSearchDto);
            
            string requestUri = "Search";
            return this.SendRequest<RequisitionSearchResults>(requestUri, content, true);
        }

        public async Task<RequisitionSearchResults> SearchAsync(Principal p, RequisitionSearchDto requisitionSearchDto)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "requisitionSearchDto", requisitionSearchDto);
            
            string requestUri = "Search";
            return await this.SendRequestAsync<RequisitionSearchResults>(requestUri, content, true);
        }

        /// <summary>
        /// The only call here that sends just the Principal; the returned CartDto is what SaveCart,
        /// RequisitionsCheckOut and MapModelToCartItemDetails later take as their cart argument.
        /// </summary>
        public CartDto GetCart(Principal p)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            
            string requestUri = "GetCart";
            return this.SendRequest<CartDto>(requestUri, content, true);
        }

        public async Task<CartDto> GetCartAsync(Principal p)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            
            string requestUri = "GetCart";
            return await this.SendRequestAsync<CartDto>(requestUri, content, true);
        }

        /// <summary>
        /// Sends the whole cart object under "cart" and expects no result, so the non-generic send
        /// helper is used.
        /// </summary>
        public void SaveCart(Principal p, CartDto cart)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "cart", cart);
            
            string requestUri = "SaveCart";
            this.SendRequest(requestUri, content, true);
        }

        public async Task SaveCartAsync(Principal p, CartDto cart)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "cart", cart);
            
            string requestUri = "SaveCart";
            await this.SendRequestAsync(requestUri, content, true);
        }

        /// <summary>
        /// Takes the same two arguments as SaveCart but posts to the RequisitionsCheckOut
        /// operation; this method does not call SaveCart first, and the cart is sent just as the
        /// caller passes it.
        /// </summary>
        public void RequisitionsCheckOut(Principal p, CartDto cart)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "cart", cart);
            
            string requestUri = "RequisitionsCheckOut";
            this.SendRequest(requestUri, content, true);
        }

        public async Task RequisitionsCheckOutAsync(Principal p, CartDto cart)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "cart", cart);
            
            string requestUri = "RequisitionsCheckOut";
            await this.SendRequestAsync(requestUri, content, true);
        }

        /// <summary>
        /// Sends the model and the current cart together and returns a single CartItemDto; the cart
        /// is not changed here, so a caller who wants the item in the cart must add it and then
        /// call SaveCart.
        /// </summary>
        public CartItemDto MapModelToCartItemDetails(Principal p, ModelDto model, CartDto cart)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "model", model);
            this.AppendContent(content, "cart", cart);
            
            string requestUri = "MapModelToCartItemDetails";
            return this.SendRequest<CartItemDto>(requestUri, content, true);
        }

        public async Task<CartItemDto> MapModelToCartItemDetailsAsync(Principal p, ModelDto model, CartDto cart)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "model", model);
            this.AppendContent(content, "cart", cart);
            
            string requestUri = "MapModelToCartItemDetails";
            return await this.SendRequestAsync<CartItemDto>(requestUri, content, true);
        }

        /// <summary>
        /// Wraps its inputs in one RequisitionItemsRequestDto and returns one
        /// RequisitionItemsResponseDto, instead of taking loose arguments like the cart methods
        /// above.
        /// </summary>
        public RequisitionItemsResponseDto GetRequisitionsItems(Principal p, RequisitionItemsRequestDto requisitionItemsRequest)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "requisitionItemsRequest", requisitionItemsRequest);
            
            string requestUri = "GetRequisitionsItems";
            return this.SendRequest<RequisitionItemsResponseDto>(requestUri, content, true);
        }

        public async Task<RequisitionItemsResponseDto> GetRequisitionsItemsAsync(Principal p, RequisitionItemsRequestDto requisitionItemsRequest)
        {
            var content = this.GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "requisitionItemsRequest", requisitionItemsRequest);
            
            string requestUri = "GetRequisitionsItems";
            return await this.SendRequestAsync<RequisitionItemsResponseDto>(requestUri, content, true);
        }
    }
}
