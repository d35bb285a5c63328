/*
 * Reads and stores billing rules for a cost center through CostCenterBillingRulesService. Get
 * takes a nullable cost center id and returns a CostCenterBillingRulesDto; Save sends such a DTO
 * and returns nothing. The blocking and async forms of each operation build identical content.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;
using GARMEVIO.Billing.Contracts;

namespace GARMEVIO.CoreApi.Client
{
	public class CostCenterBillingRulesServiceRemote : ApiClientBase, ICostCenterBillingRulesService
	{
        #region constructor
        public CostCenterBillingRulesServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "CostCenterBillingRulesService";
        }
        #endregion

        #region Get
        public CostCenterBillingRulesDto Get(Principal p, Guid? costCenterId)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            // costCenterId is appended as Guid?, so a call without a cost center still goes out as
            // "Get", with null under "costCenterId"; this class does not decide what null means.
            this.AppendContent<Guid?>(content, nameof(costCenterId), costCenterId);
            string methodName = "Get";
            return this.SendRequest<CostCenterBillingRulesDto>(methodName, content);
        }
        public async Task<CostCenterBillingRulesDto> GetAsync(Principal p, Guid? costCenterId)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<Guid?>(content, nameof(costCenterId), costCenterId);
            string methodName = "Get";
            return await this.SendRequestAsync<CostCenterBillingRulesDto>(methodName, content);
        }
        #endregion

        #region Save
        public void Save(Principal p, CostCenterBillingRulesDto costCenterBillingRules)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            // Unlike Get, no separate cost center id is appended here, only the whole DTO under
            // the key "costCenterBillingRules".
            this.AppendContent<CostCenterBillingRulesDto>(content, nameof(costCenterBillingRules), costCenterBillingRules);
            string methodName = "Save";
            SendRequest(methodName, content);
        }
        public async Task SaveAsync(Principal p, CostCenterBillingRulesDto costCenterBillingRules)
        {
            var content = GetContents();
            this.AppendContent<Principal>(content, nameof(p), p);
            this.AppendContent<CostCenterBillingRulesDto>(content, nameof(costCenterBillingRules), costCenterBillingRules);
            string methodName = "Save";
            await SendRequestAsync(methodName, content);
        }
        #endregion
	}
}
