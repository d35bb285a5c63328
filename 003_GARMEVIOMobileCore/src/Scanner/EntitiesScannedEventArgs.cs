using System;
using System.Collections.Generic;
using GARMEVIO.Mobile.Core.ViewModels;

namespace GARMEVIO.Mobile.Core.Scanner
{
    /// <summary>
    /// Holds data that is passed when an entity barcode scan is made.
    /// </summary>
    public class EntitiesScannedEventArgs : EventArgs
    {

        /// <summary>
        /// Barcode passed.
        /// </summary>
        public string Barcode { get; }

        /// <summary>
        /// Entities found from the barcode search.
        /// </summary>
        public IEnumerable<CardViewCellModel> Entities { get; }

        /// <summary>
        /// The Page number used in the search.
        /// </summary>
        public int Page { get; }

        /// <summary>
        /// The PageSize used in the search.
        /// </summary>
        public int PageSize { get; }

        /// <summary>
        /// The TotalResults that could have come back from the search. 
        /// If TotalResults > PageSize * Page then more results could have possibly been found.
        /// </summary>
        public long TotalResults { get; }

        /// <summary>
        /// Omitted arguments leave Barcode and Entities null, so consumers must not assume a
        /// non-null collection. Page and PageSize default to the listener's search of page 1 with
        /// 500 per page. For example, with page 1, pageSize 500 and totalResults 620, 120 matches
        /// were not returned.
        /// </summary>
        public EntitiesScannedEventArgs(string barcode = null, IEnumerable<CardViewCellModel> entities = null, int page = 1, int pageSize = 500, long totalResults = 0)
        {
            this.Barcode = barcode;
            this.Entities = entities;
            this.Page = page;
            this.PageSize = pageSize;
            this.TotalResults = totalResults;
        }
    }
}
