/*
 * Drives the screen for picking one model line of a pick ticket: the line's amounts, the items
 * picked against it, and adding, changing or deleting those items. The constructor stores the
 * ticket, line and status and resolves the pick, search, tool and device services. LoadData then
 * reloads the line from the server, fills the label properties and rebuilds both item lists. Each
 * change the server accepts goes through ChangeOverallPickedQuantity. That method adjusts
 * PickedInt and BalanceInt, rewrites the text labels, raises SetModelLinePicked, and moves a
 * ReadyToPick ticket to InProgress on a positive change. Scan lookups and transfer choices are
 * handed to ItemScanSearch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Runtime.CompilerServices;
using System.Collections.ObjectModel;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Services;
using XLabs.Ioc;
using Xamarin.Forms;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Scanner;

namespace GARMEVIO.Mobile.Core.ViewModels
{
    public class PickTicketModelViewModel : BaseViewModel, INotifyPropertyChanged
    {
		internal SearchService _searchService;
		private IDeviceDataService _deviceDataService;
		ToolService _toolService;
		public PickService _pickService;

		/// <summary>
		/// The line being picked. GetPickedTicketModelDetail may replace it with a fresh copy from
		/// the server, matched by ModelId.
		/// </summary>
		PickModelModel _model;
		string _ticketName;
		Guid _ticketId;
		/// <summary>
		/// Local copy of the ticket status. It only becomes InProgress once the server accepts that
		/// change.
		/// </summary>
		PickTicketStatus _pickTicketStatus;

		ImageSource _imageUrl;

		public ImageSource ImageUrl
		{
			get
			{
				return _imageUrl;
			}
			set
			{
				if (Equals(_imageUrl, value))
					return;
				_imageUrl = value;
				OnPropertyChanged();
			}
		}

		string _modelName;

		public string ModelName
		{
			get
			{
				return _modelName;
			}
			set
			{
				if (string.Equals(_modelName, value, StringComparison.Ordinal))
					return;
				_modelName = value;
				OnPropertyChanged();
			}
		}

		string _manufacturerName;

		public string ManufacturerName
		{
			get
			{
				return _manufacturerName;
			}
			set
			{
				if (string.Equals(_manufacturerName, value, StringComparison.Ordinal))
					return;
				_manufacturerName = value;
				OnPropertyChanged();
			}
		}

		string _binNumber;

		public string BinNumber
		{
			get
			{
				return _binNumber;
			}
			set
			{
				if (string.Equals(_binNumber, value, StringComparison.Ordinal))
					return;
				_binNumber = value;
				OnPropertyChanged();
			}
		}

		/// <summary>
		/// The text labels RequiredAmount, PickedAmount and BalanceAmount are written by
		/// SetAmountLabels from the matching int properties, which hold the values the arithmetic
		/// uses.
		/// </summary>
		string _requiredAmount;

		public string RequiredAmount
		{
			get
			{
				return _requiredAmount;
			}
			set
			{
				if (string.Equals(_requiredAmount, value, StringComparison.Ordinal))
					return;
				_requiredAmount = value;
				OnPropertyChanged();
			}
		}

		int _requiredInt;

		public int RequiredInt
		{
			get
			{
				return _requiredInt;
			}
			set
			{
				if (_requiredInt == value)
					return;
				_requiredInt = value;
				OnPropertyChanged();
			}
		}

		string _pickedAmount;

		public string PickedAmount
		{
			get
			{
				return _pickedAmount;
			}
			set
			{
				if (string.Equals(_pickedAmount, value, StringComparison.Ordinal))
					return;
				_pickedAmount = value;
				OnPropertyChanged();
			}
		}

		int _pickedInt;

		public int PickedInt
		{
			get
			{
				return _pickedInt;
			}
			set
			{
				if (_pickedInt == value)
					return;
				_pickedInt = value;
				OnPropertyChanged();
			}
		}

		string _balanceAmount;

		public string BalanceAmount
		{
			get
			{
				return _balanceAmount;
			}
			set
			{
				if (string.Equals(_balanceAmount, value, StringComparison.Ordinal))
					return;
				_balanceAmount = value;
				OnPropertyChanged();
			}
		}

		int _balanceInt;

		public int BalanceInt
		{
			get
			{
				return _balanceInt;
			}
			set
			{
				if (_balanceInt == value)
					return;
				_balanceInt = value;
				OnPropertyChanged();
			}
		}

		bool _cameraState;

		public bool CameraState
		{
			get { return _cameraState; }
			set
			{
				if (_cameraState == value)
					return;
				_cameraState = value;
				OnPropertyChanged();

			}
		}

		/// <summary>
		/// Asks the device service on every read; the answer is not stored.
		/// </summary>
		public bool HasCamera => _deviceDataService.HasCamera();

		/// <summary>
		/// Items holds cells for items picked against this line, identified by picked line Id;
		/// AllItems holds cells for items across the whole ticket.
		/// </summary>
		ObservableCollection<CardViewCellModel> _chosenItems;

		public ObservableCollection<CardViewCellModel> Items
		{
			get => _chosenItems;
			set
			{
				if (Equals(_chosenItems, value))
					return;
				_chosenItems = value;
				OnPropertyChanged();
			}
		}

		ObservableCollection<CardViewCellModel> _allItems;

		public ObservableCollection<CardViewCellModel> AllItems
		{
			get => _allItems;
			set
			{
				if (Equals(_allItems, value))
					return;
				_allItems = value;
				OnPropertyChanged();
			}
		}

		bool _isPicked;

        /// <summary>
        /// Changed by LoadData, and by SetModelAsPicked once the server accepts the change.
        /// </summary>
        public bool IsPicked
        {
			get => _isPicked;
            private set
            {
                if (_isPicked == value)
                    return;
                _isPicked = value;
                OnPropertyChanged();
            }
        }
		/// <summary>
		/// Raised after each quantity change: true when the balance has reached zero, false
		/// otherwise.
		/// </summary>
		public event EventHandler<bool> SetModelLinePicked;
        public event EventHandler FinishedRefreshing;

		public PickTicketModelViewModel(Guid ticketId, PickModelModel model, string ticketName, 
			PickTicketStatus pickTicketStatus)
		{
			_ticketId = ticketId;
			_model = model;
			_ticketName = ticketName;
			_pickTicketStatus = pickTicketStatus;
			_pickService = Resolver.Resolve<PickService>();
			_searchService = Resolver.Resolve<SearchService>();
			_toolService = Resolver.Resolve<ToolService>();
			_deviceDataService = Resolver.Resolve<IDeviceDataService>();

			Items = new ObservableCollection<CardViewCellModel>();
			AllItems = new ObservableCollection<CardViewCellModel>();
			InitBase();
		}

        /// <summary>
        /// Only logs and sets the titles; data is loaded by LoadData.
        /// </summary>
        internal async override void Init()
        {
            LogAction(LogActionType.Open);
            Title = "Pick Items";
            SubTitle = _ticketName;
        }

        internal async Task LoadData()
        {
			// _model is reloaded first so the labels below show the server's latest amounts rather
			// than those passed to the constructor.
			await GetPickedTicketModelDetail(PickItemStatus.All);
			var model = _model;

            ModelName = model.Description;
            ManufacturerName = string.Concat(model.Manufacturer, ExtensionHelpers.PrefixComma(model.Model), 
				model.Model).TrimStartPrefixComma();
            BinNumber = "Bin " + model.Bin;
            BalanceInt = model.BalanceAmount;
            PickedInt = model.PickedAmount;
            RequiredInt = model.RequestedAmount;
			IsPicked = model.IsPicked;
			// The strings are built from the ints just set, so a balance of 3 gives "Bal 3".
			SetAmountLabels();
			ImageUrl = model.ImageUrl;

			await RefreshItemListFromApi();
		}
		/// <summary>
		/// Fetches up to 500 items for this line and the first 25 items of the whole ticket.
		/// </summary>
		async Task RefreshItemListFromApi()
		{
			var results = await _pickService.GetPickTicketItemsForModel(_ticketId, _model.ToPickLineId, 1, 500);
			var allResults = await _pickService.GetAllPickTicketItems(_ticketId, 1, 25);

			// A list is cleared and rebuilt only when its fetch returns items; an empty result
			// leaves the old cells in place.
			if (results.Results.Any())
			{
				Items.Clear();
				foreach (var item in results.Results)
				{
					AddItemToCellList(item, item.Quantity);
				}
			}
			if (allResults.Results.Any())
			{
				AllItems.Clear();
				foreach (var item in allResults.Results)
				{
					AddAllItemToList(item, item.Quantity);
				}
			}
			FinishedRefreshing?.Invoke(this, null);
		}

		/// <summary>
		/// quantityChange may be negative, and the balance is floored at zero. With required 5 and
		/// picked 4, a change of +3 gives picked 7 and balance 0, raising true. A later change of
		/// -3 gives picked 4 and balance 1, raising false.
		/// </summary>
		void ChangeOverallPickedQuantity(int quantityChange)
		{
			// The status change is started without being awaited, so the counts below update at
			// once.
			if (quantityChange > 0 && _pickTicketStatus == PickTicketStatus.ReadyToPick)
			{
				SetPickTicketToInProgress();
			}

			PickedInt += quantityChange;
			BalanceInt = Math.Max(0, RequiredInt - PickedInt);
			SetAmountLabels();

		    if (BalanceInt == 0)
			{
				SetModelLinePicked?.Invoke(this, true);
			}
			else
            {
				SetModelLinePicked?.Invoke(this, false);
			}
		}

		/// <summary>
		/// Fire-and-forget: the caller does not wait for the result, and the local status changes
		/// only if the server reports success.
		/// </summary>
		async void SetPickTicketToInProgress()
        {
			var success = await _pickService.SetPickTicketStatus(_ticketId, PickTicketStatus.InProgress);
			if (success)
                _pickTicketStatus = PickTicketStatus.InProgress;
        }

		void SetAmountLabels()
		{
			BalanceAmount = "Bal " + BalanceInt.ToString();
			PickedAmount = "Picked " + PickedInt.ToString();
			RequiredAmount = "Req " + RequiredInt.ToString();
		}

		/// <summary>
		/// Each chosen item is looked up by id and type and added to this line. Items whose lookup
		/// returns null or whose add fails are skipped without stopping the loop. The return value
		/// sums the quantities of successful adds: choices of 2 and 3 where the second fails return
		/// 2. The list is reloaded and the counts changed only when something was added, in that
		/// order.
		/// </summary>
		public async Task<int> AddTransferItemsToPickTicketModel(List<TransferItemChoice> chosenItems)
		{
			IsBusy = true;
			int itemsAdded = 0;

			foreach (TransferItemChoice item in chosenItems)
			{
				var tool = await _toolService.GetToolById(item.ItemId, item.ItemType);
				var success = tool != null && await AddItemToPickTicketModel(tool, item.Quantity);
				if (success)
				{
					itemsAdded += item.Quantity;
				}
			}

			if (itemsAdded > 0)
			{
				await RefreshItemListFromApi();
				ChangeOverallPickedQuantity(itemsAdded);
			}

			IsBusy = false;
			return itemsAdded;
		}

		/// <summary>
		/// Sends the tool's ids with this ticket and line. Items is not changed here;
		/// AddTransferItemsToPickTicketModel reloads it after adding.
		/// </summary>
		public async Task<bool> AddItemToPickTicketModel(ToolModel tool, int quantity = 1)
		{
			var success = await _pickService.AddPickedItemToPickModel(_ticketId, _model.ToPickLineId, tool.Id, tool.ModelId,
				tool.AssignedToId, tool.DescriptionId, quantity);
			
			return success;
		}

		/// <summary>
		/// Builds a cell for one picked item and appends it to Items. Its Id and PickedLineId are
		/// the item's picked line Id, or Guid.Empty when that is null; SetPickedLineQuantity and
		/// DeletePickedLine find the cell by this Id. Transferred items are drawn in SecondaryMid
		/// and get a second span with the transfer number.
		/// </summary>
		public void AddItemToCellList(ToolModel tool, int quantity)
		{
			var pickedLineId = tool.PickedLineId ?? Guid.Empty;
			var titleString = (tool.ManufacturerName + ExtensionHelpers.PrefixComma(tool.ModelName) + 
				tool.ModelName + ",").TrimStartPrefixComma() + "\nItem No. " + tool.Number;
			var formattedBody = new FormattedString();

			formattedBody.Spans.Add(new Span
				{ Text = titleString, ForegroundColor = !tool.IsTransferred ? 
				AppInfo.Material.Colour.DefaultTextDark : AppInfo.Material.Colour.SecondaryMid });

			if(tool.IsTransferred)
            {
				// Without a transfer date, the span shows only "No. " followed by the transfer
				// number.
				var dateString = tool.TransferDate != null ? "\nTransferred " + tool.TransferDate.Value.ToString("d") + "     " : "";
					dateString += "No. " + tool.TransferNumber;
				formattedBody.Spans.Add(new Span { Text = dateString, ForegroundColor = AppInfo.Material.Colour.DefaultTextDark });
			}

			var cell = new CardViewCellModel
			{
				Id = pickedLineId,
				PickedLineId = pickedLineId,
				SelectedToolItemId = tool.Id,
				Title = tool.ModelDescription,
				FormattedDetail = formattedBody,
				QuantityValue = quantity,
				ShowBadge = tool.ItemTracking == ItemTracking.QuantityItem,
				IsTransferred = tool.IsTransferred,
				CellHeight = AppInfo.Material.Size.CellHeightLargest,
			};
            cell.TextColor = cell.IsTransferred ? AppInfo.Material.Colour.SecondaryMid : 
				AppInfo.Material.Colour.DefaultTextDark;
            cell.AlertTextColor = cell.IsTransferred ? AppInfo.Material.Colour.SecondaryMid : 
				AppInfo.Material.Colour.DefaultTextDark;
            cell.QuantityTextColor = cell.IsTransferred? AppInfo.Material.Colour.SecondaryMid : 
				AppInfo.Material.Colour.DefaultTextDark;

            Items.Add(cell);
        }

        /// <summary>
        /// A lighter cell for the ticket-wide list, with no picked line Id, detail text or colours.
        /// </summary>
        public void AddAllItemToList(ToolModel tool, int quantity)
        {
			var cell = new CardViewCellModel
			{
				SelectedToolItemId = tool.Id,
				Title = tool.ModelDescription,
				QuantityValue = quantity,
                ShowBadge = tool.ItemTracking == ItemTracking.QuantityItem,
                IsTransferred = tool.IsTransferred,
				CellHeight = AppInfo.Material.Size.CellHeightLargest
			};
			AllItems.Add(cell);
		}

		/// <summary>
		/// IsPicked follows the server only when the call succeeds; on failure it keeps its old
		/// value.
		/// </summary>
		public async Task<bool> SetModelAsPicked(bool picked)
        {
			var success = await _pickService.SetPickModelPickedStatus(_ticketId, _model.ToPickLineId, picked);

			if (success)
            {
				IsPicked = picked;
			}

			return success;
        }

		internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
        {
			Log("PickTicketModelViewModel", type, message);
        }

		public async Task GetMarshmallowCameraPermission()
        {
			// Stores the result of the device's camera permission request.
			CameraState = await _deviceDataService.PermissionCamera();
        }

		/// <summary>
		/// On success, the picked count moves by the difference between the new and old quantity: a
		/// cell at 2 set to 5 adds 3, and a cell with no quantity counts as 0. A cell in Items must
		/// have this Id, because First() throws otherwise.
		/// </summary>
		public async Task<bool> SetPickedLineQuantity(Guid pickedLineId, int quantity)
		{
			IsBusy = true;

			var success = await _pickService.SetPickedLineQuantity(_ticketId, _model.ToPickLineId, pickedLineId, quantity);

			if(success)
            {
				var itemToChange = Items.Where(x => x.Id == pickedLineId).First();
				var difference = quantity - (itemToChange.QuantityValue ?? 0);
				ChangeOverallPickedQuantity(difference);
				itemToChange.QuantityValue = quantity;
			}

			IsBusy = false;
			return success;
		}

		/// <summary>
		/// On success, subtracts the cell's quantity from the picked count, treating a missing
		/// quantity as 1, then removes the cell. As with SetPickedLineQuantity, the cell must be in
		/// Items.
		/// </summary>
		public async Task<bool> DeletePickedLine(Guid pickedLineId)
		{
			IsBusy = true;

			var success = await _pickService.DeletePickedLine(_ticketId, _model.ToPickLineId, pickedLineId);

			if (success)
			{
				var itemToChange = Items.Where(x => x.Id == pickedLineId).First();
				ChangeOverallPickedQuantity(-(itemToChange.QuantityValue ?? 1));
				Items.Remove(itemToChange);
			}

			IsBusy = false;
			return success;
		}

		/// <summary>
		/// Fetches up to 1000 lines of the ticket with the given filter; a null result set leaves
		/// _model unchanged.
		/// </summary>
		public async Task GetPickedTicketModelDetail(PickItemStatus CurrentFilter)
		{
			var resultSet = await _pickService.GetPickTicketModels(_ticketId, CurrentFilter, 1, 1000);

            if (resultSet != null)
            {
                // When no line matches the model Id, FirstOrDefault gives null and _model keeps
                // its current value.
                var linesList = new List<PickModelModel>()
		        {
		            resultSet.Results.Where(x => x.ModelId == _model.ModelId).FirstOrDefault()
		        };
				_model = linesList.FirstOrDefault() ?? _model;
            }
		}

		public Task<ToolModel> getToolbyItemId(Guid itemId, ItemType itemType)
		{
			return _toolService.GetToolById(itemId, itemType);
		}

		/// <summary>
		/// One choice per scanned item, quantity 1; the page asks the quantity of the non-unique ones.
		/// </summary>
		public List<TransferItemChoice> GetTransferItemChoices(IEnumerable<ScannedItemModel> items)
		{
			return ItemScanSearch.ToTransferItemChoices(items);
		}

		/// <summary>
		/// The items the codes match (the first 25 suggestions), as the item scanner finds them. A camera
		/// scan that finds exactly one unique item is reported to tracking.
		/// </summary>
		public async Task<List<ScannedItemModel>> GetScannedItems(List<string> codes, Guid? countTicketId = null, bool fromCamera = false, string itemType = null)
		{
			return await ItemScanSearch.GetScannedItems(this, _searchService, codes, countTicketId, fromCamera, itemType);
		}
	}
}
