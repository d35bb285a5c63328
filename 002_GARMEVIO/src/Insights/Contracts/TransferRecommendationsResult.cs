/*
 * Returns a list of Recommendation objects together with a score and a probability.
 */
using System.Collections.Generic;

namespace GARMEVIO.Insights.Contracts
{
    public class Recommendation { }

    public class TransferRecommendationsResult
    {
        public List<Recommendation> Recommendations { get; set; }

        public float Score { get; set; }

        public float Probability { get; set; }
    }
}
