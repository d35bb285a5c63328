/*
 * Exposes the prediction operations of IPredictionService as remote calls through ApiClientBase.
 * Each of the three operations comes as a blocking and an awaitable pair that build the same
 * request. A fresh contents object comes from GetContents, then the principal and the request
 * object are appended under their parameter names. These go with an action name to the base
 * SendRequest or SendRequestAsync. The only state set here is ServiceName, assigned in the
 * constructor.
 */
namespace GARMEVIO.CoreApi.Client
{
    using System;
    using System.Net.Http;
    using System.Threading.Tasks;
    using GARMEVIO.Insights.Contracts;
    using GARMEVIO.Users.Client;

    public class PredictionServiceRemote : ApiClientBase, IPredictionService
    {
        public PredictionServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            // Assigned in the constructor, so it is in place before any method below builds a
            // request, and every call from this instance shares it.
            ServiceName = "PredictionService";
        }

        public PredictServiceResult PredictService(Principal p, PredictServiceRequest predictServiceRequest)
        {
            var contents = GetContents();
            // nameof(p) yields the key "p", so renaming this parameter changes the name the value
            // is appended under; the request object follows under "predictServiceRequest".
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(predictServiceRequest), predictServiceRequest);
            // nameof resolves at compile time to "PredictService", so renaming the interface
            // member also changes the action string sent.
            const string Action = nameof(IPredictionService.PredictService);
            return SendRequest<PredictServiceResult>(Action, contents);
        }
        
        public async Task<PredictServiceResult> PredictServiceAsync(Principal p, PredictServiceRequest predictServiceRequest)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(predictServiceRequest), predictServiceRequest);
            // The async variant sends the same action name "PredictService", not a name ending in
            // Async, so both variants address one operation.
            const string Action = nameof(IPredictionService.PredictService);
            return await SendRequestAsync<PredictServiceResult>(Action, contents);
        }

        public PredictLossResult PredictLoss(Principal p, PredictLossRequest predictLossRequest)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(predictLossRequest), predictLossRequest);
            const string Action = nameof(IPredictionService.PredictLoss);
            return SendRequest<PredictLossResult>(Action, contents);
        }
        
        public async Task<PredictLossResult> PredictLossAsync(Principal p, PredictLossRequest predictLossRequest)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(predictLossRequest), predictLossRequest);
            const string Action = nameof(IPredictionService.PredictLoss);
            return await SendRequestAsync<PredictLossResult>(Action, contents);
        }

        public TransferRecommendationsResult GetTransferRecommendations(Principal p, TransferRecommendationsRequest transferRecommendationsRequest)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(transferRecommendationsRequest), transferRecommendationsRequest);
            const string Action = nameof(IPredictionService.GetTransferRecommendations);
            return SendRequest<TransferRecommendationsResult>(Action, contents);
        }
        
        public async Task<TransferRecommendationsResult> GetTransferRecommendationsAsync(Principal p, TransferRecommendationsRequest transferRecommendationsRequest)
        {
            var contents = GetContents();
            AppendContent(contents, nameof(p), p);
            AppendContent(contents, nameof(transferRecommendationsRequest), transferRecommendationsRequest);
            const string Action = nameof(IPredictionService.GetTransferRecommendations);
            return await SendRequestAsync<TransferRecommendationsResult>(Action, contents);
        }
    }
}
