/*
 * Input for a loss prediction: item id, manufacturer, model and cost as a single-precision float.
 */
using System;

namespace GARMEVIO.Insights.Contracts
{
    public class PredictLossRequest
    {
        public Guid ItemId { get; set; }

        public String Manufacturer { get; set; }

        public String Model { get; set; }

        public float Cost { get; set; }
    }
}
