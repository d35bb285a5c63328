/*
 * Shows a static home screen with a logo on a dark background; a view model is set as the binding
 * context, but nothing is bound to it.
 */
using GARMEVIO.Mobile.Core.Controls;
using GARMEVIO.Mobile.Core.ViewModels;
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class HomePage : BasePage
    {
        WebView _valvotoWebView;

        HomePageViewModel ViewModel => BindingContext as HomePageViewModel;

        public HomePage()
        {
            InitBase();
        }

        public override void Init()
        {
            //Explicit call to init the viewmodel
            BindingContext = new HomePageViewModel();
        }

        protected override void InitVisual()
        {
            // A fixed background colour is used, and the logo is fitted to its bounds, then scaled
            // to 70 percent.
            BackgroundColor = Color.FromHex("#20333c");
            Image tw_logo = new Image { Source = "large_logo_outline.png", Aspect = Aspect.AspectFit, Scale = 0.7 };

            // The 150-unit top padding pushes the logo down from the top edge, and the stack
            // requests the full screen height.
            Content = new EStackLayout
            {
                Padding = new Thickness(30, 150, 30, 0),
                HeightRequest = AppInfo.DeviceSpec.ScreenSize.Height,
                Children =
                        {
                            new StackLayout
                            {
                                Children =
                                {
                                    tw_logo
                                }
                            },
                        }
            };
        }

        protected override void InitBindings()
        {
        }
    }
}
