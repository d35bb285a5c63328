using System.Data;

namespace GARMEVIO.Billing.Contracts.DataSets
{
    /// <summary>
    /// Typed DataSet that IRateSheetService passes.
    /// </summary>
    public class dsRateSheetBrowserView : DataSet
    {
    }
}
