using System.Data;

namespace GARMEVIO.Billing.Contracts.DataSets
{
    /// <summary>
    /// Typed DataSet that IBillingHourlyUsageService passes.
    /// </summary>
    public class dsBillingHourlyUsageView : DataSet
    {
    }
}
