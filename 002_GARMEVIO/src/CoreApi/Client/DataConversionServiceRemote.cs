/*
 * Starts merge jobs through a remote data-conversion service and returns the Guid that SendRequest
 * yields for each call. BeginMergeByPrimaryKeyJob sends one DataConversionMergeCriteria object.
 * BeginMergeRowsJob instead sends six separate values besides the principal: the org id, table
 * name, id column, the list of ids to replace, the replacing id and the requesting id. Both
 * operations have blocking and Async forms with identical contents, and all four methods pass
 * UseToken: true.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Lists.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class DataConversionServiceRemote : ApiClientBase, IDataConversionService
    {
        public DataConversionServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "DataConversionService";
        }

        /// <summary>
        /// The criteria travel as a single "criteria" entry, so these contents hold two keys,
        /// compared with seven in BeginMergeRowsJob.
        /// </summary>
        public System.Guid BeginMergeByPrimaryKeyJob(GARMEVIO.Users.Client.Principal p, GARMEVIO.Lists.Contracts.DataConversionMergeCriteria criteria)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<GARMEVIO.Lists.Contracts.DataConversionMergeCriteria>(contents, "criteria", criteria);
            string url = "BeginMergeByPrimaryKeyJob";

            return SendRequest<System.Guid>(url, contents, UseToken: true);
        }

        /// <summary>
        /// Same two entries and operation name as the blocking form; the Guid becomes available
        /// when the awaited task completes.
        /// </summary>
        public async Task<System.Guid> BeginMergeByPrimaryKeyJobAsync(GARMEVIO.Users.Client.Principal p, GARMEVIO.Lists.Contracts.DataConversionMergeCriteria criteria)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<GARMEVIO.Lists.Contracts.DataConversionMergeCriteria>(contents, "criteria", criteria);
            string url = "BeginMergeByPrimaryKeyJob";

            return await SendRequestAsync<System.Guid>(url, contents, UseToken: true);
        }

        /// <summary>
        /// replaceWith and requestedById are both Guids, so the compiler cannot catch a caller
        /// passing one in the other's place. The key literals only label whatever values arrive.
        /// </summary>
        public System.Guid BeginMergeRowsJob(GARMEVIO.Users.Client.Principal p, string orgId, string tableName, string idColumnName, System.Collections.Generic.List<System.Guid> replaceThese, System.Guid replaceWith, System.Guid requestedById)
        {
            // Entries are looked up by key, not by position, so the order of these AppendContent
            // calls does not affect what each key carries.
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.String>(contents, "orgId", orgId);
            AppendContent<System.String>(contents, "tableName", tableName);
            AppendContent<System.String>(contents, "idColumnName", idColumnName);
            // The whole list of Guids goes as one "replaceThese" entry rather than one key per id,
            // so any number of ids fits in the same contents.
            AppendContent<System.Collections.Generic.List<System.Guid>>(contents, "replaceThese", replaceThese);
            AppendContent<System.Guid>(contents, "replaceWith", replaceWith);
            AppendContent<System.Guid>(contents, "requestedById", requestedById);
            string url = "BeginMergeRowsJob";

            return SendRequest<System.Guid>(url, contents, UseToken: true);
        }

        public async Task<System.Guid> BeginMergeRowsJobAsync(GARMEVIO.Users.Client.Principal p, string orgId, string tableName, string idColumnName, System.Collections.Generic.List<System.Guid> replaceThese, System.Guid replaceWith, System.Guid requestedById)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<GARMEVIO.Users.Client.Principal>(contents, "p", p);
            AppendContent<System.String>(contents, "orgId", orgId);
            AppendContent<System.String>(contents, "tableName", tableName);
            AppendContent<System.String>(contents, "idColumnName", idColumnName);
            AppendContent<System.Collections.Generic.List<System.Guid>>(contents, "replaceThese", replaceThese);
            AppendContent<System.Guid>(contents, "replaceWith", replaceWith);
            AppendContent<System.Guid>(contents, "requestedById", requestedById);
            string url = "BeginMergeRowsJob";

            return await SendRequestAsync<System.Guid>(url, contents, UseToken: true);
        }
    }
}
