/*
 * Declares job control and result retrieval by job Guid: aborting, reading a JobRow, and fetching
 * the result as a Stream, as an unzipped Stream or as JSON text. Each operation has blocking and
 * Async forms.
 */
namespace GARMEVIO.Jobs.Contracts
{
    using System;
    using System.IO;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface IJobsService
    {
        void Abort(GARMEVIO.Users.Client.Principal p, Guid jobId);

        Task AbortAsync(GARMEVIO.Users.Client.Principal p, Guid jobId);

        JobRow GetAsyncJobRow(GARMEVIO.Users.Client.Principal p, Guid jobId);

        Task<JobRow> GetAsyncJobRowAsync(GARMEVIO.Users.Client.Principal p, Guid jobId);

        Stream GetResult(GARMEVIO.Users.Client.Principal p, Guid jobId);

        Task<Stream> GetResultAsync(GARMEVIO.Users.Client.Principal p, Guid jobId);

        Stream GetResultUnZipped(GARMEVIO.Users.Client.Principal p, Guid jobId);

        Task<Stream> GetResultUnZippedAsync(GARMEVIO.Users.Client.Principal p, Guid jobId);

        string GetResultJson(GARMEVIO.Users.Client.Principal p, Guid jobId);

        Task<string> GetResultJsonAsync(GARMEVIO.Users.Client.Principal p, Guid jobId);

        /// <summary>
        /// Takes no Principal, only the job id and a result content type string.
        /// </summary>
        JobView GetView(Guid jobId, string jobResultContentType);

        Task<JobView> GetViewAsync(Guid jobId, string jobResultContentType);
    }
}
