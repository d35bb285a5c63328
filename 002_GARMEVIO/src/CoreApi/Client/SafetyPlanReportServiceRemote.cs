/*
 * A client-side proxy for report calls. Each method puts its arguments into the string-keyed
 * dictionary returned by GetContents. It then hands that dictionary, a method-name string and true
 * to the inherited SendRequest or SendRequestAsync, and returns the typed value that comes back.
 * The sync and async variants of a call use identical keys and method names, so they stay
 * interchangeable.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using GARMEVIO.SafetyPlan.Contracts;
using System.Threading.Tasks;

namespace GARMEVIO.CoreApi.Client
{
    public class SafetyPlanReportServiceRemote : ApiClientBase, ISafetyPlanReportService
    {
        /// <summary>
        /// C# always runs the base constructor first, so ServiceName holds this string only after
        /// base(apiUrl, authToken) has finished.
        /// </summary>
        public SafetyPlanReportServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "SafetyPlanReportService";
        }

        /// <summary>
        /// The keys are the literal strings "p" and "safetyPlanHeaderId". Renaming the C#
        /// parameters leaves them unchanged; editing the strings does not.
        /// </summary>
        public SafetyPlanReportDto GetSafetyPlanReportData(Principal p, System.Guid safetyPlanHeaderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanHeaderId", safetyPlanHeaderId);

            string methodName = "GetSafetyPlanReportData";

            return SendRequest<SafetyPlanReportDto>(methodName, param, true);
        }

        public async Task<SafetyPlanReportDto> GetSafetyPlanReportDataAsync(Principal p, System.Guid safetyPlanHeaderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanHeaderId", safetyPlanHeaderId);

            string methodName = "GetSafetyPlanReportData";

            return await SendRequestAsync<SafetyPlanReportDto>(methodName, param, true);
        }

        /// <summary>
        /// Despite its name, this returns the Guid that SendRequest&lt;Guid&gt; yields rather than
        /// any report content, so the caller receives only that identifier.
        /// </summary>
        public Guid DownloadSiteSafetyPlanReport(Principal p, Guid safetyPlanHeaderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanHeaderId", safetyPlanHeaderId);

            string methodName = "DownloadSiteSafetyPlanReport";

            return SendRequest<Guid>(methodName, param, true);
        }
        public async Task<Guid> DownloadSiteSafetyPlanReportAsync(Principal p, Guid safetyPlanHeaderId)
        {
            Dictionary<string, string> param = GetContents();
            AppendContent(param, "p", p);
            AppendContent(param, "safetyPlanHeaderId", safetyPlanHeaderId);

            string methodName = "DownloadSiteSafetyPlanReport";

            return await SendRequestAsync<Guid>(methodName, param, true);
        }

    }
}
