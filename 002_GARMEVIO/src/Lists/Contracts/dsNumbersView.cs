using System.Data;

namespace GARMEVIO.Lists.Contracts
{
    /// <summary>
    /// Typed DataSet that INumbersService passes.
    /// </summary>
    public class dsNumbersView : DataSet
    {
    }
}
