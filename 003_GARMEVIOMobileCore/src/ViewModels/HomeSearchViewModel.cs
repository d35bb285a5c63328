using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The search home page: one card per way of browsing items, and the lookup of scanned codes.
    /// HomeSearchPage routes the cards by their titles, so these titles must match its case
    /// labels.
    /// </summary>
    public class HomeSearchViewModel : BaseViewModel
    {
        private IDeviceDataService _deviceDataService;
        private SearchService _searchService;

        public bool HasInternetConnection => _deviceDataService.HasInternet();

        public ObservableCollection<IconCardViewCellModel> Cards { get; private set; }

        public string SearchFABClassId => "SearchFAB";

        bool _cameraState;
        /// <summary>
        /// Whether the camera may be used, as found by GetMarshMallowCameraPermisison.
        /// </summary>
        public bool CameraState
        {
            get => _cameraState;
            set
            {
                if (_cameraState == value)
                    return;
                _cameraState = value;
                OnPropertyChanged(nameof(CameraState));
            }
        }

        public HomeSearchViewModel()
        {
            InitBase();
        }

        internal override void Init()
        {
            _deviceDataService = Resolver.Resolve<IDeviceDataService>();
            _searchService = Resolver.Resolve<SearchService>();
            _searchService.OnApiErrorMessage += VmOnApiErrorMessage;

            Title = "Search";
            Cards = new ObservableCollection<IconCardViewCellModel>
            {
                new IconCardViewCellModel { Title = "My Tools", Glyph = AlignIcon.tool_drill, ClassId = "MyTools" },
                new IconCardViewCellModel { Title = "Tools by Employee", Glyph = AlignIcon.employee, ClassId = "ToolsByEmployee" },
                new IconCardViewCellModel { Title = "Items by Location", Glyph = AlignIcon.location_map, ClassId = "ItemsByLocation" },
                new IconCardViewCellModel { Title = "Items by Category", Glyph = AlignIcon.category, ClassId = "ItemsByCategory" }
            };
            LogAction();
        }

        public async Task GetMarshMallowCameraPermisison()
        {
            CameraState = await _deviceDataService.PermissionCamera();
        }

        /// <summary>
        /// The items the codes match (the first 25 suggestions). A camera scan that finds exactly
        /// one unique item is reported to tracking.
        /// </summary>
        public async Task<List<ScannedItemModel>> GetScannedItems(List<string> codes, Guid? countTicketId = null, bool fromCamera = false)
        {
            var result = await ItemScanSearch.Search(this, _searchService, codes, countTicketId);

            if (fromCamera && result.Count == 1 && !string.IsNullOrWhiteSpace(result[0].Type) && result[0].Type.ToItemType() == ItemType.UniqueItem)
            {
                await Resolver.Resolve<TrackingService>().TrackItemCameraScan(result[0].Id);
            }

            return result;
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log(nameof(HomeSearchViewModel), type, message);
        }
    }
}
