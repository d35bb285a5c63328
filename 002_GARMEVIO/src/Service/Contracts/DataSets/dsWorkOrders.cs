using System.Data;

namespace GARMEVIO.Service.Contracts.DataSets
{
    /// <summary>
    /// Typed DataSet that IWorkOrdersService passes.
    /// </summary>
    public class dsWorkOrders : DataSet
    {
        public class WorkOrdersDataTable : DataTable
        {
        }
    }
}
