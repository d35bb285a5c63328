/*
 * Declares saves of one shipping method or a list, each with a Task-returning twin. The
 * ShippingMethodDto type comes from GARMEVIO.Purchasing.Contracts rather than the Lists namespace,
 * and no read methods are declared.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Purchasing.Contracts;

namespace GARMEVIO.Lists.Contracts
{
    public interface IShippingMethodsService
    {
        void Save(GARMEVIO.Users.Client.Principal principal, ShippingMethodDto shippingMethod);

        Task SaveAsync(GARMEVIO.Users.Client.Principal principal, ShippingMethodDto shippingMethod);

        void SaveList(GARMEVIO.Users.Client.Principal principal, List<ShippingMethodDto> shippingMethods);

        Task SaveListAsync(GARMEVIO.Users.Client.Principal principal, List<ShippingMethodDto> shippingMethods);
    }
}
