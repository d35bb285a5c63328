using System.Data;

namespace GARMEVIO.Service.Contracts.DataSets
{
    /// <summary>
    /// Typed DataSet that IWorkOrdersService passes.
    /// </summary>
    public class dsInspectionTasksPerformed : DataSet
    {
        public class InspectionTasksPerformedDataTable : DataTable
        {
        }
    }
}
