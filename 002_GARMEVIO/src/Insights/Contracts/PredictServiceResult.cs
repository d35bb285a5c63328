/*
 * Service prediction output: a boolean prediction plus score and probability.
 */
namespace GARMEVIO.Insights.Contracts
{
    public class PredictServiceResult
    {
        public bool Prediction { get; set; }

        public float Score { get; set; }

        public float Probability { get; set; }
    }
}
