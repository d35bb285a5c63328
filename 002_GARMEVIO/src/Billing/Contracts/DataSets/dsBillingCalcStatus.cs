using System.Data;

namespace GARMEVIO.Billing.Contracts.DataSets
{
    /// <summary>
    /// Typed DataSet that IBillingCalcQueueService passes.
    /// </summary>
    public class dsBillingCalcStatus : DataSet
    {
    }
}
