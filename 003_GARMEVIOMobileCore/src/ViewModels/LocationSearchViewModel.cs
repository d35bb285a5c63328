using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Searches locations to choose one (or to start a count at it), filtered by location type and
    /// optionally to transferable locations only; the Employee filter lists employees, for the
    /// destinations and the express check's employee that may be one.
    /// </summary>
    public class LocationSearchViewModel : EntitySearchListingViewModel
    {
        private readonly bool _isCount;
        private readonly bool _transferrableOnly;
        private readonly bool _isStockLocationOnly;

        public List<EntityFilterType> Filters => new List<EntityFilterType> { EntityFilterType.AllLocations, EntityFilterType.Project, EntityFilterType.StockLocation, EntityFilterType.Employee };

        EntityFilterType _entityFilterType;
        public EntityFilterType CurrentFilter
        {
            get { return _entityFilterType; }
            set
            {
                if (_entityFilterType == value)
                    return;
                _entityFilterType = value;
                OnPropertyChanged(nameof(CurrentFilter));
            }
        }

        public LocationSearchViewModel(bool isCount = false, bool transferrableOnly = false, bool isStockLocationOnly = false)
        {
            _isCount = isCount;
            _transferrableOnly = transferrableOnly;
            _isStockLocationOnly = isStockLocationOnly;
            InitBase();
        }

        internal override async void Init()
        {
            CurrentFilter = _isStockLocationOnly ? EntityFilterType.StockLocation : EntityFilterType.AllLocations;
            IsSearchable = true;
            Title = _isCount ? "Count Inventory" : "Select Location";
            SearchBarPlaceholder = "Search Locations";
            EmptyTypeText = "Locations";
            await AndroidModalDelay();
            await Refresh();
        }

        public override Task Refresh()
        {
            return SearchEntities(CurrentFilter, _transferrableOnly);
        }
    }
}
