/*
 * Reads and updates geofences remotely. GetGeofenceForLocation sends only a location id, with no
 * principal, and returns a GeofenceDto. UpdateGeofence sends the DTO and a principal and returns
 * nothing. Both have async twins that use the same keys and paths.
 */
using GARMEVIO.Tracking.Contracts;
using GARMEVIO.Users.Client;
using System;
using System.Threading.Tasks;


namespace GARMEVIO.CoreApi.Client
{
    /// <summary>
    /// Provides ability to send/retrieve geofences between driver and Core Api
    /// </summary>
    public class GeofenceServiceRemote : ApiClientBase, IGeofenceService
    {
        /// <summary>
        /// Sets ServiceName to "GeofenceService"; the URL and token go to the base unchanged.
        /// </summary>
        public GeofenceServiceRemote(IApiUrl apiUrl, IApiAuthToken authToken) : base(apiUrl, authToken)
        {
            ServiceName = "GeofenceService";
        }

        /// <summary>
        /// Only the Guid is sent, under "locationId", and the result is typed GeofenceDto.
        /// </summary>
        public GeofenceDto GetGeofenceForLocation(Guid locationId)
        {
            var contents = GetContents();
            AppendContent(contents, "locationId", locationId);
            const string UriPath = "GetGeofenceForLocation";

            return SendRequest<GeofenceDto>(UriPath, contents,true);
        }

        public async Task<GeofenceDto> GetGeofenceForLocationAsync(Guid locationId)
        {
            var contents = GetContents();
            AppendContent(contents, "locationId", locationId);
            const string UriPath = "GetGeofenceForLocation";

            return await SendRequestAsync<GeofenceDto>(UriPath, contents,true);
        }

        /// <summary>
        /// The DTO comes before the principal here and is appended first, under "geofenceDto", then
        /// the principal under "p".
        /// </summary>
        public void UpdateGeofence(GeofenceDto geofenceDto, Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "geofenceDto", geofenceDto); AppendContent(contents, "p", p);
            const string UriPath = "UpdateGeofence";

            SendRequest(UriPath, contents,true);
        }

        /// <summary>
        /// Uses the same contents and path as UpdateGeofence; awaiting the untyped send returns no
        /// value.
        /// </summary>
        public async Task UpdateGeofenceAsync(GeofenceDto geofenceDto, Principal p)
        {
            var contents = GetContents();
            AppendContent(contents, "geofenceDto", geofenceDto); AppendContent(contents, "p", p);
            const string UriPath = "UpdateGeofence";

            await SendRequestAsync(UriPath, contents,true);
        }
    }
}
