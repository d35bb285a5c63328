/*
 * Proxy for two vehicle queries, each offered as a blocking method and as a Task method: whether
 * geo data is available for an item, and that item's current tracking record. Both queries send
 * the same two entries, the Principal under "p" and the item Guid under "itemId". They differ only
 * in the remote method name and in the result type asked of SendRequest, bool or GeoTrackingDto.
 */
using System;
using System.Net.Http.Headers;
using GARMEVIO.Fleet.Contracts;
using GARMEVIO.Users.Client;
using Newtonsoft.Json;
using System.Net.Http;

namespace GARMEVIO.CoreApi.Client
{
    public class VehicleServiceRemote : ApiClientBase, IVehicleService
    {

        public VehicleServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            this.ServiceName = "VehicleService";
        }

        public bool IsGeoAvailable(Principal p, Guid itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            // The Guid is appended as it is, with no check, so Guid.Empty is sent like any other
            // id.
            AppendContent(contents, "itemId", itemId);
            var methodName = "IsGeoAvailable";
            return SendRequest<bool>(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task<bool> IsGeoAvailableAsync(Principal p, Guid itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "itemId", itemId);
            var methodName = "IsGeoAvailable";
            return await SendRequestAsync<bool>(methodName, contents, true);
        }
        public GeoTrackingDto GetGeoCurrentTracking(Principal p, Guid itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "itemId", itemId);
            var methodName = "GetGeoCurrentTracking";
            // The tracking record is returned as SendRequest yields it; no null check is made
            // here, so callers must handle a missing record themselves.
            return SendRequest<GeoTrackingDto>(methodName, contents, true);
        }
        public async System.Threading.Tasks.Task<GeoTrackingDto> GetGeoCurrentTrackingAsync(Principal p, Guid itemId)
        {
            var contents = GetContents();
            AppendContent(contents, "p", p);
            AppendContent(contents, "itemId", itemId);
            var methodName = "GetGeoCurrentTracking";
            return await SendRequestAsync<GeoTrackingDto>(methodName, contents, true);
        }
    }
}
