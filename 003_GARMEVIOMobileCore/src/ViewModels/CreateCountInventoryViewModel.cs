using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using XLabs.Ioc;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    /// <summary>
    /// The form that creates a manual count ticket: the location to count and a summary. Done is
    /// enabled once a location is chosen.
    /// </summary>
    public class CreateCountInventoryViewModel : BaseViewModel
    {
        /// <summary>
        /// Characters of the summary shown on the form before it is cut short with "...".
        /// </summary>
        private const int SummaryShortLength = 30;

        private TicketService _ticketService;
        private SearchService _searchService;
        private Guid? _locationId;

        string _locationName = "Select Location";
        public string LocationName
        {
            get => _locationName;
            set
            {
                if (string.Equals(_locationName, value, StringComparison.Ordinal))
                    return;

                _locationName = value;
                OnPropertyChanged(nameof(LocationName));
            }
        }

        string _summary;
        public string Summary
        {
            get => _summary;
            set
            {
                if (string.Equals(_summary, value, StringComparison.Ordinal))
                    return;

                _summary = value;
                OnPropertyChanged(nameof(Summary));
                OnPropertyChanged(nameof(SummaryShort));
            }
        }

        public string SummaryShort => string.IsNullOrEmpty(Summary) || Summary.Length <= SummaryShortLength
            ? Summary
            : Summary.Substring(0, SummaryShortLength) + "...";

        public bool DoneButtonEnabled => _locationId.HasValue;

        public Color SelectedLocationColour => _locationId.HasValue
            ? AppInfo.Material.Colour.PrimaryDark
            : AppInfo.Material.Colour.SecondaryDark;

        public Guid TicketId { get; private set; }
        public string TicketNumber { get; private set; }
        public bool IsStockpoint { get; private set; }

        public CreateCountInventoryViewModel()
        {
            InitBase();
        }

        internal override void Init()
        {
            _ticketService = Resolver.Resolve<TicketService>();
            _ticketService.OnApiErrorMessage += VmOnApiErrorMessage;
            _searchService = Resolver.Resolve<SearchService>();

            Title = "Create Count Ticket";
        }

        /// <summary>
        /// The app has no location service to read the device's position from, so the GPS button
        /// is not offered.
        /// </summary>
        public bool GetGpsSupportFlag()
        {
            return false;
        }

        /// <summary>
        /// Locations at the device's position; none without a location service (see
        /// GetGpsSupportFlag).
        /// </summary>
        public Task<List<LocationModel>> GetLocationUsingGPS()
        {
            return Task.FromResult(new List<LocationModel>());
        }

        /// <summary>
        /// Sets the location to count; its name and stockpoint flag are read from the server.
        /// </summary>
        public async void UpdateLocation(Guid id, string value)
        {
            _locationId = id;
            OnPropertyChanged(nameof(DoneButtonEnabled));
            OnPropertyChanged(nameof(SelectedLocationColour));

            var location = await _searchService.GetLocationById(id);
            if (location != null)
            {
                LocationName = location.Description;
                IsStockpoint = location.IsStockpoint;
            }
        }

        /// <summary>
        /// Creates the ticket for the chosen location and summary; false when it was not created.
        /// </summary>
        public async Task<bool> CreateManualTicket()
        {
            if (!_locationId.HasValue)
            {
                return false;
            }

            IsBusy = true;
            var ticket = await _ticketService.CreateManualTicket(_locationId.Value, Summary);
            IsBusy = false;

            if (ticket == null)
            {
                return false;
            }

            TicketId = ticket.Id;
            TicketNumber = ticket.Number;
            LogAction(LogActionType.Button, $"Count Ticket #{TicketNumber}");
            return true;
        }

        internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
            Log("CreateCountInventoryViewModel", type, message);
        }
    }
}
