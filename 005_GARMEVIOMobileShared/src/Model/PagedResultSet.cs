using System;
using System.Collections.Generic;

namespace GARMEVIO.Mobile.Shared.Model
{
    /// <summary>
    /// acts as a container for paging result sets - pages start at 1, not zero
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public class PagedResultSet<T>
    {
        /// <summary>
        /// current page 
        /// </summary>
        public int Page { get; set; }
        /// <summary>
        /// number of records per page
        /// </summary>
        public int PageSize { get; set; }

        /// <summary>
        /// get the computed page count
        /// </summary>
        public long PageCount
        {
            // Page count is never below one, even for an empty set or a non-positive PageSize.
            get
            {
                // A PageSize of zero or less also returns 1, which keeps the division below from
                // running with a zero divisor.
                if (TotalRecordCount < PageSize || PageSize <= 0)
                {
                    return 1;
                }

                // Ceiling division without floating point, e.g. 25 records at 10 per page gives
                // (25 + 9) / 10 = 3.
                return ((TotalRecordCount + PageSize - 1) / PageSize);
            }
        }

        /// <summary>
        /// the total number of records in the filtered result set
        /// </summary>
        public long TotalRecordCount { get; set; }

        /// <summary>
        /// the Id of the request
        /// </summary>
        public Guid? Id { private get; set; }

        /// <summary>
        /// the paged result set
        /// </summary>
        public IEnumerable<T> Results { get; set; }
    }
}
