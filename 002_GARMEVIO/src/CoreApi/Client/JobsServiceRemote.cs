/*
 * Remote client for job operations. Each method packs the Principal or the job id and related
 * arguments under string keys, names the operation, and passes both to the inherited request
 * helpers. Results come back in three ways: typed objects through SendRequest, raw streams through
 * SendRequestReturnStream for GetResult and GetResultUnZipped, and nothing at all for Abort. The
 * sync and async versions of each operation send the same request.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using GARMEVIO.Jobs.Contracts;
using GARMEVIO.Users.Client;

namespace GARMEVIO.CoreApi.Client
{
    public class JobsServiceRemote : ApiClientBase, IJobsService
    {
        /// <summary>
        /// Sets the fixed name "JobsService" once the base constructor has taken the URL and token.
        /// </summary>
        public JobsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken) => ServiceName = "JobsService";

        /// <summary>
        /// Sends the caller's Principal with the job id and reads no result back.
        /// </summary>
        public void Abort(Principal p, System.Guid jobId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "jobId", jobId); var method = "Abort";
            SendRequest(method, contents,  true);
        }
        public async Task AbortAsync(Principal p, System.Guid jobId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "jobId", jobId); var method = "Abort";
            await SendRequestAsync(method, contents,  true);
        }
        /// <summary>
        /// The job's row is read back as a JobRow object, not as a stream.
        /// </summary>
        public JobRow GetAsyncJobRow(Principal p, System.Guid jobId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "jobId", jobId); var method = "GetAsyncJobRow";
            return SendRequest<JobRow>(method, contents,  true);
        }
        public async Task<JobRow> GetAsyncJobRowAsync(Principal p, System.Guid jobId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "jobId", jobId); var method = "GetAsyncJobRow";
            return await SendRequestAsync<JobRow>(method, contents,  true);
        }
        /// <summary>
        /// Returns the Stream from SendRequestReturnStream instead of a deserialized object.
        /// Nothing here reads or disposes it, so that falls to the caller.
        /// </summary>
        public Stream GetResult(Principal p, System.Guid jobId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "jobId", jobId); var method = "GetResult";
            return SendRequestReturnStream(method, contents,  true);
        }
        public async Task<Stream> GetResultAsync(Principal p, System.Guid jobId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "jobId", jobId); var method = "GetResult";
            return await SendRequestReturnStreamAsync(method, contents,  true);
        }
        /// <summary>
        /// Builds the same request as GetResult but under a different operation name. That name is
        /// the only thing that chooses between the two.
        /// </summary>
        public Stream GetResultUnZipped(Principal p, System.Guid jobId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "jobId", jobId); var method = "GetResultUnZipped";
            return SendRequestReturnStream(method, contents,  true);
        }
        public async Task<Stream> GetResultUnZippedAsync(Principal p, System.Guid jobId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "jobId", jobId); var method = "GetResultUnZipped";
            return await SendRequestReturnStreamAsync(method, contents,  true);
        }
        /// <summary>
        /// Reads the result as a string through the typed SendRequest rather than as a stream.
        /// </summary>
        public String GetResultJson(Principal p, System.Guid jobId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "jobId", jobId); var method = "GetResultJson";
            return SendRequest<String>(method, contents,  true);
        }
        public async Task<String> GetResultJsonAsync(Principal p, System.Guid jobId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "jobId", jobId); var method = "GetResultJson";
            return await SendRequestAsync<String>(method, contents,  true);
        }
        /// <summary>
        /// This is the only job operation here without a Principal. It sends the jobId and a
        /// content-type string, with jobId first.
        /// </summary>
        public JobView GetView(System.Guid jobId, String jobResultContentType)
        {
            var contents = GetContents();
            AppendContent(contents, "jobId", jobId);
            AppendContent(contents, "jobResultContentType", jobResultContentType); var method = "GetView";
            return SendRequest<JobView>(method, contents,  true);
        }
        public async Task<JobView> GetViewAsync(System.Guid jobId, String jobResultContentType)
        {
            var contents = GetContents();
            AppendContent(contents, "jobId", jobId);
            AppendContent(contents, "jobResultContentType", jobResultContentType); var method = "GetView";
            return await SendRequestAsync<JobView>(method, contents,  true);
        }
    }
}
