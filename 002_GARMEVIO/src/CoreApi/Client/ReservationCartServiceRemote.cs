/*
 * Exposes the reservation cart operations of IReservationCartService as remote calls, each offered
 * as a blocking method and an Async method. Every method builds content from GetContents, appends
 * its arguments under string keys equal to the parameter names, and posts it to an endpoint named
 * after the operation through SendRequest or SendRequestAsync. GetCart and
 * GetReservationSearchResults return a typed result from the send, while SaveCart, CheckOut and
 * EmptyCart read no response value.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;
using GARMEVIO.Reservations.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Client side api, modern code in partial class of IReservationCartService, use keyword ModernCodeRequiredForClient:
    /// 	ReservationCartDto GetCart(Principal p);
    ///
    ///		void SaveCart(Principal p, ReservationCartDto cart);
    ///
    ///		void CheckOut(Principal p, ReservationCartDto cart);
    ///
    ///		void EmptyCart(Principal p, Guid cartId);
    ///
    ///		ReservationSearchResults GetReservationSearchResults(Principal p, int pageNumber, int pageSize, string assetKind, string category, string manufacturer, string searchTerm, Guid? modelId);
    /// </summary>
    public class ReservationCartServiceRemote : ApiClientBase, IReservationCartService
    {
        /// <summary>
        /// ServiceName is set to ReservationCartService after the base constructor has run, and
        /// every call on this instance uses it.
        /// </summary>
        public ReservationCartServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken) { ServiceName = "ReservationCartService"; }
        /// <summary>
        /// Only the principal is sent, so the cart that is returned is chosen from that value
        /// alone; no cart id is passed.
        /// </summary>
        public ReservationCartDto GetCart(Principal p)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            var url = "GetCart";
            var returnVar = SendRequest<ReservationCartDto>(url, content, isPost:true); 
            return returnVar;
        }
        public async Task<ReservationCartDto> GetCartAsync(Principal p)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            var url = "GetCart";
            var returnVar = await SendRequestAsync<ReservationCartDto>(url, content, isPost:true); 
            return returnVar;
        }
        /// <summary>
        /// This sends the whole cart DTO together with the principal, and no response value is
        /// read.
        /// </summary>
        public void SaveCart(Principal p, ReservationCartDto cart)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "cart", cart);
            var url = "SaveCart";
            SendRequest(url, content, isPost:true); 
        }
        public async Task SaveCartAsync(Principal p, ReservationCartDto cart)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "cart", cart);
            var url = "SaveCart";
            await SendRequestAsync(url, content, isPost:true); 
        }
        /// <summary>
        /// CheckOut sends exactly the same keys as SaveCart; only the endpoint string tells the two
        /// calls apart.
        /// </summary>
        public void CheckOut(Principal p, ReservationCartDto cart)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "cart", cart);
            var url = "CheckOut";
            SendRequest(url, content, isPost:true); 
        }
        public async Task CheckOutAsync(Principal p, ReservationCartDto cart)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "cart", cart);
            var url = "CheckOut";
            await SendRequestAsync(url, content, isPost:true); 
        }
        /// <summary>
        /// EmptyCart identifies the cart by its Guid rather than by sending the DTO. A non-nullable
        /// Guid is always appended, including Guid.Empty.
        /// </summary>
        public void EmptyCart(Principal p, Guid cartId)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "cartId", cartId);
            var url = "EmptyCart";
            SendRequest(url, content, isPost:true); 
        }
        public async Task EmptyCartAsync(Principal p, Guid cartId)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "cartId", cartId);
            var url = "EmptyCart";
            await SendRequestAsync(url, content, isPost:true); 
        }
        public ReservationSearchResults GetReservationSearchResults(Principal p, int pageNumber, int pageSize, string assetKind, string category, string manufacturer, string searchTerm, Guid? modelId)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            // Paging goes under pageNumber here, whereas the requisitions search calls use the key
            // page.
            this.AppendContent(content, "pageNumber", pageNumber);
            this.AppendContent(content, "pageSize", pageSize);
            this.AppendContent(content, "assetKind", assetKind);
            this.AppendContent(content, "category", category);
            this.AppendContent(content, "manufacturer", manufacturer);
            this.AppendContent(content, "searchTerm", searchTerm);
            // modelId is the only nullable argument in this operation, and the string filters are
            // appended as given, including null.
            this.AppendContent(content, "modelId", modelId);
            var url = "GetReservationSearchResults";
            var returnVar = SendRequest<ReservationSearchResults>(url, content, isPost:true); 
            return returnVar;
        }
        /// <summary>
        /// This repeats the eight appends in the same order and with the same keys, and awaits
        /// SendRequestAsync for the ReservationSearchResults value.
        /// </summary>
        public async Task<ReservationSearchResults> GetReservationSearchResultsAsync(Principal p, int pageNumber, int pageSize, string assetKind, string category, string manufacturer, string searchTerm, Guid? modelId)
        {
            var content = GetContents();
            this.AppendContent(content, "p", p);
            this.AppendContent(content, "pageNumber", pageNumber);
            this.AppendContent(content, "pageSize", pageSize);
            this.AppendContent(content, "assetKind", assetKind);
            this.AppendContent(content, "category", category);
            this.AppendContent(content, "manufacturer", manufacturer);
            this.AppendContent(content, "searchTerm", searchTerm);
            this.AppendContent(content, "modelId", modelId);
            var url = "GetReservationSearchResults";
            var returnVar = await SendRequestAsync<ReservationSearchResults>(url, content, isPost:true); 
            return returnVar;
        }
    }
}
