/*
 * Navigation page that applies app bar colours and raises Closed when it disappears.
 */
using Xamarin.Forms;

namespace GARMEVIO.Mobile.Core.Pages
{
    public class NavPage : NavigationPage
    {
        public event System.EventHandler Closed;

        public NavPage(Page displayPage) : base(displayPage)
        {
            var packageName = Xamarin.Essentials.AppInfo.PackageName;
            // Two specific package names use a separate bar background colour; every other package
            // uses the brand colour.
            if (packageName == "com.valvoto.mobile" || packageName == "com.valvoto.twmobile")
                BarBackgroundColor = AppInfo.Material.Colour.BarBackgroundColor;
            else
                BarBackgroundColor = AppInfo.Material.Colour.Brand;
            BarTextColor = AppInfo.Material.Colour.PrimaryLight;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();

            // Closed fires after the base handling, on every disappearance of this page.
            Closed?.Invoke(this, System.EventArgs.Empty);
        }
    }
}
