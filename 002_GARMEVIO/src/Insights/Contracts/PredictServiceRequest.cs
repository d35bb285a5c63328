/*
 * Identifies the item for which a service prediction is requested.
 */
using System;

namespace GARMEVIO.Insights.Contracts
{
    public class PredictServiceRequest
    {
        public Guid ItemId { get; set; }
    }
}
