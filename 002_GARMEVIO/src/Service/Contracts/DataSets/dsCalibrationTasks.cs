using System.Data;

namespace GARMEVIO.Service.Contracts.DataSets
{
    /// <summary>
    /// Typed DataSet that IWorkOrdersService passes.
    /// </summary>
    public class dsCalibrationTasks : DataSet
    {
        public class CalibrationTasksDataTable : DataTable
        {
        }
    }
}
