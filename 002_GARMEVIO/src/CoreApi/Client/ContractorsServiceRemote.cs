/*
 * Reads and saves contractors through ContractorsService. Get sends an array of ids and returns a
 * List<ContractorDto>; Save sends one ContractorDto and returns nothing. Each operation comes in a
 * blocking and an awaitable form that append the same entries under the same method name.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;
using GARMEVIO.Lists.Contracts;
using System.Collections.Generic;

namespace GARMEVIO.CoreApi.Client
{
	public class ContractorsServiceRemote : ApiClientBase, IContractorsService
	{
        #region constructor
        public ContractorsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "ContractorsService";
        }
        #endregion

        #region Get
        public List<ContractorDto> Get(Principal p, Guid[] ids)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            // The ids go in as a Guid[] under the key "ids", passed as given, with no check here
            // for null, empty or repeated ids.
            this.AppendContent<Guid[]>(content, nameof(ids), ids);
            string methodName = "Get";
            return this.SendRequest<List<ContractorDto>>(methodName, content);
        }
        public async Task<List<ContractorDto>> GetAsync(Principal p, Guid[] ids)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<Guid[]>(content, nameof(ids), ids);
            string methodName = "Get";
            return await this.SendRequestAsync<List<ContractorDto>>(methodName, content);
        }
        #endregion

        #region Save
        public void Save(Principal principal, ContractorDto contractor)
        {
            var content = GetContents();
            // This parameter is named principal rather than p, so the key sent is "principal";
            // each key follows its own method's parameter name, not a shared convention.
            this.AppendContent<Principal>(content, nameof(principal), principal);
            this.AppendContent<ContractorDto>(content, nameof(contractor), contractor);
            string methodName = "Save";
            SendRequest(methodName, content);
        }
        public async Task SaveAsync(Principal principal, ContractorDto contractor)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(principal), principal);
            this.AppendContent<ContractorDto>(content, nameof(contractor), contractor);
            string methodName = "Save";
            await SendRequestAsync(methodName, content);
        }
        #endregion
	}
}
