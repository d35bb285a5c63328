/*
 * Declares vendor operations: fetch by an id array, save one vendor or a list, and apply a
 * DataSet. Each blocking method has a Task-returning twin with identical parameters.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace GARMEVIO.Lists.Contracts
{
    public interface IVendorsService
    {
        List<VendorDto> GetVendors(GARMEVIO.Users.Client.Principal p, Guid[] ids);

        Task<List<VendorDto>> GetVendorsAsync(GARMEVIO.Users.Client.Principal p, Guid[] ids);

        /// <summary>
        /// The DataSet is untyped, so its expected layout is fixed by the implementation.
        /// </summary>
        void Update(GARMEVIO.Users.Client.Principal p, System.Data.DataSet ds);

        Task UpdateAsync(GARMEVIO.Users.Client.Principal p, System.Data.DataSet ds);

        void Save(GARMEVIO.Users.Client.Principal principal, VendorDto vendor);

        Task SaveAsync(GARMEVIO.Users.Client.Principal principal, VendorDto vendor);

        void SaveList(GARMEVIO.Users.Client.Principal principal, List<VendorDto> vendors);

        Task SaveListAsync(GARMEVIO.Users.Client.Principal principal, List<VendorDto> vendors);
    }
}
