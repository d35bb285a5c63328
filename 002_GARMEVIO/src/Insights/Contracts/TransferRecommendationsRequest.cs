/*
 * Identifies the item for which transfer recommendations are requested.
 */
using System;

namespace GARMEVIO.Insights.Contracts
{
    public class TransferRecommendationsRequest
    {
        public Guid ItemId { get; set; }
    }
}
