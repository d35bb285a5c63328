/*
 * Request for a list of one ListTypes value; the three nullable fields stay null unless set.
 */
using System;
using GARMEVIO.Lists.Contracts;

namespace GARMEVIO.Mobile.Core.DataModels
{
    public class ListsRequestModel
    {
        public ListTypes Type { get; set; }
        public Guid? ListVisStockpointId { get; set; }
        public bool? Inactive { get; set; }
        public bool? Deleted { get; set; }
    }
}
