/*
 * Declares three prediction queries: service, loss and transfer recommendations. Each takes a
 * request object and returns a matching result object, in blocking and Async forms.
 */
namespace GARMEVIO.Insights.Contracts
{
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface IPredictionService
    {
        PredictServiceResult PredictService(GARMEVIO.Users.Client.Principal p, PredictServiceRequest predictServiceRequest);

        Task<PredictServiceResult> PredictServiceAsync(GARMEVIO.Users.Client.Principal p, PredictServiceRequest predictServiceRequest);

        PredictLossResult PredictLoss(GARMEVIO.Users.Client.Principal p, PredictLossRequest predictLossRequest);

        Task<PredictLossResult> PredictLossAsync(GARMEVIO.Users.Client.Principal p, PredictLossRequest predictLossRequest);

        /// <summary>
        /// Follows the same request/result pattern as the two Predict methods.
        /// </summary>
        TransferRecommendationsResult GetTransferRecommendations(GARMEVIO.Users.Client.Principal p, TransferRecommendationsRequest transferRecommendationsRequest);

        Task<TransferRecommendationsResult> GetTransferRecommendationsAsync(GARMEVIO.Users.Client.Principal p, TransferRecommendationsRequest transferRecommendationsRequest);
    }
}
