/*
 * Forwards the customer operations of ICustomersService through ApiClientBase, using the same
 * pattern of fresh content, named values and a remote method name. One step differs: the DataSet
 * for Update is added with AppendDataSet, while every other argument uses AppendContent. As
 * elsewhere, each operation is a sync/async pair that must stay in step.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Threading.Tasks;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class CustomersServiceRemote : ApiClientBase, ICustomersService
    {
        public CustomersServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "CustomersService";
        }

        #region ICustomersService Members
        
        /// <summary>
        /// The principal goes under "principal" here but under "p" in GetCustomers and Update,
        /// because each key mirrors its parameter name.
        /// </summary>
        public void SaveCustomer(Principal principal, CustomerDto customer)
        {
            var content = GetContents();
            AppendContent(content, "principal", principal);
            AppendContent(content, "customer", customer);
            var methodName = "SaveCustomer";
            SendRequest(methodName, content);
        }

        public async Task SaveCustomerAsync(Principal principal, CustomerDto customer)
        {
            var content = GetContents();
            AppendContent(content, "principal", principal);
            AppendContent(content, "customer", customer);
            var methodName = "SaveCustomer";
            await SendRequestAsync(methodName, content);
        }

        /// <summary>
        /// The whole id array goes out under the single key "ids", so one request fetches several
        /// customers.
        /// </summary>
        public List<CustomerDto> GetCustomers(Principal p, Guid[] ids)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "ids", ids);
            var methodName = "GetCustomers";
            return SendRequest<List<CustomerDto>>(methodName, content);
        }

        public async Task<List<CustomerDto>> GetCustomersAsync(Principal p, Guid[] ids)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendContent(content, "ids", ids);
            var methodName = "GetCustomers";
            return await SendRequestAsync<List<CustomerDto>>(methodName, content);

        }

        /// <summary>
        /// The DataSet is the only argument here not added with AppendContent. Keep AppendDataSet
        /// for it, as both Update and UpdateAsync do.
        /// </summary>
        public void Update(Principal p, DataSet ds)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendDataSet(content, "ds", ds);
            var methodName = "Update";
            SendRequest(methodName, content);
        }

        /// <summary>
        /// This async twin of Update sends the same "p" key and makes the same AppendDataSet call.
        /// </summary>
        public async Task UpdateAsync(Principal p, DataSet ds)
        {
            var content = GetContents();
            AppendContent(content, "p", p);
            AppendDataSet(content, "ds", ds);
            var methodName = "Update";
            await SendRequestAsync(methodName, content);
        }

        #endregion
    }
}
