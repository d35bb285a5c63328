using System;
using System.Linq;

namespace GARMEVIO.Mobile.Shared.Dto
{
    /// <summary>
    /// Used to pass a set of paging parameters in a from a client to a service
    /// </summary>
    public class PagingOrderByAttribute : Attribute
    {
        /// <summary>
        /// Public fields rather than properties, matching the attribute constructor arguments.
        /// </summary>
        public string ColumnName;
        public OrderByDirection Direction;
        public bool UseAlphaNumericSort;

        /// <summary>
        /// decorates THIS class with a single order by field with column name, direction and a define to turn 
        /// on/off alpha numeric sorting.
        /// </summary>
        /// <param name="columnName"></param>
        /// <param name="direction"></param>
        /// <param name="useAlphaNumericSort"></param>
        public PagingOrderByAttribute(string columnName, OrderByDirection direction = OrderByDirection.Asc, bool useAlphaNumericSort = true)
        {
            ColumnName = columnName;
            Direction = direction;
            UseAlphaNumericSort = useAlphaNumericSort;
        }
    }
}
