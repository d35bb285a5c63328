/*
 * Loads one location record by its id through the search service and shows it as label/value rows
 * in two sections, location info and address, with the page title and image taken from the record.
 * The constructor only stores the id and sets the page title. Init resolves the service, routes
 * its API error messages to the base handler, empties Sections, awaits the lookup and then
 * replaces Sections with the grouped rows. The Sections setter also raises ListHeight, so the list
 * resizes whenever a new collection is assigned.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// Shows one location's record as grouped rows (location info, address) and sizes the list to
    /// fit them. The record is loaded once, in Init, from the search service.
    /// </summary>
    public class LocationDetailViewModel : BaseViewModel
    {
        /// <summary>
        /// Resolved in Init rather than in the constructor.
        /// </summary>
        SearchService _searchService;
        readonly Guid _locationId;
        ObservableCollection<BaseCellModelCollection> _sections;
        string _locationTitle;
        string _imageUrl;

        /// <summary>
        /// Height of the list, worked out from the rows as in EmployeeDetailViewModel: each section
        /// header and each text row counts as one small cell.
        /// </summary>
        public float ListHeight
        {
            // With the two sections of six rows each, this gives 2 headers + 12 rows = 14, so the
            // height is 14 × CellHeightSmall. An empty collection gives 0.
            get
            {
                var small = AppInfo.Material.Size.CellHeightSmall;
                var rows = 0;
                foreach (var col in Sections)
                {
                    rows += col.Count;
                }
                return small * (Sections.Count + rows);
            }
        }

        public ObservableCollection<BaseCellModelCollection> Sections
        {
            get => _sections;
            set
            {
                if (Equals(_sections, value))
                    return;
                _sections = value;
                // ListHeight is derived from Sections and has no setter of its own, so replacing
                // the collection must raise it too. Adding rows to the same collection would not
                // resize the list.
                OnPropertyChanged(nameof(ListHeight));
                OnPropertyChanged(nameof(Sections));
            }
        }

        public string LocationTitle
        {
            get => _locationTitle;
            set
            {
                if (string.Equals(_locationTitle, value, StringComparison.Ordinal))
                    return;
                _locationTitle = value;
                OnPropertyChanged(nameof(LocationTitle));
            }
        }

        public string ImageUrl
        {
            get => _imageUrl;
            set
            {
                if (string.Equals(_imageUrl, value, StringComparison.Ordinal))
                    return;
                _imageUrl = value;
                OnPropertyChanged(nameof(ImageUrl));
            }
        }

        public LocationDetailViewModel(Guid id)
        {
            // The id is readonly, so each instance shows only the one location it was built for.
            _locationId = id;
            Title = "Details";

            InitBase();
        }

        internal override async void Init()
        {
            _searchService = Resolver.Resolve<SearchService>();
            _searchService.OnApiErrorMessage += VmOnApiErrorMessage;
            IsBusy = true;
            // Set before the await, so the page binds to an empty list (height 0) while loading,
            // and stays empty if the lookup returns null.
            Sections = new ObservableCollection<BaseCellModelCollection>();
            var location = await _searchService.GetLocationById(_locationId);
            // On a null record, the title, image and rows stay unset, but IsBusy is still cleared
            // below.
            if (location != null)
            {
                LocationTitle = location.Description;
                ImageUrl = location.ImageUrl;

                // The row order here is the display order within each section. The third argument
                // decides whether a row goes under location info or address.
                var rows = new List<BaseCellModel> {
                    Row("Number", location.Number, LocationDetailSection.LocationInfo),
                    Row("Type", location.LocationType, LocationDetailSection.LocationInfo),
                    Row("Supervisor", location.Supervisor, LocationDetailSection.LocationInfo),
                    Row("Phone", location.Phone, LocationDetailSection.LocationInfo),
                    Row("Phone 2", location.Phone2, LocationDetailSection.LocationInfo),
                    Row("Notes", location.Notes, LocationDetailSection.LocationInfo),
                    Row("Street", location.Address, LocationDetailSection.Address),
                    Row("Street 2", location.Address2, LocationDetailSection.Address),
                    Row("City", location.City, LocationDetailSection.Address),
                    Row("State", location.State, LocationDetailSection.Address),
                    Row("Zip Code", location.Zip, LocationDetailSection.Address),
                    Row("Country", location.Country, LocationDetailSection.Address)
                };
                Sections = rows.ToGroupedCollection();
            }
            IsBusy = false;
        }

        /// <summary>
        /// GroupedBy takes the section's enum text, which is the key that places the row under its
        /// section header.
        /// </summary>
        static FormRowViewCellModel Row(string label, string value, LocationDetailSection section)
        {
            return new FormRowViewCellModel
            {
                Label = label,
                Value = value,
                GroupedBy = section.ToEnumText()
            };
        }

        /// <summary>
        /// Logs under this class name, with Open as the default action.
        /// </summary>
        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null) => Log(nameof(LocationDetailViewModel), type, message);
    }
}
