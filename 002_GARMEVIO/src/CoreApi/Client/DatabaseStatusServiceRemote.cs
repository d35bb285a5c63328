/*
 * Asks a remote database-status service three yes/no questions, each through a blocking and an
 * Async method. None of the six methods sends arguments. Each passes the dictionary from
 * GetContents unchanged with UseToken: false and returns the Boolean from SendRequest<Boolean> or
 * its Async form.
 */
using System.Threading.Tasks;
using GARMEVIO.Metrics.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    public class DatabaseStatusServiceRemote : ApiClientBase, IDatabaseStatusService
    {
        public DatabaseStatusServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "DatabaseStatusService";
        }

        public bool IsDatabaseUpsized()
        {
            // The Dictionary type is written out in full because this file imports no
            // System.Collections.Generic namespace.
            System.Collections.Generic.Dictionary<string, string> contents = GetContents();
            string url = "IsDatabaseUpsized";

            return SendRequest<System.Boolean>(url, contents, UseToken: false);
        }

        public async Task<bool> IsDatabaseUpsizedAsync()
        {
            System.Collections.Generic.Dictionary<string, string> contents = GetContents();
            string url = "IsDatabaseUpsized";

            return await SendRequestAsync<System.Boolean>(url, contents, UseToken: false);
        }

        /// <summary>
        /// Same empty-contents pattern as IsDatabaseUpsized; only the operation-name string
        /// differs.
        /// </summary>
        public bool IsDatabaseDownsized()
        {
            System.Collections.Generic.Dictionary<string, string> contents = GetContents();
            string url = "IsDatabaseDownsized";

            return SendRequest<System.Boolean>(url, contents, UseToken: false);
        }

        public async Task<bool> IsDatabaseDownsizedAsync()
        {
            System.Collections.Generic.Dictionary<string, string> contents = GetContents();
            string url = "IsDatabaseDownsized";

            return await SendRequestAsync<System.Boolean>(url, contents, UseToken: false);
        }

        /// <summary>
        /// As with the other two checks, the answer is decided remotely. The method supplies only
        /// the operation name.
        /// </summary>
        public bool DidNightlyIndexJobSucceed()
        {
            System.Collections.Generic.Dictionary<string, string> contents = GetContents();
            string url = "DidNightlyIndexJobSucceed";

            return SendRequest<System.Boolean>(url, contents, UseToken: false);
        }

        public async Task<bool> DidNightlyIndexJobSucceedAsync()
        {
            System.Collections.Generic.Dictionary<string, string> contents = GetContents();
            string url = "DidNightlyIndexJobSucceed";

            return await SendRequestAsync<System.Boolean>(url, contents, UseToken: false);
        }
    }
}
