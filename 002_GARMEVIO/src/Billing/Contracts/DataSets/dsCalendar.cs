using System.Data;

namespace GARMEVIO.Billing.Contracts.DataSets
{
    /// <summary>
    /// Typed DataSet that ICalendarService passes.
    /// </summary>
    public class dsCalendar : DataSet
    {
    }
}
