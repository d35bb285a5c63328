/*
 * Client-side proxy for a retirement-processing call. Each method packs its arguments into the
 * string-keyed dictionary from GetContents and sends it under the method name "Process", in a
 * blocking form and an awaitable form that build the same request.
 */
using GARMEVIO.Stock.Contracts;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;
using System;
namespace GARMEVIO.CoreApi.Client {
    public class TransferRetirementServiceRemote : ApiClientBase, ITransferRetirementService {
        /// <summary>
        /// TransferRetirementServiceRemote
        /// </summary>
        /// <param name="apiUrl"></param>
        /// <param name="authToken"></param>
        public TransferRetirementServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken) {
            // ServiceName is fixed here at construction, and no method below changes it.
            this.ServiceName = "TransferRetirementService";
        }
        /// <summary>
        /// Process
        /// </summary>
        /// <param name="p"></param>
        /// <param name="header"></param>
        /// <param name="lines"></param>
        /// <param name="itemsToRetire"></param>
        public void Process(Principal p, HeaderDto header, IList<LineViewDto> lines, ItemsToRetireDto itemsToRetire) {
            // The keys are literal strings, not tied to the parameter names, so renaming a
            // parameter leaves the request unchanged while editing a key changes it.
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "header", header);
            AppendContent(contents, "lines", lines);
            AppendContent(contents, "itemsToRetire", itemsToRetire);
            const string method = "Process";
            SendRequest(method, contents, true);
        }
        /// <summary>
        /// ProcessAsync
        /// </summary>
        /// <param name="p"></param>
        /// <param name="header"></param>
        /// <param name="lines"></param>
        /// <param name="itemsToRetire"></param>
        public async Task ProcessAsync(Principal p, HeaderDto header, IList<LineViewDto> lines, ItemsToRetireDto itemsToRetire) {
            Dictionary<string, string> contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "header", header);
            AppendContent(contents, "lines", lines);
            AppendContent(contents, "itemsToRetire", itemsToRetire);
            const string method = "Process";
            // Uses the same method name and flag as Process, so both forms reach one remote
            // operation; failures surface when the returned task is awaited.
            await SendRequestAsync(method, contents, true);
        }
    }
}
