/*
 * Loss prediction output: a boolean label with its score and probability.
 */
namespace GARMEVIO.Insights.Contracts
{
    public class PredictLossResult
    {
        public bool PredictedLabel { get; set; }

        public float Score { get; set; }

        public float Probability { get; set; }
    }
}
