/*
 * Declares placing and lifting a transaction hold. Placing needs the cost center and placer ids,
 * lifting needs only the transaction id.
 */
using System;
using System.Threading.Tasks;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Billing.Contracts
{
	public interface IBillingHoldService
	{
		void HoldTransaction(Principal p, Guid transactionId, Guid costCenterId, Guid placedById);
		Task HoldTransactionAsync(Principal p, Guid transactionId, Guid costCenterId, Guid placedById);

		void UnholdTransaction(Principal p, Guid transactionId);
		Task UnholdTransactionAsync(Principal p, Guid transactionId);
	}
}
