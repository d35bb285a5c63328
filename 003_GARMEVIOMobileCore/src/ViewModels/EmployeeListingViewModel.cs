using System;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Lists employees for browsing or verifying their tools, or for picking one (selection).
    /// </summary>
    public class EmployeeListingViewModel : EntitySearchListingViewModel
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

        public override Task Refresh()
        {
            return SearchEntities(EntityFilterType.Employee);
        }
    }
}
