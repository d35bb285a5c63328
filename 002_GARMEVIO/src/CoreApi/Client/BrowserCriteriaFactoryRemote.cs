/*
 * Provides IBrowserCriteriaFactory by asking ApiClientBase for a BrowserCriteria under the method
 * name CreateScanbox, in a blocking and an awaitable form.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using GARMEVIO.Stock.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    public class BrowserCriteriaFactoryRemote : ApiClientBase, IBrowserCriteriaFactory
  {
        public BrowserCriteriaFactoryRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "BrowserCriteriaFactory";
        }

        /// <summary>
        /// No arguments are appended, so the request holds only what GetContents supplies. Each
        /// call asks again rather than reusing an earlier BrowserCriteria.
        /// </summary>
        public GARMEVIO.Stock.Contracts.BrowserCriteria CreateScanbox() {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            const string methodName = "CreateScanbox";
            return this.SendRequest<GARMEVIO.Stock.Contracts.BrowserCriteria>(methodName, items, true);
        }

        public async Task<GARMEVIO.Stock.Contracts.BrowserCriteria> CreateScanboxAsync() {
            System.Collections.Generic.Dictionary<string, string> items = GetContents();
            const string methodName = "CreateScanbox";
            return await this.SendRequestAsync<GARMEVIO.Stock.Contracts.BrowserCriteria>(methodName, items, true);
        }
    }
}
