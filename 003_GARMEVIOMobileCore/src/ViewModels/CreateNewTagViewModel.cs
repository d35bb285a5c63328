/*
 * Turns one scanned wireless tag into a new tag record and can link that tag to an item. The
 * constructor copies the scan's model, battery, IDs, signal and raw data into bindable properties,
 * and the private NewTag getter builds a fresh BleTagDto from them each time it is read.
 * LinkToItem looks the item up through the browser service and checks which tag already holds it,
 * asking the user before relinking. It then calls Save and reads the shared _saved flag to decide
 * whether to keep the link or roll it back. The services are only set in Init, so calls made
 * before it has run find them null.
 */
using System;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using GARMEVIO.Library.Wireless;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.Enums;
using GARMEVIO.Mobile.Core.Interfaces;
using GARMEVIO.Mobile.Core.Services;
using GARMEVIO.Mobile.Helpers;
using GARMEVIO.Mobile.Shared.Interfaces;
using GARMEVIO.Stock.Contracts;
using GARMEVIO.Tracking.Contracts;
using GARMEVIO.Users.Client;
using Xamarin.Forms;
using EventArgs = System.EventArgs;
using Resolver = XLabs.Ioc.Resolver;
using UserDialogs = Acr.UserDialogs.UserDialogs;

namespace GARMEVIO.Mobile.Core.ViewModels
{
	public class CreateNewTagViewModel : BaseViewModel
	{
		private ITrackingService _trackingService;
		private IBrowserService _browserService;
		private IDataRepository _dataRepository;

		#region fields

		private string _deviceId;
		private TagModel _tagModel;
		private BatteryInfo _batteryInfo;
		private string _uniqueId;
		private string _serialNumber;
		private string _macAddress;
		private string _linkedItem;
		private Guid? _linkedItemId;
		private string _tagInfo;
		private int _signalStrength;
		private string _rawData;
		/// <summary>
		/// Set to false at the start of every Save and set to true only after the tag save call
		/// completes; LinkToItem reads it right after awaiting Save to decide whether to undo the
		/// link.
		/// </summary>
		private bool _saved;

		#endregion

		#region Constructors

		public CreateNewTagViewModel(WirelessTagViewModel tag)
		{
			InitBase();
			TagModel = tag.TagModel;
			BatteryInfo = tag.BatteryInfo;
			// For example, Manufacturer M and ModelOrName T1 give "M - T1".
			TagInfo = tag.Manufacturer + " - " + tag.ModelOrName;
			DeviceId = tag.DeviceId;
			UniqueId = tag.UniqueId;

			// On iOS the MAC address is taken from the unique ID only when the tag model declares
			// that the two match; otherwise it is left empty. Other platforms use the MAC address
			// reported by the scan.
			if (Device.RuntimePlatform == Device.iOS)
			{
				if (tag.TagModel.UniqueIdMatchesMacAddress)
				{
					MacAddress = tag.UniqueId;
				}
				else
				{
					MacAddress = string.Empty;
				}
			}
			else
			{
				MacAddress = tag.MacAddress;
			}

			// The tag starts unlinked; LinkToItem replaces this text and LinkedItemId together.
			LinkedItem = "Not Linked";
			// SerialNumber stays null when the scan carries no TagDto.
			SerialNumber = tag.TagDto?.SerialNumber;
			SignalStrength = tag.Rssi;
			RawData = tag.RawData;
		}

		#endregion

		#region Properties

		public string DeviceId
		{
			get { return _deviceId; }
			set
			{
				// Setters skip unchanged values so that no change event fires. Setters whose
				// values feed NewTag also raise a change for NewTag; DeviceId, LinkedItem and
				// TagInfo do not feed it.
				if (string.Equals(_deviceId, value, StringComparison.Ordinal))
				{
					return;
				}
				_deviceId = value;
				OnPropertyChanged(nameof(DeviceId));
			}
		}

		public TagModel TagModel
		{
			get { return _tagModel; }
			set
			{
				if (Equals(_tagModel, value))
				{
					return;
				}
				_tagModel = value;
				OnPropertyChanged(nameof(NewTag));
				OnPropertyChanged(nameof(TagModel));
			}
		}

		public BatteryInfo BatteryInfo
		{
			get { return _batteryInfo; }
			set
			{
				if (Equals(_batteryInfo, value))
				{
					return;
				}
				_batteryInfo = value;
				OnPropertyChanged(nameof(NewTag));
				OnPropertyChanged(nameof(BatteryInfo));
			}
		}

		public string UniqueId
		{
			get { return _uniqueId; }
			// Only the constructor sets this. Save uses it as the key to detect a tag that is
			// already in use.
			private set
			{
				if (string.Equals(_uniqueId, value, StringComparison.Ordinal))
				{
					return;
				}
				_uniqueId = value;
				OnPropertyChanged(nameof(NewTag));
				OnPropertyChanged(nameof(UniqueId));
			}
		}

		public string SerialNumber
		{
			get { return _serialNumber; }
			set
			{
				if (string.Equals(_serialNumber, value, StringComparison.Ordinal))
				{
					return;
				}
				_serialNumber = value;
				OnPropertyChanged(nameof(NewTag));
				OnPropertyChanged(nameof(SerialNumber));
			}
		}

		public string MacAddress
		{
			get { return _macAddress; }
			set
			{
				if (string.Equals(_macAddress, value, StringComparison.Ordinal))
				{
					return;
				}
				_macAddress = value;
				OnPropertyChanged(nameof(NewTag));
				OnPropertyChanged(nameof(MacAddress));
			}
		}

		public string LinkedItem
		{
			get { return _linkedItem; }
			set
			{
				if (string.Equals(_linkedItem, value, StringComparison.Ordinal))
				{
					return;
				}
				_linkedItem = value;
				OnPropertyChanged(nameof(LinkedItem));
			}
		}

		public Guid? LinkedItemId
		{
			get { return _linkedItemId; }
			set
			{
				if (_linkedItemId == value)
				{
					return;
				}
				_linkedItemId = value;
				OnPropertyChanged(nameof(NewTag));
				OnPropertyChanged(nameof(LinkedItemId));
			}
		}

		public string TagInfo
		{
			get { return _tagInfo; }
			set
			{
				if (string.Equals(_tagInfo, value, StringComparison.Ordinal))
				{
					return;
				}
				_tagInfo = value;
				OnPropertyChanged(nameof(TagInfo));
			}
		}

		public int SignalStrength
		{
			get { return _signalStrength; }
			set
			{
				if (_signalStrength == value)
				{
					return;
				}
				_signalStrength = value;
				OnPropertyChanged(nameof(NewTag));
				OnPropertyChanged(nameof(SignalStrength));
			}
		}

		public string RawData
		{
			get { return _rawData; }
			set
			{
				if (string.Equals(_rawData, value, StringComparison.Ordinal))
				{
					return;
				}
				_rawData = value;
				OnPropertyChanged(nameof(NewTag));
				OnPropertyChanged(nameof(RawData));
			}
		}

		/// <summary>
		/// Each read builds a new DTO with a new BleTagId and the current time as LastScan, so
		/// callers should read it once and keep that copy. TagModel must be non-null here. Missing
		/// battery info gives the default battery level and a voltage of 0, and OrgId is null when
		/// the repository is not resolved.
		/// </summary>
		private BleTagDto NewTag
		{
			get
			{
				return new BleTagDto
				{
					OrgId = _dataRepository?.GetSettings().OrgId,
					BleTagId = Guid.NewGuid(),
					TagModelId = TagModel.TagModelId,
					Model = TagModel.Model,
					Manufacturer = TagModel.Manufacturer.ToString(),
					UniqueId = UniqueId,
					MacAddress = MacAddress,
					LastScan = DateTime.Now,
					TagType = BleTagType.Asset,
					ItemId = LinkedItemId,
					SerialNumber = SerialNumber,
					BatteryLevel = BatteryInfo?.Level ?? default(BleBatteryLevel),
					Voltage = BatteryInfo?.Voltage ?? 0,
					SignalStrength = SignalStrength,
					RawData = RawData
				};
			}
		}

		public FontImageSource AddIcon => new FontImageSource { FontFamily = "Align", Glyph = AlignIcon.circle_plus, Color = Color.White };

		public FontImageSource LinkIcon => new FontImageSource { FontFamily = "Align", Glyph = AlignIcon.link, Color = Color.White };

		#endregion

		#region Initialization

		internal override void Init()
		{
			_trackingService = AppInfo.CoreApiService.Resolve<ITrackingService>();
			_browserService = AppInfo.CoreApiService.Resolve<IBrowserService>();
			_dataRepository = Resolver.Resolve<IDataRepository>();
		}

		/// <summary>
		/// Opening this view model logs nothing.
		/// </summary>
		internal override void LogAction(LogActionType type = LogActionType.Open, string message = null)
		{
		}

		#endregion

		public async Task<BrowserView> GetBrowserView(Guid itemId)
		{
			// Unlike NewTag, this uses _dataRepository without a null check, so Init must have run
			// first.
			var orgId = _dataRepository.GetSettings().OrgId;

			// The search is limited to the one item ID; the other ID and hash lists are empty, and
			// the asset type is SerialNumber.
			var criteria = new BrowserCriteria
			{
				MasterIds = new System.Collections.Generic.List<Guid>(),
				AssetHashes = new System.Collections.Generic.List<string>(),
				AssetIds = new System.Collections.Generic.HashSet<string>(),
				AssetTypes = AssetType.SerialNumber,
				ItemIds = new System.Collections.Generic.List<Guid>
				{
					itemId
				}
			};

			var browserViews = await _browserService.GetAsync(criteria, orgId);

			// Returns null when no item matches.
			return browserViews.FirstOrDefault();
		}

		public async Task<BleTagDto> GetBleTagLinkedToItem(Guid itemId)
		{
			return await _trackingService.GetBleTagByItemAsync(null, itemId);
		}

		public async Task LinkToItem(Guid itemId, Page page)
		{
			// Both lookups share one try block, so a failure in either shows a toast and stops
			// before any property changes. IsBusy is cleared on both paths.
			IsBusy = true;
			BrowserView browser;
			BleTagDto alreadyLinkedTag;
			try
			{
				browser = await GetBrowserView(itemId);

				alreadyLinkedTag = await GetBleTagLinkedToItem(itemId);
			}
			catch (Exception e)
			{
				IsBusy = false;
				ShowToast("Error Linking Tag: " + e.Message);
				return;
			}

			IsBusy = false;

			if (browser == null)
			{
				await page.DisplayAlert("Item not found", $"The selected item could not be found '{itemId}'", "OK");
				return;
			}

			// This stays false unless the user confirms moving the item away from another live
			// tag; in that case Save first clears that tag's item.
			var relinkItem = false;

			// A deleted tag found for the item counts as no link.
			if (alreadyLinkedTag != null && !alreadyLinkedTag.Deleted)
			{
				// item is already linked to a tag - is it this one?
				if (alreadyLinkedTag.UniqueId != UniqueId)
				{
					// relink item to this new tag?
					relinkItem = await VerifyRelinkItem(browser.itemNumber, browser.manufacturer, browser.model, alreadyLinkedTag.UniqueId, page);
					if (!relinkItem)
					{
						// cancel linking tag to item
						return;
					}
				}
				else
				{
					await page.DisplayAlert("Item already Linked", "The selected tag is already linked to " + browser.description, "OK");
					return;
				}
			}

			// we're linking this tag to this item
			// update view model and database
			var previousLinkedItem = LinkedItem;
			// The previous values are kept so that they can be restored if Save fails.
			var previousLinkedItemId = LinkedItemId;
			LinkedItem = browser.description;
			// LinkedItemId must be set before Save, because NewTag copies it and the relink path
			// reads LinkedItemId.Value.
			LinkedItemId = browser.itemId;
			await Save($"Tag Linked to {LinkedItem}!", true, relinkItem, page);

			if (!_saved)
			{
				LinkedItem = previousLinkedItem;
				LinkedItemId = previousLinkedItemId;
				return;
			}

			// After a successful link, the scan page on the navigation stack (found by its binding
			// context) is told that this device is now linked. If no such page exists, nothing is
			// updated.
			var scanPage = page.Navigation.NavigationStack.FirstOrDefault(p => p.BindingContext is ScanNewTagViewModel);
			var viewModel = scanPage?.BindingContext as ScanNewTagViewModel;

			if (viewModel != null)
			{
				viewModel.UpdateTagStatus(DeviceId, true, browser);
			}
		}

		public async Task Save(string successMessage, bool setItemId, bool relinkItem, Page page)
		{
			// NewTag is read once because every read creates a new BleTagId, and this copy's id
			// may be replaced below.
			var tag = NewTag;
			_saved = false;

			IsBusy = true;

			try
			{
				// A non-deleted tag with the same unique ID blocks the save, and the alert appears
				// only when a page is given. A deleted tag with that ID is revived by reusing its
				// BleTagId.
				var tagDto = await _trackingService.GetBleTagByUniqueIdAsync(null, tag.UniqueId);

				if (tagDto != null)
				{
					if (!tagDto.Deleted)
					{
						if (page != null)
						{
							await page.DisplayAlert("Tag in use", $"The wireless tag '{tag.UniqueId}' is already in use!", "OK");
						}
						IsBusy = false;
						return;
					}
					// tag already exists, but is deleted
					tag.BleTagId = tagDto.BleTagId;
				}

				// When relinking, the tag that currently holds the item is saved with ItemId
				// cleared before this tag is saved with the item.
				if (setItemId && relinkItem)
				{
					var bleTag = await _trackingService.GetBleTagByItemAsync(null, LinkedItemId.Value);
					bleTag.ItemId = null;
					await _trackingService.SaveBleTagAsync(null, bleTag, true);
				}

				await _trackingService.SaveBleTagAsync(null, tag, setItemId);
				_saved = true;

				// The success alert is skipped when the message is empty or there is no page.
				if (successMessage.HasValue() && page != null)
				{
					await page.DisplayAlert("Success", successMessage, "OK");
				}
			}
			catch (Exception e)
			{
				// The error is reported by toast and not rethrown, so _saved stays false and
				// IsBusy is still cleared below.
				ShowToast("Error Saving Tag: " + e.Message);
			}

			IsBusy = false;
		}

		/// <summary>
		/// toast layout colors don't get applied unless device tells it to (after a few hundred milliseconds)
		/// </summary>
		private void ShowToast(string message)
		{
			// The toast is posted to the UI thread and shown after 500 ms. Returning false from
			// the timer callback makes the timer fire only once.
			Device.BeginInvokeOnMainThread(() =>
			{
				Device.StartTimer(TimeSpan.FromMilliseconds(500), () =>
				{
					var dialogs = UserDialogs.Instance;
					var config = new Acr.UserDialogs.ToastConfig(message)
					{
						BackgroundColor = AppInfo.Material.Colour.PrimaryDark.ToSystemColor(),
						MessageTextColor = AppInfo.Material.Colour.Brand.ToSystemColor(),
						Duration = TimeSpan.FromSeconds(5),
						Action = new Acr.UserDialogs.ToastAction
						{
							Text = "Dismiss",
							TextColor = AppInfo.Material.Colour.Brand.ToSystemColor()
						}
					};

					dialogs.Toast(config);
					return false;
				});
			});
		}

		/// <summary>
		/// The manufacturer and model lines are added only when they are non-empty. The returned
		/// task gives true when the user taps Link and false when the user taps Cancel.
		/// </summary>
		private Task<bool> VerifyRelinkItem(string itemNumber, string manufacturer, string model, string macAddress, Page page)
		{
			var message = new StringBuilder();
			message.AppendLine($"Item {itemNumber} is already linked to a tag:");
			if (!string.IsNullOrEmpty(manufacturer))
			{
				message.AppendLine($"Manufacturer: {manufacturer}");
			}
			if (!string.IsNullOrEmpty(model))
			{
				message.AppendLine($"Model: {model}");
			}
			message.AppendLine($"MAC Address: {macAddress}");
			message.AppendLine();
			message.AppendLine("Continue and link the item to this new tag?");

			return page.DisplayAlert("Item Linked", $"{message}", "Link", "Cancel");
		}
	}
}
