/*
 * Builds the settings screen as a list of tappable rows: username, stock location, permissions, an
 * optional mode picker, Bluetooth devices, scanner unlink and power-off, privacy policy and
 * preferences, with the app version at the bottom. Setup runs in three steps. Init creates the
 * view model, InitVisual builds the rows, and InitBindings attaches bindings and tap handlers.
 * Changing the mode saves through the view model and raises MenuTypeChanged. Choosing a new pinned
 * location writes it back into the view model.
 */
using System;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Essentials;
using Xamarin.Forms;
namespace GARMEVIO.Mobile.Core.Pages
{ 
	public class SettingsPage : BasePage
	{
		/// <summary>
		/// Returns null until Init has set BindingContext, so InitVisual and InitBindings depend on
		/// Init having run first.
		/// </summary>
		SettingsViewModel ViewModel => BindingContext as SettingsViewModel;

		StackLayout _versionStacklayout;
		MultipleLabelLayout _usernameLayout;
		MultipleLabelLayout _pinnedLocationLayout;
		SettingLabelLayout _permissionsLayout;
		SettingLabelLayout _bluetoothLayout;
		SettingLabelLayout _forgetScannerLayout;
        LabelPickerLayout _warehousePickerLayout;
		SettingLabelLayout _turnOffScannerLayout;
		SettingLabelLayout _privacyInfo;
		SettingLabelLayout _userPreferences;

		ELabel _versionLabel;

		/// <summary>
		/// Raised only after ViewModel.Save accepts the newly picked menu type.
		/// </summary>
		public event EventHandler<DataModels.MenuType> MenuTypeChanged;

		public SettingsPage(): base() {
			InitBase ();
		}

		public override void Init() {
            BindingContext = new ViewModels.SettingsViewModel();
		}

		protected override void InitVisual()
		{
			BackgroundColor = AppInfo.Material.Colour.SettingsBackground;
			
			// Logs the action, clears the session in the view model, then resets the navigation
			// stack to its root, in that order.
			AddToolbarItem("Log Out", "", true, () => {
				ViewModel.LogAction(Enums.LogActionType.ItemSelect, "Logged out");
				ViewModel.Logout();
                LogoutMasterToRoot();
			}, "LogOutToolbarItem");

			_usernameLayout = new MultipleLabelLayout
			{
				LabelText = "Username",
				DetailLabelText = ViewModel.Username
			};

			_pinnedLocationLayout = new MultipleLabelLayout
			{
				LabelText = "Stock Location",
				SelectorVisible = true
			};

			_permissionsLayout = new SettingLabelLayout
			{
				LabelText = "Permissions",
				IconURL = AppInfo.Material.Icons.Disclosure
			};

			_bluetoothLayout = new SettingLabelLayout
			{
				LabelText = "Bluetooth Devices",
				IconURL = AppInfo.Material.Icons.Disclosure
			};

			_forgetScannerLayout = new SettingLabelLayout
			{
				LabelText = "Unlink Scanner",
				IconURL = AppInfo.Material.Icons.Disclosure,
				IsVisible = ViewModel.HasSavedDevice()
			};

			_turnOffScannerLayout = new SettingLabelLayout
			{
				LabelText = "Turn Off Scanner",
				IconURL = AppInfo.Material.Icons.Disclosure,
				IsVisible = ViewModel.DeviceConnected()
			};

			_warehousePickerLayout = new LabelPickerLayout
			{
				LabelText = "Change Mode",
				PickerVisible = true,
				BackgroundColor = AppInfo.Material.Colour.PrimaryBackground
			};

            // Items are added in MenuOptions order, so a picker SelectedIndex can index straight
            // back into ViewModel.MenuOptions.
            foreach (var menuOption in ViewModel.MenuOptions)
            {
                _warehousePickerLayout.Picker.Items.Add(menuOption.ToString());
            }
            
			_privacyInfo = new SettingLabelLayout
			{
				LabelText = "Privacy Policy",
				IconURL = AppInfo.Material.Icons.Disclosure
			};

			_userPreferences = new SettingLabelLayout
			{
				LabelText = "Preferences",
				IconURL = AppInfo.Material.Icons.Disclosure
			}; 

			var eStackLayout = new EStackLayout
			{
				BackgroundColor = AppInfo.Material.Colour.PrimaryBackground,
				HorizontalOptions = LayoutOptions.FillAndExpand, 
                VerticalOptions = LayoutOptions.StartAndExpand,
			    Children =
			    {
			        _usernameLayout,
			        _pinnedLocationLayout,
                    _permissionsLayout
                }
			};

	        // The picker row is inserted between Permissions and Bluetooth only when allowed, but
	        // its items and handlers are set up either way.
	        if (ViewModel.ShowMenuPicker)
	        {
	            eStackLayout.Children.Add(_warehousePickerLayout);
	        }

            eStackLayout.Children.Add(_bluetoothLayout);
            eStackLayout.Children.Add(_forgetScannerLayout);
            eStackLayout.Children.Add(_turnOffScannerLayout);
            eStackLayout.Children.Add(_privacyInfo);
            eStackLayout.Children.Add(_userPreferences);

			_versionLabel = new ELabel(false, false)
			{
				HorizontalTextAlignment = TextAlignment.Start,
				FontSize = 12
			};

			_versionStacklayout = new EStackLayout
			{
				Padding = new Thickness(AppInfo.Material.Size.PaddingLarge, AppInfo.Material.Size.PaddingSmall),
				HorizontalOptions = LayoutOptions.FillAndExpand, 
				VerticalOptions = LayoutOptions.EndAndExpand, 
				HeightRequest = 50, 
				Children = 
				{
					_versionLabel,
				}
			};
            
			// Setting the height to the screen height gives the version block's EndAndExpand room
			// to push it to the bottom.
			var scrollLayout = new EStackLayout
			{
				BackgroundColor = Color.Transparent,
                HeightRequest = AppInfo.DeviceSpec.ScreenSize.Height,
				Children = 
				{
					eStackLayout,
					_versionStacklayout,
				}
			};

			SetPageContent(scrollLayout);			
		}

		protected override void InitBindings()
		{
			// InitBindings uses the controls created in InitVisual, so it must run after it.
			_versionLabel.SetBinding(Label.TextProperty, nameof(ViewModel.VersionNo));
			
			_pinnedLocationLayout.SetBinding(MultipleLabelLayout.DetailLabelTextProperty, nameof(ViewModel.StockLocation));
			_pinnedLocationLayout.Clicked += SelectPinnedLocation;
			
			// Each navigating handler checks IsNavigationAvailable first and calls
			// FinishedNavProcess only after NavigateTo completes. New handlers should keep that
			// pairing.
			_permissionsLayout.Clicked += async (s, e) =>
			{
				if (AppInfo.IsNavigationAvailable()) {
					ViewModel.LogAction(Enums.LogActionType.ItemSelect, "Permission Page");
					await NavigateTo(new PermissionsPage(), false, true);
			        AppInfo.FinishedNavProcess();
			    }
			};
			
			_bluetoothLayout.Clicked += async (s, e) =>
			{
				if (AppInfo.IsNavigationAvailable()) {
					ViewModel.LogAction(Enums.LogActionType.ItemSelect, "Bluetooth Page");
					var page = new BluetoothDevicesPage();

					// The scanner state can change on the Bluetooth page, so both scanner rows are
					// refreshed when it closes.
					page.Closed += (sender, args) =>
					{
						_forgetScannerLayout.IsVisible = ViewModel.HasSavedDevice();
						_turnOffScannerLayout.IsVisible = ViewModel.DeviceConnected();
					};

					await NavigateTo(page, false, true);
			        AppInfo.FinishedNavProcess();
			    }
			};

			_forgetScannerLayout.Clicked += async (s, e) =>
			{
				// The row is hidden before the view model call, and only when the user confirms.
				if (await DisplayAlert("Unlink and Forget Saved Scanner", "Are you sure?", "Yes", "No"))
				{
					_forgetScannerLayout.IsVisible = false;
					ViewModel.DisconnectForgetDevice();
				}
			};

			_turnOffScannerLayout.Clicked += async (s, e) =>
			{
				if (await DisplayAlert("Turn Off Scanner", "Are you sure?", "Yes", "No"))
				{
					_turnOffScannerLayout.IsVisible = false;
					ViewModel.TurnOffDevice();
				}
			};

			// A choice made while the picker is open is saved once, when it loses focus. A change
			// made while it is unfocused, such as a programmatic one, saves at once.
			_warehousePickerLayout.Picker.Unfocused += (s, e) => ChangeLicence();
			
			_warehousePickerLayout.Picker.SelectedIndexChanged += (s, e) =>
			{
				if (!_warehousePickerLayout.Picker.IsFocused)
				{
					ChangeLicence();
				}
			};

			_privacyInfo.Clicked += (s, e) => Device.OpenUri(new Uri(AppInfo.PrivacyURL));
			
			_userPreferences.Clicked += async (s, e) =>
			{
				if (AppInfo.IsNavigationAvailable()) {
					ViewModel.LogAction(Enums.LogActionType.ItemSelect, "User Preferences Page");
					await NavigateTo(new UserPreferencesPage(), false, true);
			        AppInfo.FinishedNavProcess();
			    }
			};
		}

        /// <summary>
        /// The selected index is mapped through MenuOptions to a menu type. Listeners are told only
        /// if Save returns true.
        /// </summary>
        async void ChangeLicence()
	    {
	        var selectedMenuType = ViewModel.MenuOptions[_warehousePickerLayout.Picker.SelectedIndex];
	        if (await ViewModel.Save(selectedMenuType))
	        {
	            MenuTypeChanged?.Invoke(this, selectedMenuType);
	        }
        }

	    protected override void OnAppearing()
	    {
	        base.OnAppearing();
            // Reselects the current mode each time the page appears. If this changes the index,
            // the unfocused-picker branch of SelectedIndexChanged runs ChangeLicence.
            _warehousePickerLayout.Picker.SelectedIndex = ViewModel.MenuOptions.IndexOf(ViewModel.MenuSelected);
        }

        private async void SelectPinnedLocation(object sender, EventArgs e) 
		{
			if (AppInfo.IsNavigationAvailable()) {
				// Each tap creates a fresh listing page and subscribes to it.
				var locationList = new PinnableLocationListingPage();
				locationList.PinnedLocationChanged += OnPinnedLocationChanged;
				await NavigateTo(locationList, false, true);
		        AppInfo.FinishedNavProcess();
		    }
		}

        private void OnPinnedLocationChanged(object sender, PinnedLocationChangedEventArgs e)
        {
            ViewModel.StockLocation = e.Location;
			// Detaches after the first change so the listing page no longer holds this handler.
			if (sender is PinnableLocationListingPage pinnableLocationListingPage)
			{
				pinnableLocationListingPage.PinnedLocationChanged -= OnPinnedLocationChanged;
			}
		}
	}    
}
