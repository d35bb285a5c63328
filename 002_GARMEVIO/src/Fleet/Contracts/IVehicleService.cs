/*
 * Declares geo tracking for an item: a bool availability check and a fetch of the current
 * GeoTrackingDto, each in blocking and Async forms.
 */
namespace GARMEVIO.Fleet.Contracts
{
    using System;
    using System.Threading.Tasks;
    using GARMEVIO.Users.Client;

    public interface IVehicleService
    {
        bool IsGeoAvailable(GARMEVIO.Users.Client.Principal p, Guid itemId);

        Task<bool> IsGeoAvailableAsync(GARMEVIO.Users.Client.Principal p, Guid itemId);

        GeoTrackingDto GetGeoCurrentTracking(GARMEVIO.Users.Client.Principal p, Guid itemId);

        Task<GeoTrackingDto> GetGeoCurrentTrackingAsync(GARMEVIO.Users.Client.Principal p, Guid itemId);
    }
}
