using System.Data;

namespace GARMEVIO.Billing.Contracts.DataSets
{
    /// <summary>
    /// Typed DataSet that IBillingEntryService passes.
    /// </summary>
    public class dsBillingEntryDetailView : DataSet
    {
    }
}
