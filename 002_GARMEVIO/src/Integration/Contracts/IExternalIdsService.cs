/*
 * Declares a lookup that returns a list of ExternalIdMapping entries for one internal Guid, in
 * blocking and Async forms.
 */
namespace GARMEVIO.Integration.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface IExternalIdsService
    {
        List<ExternalIdMapping> GetExternalIdMappingsByTWId(GARMEVIO.Users.Client.Principal principal, Guid twId);

        Task<List<ExternalIdMapping>> GetExternalIdMappingsByTWIdAsync(GARMEVIO.Users.Client.Principal principal, Guid twId);
    }
}
