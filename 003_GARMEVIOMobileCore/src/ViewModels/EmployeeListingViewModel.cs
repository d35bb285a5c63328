using System;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Scanner;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Lists employees for browsing or verifying their tools, or for picking one (selection).
    /// </summary>
    public class EmployeeListingViewModel : BaseListingViewModel
    {
        private readonly bool _isSelection;

        bool _isVerify;
        public bool IsVerify
        {
            get { return _isVerify; }
            set
            {
                if (_isVerify == value)
                    return;
                _isVerify = value;
                OnPropertyChanged(nameof(IsVerify));
                // The page sets IsVerify after construction, when Init has already set the title.
                if (_isVerify)
                {
                    Title = "Verify Tools by Employee";
                }
            }
        }

        public EmployeeListingViewModel(bool isSelection)
        {
            _isSelection = isSelection;
            InitBase();
        }

        internal override async void Init()
        {
            IsSearchable = true;
            Title = _isSelection ? "Select Employee" : "Tools By Employee";
            SearchBarPlaceholder = "Search Employees";
            EmptyTypeText = "Employees";
            await AndroidModalDelay();
            await Refresh();
        }

        public override async Task Refresh()
        {
            RefreshCalls++;
            IsLoading = true;
            var search = new EntitySearch(_searchService, SearchBarText, EntityFilterType.Employee, Page, PageSize);
            await search.Search();

            Page = search.Page;
            PageSize = search.PageSize;
            TotalRecordCount = search.TotalRecordCount;
            if (RefreshCalls == 1)
            {
                foreach (var model in search.Results)
                {
                    Items.Add(model);
                }
            }
            IsLoading = false;
            RefreshCalls--;
        }

        /// <summary>
        /// Replaces the list with the employees a scan found.
        /// </summary>
        public void RefreshFromBarCode(EntitiesScannedEventArgs e)
        {
            RefreshCalls++;
            IsLoading = true;
            Page = e.Page;
            PageSize = e.PageSize;
            TotalRecordCount = e.TotalResults;
            if (RefreshCalls == 1)
            {
                Items.Clear();
                foreach (var model in e.Entities)
                {
                    Items.Add(model);
                }
            }
            IsLoading = false;
            RefreshCalls--;
        }
    }
}
