/*
 * Shows a full-screen logo splash while AppLaunchViewModel starts up, then hands the app to the
 * next root screen. Init creates the view model and InitVisual draws the logo. InitBindings
 * attaches to the view model's toast and Ready events and then starts it. When Ready fires, the
 * page applies the theme and shows NextScreen. When SkipLogin is set, it first validates the
 * stored token and falls back to the login option if that fails.
 */
using System.Threading.Tasks;
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.ViewModels;
using GARMEVIO.Mobile.Core.Helpers;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class AppLaunchPage : BasePage
    {
        AppLaunchViewModel ViewModel => BindingContext as AppLaunchViewModel;

        public AppLaunchPage()
        {
            InitBase();
        }

        public override void Init()
        {
            BindingContext = new AppLaunchViewModel();
        }

        protected override void InitVisual()
        {
            NavigationPage.SetHasNavigationBar(this, false);
            BackgroundColor = AppInfo.Material.Colour.BrandBlack;

            var image = new Image
            {
                Source = AppInfo.Material.ProductLogo,
                Aspect = Aspect.AspectFit,
                Scale = 0.7
            };

            var stack = new StackLayout
            {
                HeightRequest = AppInfo.DeviceSpec.ScreenSize.Height,
                Padding = new Thickness(0, AppInfo.Material.Size.CellHeightSmall, 0, 0),
                Children =
                    {
                        image
                    }
            };

            Content = stack;
        }

        protected override void InitBindings()
        {
            ViewModel.ShowBluetoothConnectedToast += (s, e) =>
            {
                ShowToast("Bluetooth Device Connected", null);
            };

            ViewModel.Ready += (sender, args) =>
            {
                Ready();
            };

            // Run is called only after both handlers are attached, so a Ready or toast event
            // raised during startup is not missed.
            ViewModel.Run();
        }

        async void Ready()
        {
            IsBusy = true;

            await ViewModel.ApplyTheme();

            if(ViewModel.SkipLogin)
            {
                // The continuation may run off the UI thread, so the navigation below is sent back
                // through BeginInvokeOnMainThread.
                await ViewModel.ValidateToken().ContinueWith((x) =>
                {
                    if(!x.Result)
                    {
                        ViewModel.NextScreen = new LoginOpeningOptionItem();
                        IsBusy = false;
                    }
                    
                    // Blocks this continuation until TaskHelper.IsCancelled reports false,
                    // checking again every TaskHelper.DelayInterval, so navigation waits for that
                    // state to clear.
                    while (TaskHelper.IsCancelled())
                    {
                        Task.Delay(TaskHelper.DelayInterval).Wait();
                    }

                    Device.BeginInvokeOnMainThread(() =>
                    {
                        SetMasterToRoot(ViewModel.NextScreen);
                        IsBusy = false;
                    });
                });
            }
            else
            {
                SetMasterToRoot(ViewModel.NextScreen);
                IsBusy = false;
            }

        }
    }
}
