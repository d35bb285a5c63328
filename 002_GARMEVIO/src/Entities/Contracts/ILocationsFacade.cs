/*
 * Declares a read of DecommissionDto records for a Principal, shaped by a ListCriteria from the
 * lists contracts, in blocking and Task forms.
 */
using System.Collections.Generic;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Entities.Contracts
{
    using System.Threading.Tasks;

    public interface ILocationsFacade
    {
        List<DecommissionDto> GetDecommissions(Principal p, ListCriteria criteria);

        Task<List<DecommissionDto>> GetDecommissionsAsync(Principal p, ListCriteria criteria);
    }
}
