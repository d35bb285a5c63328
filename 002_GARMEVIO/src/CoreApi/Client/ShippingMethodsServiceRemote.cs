/*
 * Forwards saves of shipping methods to the remote ShippingMethodsService through ApiClientBase.
 * Save sends one ShippingMethodDto and SaveList sends a list. Both also send the principal, use
 * the void SendRequest overloads, and pass true. The DTO comes from the Purchasing contracts
 * namespace, referenced by full name, while the class implements an interface brought in through
 * the Lists contracts using.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Users.Client;
using GARMEVIO.Lists.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    public class ShippingMethodsServiceRemote : ApiClientBase, IShippingMethodsService
    {
        public ShippingMethodsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            this.ServiceName = "ShippingMethodsService";
        }


        	/// <summary>
        	/// The single DTO goes under "shippingMethod". SaveList uses the plural
        	/// "shippingMethods" key and a different method name.
        	/// </summary>
        	public void Save(GARMEVIO.Users.Client.Principal principal, GARMEVIO.Purchasing.Contracts.ShippingMethodDto shippingMethod)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
				AppendContent<GARMEVIO.Purchasing.Contracts.ShippingMethodDto>(contents, "shippingMethod", shippingMethod);
				string method = "Save";
SendRequest(method, contents, true);
			}
                public async System.Threading.Tasks.Task SaveAsync(GARMEVIO.Users.Client.Principal principal, GARMEVIO.Purchasing.Contracts.ShippingMethodDto shippingMethod)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
				AppendContent<GARMEVIO.Purchasing.Contracts.ShippingMethodDto>(contents, "shippingMethod", shippingMethod);
				string method = "Save";
				await SendRequestAsync(method, contents, true);
			}
        
        
        	/// <summary>
        	/// The whole list is appended as one entry rather than one entry per item, so an empty
        	/// list is still sent as a single value. It is not split into several Save calls.
        	/// </summary>
        	public void SaveList(GARMEVIO.Users.Client.Principal principal, List<GARMEVIO.Purchasing.Contracts.ShippingMethodDto> shippingMethods)
			{
	            Dictionary<string, string> contents = GetContents();
            
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
				AppendContent<System.Collections.Generic.List<GARMEVIO.Purchasing.Contracts.ShippingMethodDto>>(contents, "shippingMethods", shippingMethods);
				string method = "SaveList";
SendRequest(method, contents, true);
			}
                public async System.Threading.Tasks.Task SaveListAsync(GARMEVIO.Users.Client.Principal principal, List<GARMEVIO.Purchasing.Contracts.ShippingMethodDto> shippingMethods)
			{
				Dictionary<string, string> contents = GetContents();
				AppendContent<GARMEVIO.Users.Client.Principal>(contents, "principal", principal);
				AppendContent<System.Collections.Generic.List<GARMEVIO.Purchasing.Contracts.ShippingMethodDto>>(contents, "shippingMethods", shippingMethods);
				string method = "SaveList";
				await SendRequestAsync(method, contents, true);
			}
        	}
}
