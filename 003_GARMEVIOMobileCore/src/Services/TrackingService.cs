/*
 * Reports item scans to the server: each method sends one POST for one scan kind (camera, barcode
 * or RFID), with the item's Guid in the route and null for every other argument.
 */
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace GARMEVIO.Mobile.Core.Services
{
    public  class TrackingService : BaseService
    {
        public async Task TrackItemCameraScan(Guid itemId)
        {
            // The awaited result is discarded, so callers learn only that the call completed or
            // threw.
            await PostHttp<object>($"Tracking/item/scan/camera/{itemId}", null, null, null);
        }

        public async Task TrackItemBarcodeScan(Guid itemId)
        {
            await PostHttp<object>($"Tracking/item/scan/barcode/{itemId}", null, null, null);
        }

        public async Task TrackItemRfIdScan(Guid itemId)
        {
            await PostHttp<object>($"Tracking/item/scan/rfid/{itemId}", null, null, null);
        }
    }
}
