/*
 * Declares reading a location's geofence and updating a geofence, each with an async twin.
 */
using System;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.Tracking.Contracts
{
    public interface IGeofenceService
    {
        /// <summary>
        /// The lookup takes only a location id and no Principal, and the update takes the Principal
        /// last.
        /// </summary>
        GeofenceDto GetGeofenceForLocation(Guid locationId);
        Task<GeofenceDto> GetGeofenceForLocationAsync(Guid locationId);
        void UpdateGeofence(GeofenceDto geofenceDto, Principal p);
        Task UpdateGeofenceAsync(GeofenceDto geofenceDto, Principal p);
    }
}
