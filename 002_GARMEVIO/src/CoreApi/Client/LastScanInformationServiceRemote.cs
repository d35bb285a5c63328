/*
 * Looks up GPS tracking data for an item through the remote LastScanInformationService. Each
 * method puts its arguments into a GetContents dictionary under keys named after the parameters
 * and requests a GpsTrackingDto, either synchronously or through an awaited task. The two lookups
 * differ in how the caller is identified: one sends an orgId string, the other a Principal under
 * key p.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Tracking.Contracts;

namespace GARMEVIO.CoreApi.Client
{
    public class LastScanInformationServiceRemote : ApiClientBase, ILastScanInformationService
    {
        public LastScanInformationServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken)
            : base(apiUrl, authToken)
        {
            ServiceName = "LastScanInformationService";
        }
        /// <summary>
        /// The item is identified by orgId plus itemId. No principal is sent, so any access check
        /// tied to p does not apply to this call.
        /// </summary>
        public GpsTrackingDto GetGpsTrackingForItem(string orgId, Guid itemId, List<int> scanTypes)
        {
            var dict = GetContents();
            AppendContent(dict, "orgId", orgId);
            AppendContent(dict, "itemId", itemId);
            // The whole list goes as one value under scanTypes; a null or empty list is passed to
            // AppendContent unchanged.
            AppendContent(dict, "scanTypes", scanTypes);
            var methodName = "GetGpsTrackingForItem";
            return SendRequest<GpsTrackingDto>(methodName, dict, true);
        }
        public async Task<GpsTrackingDto> GetGpsTrackingForItemAsync(string orgId, Guid itemId, List<int> scanTypes)
        {
            var dict = GetContents();
            AppendContent(dict, "orgId", orgId);
            AppendContent(dict, "itemId", itemId);
            AppendContent(dict, "scanTypes", scanTypes);
            var methodName = "GetGpsTrackingForItem";
            return await SendRequestAsync<GpsTrackingDto>(methodName, dict, true);
        }
        /// <summary>
        /// Principal is written fully qualified because this file has no using for
        /// GARMEVIO.Users.Client.
        /// </summary>
        public GpsTrackingDto GetMostRecentGpsDataForItem(GARMEVIO.Users.Client.Principal p, Guid itemId, List<int> scanTypes)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "itemId", itemId);
            AppendContent(dict, "scanTypes", scanTypes);
            var methodName = "GetMostRecentGpsDataForItem";
            return SendRequest<GpsTrackingDto>(methodName, dict, true);
        }
        /// <summary>
        /// Same keys and operation name as the synchronous form; exceptions surface when the
        /// returned task is awaited.
        /// </summary>
        public async Task<GpsTrackingDto> GetMostRecentGpsDataForItemAsync(GARMEVIO.Users.Client.Principal p, Guid itemId, List<int> scanTypes)
        {
            var dict = GetContents();
            AppendContent(dict, "p", p);
            AppendContent(dict, "itemId", itemId);
            AppendContent(dict, "scanTypes", scanTypes);
            var methodName = "GetMostRecentGpsDataForItem";
            return await SendRequestAsync<GpsTrackingDto>(methodName, dict, true);
        }
    }
}
