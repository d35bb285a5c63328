/*
 * Queries a remote service about CDC: the status of named topics, a running check against a delay
 * limit, the monitor's status and the monitor's delay. Each operation has a blocking and an Async
 * form with identical contents. Unlike the other clients in this document, none of these methods
 * takes a Principal, and each passes UseToken: false. GetCdcMonitorStatus and GetCdcMonitorDelay
 * add nothing, so they send the dictionary exactly as GetContents returned it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.DataEvents.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    public class DataEventsServiceRemote : ApiClientBase, IDataEventsService
    {
        public DataEventsServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "DataEventsService";
        }

        public System.Collections.Generic.List<GARMEVIO.DataEvents.Contracts.TopicStatus> GetCdcStatus(System.String[] instanceNames)
        {
            Dictionary<string, string> contents = GetContents();
            // The array is passed as a single "instanceNames" entry rather than one key per name,
            // so any number of instance names fits in the same contents.
            AppendContent<System.String[]>(contents, "instanceNames", instanceNames);
            string url = "GetCdcStatus";

            return SendRequest<System.Collections.Generic.List<GARMEVIO.DataEvents.Contracts.TopicStatus>>(url, contents, UseToken: false);
        }

        public async Task<System.Collections.Generic.List<GARMEVIO.DataEvents.Contracts.TopicStatus>> GetCdcStatusAsync(System.String[] instanceNames)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<System.String[]>(contents, "instanceNames", instanceNames);
            string url = "GetCdcStatus";

            return await SendRequestAsync<System.Collections.Generic.List<GARMEVIO.DataEvents.Contracts.TopicStatus>>(url, contents, UseToken: false);
        }

        /// <summary>
        /// The Double limit is sent unchanged and the Boolean comes straight from SendRequest. This
        /// method does no comparison itself, so with a limit of 30.0 the check against 30 seconds
        /// happens on the receiving side.
        /// </summary>
        public bool IsCdcRunning(System.Double maxDelayInSeconds)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<System.Double>(contents, "maxDelayInSeconds", maxDelayInSeconds);
            string url = "IsCdcRunning";

            return SendRequest<System.Boolean>(url, contents, UseToken: false);
        }

        /// <summary>
        /// Async twin of IsCdcRunning with the same single "maxDelayInSeconds" entry and the same
        /// operation name.
        /// </summary>
        public async Task<bool> IsCdcRunningAsync(System.Double maxDelayInSeconds)
        {
            Dictionary<string, string> contents = GetContents();
            AppendContent<System.Double>(contents, "maxDelayInSeconds", maxDelayInSeconds);
            string url = "IsCdcRunning";

            return await SendRequestAsync<System.Boolean>(url, contents, UseToken: false);
        }

        public GARMEVIO.DataEvents.Contracts.CdcMonitorStatus GetCdcMonitorStatus()
        {
            // No arguments are added, so the request carries only what GetContents started with
            // but still goes through the same SendRequest path.
            Dictionary<string, string> contents = GetContents();
            string url = "GetCdcMonitorStatus";

            return SendRequest<GARMEVIO.DataEvents.Contracts.CdcMonitorStatus>(url, contents, UseToken: false);
        }

        public async Task<GARMEVIO.DataEvents.Contracts.CdcMonitorStatus> GetCdcMonitorStatusAsync()
        {
            Dictionary<string, string> contents = GetContents();
            string url = "GetCdcMonitorStatus";

            return await SendRequestAsync<GARMEVIO.DataEvents.Contracts.CdcMonitorStatus>(url, contents, UseToken: false);
        }

        /// <summary>
        /// The result type is double?, so null is a possible answer. Callers must check for it
        /// rather than reading it as a zero delay.
        /// </summary>
        public System.Nullable<System.Double> GetCdcMonitorDelay()
        {
            Dictionary<string, string> contents = GetContents();
            string url = "GetCdcMonitorDelay";

            return SendRequest<System.Nullable<System.Double>>(url, contents, UseToken: false);
        }

        public async Task<System.Nullable<System.Double>> GetCdcMonitorDelayAsync()
        {
            Dictionary<string, string> contents = GetContents();
            string url = "GetCdcMonitorDelay";

            return await SendRequestAsync<System.Nullable<System.Double>>(url, contents, UseToken: false);
        }
    }
}
