/*
 * Declares lookups of GPS tracking data for one item, filtered by a list of integer scan types,
 * each with an async twin.
 */
using System;
using System.Collections.Generic;
using GARMEVIO.Users.Client;
using System.Threading.Tasks;

namespace GARMEVIO.Tracking.Contracts
{
    public interface ILastScanInformationService
    {
        /// <summary>
        /// The first pair takes an orgId string, and the MostRecent pair takes a Principal.
        /// </summary>
        GpsTrackingDto GetGpsTrackingForItem(string orgId, Guid itemId, List<int> scanTypes);
        Task<GpsTrackingDto> GetGpsTrackingForItemAsync(string orgId, Guid itemId, List<int> scanTypes);
        GpsTrackingDto GetMostRecentGpsDataForItem(Principal p, Guid itemId, List<int> scanTypes);
        Task<GpsTrackingDto> GetMostRecentGpsDataForItemAsync(Principal p, Guid itemId, List<int> scanTypes);
    }
}
