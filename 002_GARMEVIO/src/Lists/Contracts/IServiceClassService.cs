/*
 * Declares service class operations: fetch by an id array, save one dto, or apply a DataSet. Each
 * blocking method has a Task-returning twin with identical parameters.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Lists.Contracts
{
    public interface IServiceClassService
    {
        List<ServiceClassDto> Get(GARMEVIO.Users.Client.Principal p, Guid[] ids);

        Task<List<ServiceClassDto>> GetAsync(GARMEVIO.Users.Client.Principal p, Guid[] ids);

        void Save(GARMEVIO.Users.Client.Principal principal, ServiceClassDto serviceClass);

        Task SaveAsync(GARMEVIO.Users.Client.Principal principal, ServiceClassDto serviceClass);

        /// <summary>
        /// The DataSet is untyped, so its expected layout is fixed by the implementation.
        /// </summary>
        void Update(GARMEVIO.Users.Client.Principal p, System.Data.DataSet ds);

        Task UpdateAsync(GARMEVIO.Users.Client.Principal p, System.Data.DataSet ds);
    }
}
