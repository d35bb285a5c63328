/*
 * Works out what a detected wireless tag is from its advertisement data and whether it is tied to
 * an item in the user's organisation. Results are written onto the WirelessTagViewModel passed in
 * rather than returned. Linked tags are loaded once in the constructor, so this instance does not
 * see links made later. IdentifyTag confirms a link by looking the item up through the browser
 * service.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Library.Wireless;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Tracking.Contracts;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.Services {
	public class WirelessTagIdentificationService {
        private readonly TagDetectionService _tagDetectionService;
        private IBrowserService _browserService;
        private IDataRepository _dataRepository;
        private ITrackingService _trackingService;
        private readonly List<BleTagDto> _linkedTags;

        public WirelessTagIdentificationService() {
            _browserService = AppInfo.CoreApiService.Resolve<IBrowserService>();
            _trackingService = AppInfo.CoreApiService.Resolve<ITrackingService>();
            _dataRepository = Resolver.Resolve<IDataRepository>();
            _tagDetectionService = new TagDetectionService();
            _linkedTags = _trackingService.GetLinkedTagsByOrg();
        }

		public TagManufacturer IdentifyManufacturer(WirelessTagViewModel ble) {
			return _tagDetectionService.DetectManufacturer(ble.Advertisements);
		}

		/// <summary>
		/// Returns false for null or empty advertisements. Otherwise it stores the manufacturer
		/// code on the view model as a side effect and returns true only if that code is non-empty.
		/// </summary>
		public bool HasCompanyIdentifier(WirelessTagViewModel ble) {
			if (ble.Advertisements == null || !ble.Advertisements.Any()) return false;
			
			ble.UnknownTagModelMfg = _tagDetectionService.GetMfgCode(ble.Advertisements);
			return ble.UnknownTagModelMfg?.Length > 0;
		}

		/// <summary>
		/// Does nothing when no tag model is detected. UniqueId is computed only while the tag is
		/// not identified, and the link check runs only while IsLinked is still null, so it is done
		/// once per view model.
		/// </summary>
		public async Task IdentifyTag(WirelessTagViewModel ble) {
			var tagModel = _tagDetectionService.DetectTagModel(ble.Advertisements);

			if (tagModel != null) {
				ble.TagModel = tagModel;

				if (tagModel.GetBatteryLevelFromAdverts == null) ble.BatteryInfo = new BatteryInfo();
				else ble.BatteryInfo = tagModel.GetBatteryLevelFromAdverts(ble.Advertisements);

				// check if this tag was linked
				if (!ble.IsIdentified) {
					ble.UniqueId = _tagDetectionService.GetTagId(ble.Advertisements, tagModel);
				}
				if (ble.IsIdentified && ble.IsLinked == null) {
					var tagLink = _linkedTags.FirstOrDefault(a => a.UniqueId == ble.UniqueId);

					// we want to do a quick check to ensure that the linked item still exists
					var item = tagLink != null && tagLink.ItemId != null && tagLink.Deleted == false ? await GetBrowserView((Guid)tagLink.ItemId) : null;
					if (item != null) {
						
						ble.IsLinked = true;
						ble.LinkedItemId = tagLink.ItemId;
						ble.LinkedItemInfo = item;
						ble.TagDto = tagLink;
					} else {
						ble.IsLinked = false;
						ble.TagDto = await _trackingService.GetBleTagByUniqueIdAsync(null, ble.UniqueId);
					}
				}
			}
		}

        /// <summary>
        /// Searches for the single item id within the stored org, with IncludeLostFound set, and
        /// returns the first match or null.
        /// </summary>
        private async Task<BrowserView> GetBrowserView(Guid itemId) {
            var orgId = _dataRepository.GetSettings().OrgId;
            var criteria = new BrowserCriteria
                    { MasterIds = new List<Guid>(), AssetHashes = new List<string>(), AssetIds = new HashSet<string>(), AssetTypes = AssetType.Item, ItemIds = new List<Guid> { itemId }, IncludeLostFound = true };
            var items = await _browserService.GetAsync(criteria, orgId);

            return items.FirstOrDefault();
        }


    }
}
