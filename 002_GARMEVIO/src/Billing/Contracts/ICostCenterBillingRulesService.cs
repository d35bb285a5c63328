/*
 * Declares reading and saving cost center billing rules. Get accepts a null cost center id, and
 * Save takes only the DTO.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Billing.Contracts
{
	public interface ICostCenterBillingRulesService
	{
		CostCenterBillingRulesDto Get(Principal p, Guid? costCenterId);
		Task<CostCenterBillingRulesDto> GetAsync(Principal p, Guid? costCenterId);

		void Save(Principal p, CostCenterBillingRulesDto costCenterBillingRules);
		Task SaveAsync(Principal p, CostCenterBillingRulesDto costCenterBillingRules);
	}
}
