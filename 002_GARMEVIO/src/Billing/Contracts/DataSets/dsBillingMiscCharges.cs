using System.Data;

namespace GARMEVIO.Billing.Contracts.DataSets
{
    /// <summary>
    /// Typed DataSet that IBillingMiscChargesService passes.
    /// </summary>
    public class dsBillingMiscCharges : DataSet
    {
    }
}
