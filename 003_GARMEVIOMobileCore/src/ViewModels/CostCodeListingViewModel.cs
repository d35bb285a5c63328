using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// A segment of the cost code listing: the cost center's own codes or the global ones.
    /// </summary>
    public class CostCodeSelectionFilter
    {
        public CostCodeSelectionType Type { get; set; }
        public bool Enabled { get; set; }
    }

    /// <summary>
    /// Lists the cost codes of one cost center, or the global cost codes when the cost center
    /// allows selecting them.
    /// </summary>
    public class CostCodeListingViewModel : BaseListingViewModel
    {
        private readonly Guid _costCenterId;
        private bool _allowSelectGlobalCostCodes;
        private int _refreshVersion;

        public List<CostCodeSelectionFilter> Filters { get; } = new List<CostCodeSelectionFilter>
        {
            new CostCodeSelectionFilter { Type = CostCodeSelectionType.CostCenterSpecific, Enabled = true },
            new CostCodeSelectionFilter { Type = CostCodeSelectionType.Global, Enabled = false }
        };

        CostCodeSelectionFilter _currentFilter;
        public CostCodeSelectionFilter CurrentFilter
        {
            get => _currentFilter;
            set
            {
                if (_currentFilter == value)
                    return;
                _currentFilter = value;
                OnPropertyChanged(nameof(CurrentFilter));
            }
        }

        /// <summary>
        /// Set once the user has picked a segment.
        /// </summary>
        public bool IsFilterSelected { get; set; }

        public CostCodeListingViewModel(CostCenterModel costCenterModel)
        {
            _costCenterId = costCenterModel.Id;
            _allowSelectGlobalCostCodes = costCenterModel.AllowSelectGlobalCostCodes;
            InitBase();
        }

        /// <summary>
        /// With only the id, whether global codes may be chosen is read from the cost center.
        /// </summary>
        public CostCodeListingViewModel(Guid costCenterId)
        {
            _costCenterId = costCenterId;
            InitBase();
        }

        internal override async void Init()
        {
            CurrentFilter = Filters.First();
            Filters.Last().Enabled = _allowSelectGlobalCostCodes;
            IsSearchable = true;
            Title = "Cost Codes";
            SearchBarPlaceholder = "Search Cost Codes";
            EmptyTypeText = "Cost Codes";
            await AndroidModalDelay();

            if (!_allowSelectGlobalCostCodes)
            {
                var costCenter = await _searchService.GetCostCenter(_costCenterId);
                _allowSelectGlobalCostCodes = costCenter?.AllowSelectGlobalCostCodes ?? false;
                Filters.Last().Enabled = _allowSelectGlobalCostCodes;
            }

            await Refresh();
        }

        public override async Task Refresh()
        {
            RefreshCalls++;
            var version = ++_refreshVersion;
            IsLoading = true;
            var isGlobal = CurrentFilter.Type == CostCodeSelectionType.Global;
            var result = await _searchService.GetCostCodes(Page, PageSize, SearchBarText ?? "", isGlobal, isGlobal ? (Guid?)null : _costCenterId);

            if (result != null && version == _refreshVersion)
            {
                TotalRecordCount = result.TotalRecordCount;
                // Only the most recently started call appends results.
                if (version == _refreshVersion)
                {
                    foreach (var costCode in result.Results)
                    {
                        ItemsAdd(new CardViewCellModel
                        {
                            Id = costCode.Id,
                            Title = costCode.Description,
                            Value = costCode.Description
                        });
                    }
                }
            }
            IsLoading = false;
            RefreshCalls--;
            FinishedLoading?.Invoke(this, null);
        }
    }
}
