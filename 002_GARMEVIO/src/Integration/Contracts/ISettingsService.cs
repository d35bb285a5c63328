/*
 * Declares listing a Principal's org integrations as IntegrationDto objects, in blocking and Async
 * forms.
 */
namespace GARMEVIO.Integration.Contracts
{
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface ISettingsService
    {
        List<IntegrationDto> GetOrgIntegrations(GARMEVIO.Users.Client.Principal p);

        Task<List<IntegrationDto>> GetOrgIntegrationsAsync(GARMEVIO.Users.Client.Principal p);
    }
}
