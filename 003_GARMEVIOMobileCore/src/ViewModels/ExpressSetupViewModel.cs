/*
 * Holds the state of an express check-in or check-out ticket form: a location, an employee, a cost
 * center, a cost code and a responsible party (each an id plus a display name) and a return date.
 * Init resolves the services and restores the mode from a static field. Refresh then copies the
 * ticket kept by the transfer service into the properties, fills placeholder names for empty ids
 * and defaults the location to the stockpoint. Each Update method sets its fields, calls Save to
 * push the whole ticket back to the transfer service, then calls UpdatePageControls to resize the
 * layout and rebuild the next-page command. Methods that use services need Init to have run first,
 * because the service fields are assigned there.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Helpers;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Scanner;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using Xamarin.Essentials;
using Xamarin.Forms;
using XLabs.Ioc;

namespace GARMEVIO.Mobile.Core.ViewModels
{
	public class ExpressSetupViewModel : BaseViewModel, INotifyPropertyChanged
	{
		#region private variables

		/// <summary>
		/// Static, so the mode outlives this instance: SaveInOutMode writes it and the next Init
		/// reads it, with null (never saved) meaning check-in.
		/// </summary>
		private static bool? _expressIn;
		private ToolService _toolService;
		private SearchService _searchService;
		private TransferService _transferService;
		private UserService _userService;

		/// <summary>
		/// Placeholder names shown when the matching id is empty; Save passes whatever name is
		/// current, so these texts reach the transfer service when nothing is chosen.
		/// </summary>
		public const string CostCenterNameDefault = "Select Cost Center";
		public const string CostCodeNameDefault = "Select Cost Code";
		private double _controlLayoutHeightRequest;
		private CostCenterModel _costCenterModel;
		private string _locationName;
		private Guid _locationId;
		private string _costCenterName;
		private Guid _costCenterId;
		private string _costCodeName;
		private Guid _costCodeId;
		private Guid _employeeId;
		private string _employeeName;
		private Guid _responsiblePartyId;
		private string _responsiblePartyName;
		private DateTime? _returnDate;
		private StackOrientation _controlLayoutOrientation;
		private bool _isExpressCheckIn;
		private int _employeeFontSize;
		private int _locationFontSize;
		private Command _nextPageCommand;
		private EntityFilterType _currentFilter;
		private IDeviceDataService _deviceDataService;
		#endregion

		#region properties

		/// <summary>
		/// ControlLayoutHeightRequest
		/// </summary>
		public double ControlLayoutHeightRequest
		{
			get
			{
				return _controlLayoutHeightRequest;
			}
			set
			{
				if (!_controlLayoutHeightRequest.Equals(value))
				{
					_controlLayoutHeightRequest = value;
					OnPropertyChanged(nameof(ControlLayoutHeightRequest));
				}
			}
		}

		public CostCenterModel CostCenterModel
		{
			get
			{
				return _costCenterModel;
			}
			set
			{
				if (!object.Equals(_costCenterModel, value))
				{
					_costCenterModel = value;
					OnPropertyChanged(nameof(CostCenterModel));
				}
			}
		}

		/// <summary>
		/// LayoutSpacing
		/// </summary>
		public int LayoutSpacing
		{
			get { return 15; }
		}

		/// <summary>
		/// LocationName
		/// </summary>
		public string LocationName
		{
			get
			{
				return _locationName;
			}
			set
			{
				if (!string.Equals(_locationName, value, StringComparison.Ordinal))
				{
					_locationName = value;
					OnPropertyChanged(nameof(LocationName));
				}
			}
		}

		/// <summary>
		/// LocationId
		/// </summary>
		public Guid LocationId
		{
			get
			{
				return _locationId;
			}
			set
			{
				// The colour and CanClear are derived from this id, so their notices are raised
				// with it.
				if (!_locationId.Equals(value))
				{
					_locationId = value;
					OnPropertyChanged(nameof(LocationColour));
					OnPropertyChanged(nameof(CanClear));
					OnPropertyChanged(nameof(LocationId));
				}
			}
		}

		/// <summary>
		/// LocationColour
		/// </summary>
		public Color LocationColour
		{
			get
			{
				// Same rule as the other colour properties: PrimaryDark once a value is chosen,
				// SecondaryDark while the id is empty.
				if (LocationId != Guid.Empty)
				{
					return AppInfo.Material.Colour.PrimaryDark;
				}
				return AppInfo.Material.Colour.SecondaryDark;
			}
		}

		/// <summary>
		/// CostCenterName
		/// </summary>
		public string CostCenterName
		{
			get
			{
				return _costCenterName;
			}
			set
			{
				if (!string.Equals(_costCenterName, value, StringComparison.Ordinal))
				{
					_costCenterName = value;
					OnPropertyChanged(nameof(CostCenterName));
				}
			}
		}

		/// <summary>
		/// CostCenterId
		/// </summary>
		public Guid CostCenterId
		{
			get
			{
				return _costCenterId;
			}
			set
			{
				// The cost code control depends on a cost center being chosen, so its visibility
				// is re-announced here.
				if (!_costCenterId.Equals(value))
				{
					_costCenterId = value;
					OnPropertyChanged(nameof(CostCenterColour));
					OnPropertyChanged(nameof(CostCodeControlVisible));
					OnPropertyChanged(nameof(CostCenterId));
				}
			}
		}

		/// <summary>
		/// CostCenterColour
		/// </summary>
		public Color CostCenterColour
		{
			get
			{
				if (CostCenterId != Guid.Empty)
				{
					return AppInfo.Material.Colour.PrimaryDark;
				}
				return AppInfo.Material.Colour.SecondaryDark;
			}
		}

		/// <summary>
		/// CostCodeName
		/// </summary>
		public string CostCodeName
		{
			get
			{
				return _costCodeName;
			}
			set
			{
				if (!string.Equals(_costCodeName, value, StringComparison.Ordinal))
				{
					_costCodeName = value;
					OnPropertyChanged(nameof(CostCodeName));
				}
			}
		}

		/// <summary>
		/// CostCodeId
		/// </summary>
		public Guid CostCodeId
		{
			get
			{
				return _costCodeId;
			}
			set
			{
				if (!_costCodeId.Equals(value))
				{
					_costCodeId = value;
					OnPropertyChanged(nameof(CostCodeColour));
					OnPropertyChanged(nameof(CostCodeId));
				}
			}
		}

		/// <summary>
		/// CostCodeColour
		/// </summary>
		public Color CostCodeColour
		{
			get
			{
				if (CostCodeId != Guid.Empty)
				{
					return AppInfo.Material.Colour.PrimaryDark;
				}
				return AppInfo.Material.Colour.SecondaryDark;
			}
		}

		/// <summary>
		/// EmployeeId
		/// </summary>
		public Guid EmployeeId
		{
			get
			{
				return _employeeId;
			}
			set
			{
				// The cost controls appear only after an employee is chosen, so both visibility
				// notices and CanClear are raised with the id.
				if (!_employeeId.Equals(value))
				{
					_employeeId = value;
					OnPropertyChanged(nameof(EmployeeColour));
					OnPropertyChanged(nameof(CostControlsVisible));
					OnPropertyChanged(nameof(CostCodeControlVisible));
					OnPropertyChanged(nameof(CanClear));
					OnPropertyChanged(nameof(EmployeeId));
				}
			}
		}

		/// <summary>
		/// EmployeeName
		/// </summary>
		public string EmployeeName
		{
			get
			{
				return _employeeName;
			}
			set
			{
				if (!string.Equals(_employeeName, value, StringComparison.Ordinal))
				{
					_employeeName = value;
					OnPropertyChanged(nameof(EmployeeName));
				}
			}
		}

		/// <summary>
		/// EmployeeColour
		/// </summary>
		public Color EmployeeColour
		{
			get
			{
				if (EmployeeId != Guid.Empty)
				{
					return AppInfo.Material.Colour.PrimaryDark;
				}
				return AppInfo.Material.Colour.SecondaryDark;
			}
		}

		/// <summary>
		/// ResponsiblePartyId
		/// </summary>
		public Guid ResponsiblePartyId
		{
			get
			{
				return _responsiblePartyId;
			}
			set
			{
				if (!_responsiblePartyId.Equals(value))
				{
					_responsiblePartyId = value;
					OnPropertyChanged(nameof(ResponsiblePartyColour));
					OnPropertyChanged(nameof(CanClear));
					OnPropertyChanged(nameof(ResponsiblePartyId));
				}
			}
		}

		/// <summary>
		/// ResponsiblePartyName
		/// </summary>
		public string ResponsiblePartyName
		{
			get
			{
				return _responsiblePartyName;
			}
			set
			{
				if (!string.Equals(_responsiblePartyName, value, StringComparison.Ordinal))
				{
					_responsiblePartyName = value;
					OnPropertyChanged(nameof(ResponsiblePartyName));
				}
			}
		}

		/// <summary>
		/// ResponsiblePartyColour
		/// </summary>
		public Color ResponsiblePartyColour
		{
			get
			{
				if (ResponsiblePartyId != Guid.Empty)
				{
					return AppInfo.Material.Colour.PrimaryDark;
				}
				return AppInfo.Material.Colour.SecondaryDark;
			}
		}

		/// <summary>
		/// Expected Return Date
		/// </summary>
		public DateTime? ReturnDate
		{
			get
			{
				return _returnDate;
			}
			set
			{
				if (!object.Equals(_returnDate, value))
				{
					_returnDate = value;
					OnPropertyChanged(nameof(ReturnDate));
				}
			}
		}

		/// <summary>
		/// ControlLayoutOrientation
		/// </summary>
		public StackOrientation ControlLayoutOrientation
		{
			get
			{
				return _controlLayoutOrientation;
			}
			set
			{
				if (!_controlLayoutOrientation.Equals(value))
				{
					_controlLayoutOrientation = value;
					OnPropertyChanged(nameof(ControlLayoutOrientation));
				}
			}
		}

		/// <summary>
		/// CostControlsVisible
		/// </summary>
		public bool CostControlsVisible
		{
			get { return EmployeeId != Guid.Empty; }
		}

		/// <summary>
		/// CostCodeControlVisible
		/// </summary>
		public bool CostCodeControlVisible
		{
			// Chained visibility: the cost code control needs both an employee and a cost center,
			// e.g. an employee with no cost center shows the cost center control only.
			get { return CostControlsVisible && CostCenterId != Guid.Empty; }
		}

		/// <summary>
		/// ResponsiblePartyVisible
		/// </summary>
		public bool ResponsiblePartyVisible
		{
			// The responsible party row only shows in check-out mode.
			get { return !IsExpressCheckIn; }
		}

		/// <summary>
		/// Determines in or out mode, true to check transfer items in (employee -> location) and false to check items out (location -> employee).
		/// </summary>
		public bool IsExpressCheckIn
		{
			get
			{
				return _isExpressCheckIn;
			}
			set
			{
				// Switching mode flips both label texts and the responsible party visibility, so
				// all their notices are raised.
				if (!_isExpressCheckIn.Equals(value))
				{
					_isExpressCheckIn = value;
					OnPropertyChanged(nameof(ResponsiblePartyVisible));
					OnPropertyChanged(nameof(LocationLabelText));
					OnPropertyChanged(nameof(EmployeelLabelText));
					OnPropertyChanged(nameof(IsExpressCheckIn));
				}
			}
		}

		/// <summary>
		/// LocationLabelText of Ticket Summary control
		/// </summary>
		public string LocationLabelText
		{
			get
			{
				// In check-in, items move from the employee to the location, hence "To" here and
				// "From" on the employee label.
				return IsExpressCheckIn ? "To" : "From";
			}
		}

		/// <summary>
		/// EmployeelLabelText of Ticket Summary control
		/// </summary>
		public string EmployeelLabelText
		{
			get
			{
				return IsExpressCheckIn ? "From" : "To";
			}
		}

		public int EmployeeFontSize
		{
			get
			{
				return _employeeFontSize;
			}
			set
			{
				if (!_employeeFontSize.Equals(value))
				{
					_employeeFontSize = value;
					OnPropertyChanged(nameof(EmployeeFontSize));
				}
			}
		}

		public int LocationFontSize
		{
			get
			{
				return _locationFontSize;
			}
			set
			{
				if (!_locationFontSize.Equals(value))
				{
					_locationFontSize = value;
					OnPropertyChanged(nameof(LocationFontSize));
				}
			}
		}

		/// <summary>
		/// NextPageCommand
		/// </summary>
		public Command NextPageCommand
		{
			get
			{
				return _nextPageCommand;
			}
			set
			{
				if (!object.Equals(_nextPageCommand, value))
				{
					_nextPageCommand = value;
					OnPropertyChanged(nameof(NextPageCommand));
				}
			}
		}

		/// <summary>
		/// CurrentFilter
		/// </summary>
		public EntityFilterType CurrentFilter
		{
			get
			{
				return _currentFilter;
			}
			set
			{
				if (!_currentFilter.Equals(value))
				{
					_currentFilter = value;
					OnPropertyChanged(nameof(CurrentFilter));
				}
			}
		}

		#endregion properties

		#region local methods

		/// <summary>
		/// Recomputes the layout height from the number of visible rows and rebuilds the next-page
		/// command; each Update method and Refresh call it after changing state.
		/// </summary>
		private void UpdatePageControls()
		{
			// Four rows are always shown; each optional row that is visible adds one.
			int controlCount = 4; // eventlocation, eventemployee, signeddate/expectedreturndate, 
			if (CostControlsVisible)
			{
				controlCount++;
			}
			if (CostCodeControlVisible)
			{
				controlCount++;
			}
			if (ResponsiblePartyVisible)
			{
				controlCount++;
			}

			// Row heights plus spacing times (count - 0.5), e.g. with all three optional rows
			// visible the count is 7, giving 7 cell heights + 15 × 6.5 = 7 cell heights + 97.5.
			ControlLayoutHeightRequest = (AppInfo.Material.Size.CellHeightSchmedium * controlCount) + (LayoutSpacing * (controlCount - 0.5));

			// A new instance is assigned on each call, so the change notice makes bindings read
			// the predicate again; moving on needs both a location and an employee.
			NextPageCommand = new Command(GotoNextPage, () => LocationId != Guid.Empty && EmployeeId != Guid.Empty);
		}

		/// <summary>
		/// Raised with null arguments when NextPageCommand executes.
		/// </summary>
		public event EventHandler ShouldGotoNextPage;

		#endregion local methods

		/// <summary>
		/// CanClear
		/// </summary>
		public bool CanClear
		{
			// Cost center and cost code are not counted, so cost fields alone do not enable
			// clearing.
			get { return LocationId != Guid.Empty || EmployeeId != Guid.Empty || ResponsiblePartyId != Guid.Empty; }
		}

		#region Constructors

		public ExpressSetupViewModel()
		{
			InitBase();

			// Starting filter for barcode searches in GetEntities.
			CurrentFilter = EntityFilterType.All;
		}

		#endregion Constructors

		#region Methods

		/// <summary>
		/// The mode is set before Refresh so that any Save it triggers sends the right mode.
		/// Refresh is async void and may still be awaiting when UpdatePageControls runs below, so
		/// that call uses the state at that moment and Refresh updates it again when it finishes.
		/// </summary>
		internal override void Init()
		{
			_toolService = Resolver.Resolve<ToolService>();
			_searchService = Resolver.Resolve<SearchService>();
			_transferService = Resolver.Resolve<TransferService>();
			_userService = Resolver.Resolve<UserService>();
			_deviceDataService = Resolver.Resolve<IDeviceDataService>();
			Title = "Express Check";

			_toolService.OnApiErrorMessage += VmOnApiErrorMessage;
			_searchService.OnApiErrorMessage += VmOnApiErrorMessage;
			_transferService.OnApiErrorMessage += VmOnApiErrorMessage;
			_userService.OnApiErrorMessage += VmOnApiErrorMessage;

			// With no saved mode, check-in is the default.
			IsExpressCheckIn = _expressIn ?? true;
			ControlLayoutOrientation = StackOrientation.Vertical;
			EmployeeFontSize = AppInfo.Material.Font.Larger;
			LocationFontSize = AppInfo.Material.Font.Larger;

			Refresh();

			LogAction();

			UpdatePageControls();
		}

		/// <summary>
		/// GotoNextPage
		/// </summary>
		private void GotoNextPage()
		{
			ShouldGotoNextPage?.Invoke(this, null);
		}

		internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
		{
			Log(nameof(ExpressSetupViewModel), type, message); ;
		}

		/// <summary>
		/// Async void, so callers cannot await it; IsBusy stays true until the lookup and Save
		/// finish. The type text is converted to an entity type for the lookup.
		/// </summary>
		internal async void UpdateLocation(Guid id, string type)
		{
			IsBusy = true;
			EntityModel location = await _searchService.GetEntityById(id, type.ToEntityType());

			LocationId = location.Id;
			LocationName = location.Name;
			Save();
			UpdatePageControls();
			IsBusy = false;
		}

		/// <summary>
		/// The cost fields are cleared first, so a previous employee's values do not remain and
		/// both lookup helpers see an empty id and fetch the new employee's defaults.
		/// </summary>
		internal async void UpdateEmployeeCostFields(Guid id, string name)
		{
			IsBusy = true;

			// first reset the cost fields
			CostCenterId = Guid.Empty;
			CostCenterName = CostCenterNameDefault;
			CostCodeId = Guid.Empty;
			CostCodeName = CostCodeNameDefault;

			EntityModel entity = await _searchService.GetEntityById(id, EntityType.Employee);

			// CostCenterId was just reset to empty, so this fetches whenever the employee has a
			// cost center; the same holds for the cost code below.
			CostCenterModel costCenter = await GetCostCenter(entity, CostCenterId);
			CostCodeModel costCode = await GetCostCode(entity, CostCodeId);

			// set the employee values
			EmployeeId = id;
			// The employee id and name come from the arguments, not from the fetched entity.
			EmployeeName = name;

			// if costcenter, update its values
			if (costCenter != null)
			{
				CostCenterId = costCenter.Id;
				CostCenterName = costCenter.Name;
				CostCenterModel = costCenter;
			}

			// if try to update costcode of the costcenter value exists.
			if (costCode != null)
			{
				// Applied even when no cost center was found, since the two lookups are
				// independent.
				CostCodeId = costCode.Id;
				CostCodeName = costCode.Name;
			}

			Save();
			UpdatePageControls();
			IsBusy = false;
		}

		/// <summary>
		/// Synchronous counterpart of the other Update methods: no lookup, just set, save and
		/// relayout.
		/// </summary>
		internal void UpdateResponsibleParty(Guid id, string name)
		{
			IsBusy = true;
			ResponsiblePartyId = id;
			ResponsiblePartyName = name;
			Save();
			UpdatePageControls();
			IsBusy = false;
		}

		/// <summary>
		/// Returns null when the entity has no cost center or when a non-empty id is already set;
		/// only an empty or missing id together with HasCostCenter triggers the search call.
		/// </summary>
		private async Task<CostCenterModel> GetCostCenter(EntityModel entity, Guid? id)
		{
			if (entity.HasCostCenter && (id == Guid.Empty || !id.HasValue))
			{
				return await _searchService.GetCostCenter(entity.CostCenterId);
			}

			return null;
		}

		/// <summary>
		/// Same rule as GetCostCenter, applied to the entity's cost code.
		/// </summary>
		private async Task<CostCodeModel> GetCostCode(EntityModel entity, Guid? id)
		{
			if (entity.HasCostCode && (id == Guid.Empty || !id.HasValue))
			{
				return await _searchService.GetCostCode(entity.CostCodeId);
			}

			return null;
		}

		/// <summary>
		/// Save
		/// </summary>
		public void Save()
		{
			// The whole ticket is sent on every save, not just the field that changed, so each
			// caller's current values for all fields overwrite what is kept.
			UpdateSelectedItem location = UpdateSelectedItem.Create(LocationId, LocationName);
			UpdateSelectedItem costCenter = UpdateSelectedItem.Create(CostCenterId, CostCenterName);
			UpdateSelectedItem costCode = UpdateSelectedItem.Create(CostCodeId, CostCodeName);
			UpdateSelectedItem employee = UpdateSelectedItem.Create(EmployeeId, EmployeeName);
			UpdateSelectedItem responsibleParty = UpdateSelectedItem.Create(ResponsiblePartyId, ResponsiblePartyName);

			_transferService.UpdateExpressTicketDetails(
				IsExpressCheckIn, location, costCenter, costCode, employee, ReturnDate, responsibleParty
			);
		}

		/// <summary>
		/// Reset the ticket but do not log out
		/// </summary>
		internal void ResetTicket()
		{
			// Clears the kept ticket (passing true, whereas ClearTicket passes false), then resets
			// every field. The trailing Refresh re-reads the ticket, and because LocationId is now
			// empty it fills the stockpoint location again.
			IsBusy = true;
			_transferService.ClearExpressTicket(true);
			LocationId = Guid.Empty;
			LocationName = "Select Location";
			EmployeeId = Guid.Empty;
			EmployeeName = "Select Location";
			ResponsiblePartyId = Guid.Empty;
			ResponsiblePartyName = "Select Responsible Party";
			CostCodeId = Guid.Empty;
			CostCodeName = CostCodeNameDefault;
			CostCenterId = Guid.Empty;
			CostCenterName = CostCenterNameDefault;
			CostCenterModel = null;
			ReturnDate = null;
			IsBusy = false;

			Refresh();
		}

		/// <summary>
		/// Async void. When no ticket is kept, the current property values stay as they are and
		/// only the placeholder checks below apply.
		/// </summary>
		public async void Refresh()
		{
			SqlExpressTicket _expressTicket = _transferService.GetExpressTicket();

			if (_expressTicket != null)
			{
				LocationId = _expressTicket.LocationId;
				LocationName = _expressTicket.LocationName;

				CostCenterId = _expressTicket.CostCenterId;
				CostCenterName = _expressTicket.CostCenterName;

				CostCodeId = _expressTicket.CostCodeId;
				CostCodeName = _expressTicket.CostCodeName;

				EmployeeId = _expressTicket.EmployeeId;
				EmployeeName = _expressTicket.EmployeeName;

				ResponsiblePartyId = _expressTicket.ResponsiblePartyId;
				ResponsiblePartyName = _expressTicket.ResponsiblePartyName;

				ReturnDate = _expressTicket.ReturnDate;
			}
			// Any id left empty after loading gets its placeholder name, so the view never shows a
			// blank or null name.
			if (LocationId == Guid.Empty)
			{
				LocationName = "Select Location";
			}
			if (CostCenterId == Guid.Empty)
			{
				CostCenterName = CostCenterNameDefault;
			}
			if (CostCodeId == Guid.Empty)
			{
				CostCodeName = CostCodeNameDefault;
			}
			if (EmployeeId == Guid.Empty)
			{
				EmployeeName = "Select Location";
			}
			if (ResponsiblePartyId == Guid.Empty)
			{
				ResponsiblePartyName = "Select Responsible Party";
			}

			// Awaited so the layout and command are rebuilt after the stockpoint location may have
			// been filled.
			await PopulateStockpoint();

			UpdatePageControls();
		}

		/// <summary>
		/// PopulateStockpoint
		/// </summary>
		public async Task PopulateStockpoint()
		{
			// if nothing is set for Location, set it to default.
			// Default Location for an Express PC or Mobile is the Stockpoint.
			if (LocationId == Guid.Empty)
			{
				IsBusy = true;

				// A non-empty stockpoint id from the app settings becomes the default location;
				// otherwise the placeholder is kept.
				if (_appSettings.StockpointId != Guid.Empty)
				{
					this.LocationId = _appSettings.StockpointId;
					LocationModel location = await _searchService.GetLocationById(LocationId);
					// If the lookup returns null, the id stays the stockpoint's while the name
					// falls back to the placeholder.
					LocationName = location != null ? location.Description : "Select Location";
				}
				else
				{
					LocationName = "Select Location";
				}
				// Saves only when the location was empty on entry; an already chosen location is
				// left untouched and not re-saved.
				Save();

				IsBusy = false;
			}
		}

		/// <summary>
		/// AddEmployeeItems
		/// </summary>
		public async Task AddEmployeeItems()
		{
			IsBusy = true;
			// Items are loaded only in check-in mode and only into an empty ticket, so calling
			// this again does not add duplicates.
			if (IsExpressCheckIn && !AnyTicketItems())
			{
				// The employee id is read from the kept ticket, not from the EmployeeId property.
				Guid employeeId = _transferService.GetExpressTicket().EmployeeId;
				var employeeItems = await _searchService.GetToolsByQuery(employeeId, EntityType.Location.ToString(), 1, 250, true);
				if (employeeItems != null)
				{
					var userPrefernces = await _userService.GetUserPreferences();
					// All result ids are joined with commas so one GetItems call returns every
					// tool, which is then matched to each result by id.
					string itemsIds = string.Join(",", employeeItems.Results.Select(x => x.Id).ToList());
					var itemList = await _toolService.GetItems(itemsIds);
					ToolModel tool = new ToolModel();

					foreach (var item in employeeItems.Results)
					{
						var itemType = item.ItemTypeName.ToItemType();
						// Because && binds tighter than ||, quantity and material items need a
						// quantity above zero, while unique items and kits are always added.
						if (
						   (itemType == ItemType.QuantityItem || itemType == ItemType.MaterialItem) && item.Quantity > 0
							|| (itemType == ItemType.UniqueItem || itemType == ItemType.Kit)
						   )
						{
							// FirstOrDefault yields null when GetItems returned no match, and
							// AddToExpressTicket then adds nothing.
							tool = itemList.Where(itm => itm.Id == item.Id).FirstOrDefault();

							// Whether each line starts ticked comes from the user preference for
							// auto-checking express check-in lines.
							await AddToExpressTicket(item.Id, itemType, item.Quantity, userPrefernces.AutoCheckExpressCheckInLines, tool);
						}
					}
				}
			}

			IsBusy = false;
		}

		/// <summary>
		/// AddToExpressTicket
		/// </summary>
		private async Task AddToExpressTicket(Guid id, ItemType itemType, int quantity, bool isSelected, ToolModel tool)
		{
			// A null tool is skipped silently; the result's quantity is passed into both quantity
			// arguments of the created line.
			if (tool != null)
			{
				_transferService.CreateExpressTicketItem(tool.Id, tool.InvKeyHash, tool.ModelDescription, tool.Number, tool.Image, tool.ItemType, tool.ModelId, tool.ToolDescription, quantity, quantity, false, null, true, isSelected);
			}
		}

		/// <summary>
		/// AnyTicketItems
		/// </summary>
		public bool AnyTicketItems()
		{
			// True when the kept ticket already holds at least one item line.
			return _transferService.GetExpressTicketItems().Any();
		}

		/// <summary>
		/// Clear all the express ticket fields, what is on the ticket, but not the location selected.
		/// </summary>
		public void ClearTicket()
		{
			_transferService.ClearExpressTicket(false);
		}

		/// <summary>
		/// Save In / Out mode
		/// </summary>
		public void SaveInOutMode()
		{
			// Stored in the static field so the next Init restores this mode.
			_expressIn = IsExpressCheckIn;
		}

		public async Task<bool> CanUseCamera()
		{
			// Permission is only requested when the device reports a camera; otherwise false is
			// returned without asking.
			var hasCamera = _deviceDataService.HasCamera();

			if (hasCamera)
			{
				hasCamera = await _deviceDataService.PermissionCamera();
			}
			return hasCamera;
		}

		/// <summary>
		/// Get entities
		/// </summary>
		public async Task<EntitiesScannedEventArgs> GetEntities(string barcode)
		{
			// Empty default returned for a null or empty barcode: no barcode, no results, page 1
			// with page size 500.
			EntitiesScannedEventArgs args = new EntitiesScannedEventArgs(null, null, 1, 500);

			if (barcode.IsNullOrEmpty())
			{
				return args;
			}

			// The using block disposes the loading indicator when the search ends, including when
			// it throws.
			using (LoadingIndicator _ = new LoadingIndicator())
			{
				// The search is limited by CurrentFilter, which is All unless changed.
				EntitySearch search = new EntitySearch(_searchService, barcode, CurrentFilter, 1, 500);
				await search.EntityBarcodeSearch();

				args = new EntitiesScannedEventArgs(barcode, search.Results, search.Page, search.PageSize, search.TotalRecordCount);
			}

			return args;
		}
	}
	#endregion
}
