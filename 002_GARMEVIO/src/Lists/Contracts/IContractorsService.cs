/*
 * Declares getting contractors by an array of Guids and saving one ContractorDto, each in blocking
 * and Async forms.
 */
namespace GARMEVIO.Lists.Contracts
{
    using System;
    using System.Collections.Generic;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface IContractorsService
    {
        List<ContractorDto> Get(GARMEVIO.Users.Client.Principal p, Guid[] ids);

        Task<List<ContractorDto>> GetAsync(GARMEVIO.Users.Client.Principal p, Guid[] ids);

        void Save(GARMEVIO.Users.Client.Principal principal, ContractorDto contractor);

        Task SaveAsync(GARMEVIO.Users.Client.Principal principal, ContractorDto contractor);
    }
}
