/*
 * Shows a modal waiting screen that keeps asking its view model to connect to the last scanner
 * until an attempt succeeds or the user cancels. InitBindings starts the loop, and each failed
 * attempt starts the next one at once. The loop and Cancel share the status field and the cancel
 * flag, and together these decide which of the two pops the modal page.
 */
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.ViewModels;
using XLabs.Ioc;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class AutoConnectionPage : BasePage
    {
        private EButton _cancelButton = null;
        private ActivityIndicator _activityIndicator;
        private enum ConnectionStatus
        {
            AttemptingConnection,
            Connected,
            NotConnected
        }
        private ConnectionStatus _status;
        /// <summary>
        /// Set only by Cancel and never reset; the loop checks it before each attempt.
        /// </summary>
        private bool _connectionCancelled;

        #region ViewModel
        private AutoConnectionViewModel ViewModel
        {
            get
            {
                return BindingContext as AutoConnectionViewModel;
            }
        }
        #endregion

        #region Constructor
        public AutoConnectionPage()
            : base()
        {
            InitBase();
        }

        #endregion

        public override void Init()
        {
            BindingContext = new AutoConnectionViewModel();
        }

        protected override void InitVisual()
        {
            _cancelButton = new EButton
            {
                Text = "Cancel",
                BackgroundColor = AppInfo.Material.Colour.Brand,
                HeightRequest = AppInfo.Material.Size.ButtonHeightMedium,
                WidthRequest = 100,
                ClassId = "CancelButton"
            };

            _activityIndicator = new ActivityIndicator
            {
                VerticalOptions = LayoutOptions.CenterAndExpand,
                IsRunning = true
            };

            Content = new EStackLayout
            {
                Padding = 10,
                HeightRequest = AppInfo.DeviceSpec.ScreenSize.Height / 2,
                Children = {                  
                  new ELabel
                    {
                      Text = "Connecting to RFID scanner. \nPress trigger if the scanner is not on.\nMake sure Bluetooth is on.",
                      FontSize = 19,
                      HorizontalTextAlignment = TextAlignment.Center,
                      HorizontalOptions = LayoutOptions.CenterAndExpand
                    },
                    _activityIndicator,
                    _cancelButton
                }
            };
        }

        protected override void InitBindings()
        {
            _cancelButton.Clicked += (s, e) =>
            {
                Cancel();
            };
            ViewModel.ShowBluetoothConnectedToast += (s, e) => 
                ShowToast("Bluetooth Device Connected");
            // Starts the loop only after the handlers above are attached, so the toast event
            // already has a listener when the first attempt runs.
            AttemptDeviceConnection();
        }

        /// <summary>
        /// If an attempt is running, this only marks the cancel and finishes the navigation
        /// process. The running attempt then pops the page itself, either when it connects or when
        /// the next iteration sees the flag and calls Cancel again with status NotConnected.
        /// </summary>
        async void Cancel()
        {
            _connectionCancelled = true;
            _cancelButton.IsEnabled = false;
            _cancelButton.Text = "Attempting to cancel";
            // A successful attempt pops the modal itself, so nothing more is done here.
            if (_status == ConnectionStatus.Connected)
                return;

            if (AppInfo.IsNavigationAvailable())
            {
                if (_status == ConnectionStatus.NotConnected)
                    await Navigation.PopModalAsync();
                AppInfo.FinishedNavProcess();
            }
        }

        /// <summary>
        /// Retries with no delay between attempts: two failures followed by a success make three
        /// connection calls and one pop.
        /// </summary>
        async void AttemptDeviceConnection()
        {
            if(_connectionCancelled)
            {
                Cancel();
                return;
            }
            _status = ConnectionStatus.AttemptingConnection;

            if (await ViewModel.ConnectToLastDevice())
            {
                _status = ConnectionStatus.Connected;
                await Navigation.PopModalAsync();
            }
            else
            {
                _status = ConnectionStatus.NotConnected;
                _activityIndicator.IsRunning = true;
                AttemptDeviceConnection();
            }
        }
    }
}
