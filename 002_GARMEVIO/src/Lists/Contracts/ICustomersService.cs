/*
 * Declares customer operations: save one CustomerDto, fetch several by an id array, or apply an
 * untyped DataSet. Each blocking method has a Task-returning twin with identical parameters.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Lists.Contracts
{
    public interface ICustomersService
    {
        void SaveCustomer(GARMEVIO.Users.Client.Principal principal, CustomerDto customer);

        Task SaveCustomerAsync(GARMEVIO.Users.Client.Principal principal, CustomerDto customer);

        List<CustomerDto> GetCustomers(GARMEVIO.Users.Client.Principal p, Guid[] ids);

        Task<List<CustomerDto>> GetCustomersAsync(GARMEVIO.Users.Client.Principal p, Guid[] ids);

        /// <summary>
        /// The DataSet is untyped, so its expected layout is fixed by the implementation.
        /// </summary>
        void Update(GARMEVIO.Users.Client.Principal p, System.Data.DataSet ds);

        Task UpdateAsync(GARMEVIO.Users.Client.Principal p, System.Data.DataSet ds);
    }
}
