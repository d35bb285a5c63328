namespace GARMEVIO.Billing.Contracts.Enums
{
	/// <summary>
	/// Values are fixed explicitly and out of declaration order; Calendar_Minutes is 0, so the enum
	/// default is Calendar_Minutes.
	/// </summary>
	public enum BillingCalculationMethod
	{
		/// <summary>
		/// Database Quantity Transitions
		/// </summary>
		Assignment = 1,
		Calendar_Date = 4,
		Calendar_Hourly = 3,
		Calendar_Minutes = 0,
		/// <summary>
		/// Database Usage Hour Files
		/// </summary>
		Hourly = 2
	}
}
