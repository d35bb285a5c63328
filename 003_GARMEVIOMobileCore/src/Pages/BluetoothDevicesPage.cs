/*
 * Lists Bluetooth readers from the view model and connects to the one the user taps, then reports
 * success or failure in an alert. The list refreshes each time the page appears and on
 * pull-to-refresh. Both paths go through UpdateDevices, which awaits the view model's update and
 * then clears the list's refreshing indicator. Each row's text binds to DisplayName, and
 * ItemsSource binds to BluetoothDevices. Init must therefore set the binding context, and
 * InitVisual must create _listView, before InitBindings attaches to it.
 */
using System;
using Xamarin.Forms;
using Rg.Plugins.Popup.Pages;
using Rg.Plugins.Popup.Services;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.Cells;
using GARMEVIO.Mobile.Core.DataModels;
using GARMEVIO.Mobile.Core.Controls;
using Rg.Plugins.Popup.Extensions;
using TechnologySolutions.Rfid.AsciiProtocol.Extensions;
using TechnologySolutions.Rfid.AsciiProtocol.Connections;
using Quararel.XForms.Cells;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class BluetoothDevicesPage : BasePage
    {
        /// <summary>
        /// Null whenever BindingContext is not a BluetoothDevicesViewModel, so it only works once
        /// Init has assigned the context.
        /// </summary>
        private BluetoothDevicesViewModel ViewModel => BindingContext as BluetoothDevicesViewModel;

        private ListView _listView;

        public BluetoothDevicesPage() : base()
        {
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new BluetoothDevicesViewModel();
        }

        protected override void InitVisual()
        {
            DataTemplate cellTemplate = new DataTemplate(typeof(TextCell));
            cellTemplate.SetBinding(TextCell.TextProperty, "DisplayName");

            _listView = new EListView(DeviceHelper.GetDefaultDeviceCachingStrategy())
            {
                ItemTemplate = cellTemplate,
                IsPullToRefreshEnabled = true
            };

            Content = new StackLayout
            {
                Children = { _listView }
            };
        }

        protected override void InitBindings()
        {
            _listView.SetBinding(ListView.ItemsSourceProperty, nameof(ViewModel.BluetoothDevices));

            // Resetting SelectedItem to null at the end lets the same row be tapped again. That
            // reset raises this handler a second time with a null item, which fails the type test
            // and only toggles IsBusy.
            _listView.ItemSelected += async (sender, args) =>
            {
                ViewModel.IsBusy = true;
                // Selections that are not INamedReader skip the connection attempt and just clear
                // the selection.
                if (((ListView)sender).SelectedItem is INamedReader reader)
                {
                    bool success = await ViewModel.SetReaderFromSelection(reader);
                    // Busy state is cleared before the alert is awaited, so the indicator does not
                    // stay up while the dialog is open.
                    ViewModel.IsBusy = false;
                    if (success)
                    {
                        await DisplayAlert("Bluetooth Device", "Connection Successful", "OK");
                    }
                    else
                    {
                        await DisplayAlert("Bluetooth Device", "Connection Failed", "OK");
                    }
                }
                ViewModel.IsBusy = false;
                ((ListView)sender).SelectedItem = null;
            };

            _listView.Refreshing += (sender, args) =>
            {
                UpdateDevices();
            };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The refresh indicator is switched on by hand here because this load is not
            // user-initiated; UpdateDevices switches it off.
            _listView.IsRefreshing = true;
            UpdateDevices();
        }

        /// <summary>
        /// Callers do not wait on this async void method; IsRefreshing is cleared only after the
        /// view model's update completes.
        /// </summary>
        private async void UpdateDevices()
        {
            await ViewModel.UpdateDevices();
            _listView.IsRefreshing = false;
        }
    }
}
