using System;
using System.Threading.Tasks;
using System.Linq;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Core.Scanner;

namespace GARMEVIO.Mobile.Core.Scanner
{

    public class EntityScannerListener : ScannerListener
    {

        /// <summary>
        /// Fires when results are returned from a scan
        /// </summary>
        public event EventHandler<EntitiesScannedEventArgs> EntitiesScanned;

        /// <summary>
        /// Fires when a scan results in a single result
        /// </summary>
        public event EventHandler<EntitiesScannedEventArgs> SingleEntityScanned;

        /// <summary>
        /// What the entities to display based off the user's settings
        /// </summary>
        public EntityFilterType CurrentFilter { get; set; }

        /// <summary>
        /// Indicates whether or not to filter by isTransferrable property.
        /// </summary>
        private readonly bool _transferrableOnly;

        /// <summary>
        /// Only entity searches are enabled on the base listener; locations and users are never
        /// searched by this listener.
        /// </summary>
        public EntityScannerListener(bool transferrableOnly = false) : base(shouldSearchEntities: true, shouldSearchLocations: false, shouldSearchUsers: false)
        {
            // Scans start unfiltered until a caller sets the user's filter.
            this.CurrentFilter = EntityFilterType.All;
            _transferrableOnly = transferrableOnly;
        }

        /// <summary>
        /// Handlers of the scan events run on a thread-pool thread, not the UI thread, so any UI
        /// work they do must be marshalled back to the UI thread.
        /// </summary>
        protected override void ProcessBarcode(object sender, ScannedBarcodeEventArgs e)
        {
            //Task runs async so you don't lock up UI thread when searching.
            Task.Run(async () =>
            {
                var entities = await this.GetEntities(e.Barcode);

                this.RaiseEntitiesScannedEvent(sender, entities);
            });
        }

        /// <summary>
        /// Determines which event should be raised based on number of results and returns.
        /// </summary>
        /// <param name="sender">Sender of the event.</param>
        /// <param name="e">Returned entities.</param>
        private void RaiseEntitiesScannedEvent(object sender, EntitiesScannedEventArgs e)
        {
            if (!e.Entities.Any())
            {
                this.InvokeNoResults(sender, e.Barcode);
            }
            else if (e.Entities.Count() == 1 && this.RaiseSingleScan)
            {
                // A lone match only goes to SingleEntityScanned when RaiseSingleScan is set;
                // otherwise it is reported through EntitiesScanned like several matches.
                this.SingleEntityScanned?.Invoke(sender, e);
            }
            else
            {
                this.EntitiesScanned?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Searches https for entities based on a barcode.
        /// </summary>
        /// <param name="barcode">Barcode to search by.</param>
        /// <returns>Any matching entities.</returns>
        private async Task<EntitiesScannedEventArgs> GetEntities(string barcode)
        {
            var returnArgs = new EntitiesScannedEventArgs();

            // An empty barcode skips the search and returns args built from the defaults.
            if (barcode.IsNullOrEmpty())
            {
                return returnArgs;
            }

            // Disposing the indicator hides it whether the search completes or throws.
            using (new LoadingIndicator())
            {
                // Only the first page of up to 500 matches is fetched; callers compare
                // TotalResults to see whether more exist.
                var search = new EntitySearch(this._searchService, barcode, this.CurrentFilter, 1, 500, this._transferrableOnly, false);
                await search.EntityBarcodeSearch();

                return new EntitiesScannedEventArgs(barcode, search.Results, search.Page, search.PageSize, search.TotalRecordCount);
            }
        }

    }
}
