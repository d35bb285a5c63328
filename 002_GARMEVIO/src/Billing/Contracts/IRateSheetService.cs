/*
 * Declares editing, copying and listing rate sheets, each as a blocking and Task-returning pair.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using GARMEVIO.Billing.Contracts.DataSets;
using GARMEVIO.Billing.Contracts.Dtos;
using GARMEVIO.Billing.Contracts.Enums;
using GARMEVIO.Users.Client;

namespace GARMEVIO.Billing.Contracts
{
    public interface IRateSheetService
    {
        RateSheetHeaderDto GetRateSheetHeader(Principal p, Guid rateSheetId);
        Task<RateSheetHeaderDto> GetRateSheetHeaderAsync(Principal p, Guid rateSheetId);

        /// <summary>
        /// The header, its lines and its views are saved through separate calls.
        /// </summary>
        void SaveRateSheetHeader(Principal p, RateSheetHeaderDto header);
        Task SaveRateSheetHeaderAsync(Principal p, RateSheetHeaderDto header);

        void SaveRateSheetLines(Principal p, IEnumerable<RateSheetLineDto> lines);
        Task SaveRateSheetLinesAsync(Principal p, IEnumerable<RateSheetLineDto> lines);

        void SaveRateSheetViews(Principal p, IEnumerable<RateSheetViewDto> views);
        Task SaveRateSheetViewsAsync(Principal p, IEnumerable<RateSheetViewDto> views);

        /// <summary>
        /// Single-line save, for callers that have no batch to send to SaveRateSheetLines.
        /// </summary>
        void SaveRateSheetLine(Principal p, RateSheetLineDto line);
        Task SaveRateSheetLineAsync(Principal p, RateSheetLineDto line);

        /// <summary>
        /// The caller supplies the new sheet's Guid, so it knows the copy's id without a lookup.
        /// </summary>
        void CopyRateSheet(Principal p, Guid existingRateSheetId, Guid newRateSheetId);
        Task CopyRateSheetAsync(Principal p, Guid existingRateSheetId, Guid newRateSheetId);

        dsRateSheetBrowserView GetRateSheetBrowserView(Principal p);
        Task<dsRateSheetBrowserView> GetRateSheetBrowserViewAsync(Principal p);

        /// <summary>
        /// Filters by the RateSheetType enum, unlike IBillingClientService, which passes sheet
        /// types as raw bytes.
        /// </summary>
        DataSet GetRateSheetsDDL(Principal p, RateSheetType type);
        Task<DataSet> GetRateSheetsDDLAsync(Principal p, RateSheetType type);
    }
}
